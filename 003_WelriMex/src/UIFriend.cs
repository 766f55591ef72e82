using System.Collections.Generic;
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// Friend screen with two tabs: the player's friends, and the friend requests waiting for the
/// player's answer. Rows are a fixed set of cells; players whose profile isn't loaded are skipped.
/// </summary>
public class UIFriend : UIBase
{
    public enum TabType
    {
        Friends,
        Requests,
    }

    [SerializeField]
    TabView m_tabView;

    [SerializeField]
    List<UIAcceptFriendCell> m_cells;

    [SerializeField]
    GameObject m_objectEmpty;

    public override void Initialize()
    {
        m_tabView.TabChanged += tabChanged;
        m_tabView.Initialize(true);

        m_isInitialized = true;
    }

    public override void Dispose()
    {
        m_tabView.TabChanged -= tabChanged;
    }

    public override void Open()
    {
        checkInitialize();

        gameObject.SetActive(true);
    }

    /// <summary>
    /// The friend list is fetched again each time the screen shows.
    /// </summary>
    public override void Display(int type = 0)
    {
        base.Display(type);

        TMonoSingleton<SocialManager>.Instance.RequestFriendData(error =>
        {
            m_tabView.Tab(type);
        });
    }

    public override void Close()
    {
        gameObject.SetActive(false);

        SendClosedEvent();
    }

    public override UIType GetUIType()
    {
        return UIType.kFriend;
    }

    public void RefreshCurrentTab()
    {
        tabChanged(m_tabView.CurrentActiveTabIndex, true);
    }

    void tabChanged(int tabIndex, bool isRefresh)
    {
        TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType(tabIndex);

        bool isRequests = (TabType)tabIndex == TabType.Requests;
        List<FriendInfo> friendInfos = isRequests
            ? TMonoSingleton<UserManager>.Instance.FriendBag.GetWaitAcceptFriends()
            : TMonoSingleton<UserManager>.Instance.FriendBag.GetRealFriends();

        Dictionary<ulong, PlayerInfo> players = TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1];
        List<PlayerInfo> playerInfos = new List<PlayerInfo>();
        foreach (FriendInfo friendInfo in friendInfos)
        {
            if (players.ContainsKey(friendInfo.friendUid))
            {
                playerInfos.Add(players[friendInfo.friendUid]);
            }
        }

        for (int i = 0; i < m_cells.Count; i++)
        {
            m_cells[i].gameObject.SetActive(i < playerInfos.Count);
            if (i < playerInfos.Count)
            {
                m_cells[i].SetCell(i, playerInfos[i]);
                m_cells[i].SetAcceptFriendEvent(isRequests ? onClickAcceptFriend : (System.Action<int, bool, PlayerInfo>)null);
            }
        }

        m_objectEmpty.SetActive(playerInfos.Count == 0);
    }

    void onClickAcceptFriend(int index, bool accept, PlayerInfo playerInfo)
    {
        TMonoSingleton<SocialManager>.Instance.RequestAcceptFriend(playerInfo.uid, accept, error =>
        {
            RefreshCurrentTab();
        });
    }
}
