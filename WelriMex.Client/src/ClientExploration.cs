using System;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// One expedition from the server with its quest and explore data. info.dataId is the explore
/// quest id; the quest's explore_type_id is the explore data row, whose time_type 3 is training.
/// </summary>
public class ClientExploration
{
    public const int kMemberCount = 4;
    const int kTrainingTimeType = 3;

    /// <summary>
    /// Raised when an expedition is built from server data that says it is in progress and its time
    /// is up, so its reward is waiting.
    /// </summary>
    public static event Action<ClientExploration> ExploreDone;

    public ExploreInfo info;
    public ExploreQuestData questData;
    public ExploreData data;
    public ExploreState state;
    public DateTime expireTime;
    public bool isTraining;

    /// <summary>
    /// The team picked in the detail view, indexed by member slot; an empty slot is null.
    /// </summary>
    public ClientMonsterCard[] tempEquippedMonsterCards;

    public ClientExploration(ExploreInfo exploreInfo)
    {
        info = exploreInfo;
        questData = TMonoSingleton<LogicDataManager>.Instance.ExploreQuestDataStorage.ExploreQuestDataDict[(int)info.dataId];
        data = TMonoSingleton<LogicDataManager>.Instance.ExploreDataStorage.ExploreDataDict[questData.explore_type_id];
        state = (ExploreState)info.state;
        expireTime = TimeUtility.GetTimeFromTimestamp(info.expireTimstamp);
        isTraining = data.time_type == kTrainingTimeType;
        tempEquippedMonsterCards = new ClientMonsterCard[kMemberCount];

        if (state == ExploreState.kInProgress && expireTime <= DateTime.UtcNow && ExploreDone != null)
        {
            ExploreDone(this);
        }
    }

    /// <summary>
    /// Drops the unsent picks: the slots go back to the cards already out on this expedition.
    /// </summary>
    public void ResetTempEquippedMonsterCards()
    {
        tempEquippedMonsterCards = new ClientMonsterCard[kMemberCount];

        var exploringMonsterCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindExploreMonsterCards(info.exploreId);
        for (int i = 0; i < exploringMonsterCards.Count && i < kMemberCount; i++)
        {
            tempEquippedMonsterCards[i] = exploringMonsterCards[i];
        }
    }
}
