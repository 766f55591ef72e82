/*
 * Shows a friend-request prompt for another player: their monster card, their level and nickname,
 * and how long ago their last request was. DrawPopup stores the player so the request button can
 * send a friend request for that uid and then close through Ok. The later button closes through
 * Cancel.
 */
using System;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIDungeonRequestFriendPopup : UIPopupBase
{
    [SerializeField] 
    private UIMonsterCardSlot m_monsterCardSlot;
    
    [SerializeField] 
    private Text m_textUserLevelAndNickname;
    
    [SerializeField] 
    private Text m_textUserLevelAndNicknameShadow;
    
    [SerializeField] 
    private Text m_textUserLastConnectedTime;

    private PlayerInfo m_user;
    
    public void DrawPopup(ClientMonsterCard friendCard, PlayerInfo user)
    {
        m_user = user;
        m_monsterCardSlot.SetMonsterCard(friendCard);
        m_monsterCardSlot.SetSelectSlotEvent(0, null);

        // Both times are shifted by the same offset in hours, so the difference computed below
        // does not depend on it.
        int offsetHours = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
        
        DateTime lastRequestTime = TimeUtility.GetTimeFromTimestamp(user.lastRequestTime).AddHours(offsetHours);
        DateTime currentTime = DateTime.UtcNow.AddHours(offsetHours);

        m_textUserLevelAndNickname.text = string.Format("<color=#FFC000>Lv.{0}</color> {1}", user.level, user.nickname);
        m_textUserLevelAndNicknameShadow.text = string.Format("Lv.{0} {1}", user.level, user.nickname);

        // Under one hour shows a fixed string pair. Otherwise it shows whole hours, truncated by
        // the long cast, so 2.9 hours shows 2 before the hour suffix.
        if ((currentTime - lastRequestTime).TotalHours < 1)
        {
            m_textUserLastConnectedTime.text =
                string.Format("{0} {1}",
                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_lastconnectiontime"),
                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_aminuteago"));
        }
        else
        {
            m_textUserLastConnectedTime.text =
                string.Format("{0} {1}{2}",
                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_lastconnectiontime"),
                    (long)(currentTime - lastRequestTime).TotalHours,
                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_hourago"));
        }
    }
    
    public void OnClickRequestButton()
    {
        // The popup closes with Ok as soon as the call reports back, whatever the error argument
        // holds.
        TMonoSingleton<SocialManager>.Instance.RequestFriendRequest(m_user.uid, error =>
        {
           buttonClickEvent(UIButtonEventIndex.Ok);
        });
    }
    
    public void OnClickLaterButton()
    {
        buttonClickEvent(UIButtonEventIndex.Cancel);
    }
}
