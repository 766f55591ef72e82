/*
 * Keeps the friend screen in step with the social data. Initialize hooks tab changes and the
 * static friend-list event, and Dispose unhooks both. Display fetches the friend data, then
 * selects the tab. tabChanged builds the rows: the Recommends list comes back through a callback,
 * and the other tabs are read from the friend bag. drawCells stores the list it draws in
 * m_playerInfos, so a button's index refers to that list. Every request then redraws the current
 * tab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// Friend screen with three tabs: the player's friends (each can be sent friend points), the friend
/// requests waiting for the player's answer, and players recommended or searched for by nickname
/// (each can be asked to be a friend). Rows are a fixed set of cells; players whose profile isn't
/// loaded are skipped. The shown tab is drawn again when the friend list changes.
/// </summary>
public class UIFriend : UIBase
{
    public enum TabType
    {
        Friends,
        Requests,
        Recommends,
    }

    [SerializeField]
    TabView m_tabView;

    [SerializeField]
    List<UIAcceptFriendCell> m_cells;

    [SerializeField]
    GameObject m_objectEmpty;

    [SerializeField]
    InputField m_inputFieldSearchNickname;

    List<PlayerInfo> m_playerInfos = new List<PlayerInfo>();

    public override void Initialize()
    {
        m_tabView.TabChanged += tabChanged;
        m_tabView.Initialize(true);
        UserFriendBag.FriendListDataChanged += friendListDataChanged;

        m_isInitialized = true;
    }

    public override void Dispose()
    {
        // FriendListDataChanged is reached through the type, so it is static; without this removal
        // the event would keep referencing this screen.
        m_tabView.TabChanged -= tabChanged;
        UserFriendBag.FriendListDataChanged -= friendListDataChanged;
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

        // The error is ignored, so the tab is drawn whether or not the fetch succeeded, from
        // whatever the friend bag holds.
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

    void friendListDataChanged()
    {
        // A hidden screen is not redrawn here; Display fetches and draws again the next time it
        // shows.
        if (IsActive())
        {
            RefreshCurrentTab();
        }
    }

    void tabChanged(int tabIndex, bool isRefresh)
    {
        // The tab index is cast to TabType, so the tab view's order must match the enum: 0
        // Friends, 1 Requests, 2 Recommends.
        TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType(tabIndex);

        if ((TabType)tabIndex == TabType.Recommends)
        {
            // The one-argument drawCells is used here, so recommended players get no accept
            // handler.
            TMonoSingleton<SocialManager>.Instance.GetRecommendFriends(drawCells);
            return;
        }

        bool isRequests = (TabType)tabIndex == TabType.Requests;
        List<FriendInfo> friendInfos = isRequests
            ? TMonoSingleton<UserManager>.Instance.FriendBag.GetWaitAcceptFriends()
            : TMonoSingleton<UserManager>.Instance.FriendBag.GetRealFriends();

        // Friends missing from the kDeck1 player dictionary are dropped, so row i need not match
        // friendInfos[i].
        Dictionary<ulong, PlayerInfo> players = TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1];
        List<PlayerInfo> playerInfos = new List<PlayerInfo>();
        foreach (FriendInfo friendInfo in friendInfos)
        {
            if (players.ContainsKey(friendInfo.friendUid))
            {
                playerInfos.Add(players[friendInfo.friendUid]);
            }
        }

        drawCells(playerInfos, isRequests);
    }

    void drawCells(List<PlayerInfo> playerInfos)
    {
        drawCells(playerInfos, false);
    }

    void drawCells(List<PlayerInfo> playerInfos, bool isRequests)
    {
        m_playerInfos = playerInfos;
        for (int i = 0; i < m_cells.Count; i++)
        {
            // With 3 players and 10 cells, cells 0 to 2 show and 3 to 9 hide. Players beyond the
            // cell count are not shown.
            m_cells[i].gameObject.SetActive(i < playerInfos.Count);
            if (i < playerInfos.Count)
            {
                m_cells[i].SetCell(i, playerInfos[i]);
                // Tabs other than Requests pass null, so a reused cell loses any accept handler
                // from an earlier drawing.
                m_cells[i].SetAcceptFriendEvent(isRequests ? onClickAcceptFriend : (System.Action<int, bool, PlayerInfo>)null);
            }
        }

        m_objectEmpty.SetActive(playerInfos.Count == 0);
    }

    /// <summary>
    /// The player found by the nickname typed is listed alone; a nickname nobody has is told.
    /// </summary>
    public void OnClickSearchButton()
    {
        TMonoSingleton<SocialManager>.Instance.RequestFriendSearch(m_inputFieldSearchNickname.text, (uid, error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                drawCells(new List<PlayerInfo>() { TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][uid] });
            }
            else
            {
                // The error code becomes a string-bag key, so "message_" plus the code must exist
                // in the bag.
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_" + error));
            }
        });
    }

    public void OnClickRequestFriendButton(int index)
    {
        // The index is a position in m_playerInfos from the last drawCells, and the tab is redrawn
        // whether the request failed or not.
        TMonoSingleton<SocialManager>.Instance.RequestFriendRequest(m_playerInfos[index].uid, error =>
        {
            RefreshCurrentTab();
        });
    }

    public void OnClickSendFriendPointButton(int index)
    {
        TMonoSingleton<SocialManager>.Instance.RequestFriendSendPoint(m_playerInfos[index].uid, error =>
        {
            RefreshCurrentTab();
        });
    }

    void onClickAcceptFriend(int index, bool accept, PlayerInfo playerInfo)
    {
        // With accept false the request is declined; either way the tab is redrawn.
        TMonoSingleton<SocialManager>.Instance.RequestAcceptFriend(playerInfo.uid, accept, error =>
        {
            RefreshCurrentTab();
        });
    }
}
