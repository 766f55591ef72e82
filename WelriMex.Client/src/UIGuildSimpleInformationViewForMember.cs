/*
 * Shows the player's own guild as a read-only panel and refreshes it from SocialManager's
 * MyGuildInfo and MyGuildMemberList each time the panel opens. The panel shows the emblem, name,
 * master nickname, a deputy line, the founding date and the description, with no management
 * controls. Closing fires the close callback once and then clears it, so it must be set again
 * before each opening.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildSimpleInformationViewForMember : MonoBehaviour
{
    #region Public Methods

    public void SetCloseButtonEvent(Action closeButtonEvent)
    {
        m_closeButtonEvent = closeButtonEvent;
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);

		if (display) {
			updateMyGuildData();
		}
        else
        {
            if( null != m_closeButtonEvent )
            {
                m_closeButtonEvent();
                m_closeButtonEvent = null;
            }
        }
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX( DCAudioClipBox.GetAudioClip( LobbyAudioClipType. bt_smallButton ) );

        Display(false);
    }
    #endregion

    #region Private Methods

    private void updateMyGuildData()
    {
		var myGuildInfo = TMonoSingleton<SocialManager>.Instance.MyGuildInfo;

		// The emblem value is cast to int as the table key. A missing key throws.
		setEmblemIcon( CommonDCUILogic.GetGuildEmblemIcon( TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[ (int)myGuildInfo.emblem ].resource ) );
        
        int guildLevel = CommonDCUILogic.CalculateGuildLevel( TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point );
        
		setGuildName( myGuildInfo.name );

        // The master's uid must be present in PlayerDict under kDeck1.
        setGuildMasterNickname(TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][myGuildInfo.admin].nickname);
        ulong subMasterUId;
        int numberOfSubMasters;
        setValueForSubMasterInformation(out subMasterUId, out numberOfSubMasters);
        // This check tests the uid rather than the count, so a deputy with uid 0 would be shown as
        // none. The full deputy count is formatted here: with 2 deputies, the line is the oldest
        // deputy's nickname, "static_dhl", 2 and "static_memberunit". With no deputy, the line is
        // left empty.
        if (0 != subMasterUId)
        {
            setGuildSubMasterNickname(string.Format( "{0} {1}{2}{3}", TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][subMasterUId].nickname, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_dhl"), numberOfSubMasters, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_memberunit")));
        }
        else
        {
            setGuildSubMasterNickname(string.Empty);
        }

        // The guild's creation timestamp is converted and shown as its founding date.
        setGuildBirthday( WelriMex.Data.TimeUtility.GetTimeFromTimestamp( myGuildInfo.createTimestamp ) );

        setGuildDescription( myGuildInfo.desc );
    }

    private void setEmblemIcon(Sprite sprite)
    {
        m_imageEmblemIcon.EnableSprite(sprite);
    }

    private void setGuildName(string nameString)
    {
        m_textName.text = nameString;
        m_textNameShadow.text = nameString;
    }

    private void setGuildMasterNickname(string masterNicknameString)
    {
        m_textMasterNickname.text = masterNicknameString;

        m_textMasterNicknameShadow.text = masterNicknameString;
    }

    private void setGuildSubMasterNickname(string subMasterNicknameString)
    {
        m_textSubMasterNickname.text = subMasterNicknameString;

        m_textSubMasterNicknameShadow.text = subMasterNicknameString;
    }

    private void setGuildBirthday(System.DateTime birthday)
    {
		// Passes "d", the .NET short date specifier, so the date is shorter than the master
		// panel's "D".
		m_textBirthday.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetDateTimeCultureStringFormat("d", birthday);
    }

    private void setGuildDescription(string description)
    {
        // The description is shown in a plain Text, so members cannot edit it here.
        m_textDescription.text = description;
    }

    /// <summary>
    /// Counts MyGuildMemberList members with memberType 2 and returns the uid with the smallest
    /// join timestamp. Ties keep the earlier entry, and both outputs are 0 when no member matches.
    /// </summary>
    private void setValueForSubMasterInformation(out ulong uid, out int numberOfSubMasters)
    {
        numberOfSubMasters = 0;
        var subManagerPlayerInfoGeneral = 2;

        uid = 0;
        var oldestJoinTimestamp = long.MaxValue;
        var guildMemberList     = TMonoSingleton<SocialManager>.Instance.MyGuildMemberList;
        for (int i = 0; i < guildMemberList.Count; ++i)
        {
            if (subManagerPlayerInfoGeneral == (int)guildMemberList[i].memberType)
            {
                if (guildMemberList[i].joinTimestamp < oldestJoinTimestamp)
                {
                    uid = guildMemberList[i].uid;
                    oldestJoinTimestamp = guildMemberList[i].joinTimestamp;
                }
                ++numberOfSubMasters;
            }
        }
    }
    #endregion

    #region Private Variables

    [SerializeField]
    private Image m_imageEmblemIcon = null;

    [SerializeField]
    private Text m_textName = null;
    [SerializeField]
    private Text m_textNameShadow = null;

    [SerializeField]
    private Text m_textMasterNickname = null;
    [SerializeField]
    private Text m_textMasterNicknameShadow = null;

    [SerializeField]
    private Text m_textSubMasterNickname = null;
    [SerializeField]
    private Text m_textSubMasterNicknameShadow = null;

    [SerializeField]
    private Text m_textBirthday = null;

    [SerializeField]
    private Text m_textDescription = null;
    
    /// <summary>
    /// Invoked and then cleared on the first hide after it is set.
    /// </summary>
    private Action m_closeButtonEvent = null;
    #endregion
}
