/*
 * Shows one guild in the guild join list and forwards its three buttons to handlers supplied by
 * the owner. SetGuildInfo stores the guild and fills in the emblem, name, level, master nickname
 * and member count. updateButtonUIs then chooses between a join button and a cancel button based
 * on the player's pending join requests. Refresh replays SetGuildInfo with the stored guild so the
 * same row can reflect a changed join state. Each click handler passes the stored guild to its
 * callback.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildRegisterGuildCell : MonoBehaviour
{
  // field.
  //
  [SerializeField]
  private Image m_imageEmblemIcon = null;
  [SerializeField]
  private Text m_textRank = null;
  [SerializeField]
  private Text m_textRankShadow = null;
  [SerializeField]
  private Text m_textName = null;
  [SerializeField]
  private Text m_textNameShadow = null;
  [SerializeField]
  private Text m_textMasterNickname = null;
  [SerializeField]
  private Text m_textNumberOfGuildMembers = null;
  [SerializeField]
  private Image m_imageRegisterButton = null;
  [SerializeField]
  private Sprite m_spriteEnableRegisterButton = null;
  [SerializeField]
  private Sprite m_spriteDisableRegisterButton = null;
  [SerializeField]
  private Text m_textRegisterButton = null;
  [SerializeField]
  private Text m_textRegisterButtonShadow = null;
  [SerializeField]
  private GameObject m_objectRegisterButton = null;
  [SerializeField]
  private GameObject m_objectCancelButton = null;

  /// <summary>
  /// This is set by SetGuildInfo and stays null until then, so calling Refresh on a cell that was
  /// never filled does nothing.
  /// </summary>
  private GuildInfo m_currentGuildInfo;
  private GuildJoinInfo m_currentGuildJoinInfo;

  private Action<GuildInfo> m_infomationButtonEvent;
  private Action<GuildInfo> m_registerButtonEvent;
  private Action<GuildInfo> m_cancelButtonEvent;

  // method.
  //
  public void Display(bool display)
  {
    gameObject.SetActive(display);
  }

  public void Refresh()
  {
    if (null != m_currentGuildInfo)
    {
      SetGuildInfo(m_currentGuildInfo);
    }
  }

  public void SetGuildInfo(GuildInfo guildInfo)
  {
    m_currentGuildInfo = guildInfo;

    // Level comes from total points and is used both for the name prefix and for the member-cap
    // lookup.
    int level = CommonDCUILogic.CalculateGuildLevel(guildInfo.point);
    setEmblemIcon(CommonDCUILogic.GetGuildEmblemIcon(TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[(int)guildInfo.emblem].resource));
    string nameString = string.Format("<color=#FFB005FF>Lv.{0}</color> {1}", level, guildInfo.name);
    setGuildName(nameString);
    setGuildLevel(level);
    // The master's nickname is looked up directly in the kDeck1 player cache by the admin id, with
    // no fallback if the entry is missing.
    setGuildMasterNickname(string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_guildmaster"), TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][guildInfo.admin].nickname));
    // The member cap comes from the level table and is shown as current over maximum, for example
    // 12/30.
    setNumberOfGuildMembers((int)guildInfo.member, TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[level].member_max);

    updateButtonUIs();
  }

  private void setEmblemIcon(Sprite sprite)
  {
    m_imageEmblemIcon.EnableSprite(sprite, true, 0.37f);
  }

  private void setGuildName(string nameString)
  {
    m_textName.text = nameString;
    m_textNameShadow.text = nameString;
  }

  private void setGuildLevel(int level)
  {
    string levelString = string.Format("Lv.{0}", level);
    m_textRank.text = levelString;
    m_textRankShadow.text = levelString;
  }

  private void setGuildMasterNickname(string masterNicknameString)
  {
    m_textMasterNickname.text = masterNicknameString;
  }

  private void setNumberOfGuildMembers(int current, int total)
  {
    m_textNumberOfGuildMembers.text = string.Format("{0}/{1}", current, total);
  }

  private void updateButtonUIs()
  {
    // A pending join request for this guild shows the cancel button in place of the register
    // button.
    GuildJoinInfo guildJoinInfo = TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Find(joinInfo => joinInfo.guildId == m_currentGuildInfo.guildId);
    bool isJoinedGuild = (null != guildJoinInfo);

    m_objectRegisterButton.SetActive(!isJoinedGuild);
    m_objectCancelButton.SetActive(isJoinedGuild);

    if (!isJoinedGuild)
    {
      // When CanRequestJoinGuild is false the register button gets the disabled sprite and grey
      // text. Its click handler does not check this itself, so the registered callback still
      // decides what happens.
      m_imageRegisterButton.EnableSprite(TMonoSingleton<SocialManager>.Instance.CanRequestJoinGuild() ? m_spriteEnableRegisterButton : m_spriteDisableRegisterButton);
      string registerString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_requestregisterguild");
      m_textRegisterButton.text = registerString;
      m_textRegisterButton.color = TMonoSingleton<SocialManager>.Instance.CanRequestJoinGuild() ? Color.white : Color.gray;
      m_textRegisterButtonShadow.text = registerString;
    }
  }

  public void SetInformationButtonEvent(Action<GuildInfo> informationButtonEvent)
  {
    m_infomationButtonEvent = informationButtonEvent;
  }

  public void SetRegisterButtonEvent(Action<GuildInfo> registerButtonEvent)
  {
    m_registerButtonEvent = registerButtonEvent;
  }

  public void SetCancelButtonEvent(Action<GuildInfo> cancelButtonEvent)
  {
    m_cancelButtonEvent = cancelButtonEvent;
  }

  /// <summary>
  /// Each click handler plays the sound only when a callback is set; with no callback set, the
  /// click does nothing.
  /// </summary>
  public void OnClickInfomationButton()
  {
    if (null != m_infomationButtonEvent)
    {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      m_infomationButtonEvent(m_currentGuildInfo);
    }
  }

  public void OnClickRegisterButton()
  {
    if (null != m_registerButtonEvent)
    {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      m_registerButtonEvent(m_currentGuildInfo);
    }
  }

  public void OnClickCancelButton()
  {
    if (null != m_cancelButtonEvent)
    {
      TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
      m_cancelButtonEvent(m_currentGuildInfo);
    }
  }
}
