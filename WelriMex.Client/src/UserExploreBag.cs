/*
 * Keeps the client's list of explorations in step with the server through request and reply
 * messages sent via NetworkManager. RequestExploreData replaces the whole list with the server's
 * copy. Starting an exploration adds or replaces one entry from the server's answer. Finishing
 * drops the entry and then calls RequestExploreData to reload everything. The Request methods show
 * the UIIndicator before sending, hide it in both the success and error paths, and report to the
 * caller through taskDone: an empty string means success, otherwise it carries the error text.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using WelriMex.Network;
using DCClient;
using DCClient.Data;

public class UserExploreBag
{
    /// <summary>
    /// Entries stay unique by info.exploreId while they are added through addAndUpdateExplore. They
    /// keep arrival order, and a replaced entry moves to the end.
    /// </summary>
    private List<ClientExploration> m_exploreList;

    public UserExploreBag()
    {
        m_exploreList = new List<ClientExploration>();
    }

    /// <summary>
    /// Returns the live list rather than a copy, so changes made through it change the bag
    /// directly.
    /// </summary>
    public List<ClientExploration> ExploreList
    {
        get { return m_exploreList; }
    }

    public List<ClientExploration> GetExploreListTimeTypeAt(int typeId)
    {
        return m_exploreList.FindAll(explore => explore.data.time_type == typeId);
    }

    /// <summary>
    /// Returns true as soon as one in-progress exploration has reached its expireTime, measured
    /// against UtcNow. Entries in any other state never count, and an empty list gives false.
    /// </summary>
    public bool IsNewMarkMain()
    {
        foreach (var clientExploration in m_exploreList)
        {
            if (clientExploration.state == ExploreState.kInProgress &&
                DateTime.UtcNow >= clientExploration.expireTime)
            {
                return true;
            }
        }

        return false;
    }

    private void removeExplore(ClientExploration exploration)
    {
        m_exploreList.Remove(exploration);
    }

    public void ClearAllExplore()
    {
        m_exploreList.Clear();
    }

    private void setExploreList(List<ExploreInfo> exploreList)
    {
        for (int i = 0; i < exploreList.Count; i++)
        {
            addAndUpdateExplore(exploreList[i]);
        }
    }

    /// <summary>
    /// A replacement is a fresh ClientExploration built from the server info, not an update of the
    /// old object, so references held elsewhere to the old entry no longer point into the list.
    /// Example: [A(1), B(2)] updated with id 1 becomes [B(2), A'(1)].
    /// </summary>
    private void addAndUpdateExplore(ExploreInfo info)
    {
        var explore = m_exploreList.Find(explore1 => explore1.info.exploreId == info.exploreId);
        if (explore != null)
        {
            m_exploreList.Remove(explore);
            m_exploreList.Add(new ClientExploration(info));
        }
        else
        {
            m_exploreList.Add(new ClientExploration(info));
        }
    }

    /// <summary>
    /// Sends a request only when some ExploreData has an open_level in beforeLevel..userLevel, both
    /// ends included. Example: beforeLevel 4, userLevel 6 and an open_level of 5 send one request.
    /// If beforeLevel is greater than userLevel, the inner loop never runs and nothing is sent. The
    /// request's result is ignored.
    /// </summary>
    public void CheckRequireNewExploreData(int beforeLevel, int userLevel)
    {
        bool isOpenNormalLevel = false;
        foreach (KeyValuePair<int, ExploreData> exploreData in LogicDataManager.Instance.ExploreDataStorage.ExploreDataDict)
        {
            for (int level = beforeLevel; level <= userLevel; level++)
            {
                if (exploreData.Value.open_level == level)
                {
                    isOpenNormalLevel = true;
                    // This break only leaves the level loop; the check below stops the outer scan
                    // after the first match.
                    break;
                }
            }

            if (isOpenNormalLevel)
            {
                break;
            }
        }

        if (isOpenNormalLevel)
        {
            RequestExploreData((error) => { });
        }
    }

    public void RequestExploreData(Action<string> taskDone)
    {
        UIIndicator.Display(true);

        ExploreDataRequestMessage exploreDataRequestMessage = new ExploreDataRequestMessage();

        NetworkManager.Instance.RequestMessage
            <ExploreDataRequestMessage, ExploreDataResultMessage>(exploreDataRequestMessage,
                exploreDataResultMessage =>
                {
                    // The list is cleared only on success, so a failed request keeps the previous
                    // entries. A null exploreList leaves the bag empty.
                    ClearAllExplore();

                    if (exploreDataResultMessage.exploreList != null)
                    {
                        setExploreList(exploreDataResultMessage.exploreList);
                    }

                    taskDone.Invoke(string.Empty);
                    UIIndicator.Display(false);
                }, error =>
                {
                    taskDone.Invoke(error.ToString());
                    UIIndicator.Display(false);
                });
    }

    public void RequestStartExploration(ClientExploration exploration, Action<string> taskDone)
    {
        UIIndicator.Display(true);

        // The gold cost is read before sending and subtracted locally once the server accepts, so
        // Gold shows the deduction without a reload.
        int price = exploration.questData.required_gold;

        ExploreStartRequestMessage startExploreRequestMessage = new ExploreStartRequestMessage();
        startExploreRequestMessage.exploreId = exploration.info.exploreId;
        // Member slots 1 to 4 come from tempEquippedMonsterCards indexes 0 to 3, and an empty slot
        // is sent as 0. The array must hold at least four elements.
        startExploreRequestMessage.member1 = exploration.tempEquippedMonsterCards[0] != null ? exploration.tempEquippedMonsterCards[0].UniqueId : 0;
        startExploreRequestMessage.member2 = exploration.tempEquippedMonsterCards[1] != null ? exploration.tempEquippedMonsterCards[1].UniqueId : 0;
        startExploreRequestMessage.member3 = exploration.tempEquippedMonsterCards[2] != null ? exploration.tempEquippedMonsterCards[2].UniqueId : 0;
        startExploreRequestMessage.member4 = exploration.tempEquippedMonsterCards[3] != null ? exploration.tempEquippedMonsterCards[3].UniqueId : 0;

        NetworkManager.Instance.RequestMessage
            <ExploreStartRequestMessage, ExploreStartResultMessage>(startExploreRequestMessage,
                exploreStartResultMessage =>
                {
                    for (int i = 0; i < exploration.tempEquippedMonsterCards.Length; i++)
                    {
                        if (exploration.tempEquippedMonsterCards[i] != null)
                        {
                            // Tagging cards with the exploration id lets the finish path find them
                            // again through FindExploreMonsterCards.
                            exploration.tempEquippedMonsterCards[i].SetExploreId(exploration.info.exploreId);
                        }
                    }

                    UserManager.Instance.Gold -= price;

                    addAndUpdateExplore(exploreStartResultMessage.explore);

                    taskDone.Invoke(string.Empty);
                    UIIndicator.Display(false);
                }, error =>
                {
                    taskDone.Invoke(error.ToString());
                    UIIndicator.Display(false);
                });
    }

    /// <summary>
    /// Applies the server's reward, frees the cards tagged with this exploration, drops the entry
    /// locally and then reloads the full list. On a successful finish, taskDone receives the
    /// reload's outcome.
    /// </summary>
    public void RequestFinishExploration(ClientExploration clientExploration, bool isCash,
                                         Action<string> taskDone)
    {
        UIIndicator.Display(true);

        ExploreFinishRequestMessage exploreFinishMessage = new ExploreFinishRequestMessage();
        exploreFinishMessage.exploreId = clientExploration.info.exploreId;
        exploreFinishMessage.isCash = isCash;

        NetworkManager.Instance.RequestMessage
            <ExploreFinishRequestMessage, ExploreFinishResultMessage>(exploreFinishMessage,
                exploreFinishResultMessage =>
                {
                    UserManager.Instance.AddReward(exploreFinishResultMessage.rewardResult);

                    List<ClientMonsterCard> exploringMonsterCards = UserManager.Instance.UserMonsterCardBag
                        .FindExploreMonsterCards(clientExploration.info.exploreId);
                    for (int i = 0; i < exploringMonsterCards.Count; i++)
                    {
                        exploringMonsterCards[i].SetExploreId(0);
                    }

                    // The entry is removed before the reload, so it is gone even if the reload
                    // fails; a successful reload clears and rebuilds the list anyway.
                    removeExplore(clientExploration);


                    RequestExploreData(error =>
                    {
                        if (string.IsNullOrEmpty(error))
                        {
                            taskDone.Invoke(string.Empty);
                        }
                        else
                        {
                            taskDone.Invoke(error);
                        }

                        UIIndicator.Display(false);
                    });
                }, error =>
                {
                    taskDone.Invoke(error.ToString());
                    UIIndicator.Display(false);
                });
    }

    /// <summary>
    /// Same flow as the overload above, but it also passes the server's earnedExp. It reports 0
    /// whenever either request fails, even though a successful finish has already applied its
    /// rewards by then.
    /// </summary>
    public void RequestFinishExploration(ClientExploration clientExploration, bool isCash,
                                         Action<string, int> taskDone)
    {
        UIIndicator.Display(true);

        ExploreFinishRequestMessage exploreFinishMessage = new ExploreFinishRequestMessage();
        exploreFinishMessage.exploreId = clientExploration.info.exploreId;
        exploreFinishMessage.isCash = isCash;

        NetworkManager.Instance.RequestMessage
            <ExploreFinishRequestMessage, ExploreFinishResultMessage>(exploreFinishMessage,
                exploreFinishResultMessage =>
                {
                    UserManager.Instance.AddReward(exploreFinishResultMessage.rewardResult);

                    List<ClientMonsterCard> exploringMonsterCards = UserManager.Instance.UserMonsterCardBag
                        .FindExploreMonsterCards(clientExploration.info.exploreId);
                    for (int i = 0; i < exploringMonsterCards.Count; i++)
                    {
                        exploringMonsterCards[i].SetExploreId(0);
                    }

                    removeExplore(clientExploration);

                    RequestExploreData(error =>
                    {
                        if (string.IsNullOrEmpty(error))
                        {
                            taskDone.Invoke(string.Empty, exploreFinishResultMessage.earnedExp);
                        }
                        else
                        {
                            taskDone.Invoke(error, 0);
                        }

                        UIIndicator.Display(false);
                    });
                }, error =>
                {
                    taskDone.Invoke(error.ToString(), 0);
                    UIIndicator.Display(false);
                });
    }
}
