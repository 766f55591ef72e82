/*
 * Draws one row of the guild member list, which is either a member or a player waiting for
 * approval. SetCell fills in the profile card, the level and nickname, and the position and status
 * text, and then setUIs picks the background and which buttons show. The owning list assigns
 * accept and kick handlers to each row. The click methods pass the stored PlayerInfo to those
 * handlers and do nothing when no handler is set.
 */
using System;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildMemberCell : MonoBehaviour
{
    [SerializeField]
    private UIMonsterCardSlot m_slot;
    [SerializeField]
    private Text m_textNickname;
    [SerializeField]
    private Text m_textNicknameShadow;
    [SerializeField]
    private Text m_textGuildPosition;
    [SerializeField]
    private Text m_textDescription;
    [SerializeField]
    private Image m_imageBackground;
    [SerializeField]
    private Sprite m_spriteMe;
    [SerializeField]
    private Sprite m_spriteRequested;
    [SerializeField]
    private Sprite m_spriteMember;
    [SerializeField]
    private GameObject m_objectKickButton;
    [SerializeField]
    private GameObject m_objectRequested;

    /// <summary>
    /// The player for the current row; SetCell replaces it each time the list reuses the cell.
    /// </summary>
    private PlayerInfo m_playerInfo;

    private Action<bool, PlayerInfo> m_acceptButtonEvent;

    private Action<PlayerInfo> m_kickButtonEvent;

    public void SetCell(PlayerInfo playerInfo, bool isGuildMember, uint memberType = 0)
    {
        m_playerInfo = playerInfo;

        // The profile card is the entry whose cardId matches profileMonsterCardId; if none
        // matches, the slot is not updated and keeps whatever it showed before.
        MonsterCardInfo targetCard =
            playerInfo.monsterCardInfos.Find(card => { return card.cardId == playerInfo.profileMonsterCardId; });

        if (targetCard != null)
        {
            var card = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(
                0, targetCard);

            m_slot.SetMonsterCard(card);
            m_slot.SetSelectSlotEvent(0, onSelectUserFriendMonsterCard);
        }

        setPlayerLevelAndNickname(playerInfo.level, playerInfo.nickname);
        if (isGuildMember)
        {
            // The position text comes from SocialManager's member record for this uid; the
            // memberType parameter only drives setUIs.
            var playerInfoInAdmin = TMonoSingleton<SocialManager>.Instance.FindGuildMemberInfo(playerInfo.uid);
            setGuildPosition(CommonDCUILogic.GetGuildMemberTypeString((GuildMemberType) playerInfoInAdmin.memberType));
            string bottomDescription = CommonDCUILogic.GetLastConnectionInformationString(playerInfo);
            setDescription(bottomDescription);
        }
        else
        {
            setGuildPosition(string.Empty);
            // A pending applicant gets no position and a waiting message in place of
            // last-connection info.
            setDescription(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_waitacceptuserguild"));
        }

        setUIs(memberType, isGuildMember);
    }

    private void setPlayerLevelAndNickname(uint level, string nickname)
    {
        var levelAndNickname = string.Format("<color=#F9B402FF>Lv.{0}</color> {1}", level, nickname);
        m_textNickname.text = levelAndNickname;
        m_textNicknameShadow.text = levelAndNickname;
    }

    private void setGuildPosition(string position)
    {
        m_textGuildPosition.text = position;
    }

    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }

    private void setUIs(uint memberType, bool isGuildMember)
    {
        if (isGuildMember)
        {
            // memberType 1 gets the "me" background with both buttons hidden; any other member
            // gets the kick button only when the local user's uid equals the guild's admin.
            if (memberType == 1)
            {
                m_imageBackground.EnableSprite(m_spriteMe);
                m_objectKickButton.SetActive(false);
                m_objectRequested.SetActive(false);
            }
            else
            {
                m_imageBackground.EnableSprite(m_spriteMember);
                m_objectRequested.SetActive(false);
                m_objectKickButton.SetActive(
                    TMonoSingleton<SocialManager>.Instance.MyGuildInfo.admin ==
                    TMonoSingleton<UserManager>.Instance.UserProperty.uid);
            }
        }
        else
        {
            m_imageBackground.EnableSprite(m_spriteRequested);
            m_objectKickButton.SetActive(false);
            m_objectRequested.SetActive(true);
        }
    }

    public void SetAcceptEvent(Action<bool, PlayerInfo> onSelected)
    {
        m_acceptButtonEvent = onSelected;
    }

    /// <summary>
    /// accept comes from the button wiring, true to approve and false to decline; the list sets
    /// this handler to null on member rows, so clicks there do nothing.
    /// </summary>
    public void OnClickAcceptButton(bool accept)
    {
        if (m_acceptButtonEvent != null)
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(
                DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
            m_acceptButtonEvent(accept, m_playerInfo);
        }
    }

    public void SetKickButtonEvent(Action<PlayerInfo> onSelected)
    {
        m_kickButtonEvent = onSelected;
    }

    /// <summary>
    /// The list sets this handler to null on applicant rows, so a kick click there does nothing.
    /// </summary>
    public void OnClickKickButton()
    {
        if (m_kickButtonEvent != null)
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(
                DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
            m_kickButtonEvent(m_playerInfo);
        }
    }

    /// <summary>
    /// Tapping any card opens the row player's profile; the index and card passed in are not used.
    /// </summary>
    private void onSelectUserFriendMonsterCard(int index, ClientMonsterCard monsterCard)
    {
        if (m_playerInfo != null)
        {
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayUserProfilePopup(m_playerInfo,
                UIUserProfilePopup.PopupType.Guild);
        }
    }
}
