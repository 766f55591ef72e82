/*
 * Shows the player's own guild with management controls and refreshes it from SocialManager's
 * MyGuildInfo and MyGuildMemberList each time the panel opens. Before each refresh, the
 * description input limit is set from the guild value table. The rename, change-master and
 * change-deputy buttons are shown only when the player's own member record has the admin type. The
 * delete button label switches between the delete-guild string and the withdraw string. The deputy
 * line follows the same oldest-deputy search as the other summary view, but over MyGuildMemberList
 * without a guildId filter. Closing fires the close callback once and then clears it.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;


public class UIGuildSimpleInformationViewForMaster : MonoBehaviour
{
    #region Public Methods

    public void SetCloseButtonEvent(Action closeButtonEvent)
    {
        m_closeButtonEvent = closeButtonEvent;
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);

		if (display) 
		{
			// The limit is set before the refresh writes the description into the input field, and
			// it is set again on every opening.
			m_inputFieldDescription.characterLimit = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_introduce_length ;

			updateMyGuildData();
		}
        else
        {
            if ( null != m_closeButtonEvent )
            {
                m_closeButtonEvent();
                m_closeButtonEvent = null;
            }
        }
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX( DCAudioClipBox.GetAudioClip( LobbyAudioClipType.bt_smallButton ) );

        Display(false);
    }
    #endregion

    #region Private Methods

    private void updateMyGuildData()
    {
        var myGuildInfo = TMonoSingleton<SocialManager>.Instance.MyGuildInfo;

        // Finds the player's own member record by uid. The record must exist, or this line throws.
        // The type is cast through int to GuildMemberType.
        var guildMemberType = (GuildMemberType)(int)TMonoSingleton<SocialManager>.Instance.FindGuildMemberInfo( TMonoSingleton<UserManager>.Instance.UserProperty.uid ).memberType;
        int guildLevel      = CommonDCUILogic.CalculateGuildLevel( TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point );

        // Only kAdmin enables the management buttons. Every other type gets the withdraw label.
        enableMasterAuthority( guildMemberType == GuildMemberType.kAdmin );
        setEmblemIcon( CommonDCUILogic.GetGuildEmblemIcon( TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[ (int)myGuildInfo.emblem ].resource ) );
		setGuildName( myGuildInfo.name );

        setGuildMasterNickname( TMonoSingleton<SocialManager>.Instance.PlayerDict[ MonsterCardDeckType.kDeck1 ][ myGuildInfo.admin ].nickname );
        ulong subMasterUId;
        int numberOfSubMasters;
        setValueForSubMasterInformation(out subMasterUId, out numberOfSubMasters);
        // With one deputy, the line shows just that nickname. With more, it shows the oldest
        // deputy's nickname plus "static_dhl", the count minus one and "static_memberunit". For
        // example, 4 deputies show 3. With none, it shows "static_nothing".
        if (0 < numberOfSubMasters)
        {
            if ( 1 < numberOfSubMasters )
            {
                setGuildSubMasterNickname(
                    string.Format( "{0} {1}{2}{3}",
                        TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1 ][subMasterUId].nickname,
                        TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_dhl"),
						numberOfSubMasters - 1,
                        TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_memberunit")
                    )
                );
            }
            else
            {
                setGuildSubMasterNickname(TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][subMasterUId].nickname);
            }
        }
        else
        {
            setGuildSubMasterNickname(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing"));
        }

        // The guild's creation timestamp is converted and shown as its founding date.
        setGuildBirthday( WelriMex.Data.TimeUtility.GetTimeFromTimestamp( myGuildInfo.createTimestamp ) );

        setGuildDescription( myGuildInfo.desc );
    }

    private void enableMasterAuthority(bool enable)
    {
        m_objectChangeGuildNameButton.SetActive(enable);
        m_objectChangeMasterButton.SetActive(enable);
        m_objectChangeSubMasterButton.SetActive(enable);
        // The same method sets both the button visibility and this label, so they cannot get out
        // of step.
        setDeleteGuildButtonText(enable ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_deleteguild") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_guildwithdrawal"));
    }

    private void setEmblemIcon(Sprite sprite)
    {
        m_imageEmblemIcon.EnableSprite(sprite);
    }

    private void setGuildName(string nameString)
    {
        m_textName.text       = nameString;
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
        // Passes "D", the .NET long date specifier, so the founding date is shown in full.
        m_textBirthday.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetDateTimeCultureStringFormat("D", birthday);
    }

    private void setGuildDescription(string description)
    {
        // The description goes into an editable input field whose character limit was set in
        // Display.
        m_inputFieldDescription.text = description;
    }

    private void setDeleteGuildButtonText(string text)
    {
        m_textDeleteGuildButton.text = text;
        m_textDeleteGuildButtonShadow.text = text;
    }

    /// <summary>
    /// Over MyGuildMemberList, counts members with memberType 2 and keeps the uid with the smallest
    /// join timestamp. Ties keep the earlier entry. With no match, both outputs are 0. The list is
    /// read without a guild filter.
    /// </summary>
    private void setValueForSubMasterInformation(out ulong uid, out int numberOfSubMasters)
    {
        numberOfSubMasters = 0;
        var subManagerPlayerInfoGeneral = 2;
        
        uid = 0;
        var oldestJoinTimestamp = long.MaxValue;
        var guildMemberList     = TMonoSingleton< SocialManager >.Instance.MyGuildMemberList;
        for ( int i = 0; i < guildMemberList.Count; ++i )
        {
            if ( subManagerPlayerInfoGeneral == (int)guildMemberList[i].memberType )
            {
                if ( guildMemberList[i].joinTimestamp < oldestJoinTimestamp )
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
    private GameObject m_objectChangeGuildNameButton = null;

    [SerializeField]
    private GameObject m_objectChangeMasterButton = null;

    [SerializeField]
    private GameObject m_objectChangeSubMasterButton = null;

    [SerializeField]
    private Text m_textDeleteGuildButton = null;
    [SerializeField]
    private Text m_textDeleteGuildButtonShadow = null;

	/// <summary>
	/// This field is public rather than marked SerializeField, so other code can reach it as well
	/// as the Inspector. Display(true) resets its characterLimit.
	/// </summary>
	public InputField m_inputFieldDescription = null;

    /// <summary>
    /// Invoked and then cleared on the first hide after it is set.
    /// </summary>
    private Action   m_closeButtonEvent = null;

    #endregion
}
