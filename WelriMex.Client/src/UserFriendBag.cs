/*
 * Holds the client's friend entries, one per friendUid, and answers queries about them by
 * relationship state. AddFriendInfo replaces entries whole by uid. The state queries filter on
 * FriendState values. The time checks convert friendRequestAvailableTimestamp through TimeUtility
 * and shift it by the global time_offset. The static FriendListDataChanged event reaches listeners
 * only when SendFriendListDataChangedEvent is called.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;

public class UserFriendBag
{
    private List<FriendInfo> m_friendInfoList;

    public UserFriendBag()
    {
        Clear();
    }

    /// <summary>
    /// The event is static, so one subscription covers every bag instance; the null check skips
    /// raising it when nobody has subscribed.
    /// </summary>
    public static event Action FriendListDataChanged;
    public static void SendFriendListDataChangedEvent()
    {
        if (FriendListDataChanged != null)
        {
            FriendListDataChanged();
        }
    }

    public List<FriendInfo> FriendInfoList
    {
        get { return m_friendInfoList; }
    }

    public void Clear()
    {
        m_friendInfoList = new List<FriendInfo>();
    }

    /// <summary>
    /// Merges rather than replaces: uids already present are overwritten and all other entries are
    /// kept. Call Clear first for a full reset.
    /// </summary>
    public void SetFriendInfoList(List<FriendInfo> friendInfoList)
    {
        for (int i = 0; i < friendInfoList.Count; i++)
        {
            AddFriendInfo(friendInfoList[i]);
        }
    }

    /// <summary>
    /// Only accepted friends count toward friend_max; pending and rejected entries do not. Example:
    /// friend_max 50 with 50 accepted friends returns false.
    /// </summary>
    public bool AllowAddNewFriend()
    {
        return GetRealFriends().Count <
               LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.friend_max;
    }

    /// <summary>
    /// A uid with no entry may always be requested. Both times get the same time_offset hours
    /// added, so the offset does not change the result of the comparison.
    /// </summary>
    public bool AllowRequestFriend(ulong friendUid)
    {
        FriendInfo friendInfo = FindFriendInfo(friendUid);
        if (friendInfo != null)
        {
            int timeOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
            DateTime timeStamp = WelriMex.Data.TimeUtility
                .GetTimeFromTimestamp(friendInfo.friendRequestAvailableTimestamp).AddHours(timeOffset);
            DateTime now = DateTime.UtcNow.AddHours(timeOffset);

            return now >= timeStamp;
        }

        return true;
    }

    public DateTime GetFriendAvailableTime(ulong friendUid)
    {
        FriendInfo friendInfo = FindFriendInfo(friendUid);
        if (friendInfo != null)
        {
            int timeOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
            DateTime sendTime =
                WelriMex.Data.TimeUtility.GetTimeFromTimestamp(friendInfo.friendRequestAvailableTimestamp)
                    .AddHours(timeOffset);

            return sendTime;
        }

        // With no entry for the uid, the current local time is returned.
        return DateTime.Now;
    }

    public void AddFriendInfo(FriendInfo friendInfo)
    {
        var original = m_friendInfoList.Find(info => info.friendUid == friendInfo.friendUid);

        if (original == null)
        {
            m_friendInfoList.Add(friendInfo);
        }
        else
        {
            // The updated entry moves to the end of the list.
            m_friendInfoList.Remove(original);
            m_friendInfoList.Add(friendInfo);
        }
    }

    public FriendInfo FindFriendInfo(ulong uid)
    {
        return m_friendInfoList.Find(info => info.friendUid == uid);
    }

    public bool IsFriend(ulong uid)
    {
        var friendInfo = FindFriendInfo(uid);
        return friendInfo != null && friendInfo.state == (uint) FriendState.kAccepted;
    }

    public bool HaveFriendInfo(ulong uid)
    {
        return null != FindFriendInfo(uid);
    }

    private List<FriendInfo> FindAllFriendsAt(FriendState state)
    {
        int stateIndex = (int) state;
        return m_friendInfoList.FindAll(info => info.state == (ulong) stateIndex);
    }

    public List<FriendInfo> GetWaitAcceptFriends()
    {
        return FindAllFriendsAt(FriendState.kWaitAccept);
    }

    public List<FriendInfo> GetRealFriends()
    {
        return FindAllFriendsAt(FriendState.kAccepted);
    }

    /// <summary>
    /// Puts requested, wait-accept and rejected entries together and leaves out accepted ones.
    /// </summary>
    public List<FriendInfo> GetRequestedFriends()
    {
        int requestedStateIndex = (int) FriendState.kRequested;
        int waitAcceptStateIndex = (int) FriendState.kWaitAccept;
        int rejectedStateIndex = (int) FriendState.kRejected;

        return m_friendInfoList.FindAll(
            info =>
                info.state == (ulong) requestedStateIndex || info.state == (ulong) waitAcceptStateIndex ||
                info.state == (ulong) rejectedStateIndex);
    }
}
