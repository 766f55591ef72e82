/*
 * Fills a read-only summary panel from a given GuildInfo and returns that guild to a callback when
 * the register button is pressed. All of the work happens in SetGuildInfo. It stores the guild,
 * looks up the emblem sprite by emblem id, finds the master's nickname by admin uid in
 * SocialManager's PlayerDict under kDeck1, and builds a deputy line from the oldest deputy and the
 * deputy count. The emblem, master and deputy lookups use indexers, so those entries must already
 * be loaded before the call. GetGuildInfo and the register button both return the guild stored by
 * the last SetGuildInfo.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Summary panel for any guild, used for guilds other than the player's own. Deputy details are
/// read from the members fetched for that guild.
/// </summary>
public class UIGuildSimpleInformationView : MonoBehaviour
{
    #region Public Methods

    public void Display( bool display )
    {
        gameObject.SetActive( display );
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX( DCAudioClipBox.GetAudioClip( LobbyAudioClipType.bt_smallButton ) );

        Display(false);
    }

    public GuildInfo GetGuildInfo()
    {
        return m_currentGuildInfo;
    }

    public void SetGuildInfo(GuildInfo guildInfo)
    {
        m_currentGuildInfo = guildInfo;
        
        var guildLevel = CommonDCUILogic.CalculateGuildLevel( guildInfo.point );

        // The emblem value is cast to int and used as the key into the emblem table.
        setEmblemIcon( CommonDCUILogic.GetGuildEmblemIcon( TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[ (int)guildInfo.emblem ].resource ) );

		string name = string.Format("{0}", guildInfo.name);
        setGuildName( name );

		setGuildScore( guildInfo.point );

        // PlayerDict is indexed first by deck type and then by uid. The master's uid must be
        // present under kDeck1.
        setGuildMasterNickname( TMonoSingleton< SocialManager >.Instance.PlayerDict[MonsterCardDeckType.kDeck1 ][guildInfo.admin].nickname );
        ulong subMasterUId;
        int numberOfSubMasters;
        // The deputies counted here are the guild's members fetched before the panel opens.
        setValueForSubMasterInformation( out subMasterUId, out numberOfSubMasters );
        // There are three cases. With no deputies, the line shows the "static_nothing" string.
        // With one deputy, it shows that deputy's nickname. With more, it shows the oldest
        // deputy's nickname followed by "static_dhl", the remaining count and "static_memberunit".
        // For example, 3 deputies give the nickname, then "static_dhl", then 2, then
        // "static_memberunit".
        if ( 0 < numberOfSubMasters )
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

        setGuildDescription( guildInfo.desc );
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

    /// <summary>
    /// The main text and the shadow text always receive the same value.
    /// </summary>
    private void setGuildScore(uint score)
    {
        m_textScore.text       = score.ToString();
        m_textScoreShadow.text = score.ToString();
    }

    private void setGuildMasterNickname(string masterNicknameString)
    {
        m_textMasterNickname.text = masterNicknameString;

        m_textMasterNicknameShadow.text = masterNicknameString;
    }

    private void setNumberOfGuildMembers(int current, int total)
    {
        var memberString = string.Format("{0}/{1}", current, total);
        m_textMember.text = memberString;
        m_textMemberShadow.text = memberString;
    }

    private void setGuildSubMasterNickname(string subMasterNicknameString)
    {
        // The deputy line is written into the member text fields.
        m_textMember.text = subMasterNicknameString;
        m_textMemberShadow.text = subMasterNicknameString;
    }

    /// <summary>
    /// Counts this guild's members whose memberType is 2 and returns the one with the smallest join
    /// timestamp.
    /// Ties keep the earlier one in the list. With no match, uid is 0 and the count is 0.
    /// </summary>
    private void setValueForSubMasterInformation(out ulong uid, out int numberOfSubMasters)
    {
        numberOfSubMasters = 0;
        var subManagerPlayerInfoGeneral = 2;
        
        uid = 0;
        // Starting at long.MaxValue means the first matching member is always taken, and later
        // members replace it only if their timestamp is strictly smaller.
        var oldestJoinTimestamp = long.MaxValue;
        var guildMemberList     = TMonoSingleton< SocialManager >.Instance.TotalGuildMemberList;
        for ( int i = 0; i < guildMemberList.Count; ++i )
        {
            // Matching on guildId limits the count to this guild's members within the shared list.
            // For example, deputies with timestamps 300, 100 and 200 give the uid of the second
            // one and a count of 3.
            if ( m_currentGuildInfo.guildId == guildMemberList[i].guildId && subManagerPlayerInfoGeneral == (int)guildMemberList[i].memberType )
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

    private void setGuildDescription(string description)
    {
        m_textDescription.text = description;
    }
    
    public void SetRegisterButtonEvent(Action< GuildInfo > registerButtonEvent)
    {
        m_registerButtonEvent = registerButtonEvent;
    }
    
    /// <summary>
    /// The sound plays even when no callback is set. The callback stays registered after use.
    /// </summary>
    public void OnClickRegisterButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX( DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if ( null != m_registerButtonEvent )
        {
            m_registerButtonEvent( m_currentGuildInfo );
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
    private Text m_textMember = null;
    [SerializeField]
    private Text m_textMemberShadow = null;

    [SerializeField]
    private Text m_textScore = null;
    [SerializeField]
    private Text m_textScoreShadow = null;


    [SerializeField]
    private Text m_textDescription = null;

    /// <summary>
    /// Null until SetGuildInfo runs, so GetGuildInfo and the register callback get null before
    /// that.
    /// </summary>
    private GuildInfo m_currentGuildInfo = null;

    private System.Action<GuildInfo> m_registerButtonEvent = null;

    #endregion
}
