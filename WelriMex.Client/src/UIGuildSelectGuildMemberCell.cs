/*
 * Fills one row of a guild member list from a PlayerInfo: a profile monster card slot, the level
 * and nickname, the member's rank text, the join date, and a select button whose sprite, label and
 * visibility the parent list sets. SetCell stores the player, so OnClickSelectButton can pass it
 * back through the callback given to SetSelectButtonEvent. The rank and join date come from
 * SocialManager's guild member record for the same uid, so that record must exist before SetCell
 * runs.
 */
using System;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;


public class UIGuildSelectGuildMemberCell : MonoBehaviour
{
    #region Public Methods

    public void SetCell(PlayerInfo playerInfo)
    {
        m_playerInfo = playerInfo;

        // Takes the first card whose id equals the profile card id. If no card matches, the slot
        // is not updated and keeps whatever it showed before.
        var monsterCardInfo = playerInfo.monsterCardInfos.Find( ( MonsterCardInfo card ) => {
            return card.cardId == playerInfo.profileMonsterCardId;
        } );
        if ( null != monsterCardInfo )
        {
            var clientMonsterCard = TMonoSingleton< UserManager >.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard( 0, monsterCardInfo );
            m_slot.SetMonsterCard( clientMonsterCard, false );
            m_slot.SetSelectSlotEvent(0, onSelectUserFriendMonsterCard);
        }

        setPlayerLevelAndNickname(playerInfo.level, playerInfo.nickname);
        
        var guildMemberInfo = TMonoSingleton<SocialManager>.Instance.FindGuildMemberInfo( playerInfo.uid );
        // The member type is cast through int to GuildMemberType before it is mapped to display
        // text. A null member record would throw here.
        setGuildPosition(CommonDCUILogic.GetGuildMemberTypeString( (GuildMemberType)(int)guildMemberInfo.memberType ) );

        var joinDate = TimeUtility.GetTimeFromTimestamp(guildMemberInfo.joinTimestamp);
        // Produces the short date followed by the short time in brackets, for example "date
        // [time]".
        setDescription(string.Format("{0} [{1}]", joinDate.ToShortDateString(), joinDate.ToShortTimeString() ) );
    }

    private void setPlayerLevelAndNickname(uint level, string nickname)
    {
        // The level is wrapped in a colour tag. For level 12 and nickname "Ann", the text is
        // "Lv.12 Ann" with "Lv.12" coloured. The shadow text gets the identical string.
        var levelAndNicknameString = string.Format( "<color=#F9B402FF>Lv.{0}</color> {1}", level, nickname);
        m_textNickname.text        = levelAndNicknameString;
        m_textNicknameShadow.text  = levelAndNicknameString;
    }

    private void setGuildPosition(string position)
    {
        m_textGuildPosition.text = position;
    }

    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }

    public void SetSelectButtonText(string text)
    {
        m_textSelectButton.text       = text; 
        m_textSelectButtonShadow.text = text;
    }

    public void SetSelectButton(bool isPositive)
    {
        // Swaps between the two serialized sprites. The caller decides which state applies.
        m_imageSelectButton.EnableSprite(isPositive ? m_spritePositiveButton : m_spriteNegativeButton, false, 1f, 1f);
    }

    public void EnableSelectButton(bool enable)
    {
        m_imageSelectButton.gameObject.SetActive(enable);
    }

    public void SetSelectButtonEvent(Action< PlayerInfo > onSelected)
    {
        m_selectButtonEvent = onSelected;
    }

    /// <summary>
    /// Does nothing when no callback is set. The click sound also plays only when a callback
    /// exists.
    /// </summary>
    public void OnClickSelectButton()
    {
        if ( null != m_selectButtonEvent )
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

            m_selectButtonEvent( m_playerInfo );
        }
    }

    private void onSelectUserFriendMonsterCard(int index, ClientMonsterCard monsterCard)
    {
        if ( null != m_playerInfo )
        {
        }
    }


    #endregion

    #region Private Variables

    [SerializeField]
    private UIMonsterCardSlot m_slot = null;

    [SerializeField]
    private Text m_textNickname = null;
    [SerializeField]
    private Text m_textNicknameShadow = null;
    [SerializeField]
    private Text m_textGuildPosition = null;
    [SerializeField]
    private Text m_textDescription = null;

    [SerializeField]
    private Image m_imageSelectButton = null;
    [SerializeField]
    private Sprite m_spritePositiveButton = null;
    [SerializeField]
    private Sprite m_spriteNegativeButton = null;
    [SerializeField]
    private Text m_textSelectButton = null;
    [SerializeField]
    private Text m_textSelectButtonShadow = null;


    /// <summary>
    /// Set by SetCell and passed unchanged to the select callback.
    /// </summary>
    private PlayerInfo m_playerInfo = null;

    private Action<PlayerInfo> m_selectButtonEvent = null;

    #endregion
}
