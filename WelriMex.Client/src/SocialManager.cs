/*
 * Keeps the client-side cache of other players, friends, guilds and recommendation lists, and
 * wraps each social and guild server call. Almost every public Request method follows one pattern.
 * It shows the busy indicator and sends one message through NetworkManager. On success it updates
 * the cached lists or UserManager state, then calls taskDone with string.Empty or an error string
 * before hiding the indicator. Many replies are followed by a RequestPlayerData call for the uids
 * they mention, so PlayerDict, mostly under kDeck1, holds the profiles the screens read.
 * Initialize must run first, because it creates the dictionaries and lists that the other methods
 * index without null checks.
 */
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;

public class SocialManager : TMonoSingleton<SocialManager>
{
    //친구 추천 데이터
    List<RecommendFriendData> m_recommendFriendList = new List<RecommendFriendData>();
    //길드 추천 데이터
    List<RecommendGuildData> m_recommendGuildList = new List<RecommendGuildData>();

    /// <summary>
    /// Raised with no arguments after an entry is removed from the join requests sent to the
    /// current guild. It is static, so listeners subscribe without holding an instance.
    /// </summary>
    public static event System.Action MyGuildJoinInfoListToMyGuildChanged;
    
    /// <summary>
    /// Guild state is reset first, then PlayerDict and GuildInfoDict are built. Both must exist
    /// before any request callback writes into them.
    /// </summary>
    public override void Initialize()
    {
        InitializeMyGuildInformation();
        initializePlayerDict();
    }

    private void initializePlayerDict()
    {
        // One inner dictionary is created up front for each declared MonsterCardDeckType value, so
        // PlayerDict[type] lookups elsewhere find a dictionary for any declared deck type.
        PlayerDict = new Dictionary<MonsterCardDeckType, Dictionary<ulong, PlayerInfo>>();

        foreach (MonsterCardDeckType type in System.Enum.GetValues(typeof(MonsterCardDeckType)))
        {
            PlayerDict.Add(type, new Dictionary<ulong, PlayerInfo>());
        }
        // GuildInfoDict is created here and not in InitializeMyGuildInformation, so leaving or
        // deleting a guild does not clear the cached guild data.
        GuildInfoDict = new Dictionary<ulong, GuildInfo>();
    }

    public override void Destroy()
    {

    }

    public Dictionary<MonsterCardDeckType, Dictionary<ulong, PlayerInfo>> PlayerDict { get; set; }

    /// <summary>
    /// Looks only in the cache for the given deck type. A uid cached under a different deck type
    /// reports false.
    /// </summary>
    public bool CheckPlayerInfoExisted(ulong uid, MonsterCardDeckType deckType)
    {
        return PlayerDict[deckType].ContainsKey(uid);
    }

    /// <summary>
    /// Fetches profiles for the given uids under one deck type and stores each non-null returned
    /// entry through AddPlayerInfo. On success taskDone gets string.Empty; on a request error it
    /// gets the error's name and nothing is cached. A list that holds no non-zero uids skips the
    /// network and reports success at once.
    /// </summary>
    public void RequestPlayerData(List<ulong> playerUid, System.Action<string> taskDone, MonsterCardDeckType deckType = MonsterCardDeckType.kDeck1)
    {
        UIIndicator.Display(true, true);
        // RemoveAll changes the caller's list itself. A caller that reads the same list
        // afterwards, as GetRecommendFriends does with resultRecommendFriendUidList, sees it
        // without zeros.
        playerUid.RemoveAll(uid => uid == 0);
        if (playerUid.Count > 0)
        {
            PlayerDataRequest playerDataRequest = new PlayerDataRequest();
            playerDataRequest.playerList = playerUid;
            // The deck id sent to the server is the enum's numeric value.
            playerDataRequest.deckId = (uint)deckType;
            NetworkManager.Instance.RequestMessage<PlayerDataRequest, PlayerDataResult>(playerDataRequest, (PlayerDataResult playerDataResult) =>
            {
                for (int i = 0; i < playerDataResult.playerInfos.Count; ++i)
                {
                    if (playerDataResult.playerInfos[i] != null)
                    {
                        AddPlayerInfo(playerDataResult.playerInfos[i], deckType);
                    }
                }

                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString());

                UIIndicator.Display(false, true);
            });
        }
        else
        {
            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        }
    }

    /// <summary>
    /// Stores playerInfo under deckType, replacing any entry with the same uid. It then copies the
    /// shared profile fields into every other deck where this uid is already cached. Example: a
    /// player cached under kDeck1 and kDeck2 who is refreshed through kDeck2 gets kDeck2's nickname
    /// and level in both entries. Each entry keeps its own card, deck and equipment lists, because
    /// those lists are read from that type's own entry.
    /// </summary>
    public void AddPlayerInfo(PlayerInfo playerInfo, MonsterCardDeckType deckType)
    {
        // Only the dictionary for deckType is written in this loop. The second loop then replaces
        // that same entry with a fresh PlayerInfo built from it, so the caller's playerInfo object
        // is not the instance left in the cache.
        foreach (MonsterCardDeckType type in System.Enum.GetValues(typeof(MonsterCardDeckType)))
        {
            if (deckType == type)
            {
                if (PlayerDict[type].ContainsKey(playerInfo.uid))
                {
                    PlayerDict[type][playerInfo.uid] = playerInfo;
                }
                else
                {
                    PlayerDict[type].Add(playerInfo.uid, playerInfo);
                }
            }
        }

        foreach (MonsterCardDeckType type in System.Enum.GetValues(typeof(MonsterCardDeckType)))
        {
            if (PlayerDict[type].ContainsKey(playerInfo.uid))
            {
                PlayerInfo newPlayerInfo = new PlayerInfo();
                newPlayerInfo.uid = playerInfo.uid;
                newPlayerInfo.nickname = playerInfo.nickname;
                newPlayerInfo.level = playerInfo.level;
                newPlayerInfo.characterInfos = playerInfo.characterInfos;
                newPlayerInfo.spinboardInfos = playerInfo.spinboardInfos;
                newPlayerInfo.currentCharacterId = playerInfo.currentCharacterId;
                newPlayerInfo.currentSpinboardId = playerInfo.currentSpinboardId;
                newPlayerInfo.currentDeckId = playerInfo.currentDeckId;
                newPlayerInfo.profileMonsterCardId = playerInfo.profileMonsterCardId;
                newPlayerInfo.lastRequestTime = playerInfo.lastRequestTime;
                newPlayerInfo.monsterCardInfos = PlayerDict[type][playerInfo.uid].monsterCardInfos;
                newPlayerInfo.monsterCardDeckInfos = PlayerDict[type][playerInfo.uid].monsterCardDeckInfos;
                newPlayerInfo.equipmentInfos = PlayerDict[type][playerInfo.uid].equipmentInfos;
                PlayerDict[type][playerInfo.uid] = newPlayerInfo;
            }
        }
    }

    /// <summary>
    /// Looks up a player by nickname, then caches that player's profile before reporting the uid.
    /// On failure the callback always receives uid 0 with a reason string.
    /// </summary>
    public void RequestFriendSearch(string nickname, System.Action<ulong, string> taskDone)
    {
        UIIndicator.Display(true, true);

        FriendSearchRequest friendSearchRequest = new FriendSearchRequest();
        friendSearchRequest.nickname = nickname;
        NetworkManager.Instance.RequestMessage<FriendSearchRequest, FriendSearchResult>(friendSearchRequest, (FriendSearchResult result) =>
        {
            // A uid of 0 in the result means no player has that nickname. The callback receives 0
            // and the NotFoundFriendNickname key, and no profile request is made.
            if (result.uid == 0)
            {
                taskDone(0, "NotFoundFriendNickname");

                UIIndicator.Display(false, true);
            }
            else
            {
                List<ulong> playerUidList = new List<ulong>();
                playerUidList.Add(result.uid);
                // The found player is loaded under the default kDeck1, so the caller can read the
                // profile from PlayerDict as soon as the uid arrives. A player-data error is
                // reported as uid 0 plus that error.
                RequestPlayerData(playerUidList, (string error) =>
                {
                    if (string.IsNullOrEmpty(error))
                    {
                        taskDone(result.uid, string.Empty);
                    }
                    else
                    {
                        taskDone(0, error);
                    }

                    UIIndicator.Display(false, true);
                });
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(0, error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Sends a friend request to friendUid. A request error leaves the friend bag unchanged and
    /// only passes the error name on.
    /// </summary>
    public void RequestFriendRequest(ulong friendUid, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        FriendRequestRequest friendRequestRequest = new FriendRequestRequest();
        friendRequestRequest.friendUid = friendUid;
        // On success a local kRequested entry is added, so the list shows the pending request before
        // the next full friend refresh.
        NetworkManager.Instance.RequestMessage<FriendRequestRequest>(friendRequestRequest, () =>
        {
            FriendInfo newFriendInfo = new FriendInfo();
            newFriendInfo.friendUid = friendUid;
            newFriendInfo.state = (uint)FriendState.kRequested;
            UserManager.Instance.FriendBag.AddFriendInfo(newFriendInfo);

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Answers a pending friend request. The FriendInfo is looked up before sending and changed in
    /// the success callback, so it must already be in the friend bag. Accepting marks it kAccepted.
    /// Rejecting marks it kRejected and sets friendRequestAvailableTimestamp. In both cases the
    /// friend-list change event is raised.
    /// </summary>
    public void RequestAcceptFriend(ulong friendUid, bool accept, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        FriendInfo friendInfo = UserManager.Instance.FriendBag.FindFriendInfo(friendUid);
        FriendAcceptRequest friendAcceptRequest = new FriendAcceptRequest();
        friendAcceptRequest.friendUid = friendUid;
        friendAcceptRequest.accept = accept;
        NetworkManager.Instance.RequestMessage<FriendAcceptRequest>(friendAcceptRequest, () =>
        {
            if (accept)
            {
                friendInfo.state = (uint)FriendState.kAccepted;
            }
            else
            {
                friendInfo.state = (uint)FriendState.kRejected;

                // The available time is the current UTC time moved by time_offset hours and then
                // by friend_reject_cooldown hours. Example: an offset of 9 and a cooldown of 24
                // give a Unix timestamp 33 hours after the current UTC instant.
                int timeOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
                int cooldown = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.friend_reject_cooldown;
                System.DateTime now = System.DateTime.UtcNow.AddHours(timeOffset);
                System.DateTime downtime = now.AddHours(cooldown);
                friendInfo.friendRequestAvailableTimestamp = downtime.GetUnixTimestamp();
            }
            UserFriendBag.SendFriendListDataChangedEvent();

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Gifts friend points to a friend. On success the local FriendPoint total grows by fp_gift,
    /// and the friend's last-send time becomes the current UTC time. Unlike the cooldown timestamps
    /// in this class, no time_offset is added here.
    /// </summary>
    public void RequestFriendSendPoint(ulong friendUid, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        FriendInfo friendInfo = UserManager.Instance.FriendBag.FindFriendInfo(friendUid);
        FriendSendPointRequest friendSendPointRequest = new FriendSendPointRequest();
        friendSendPointRequest.friendUid = friendUid;
        NetworkManager.Instance.RequestMessage<FriendSendPointRequest>(friendSendPointRequest, () =>
        {
            UserManager.Instance.FriendPoint += LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.fp_gift;
            friendInfo.lastFriendPointSendTimestamp = System.DateTime.UtcNow.GetUnixTimestamp();

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Deletes a friend. The FriendInfo is looked up before sending and is marked kDeleted only
    /// after the server confirms, then the friend-list change event is raised.
    /// </summary>
    public void RequestDeleteFriend(ulong friendUid, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        FriendInfo friendInfo = UserManager.Instance.FriendBag.FindFriendInfo(friendUid);
        FriendDeleteRequest friendDeleteRequest = new FriendDeleteRequest();
        friendDeleteRequest.friendUid = friendUid;
        NetworkManager.Instance.RequestMessage<FriendDeleteRequest>(friendDeleteRequest, () =>
        {
            friendInfo.state = (uint)FriendState.kDeleted;

            // Uses the same offset-plus-cooldown arithmetic as a rejection, with
            // friend_delete_cooldown in place of friend_reject_cooldown.
            int timeOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
            int cooldown = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.friend_delete_cooldown;
            System.DateTime now = System.DateTime.UtcNow.AddHours(timeOffset);
            System.DateTime downtime = now.AddHours(cooldown);
            friendInfo.friendRequestAvailableTimestamp = downtime.GetUnixTimestamp();
            UserFriendBag.SendFriendListDataChangedEvent();

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Returns true when the given send time is earlier than the most recent daily reset, which
    /// TimeUtility derives from daily_reset_time and time_offset. Example: a gift sent before
    /// today's reset returns true, and one sent after it returns false. A time exactly equal to the
    /// reset returns false, because the comparison is strict.
    /// </summary>
    public bool IsPossibleSendingFriendPoint(System.DateTime lastFriendPointSendTime)
    {
        GlobalValueData globalValueData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
        System.DateTime freeFillResetTime = TimeUtility.CalculateLastHourResetTime(System.DateTime.UtcNow, globalValueData.daily_reset_time, globalValueData.time_offset);
        return (lastFriendPointSendTime < freeFillResetTime);
    }

    /// <summary>
    /// Replaces the whole friend list in the friend bag with the server's list. It then fetches
    /// profiles only for friends not yet cached under kDeck1, so cached friends keep their earlier
    /// profile. A null friend list leaves the bag unchanged and reports success.
    /// </summary>
    public void RequestFriendData(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        SocialDataRequest socialDataRequest = new SocialDataRequest();
        NetworkManager.Instance.RequestMessage<SocialDataRequest, SocialDataResult>(socialDataRequest, (SocialDataResult socialDataResult) =>
        {
            if (socialDataResult.friendInfos != null)
            {
                UserManager.Instance.FriendBag.SetFriendInfoList(socialDataResult.friendInfos);

                List<ulong> playerUidList = new List<ulong>();
                for (int i = 0; i < socialDataResult.friendInfos.Count; ++i)
                {
                    if (!PlayerDict[MonsterCardDeckType.kDeck1].ContainsKey(socialDataResult.friendInfos[i].friendUid))
                    {
                        playerUidList.Add(socialDataResult.friendInfos[i].friendUid);
                    }
                }

                if (playerUidList.Count > 0)
                {
                    // The player-data result string, empty on success, is passed straight through
                    // as this call's result.
                    RequestPlayerData(playerUidList, (string error) =>
                    {
                        taskDone(error);

                        UIIndicator.Display(false, true);
                    });
                }
                else
                {
                    taskDone(string.Empty);

                    UIIndicator.Display(false, true);
                }
            }
            else
            {
                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Merges server recommendations into m_recommendFriendList. Uids already present are skipped,
    /// so their shown count and isFriend flag survive, and new uids start at zero. A request error
    /// leaves the list as it was.
    /// </summary>
    public void RequestRecommendFriendList(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        FriendRecommendRequest friendRecommendRequest = new FriendRecommendRequest();
        NetworkManager.Instance.RequestMessage<FriendRecommendRequest, FriendRecommendResult>(friendRecommendRequest, (FriendRecommendResult friendRecommendResult) =>
        {
            if (friendRecommendResult.recommendFriends != null)
            {
                for (int i = 0; i < friendRecommendResult.recommendFriends.Count; ++i)
                {
                    RecommendFriendData recommendData = m_recommendFriendList.Find(data => { return data.uid == friendRecommendResult.recommendFriends[i]; });
                    if (recommendData == null)
                    {
                        m_recommendFriendList.Add(new RecommendFriendData(friendRecommendResult.recommendFriends[i]));
                    }
                }
            }

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Picks up to five recommended players, preferring rows not marked isFriend and then those
    /// shown the fewest times, and returns their cached profiles. numberOfAllowRecommended is how
    /// many times the least-shown row may already have been shown. If the list is empty or the
    /// first row exceeds that limit, more recommendations are fetched and the method calls itself
    /// with the limit raised by one. At ten, the recursion stops and an empty list is returned.
    /// </summary>
    public void GetRecommendFriends(System.Action<List<PlayerInfo>> taskDone, int numberOfAllowRecommended = 0)
    {
        UIIndicator.Display(true, true);

        if (numberOfAllowRecommended >= 10)
        {
            taskDone(new List<PlayerInfo>());

            UIIndicator.Display(false, true);

            return;
        }

        updateInvalidRecommendFriend();

        m_recommendFriendList.Sort((data1, data2) =>
        {
            // bool.CompareTo orders false before true, so rows not marked isFriend come first, and
            // ties are ordered by ascending numberOfRecommended. Example: (false,2), (true,0),
            // (false,1) sort to (false,1), (false,2), (true,0).
            return (data1.isFriend == data2.isFriend) ? data1.numberOfRecommended.CompareTo(data2.numberOfRecommended) : data1.isFriend.CompareTo(data2.isFriend);
        });

        // Example: with the limit at 0 and every row already shown once, the list is refilled. New
        // server rows start at 0, so the retry with limit 1 can pick them. If the server adds
        // nothing new, each retry raises the limit until it reaches the counts already present or
        // hits ten.
        if (m_recommendFriendList.Count == 0 || m_recommendFriendList[0].numberOfRecommended > numberOfAllowRecommended)
        {
            // The refill's callback ignores its error string, so a failed refill still leads to
            // the retry with a higher limit.
            RequestRecommendFriendList((string error) =>
            {
                GetRecommendFriends(taskDone, numberOfAllowRecommended + 1);

                UIIndicator.Display(false, true);
            });
        }
        else
        {
            // The list has at least one row here, so Clamp returns between 1 and 5. Three rows
            // give GetRange(0, 3); eight rows give GetRange(0, 5).
            List<RecommendFriendData> recommendFriendDataList = m_recommendFriendList.GetRange(0, UnityEngine.Mathf.Clamp(5, 1, m_recommendFriendList.Count));
            List<ulong> resultRecommendFriendUidList = new List<ulong>();
            for (int i = 0; i < recommendFriendDataList.Count; ++i)
            {
                resultRecommendFriendUidList.Add(recommendFriendDataList[i].uid);

                // Each picked row's shown count rises before the profiles load, so the next call
                // prefers other rows.
                recommendFriendDataList[i].Recommend();
            }

            // The player-data error is ignored. Only the picked uids that are cached under kDeck1
            // are returned, which may be fewer than were picked.
            RequestPlayerData(resultRecommendFriendUidList, (string error) =>
            {
                List<PlayerInfo> resultPlayerInfos = new List<PlayerInfo>();
                for (int i = 0; i < resultRecommendFriendUidList.Count; ++i)
                {
                    PlayerInfo playerInfo;
                    if (PlayerDict[MonsterCardDeckType.kDeck1].TryGetValue(resultRecommendFriendUidList[i], out playerInfo))
                    {
                        resultPlayerInfos.Add(playerInfo);
                    }
                }

                taskDone(resultPlayerInfos);

                UIIndicator.Display(false, true);
            });
        }
    }

    /// <summary>
    /// Rows for users who are already friends (kAccepted or kWaitAccept) are dropped. Rows with a pending
    /// request (kRequested) are kept but marked, so the sort moves them to the back. Removal happens
    /// after the loop, so the list is never changed while it is being indexed.
    /// </summary>
    private void updateInvalidRecommendFriend()
    {
        List<RecommendFriendData> removeDatas = new List<RecommendFriendData>();
        for (int i = 0; i < m_recommendFriendList.Count; ++i)
        {
            // Rows already marked isFriend are not looked up again, so a mark stays until the row
            // is removed.
            if (!m_recommendFriendList[i].isFriend)
            {
                FriendInfo friendInfo = UserManager.Instance.FriendBag.FindFriendInfo(m_recommendFriendList[i].uid);
                if (friendInfo != null)
                {
                    if (friendInfo.state == (uint)FriendState.kAccepted || friendInfo.state == (uint)FriendState.kWaitAccept)
                    {
                        removeDatas.Add(m_recommendFriendList[i]);
                    }
                    else if(friendInfo.state == (uint)FriendState.kRequested)
                    {
                        m_recommendFriendList[i].isFriend = true;
                    }
                }
            }
        }
        for (int i = 0; i < removeDatas.Count; ++i)
        {
            m_recommendFriendList.Remove(removeDatas[i]);
        }
    }

    /// <summary>
    /// 길드
    /// </summary>
    private GuildInfo m_myGuildInfo;
    /// <summary>
    /// Replacing a non-null guild with another non-null one compares the guild levels of the two
    /// point totals and may refresh the guild shop. Setting null skips both that check and the
    /// emblem save. Example: points rising from a level-3 total to a level-5 total make
    /// checkGuildStoreData look at levels 4 and 5.
    /// </summary>
    public GuildInfo MyGuildInfo
    {
        get
        {
            return m_myGuildInfo;
        }
        set
        {
            if (m_myGuildInfo != null && value != null)
            {
                int beforeLevel = CommonDCUILogic.CalculateGuildLevel(m_myGuildInfo.point);
                int currentLevel = CommonDCUILogic.CalculateGuildLevel(value.point);
                checkGuildStoreData(beforeLevel, currentLevel);
            }
            m_myGuildInfo = value;
            if (value != null)
            {
                setMyGuildEmblemDataId((int)value.emblem);
            }
        }
    }

    /// <summary>
    /// Requests guild shop data once for each level from beforeLevel + 1 through currentLevel whose
    /// store_slot_num exceeds the slot count at beforeLevel. Example: slot counts 4, 4, 6 at levels
    /// 3, 4, 5 give one request, and counts 4, 5, 6 give two. Every level in that range must exist
    /// in GuildLevelDataDict. An unchanged or lower level runs no iterations.
    /// </summary>
    private void checkGuildStoreData(int beforeLevel, int currentLevel)
    {
        int beforeSlotCount = LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[beforeLevel].store_slot_num;
        for (int i = beforeLevel + 1; i <= currentLevel; ++i)
        {
            if (beforeSlotCount < LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[i].store_slot_num)
            {
                // The shop reply's error string is ignored.
                StoreManager.Instance.RequestShopData(StoreType.kGuild, (string error) =>
                {

                });
            }
        }
    }

    /// <summary>
    /// The emblem id is stored in PlayerPrefs under a key that contains the current user's uid, so
    /// each account on one device keeps its own value.
    /// </summary>
    private void setMyGuildEmblemDataId(int dataId)
    {
        PlayerPrefs.SetInt(string.Format("guildemblemdataid_{0}", UserManager.Instance.UserProperty.uid), dataId);
    }

    /// <summary>
    /// Returns 0 when nothing has been stored for this uid. Leaving or deleting a guild also writes
    /// 0.
    /// </summary>
    public int GetMyGuildEmblemDataId()
    {
        return PlayerPrefs.GetInt(string.Format("guildemblemdataid_{0}", UserManager.Instance.UserProperty.uid), 0);
    }

    /// <summary>
    /// Members of every guild seen so far, one row per uid, kept in ascending joinTimestamp order
    /// by the add and remove helpers. Outside code can only read the reference; this class replaces
    /// and edits the list.
    /// </summary>
    private List<GuildMemberInfo> m_totalGuildMemberList;
    public List<GuildMemberInfo> TotalGuildMemberList
    {
        get
        {
            return m_totalGuildMemberList;
        }
    }

    /// <summary>
    /// Members of the current guild only. RequestUserGuildData fills it row by row and
    /// RequestGuildMemberData replaces it as a whole. FindGuildMemberInfo and the role changes
    /// search it.
    /// </summary>
    private List<GuildMemberInfo> m_myGuildMemberList;
    public List<GuildMemberInfo> MyGuildMemberList
    {
        get
        {
            return m_myGuildMemberList;
        }
    }

    private GuildMemberInfo m_myGuildMemberInfo;
    /// <summary>
    /// The current user's own membership row. Assigning a non-null value also refills guild raid
    /// energy when the weekly reset has passed since the row's raid timestamp.
    /// </summary>
    public GuildMemberInfo MyGuildMemberInfo
    {
        get
        {
            return m_myGuildMemberInfo;
        }
        set
        {
            m_myGuildMemberInfo = value;

            if (value != null)
            {
                setGuildRaidEnergy(value.guildRaidEnergy, value.guildRaidTimestamp);
            }
        }
    }

    /// <summary>
    /// Compares the member's raid timestamp with the most recent weekly reset hour from
    /// TimeUtility. If the timestamp is older, energy is set to guild_raid_enter_count for the
    /// guild's current level; otherwise the server value stays. The write goes to the backing
    /// field, so the setter is not re-entered. Nothing changes while MyGuildInfo is null, so
    /// MyGuildInfo has to be set before MyGuildMemberInfo.
    /// </summary>
    private void setGuildRaidEnergy(uint energy, long lastCheck)
    {
        GlobalValueData globalValueData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
        int resetHour = LogicDataManager.Instance.GuildValueDataStorage.GuildValueData.guild_raid_weekly_reset_time;
        System.DateTime lastTime = lastCheck.GetTimeFromTimestamp();
        System.DateTime resetTime = TimeUtility.CalculateLastHourResetTime(System.DateTime.UtcNow, resetHour, globalValueData.time_offset);
        if (lastTime < resetTime)
        {
            if (MyGuildInfo != null)
            {
                int guildLevel = CommonDCUILogic.CalculateGuildLevel(MyGuildInfo.point);
                m_myGuildMemberInfo.guildRaidEnergy = (uint)LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel].guild_raid_enter_count;
            }
        }
    }

    /// <summary>
    /// Adds points to the user's own guildPoint, and does nothing without MyGuildMemberInfo. When
    /// MyGuildInfo is known and its point total plus these points reaches a higher level, the guild
    /// shop is refreshed. The guild's own point total is not changed here.
    /// </summary>
    public void AddGuildPoints(int points)
    {
        if (MyGuildMemberInfo != null)
        {
            if (MyGuildInfo != null)
            {
                int beforeGuildLevel = CommonDCUILogic.CalculateGuildLevel(MyGuildInfo.point);
                int afterGuildLevel = CommonDCUILogic.CalculateGuildLevel(MyGuildInfo.point + (uint)points);
                if (beforeGuildLevel < afterGuildLevel)
                {
                    UIIndicator.Display(true, true);

                    StoreManager.Instance.RequestShopData(StoreType.kGuild, (string error) =>
                    {
                        UIIndicator.Display(false, true);
                    });
                }
            }

            MyGuildMemberInfo.guildPoint += (uint)points;

            m_updatedMyGuildPoints = true;
        }
    }

    /// <summary>
    /// Items are added without sorting, and the list is sorted once at the end, so a batch costs a
    /// single sort.
    /// </summary>
    private void addGuildMemberList(List<GuildMemberInfo> guildMemberInfos)
    {
        for (int i = 0; i < guildMemberInfos.Count; ++i)
        {
            addGuildMember(guildMemberInfos[i], false);
        }
        sortTotalGuildMemberList();
    }

    /// <summary>
    /// Upserts into the total list by uid: an existing row with the same uid is removed before the
    /// new one is appended. Rows with uid 0 are ignored. Only the total list is touched, not
    /// m_myGuildMemberList.
    /// </summary>
    private void addGuildMember(GuildMemberInfo guildMemberInfo, bool sort = true)
    {
        if (guildMemberInfo.uid != 0)
        {
            GuildMemberInfo destMemberInfo = m_totalGuildMemberList.Find(memberInfo => { return memberInfo.uid == guildMemberInfo.uid; });
            if (destMemberInfo != null)
            {
                m_totalGuildMemberList.Remove(destMemberInfo);
            }
            m_totalGuildMemberList.Add(guildMemberInfo);
            if (sort)
            {
                sortTotalGuildMemberList();
            }
        }
    }

    /// <summary>
    /// Removes the member by uid from the current guild's list when its guildId matches
    /// MyGuildInfo, and from the total list in every case. A uid of 0 does nothing. Each list that
    /// was searched is re-sorted by joinTimestamp afterwards.
    /// </summary>
    private void removeGuildMemberInfo(GuildMemberInfo guildMemberInfo)
    {
        if (guildMemberInfo.uid != 0)
        {
            if (MyGuildInfo != null && guildMemberInfo.guildId == MyGuildInfo.guildId)
            {
                GuildMemberInfo destMemberInfo = m_myGuildMemberList.Find(memberInfo => { return memberInfo.uid == guildMemberInfo.uid; });
                if (destMemberInfo != null)
                {
                    m_myGuildMemberList.Remove(destMemberInfo);
                }
                sortMyGuildMemberList();
            }
            GuildMemberInfo destMemberTotalInfo = m_totalGuildMemberList.Find(memberInfo => { return memberInfo.uid == guildMemberInfo.uid; });
            if (destMemberTotalInfo != null)
            {
                m_totalGuildMemberList.Remove(destMemberTotalInfo);
            }
            sortTotalGuildMemberList();
        }
    }

    private void sortMyGuildMemberList()
    {
        m_myGuildMemberList.Sort((memberInfo1, memberInfo2) => { return memberInfo1.joinTimestamp.CompareTo(memberInfo2.joinTimestamp); });
    }

    private void sortTotalGuildMemberList()
    {
        m_totalGuildMemberList.Sort((memberInfo1, memberInfo2) => { return memberInfo1.joinTimestamp.CompareTo(memberInfo2.joinTimestamp); });
    }

    /// <summary>
    /// Searches only the current guild's members and returns null when the uid is not there.
    /// </summary>
    public GuildMemberInfo FindGuildMemberInfo(ulong uid)
    {
        return m_myGuildMemberList.Find(guildMemberInfo => { return guildMemberInfo.uid == uid; });
    }

    /// <summary>
    /// Join requests the current user has sent to other guilds, one per guildId, in ascending
    /// requestTimestamp order. CanRequestJoinGuild limits these to fewer than ten.
    /// </summary>
    private List<GuildJoinInfo> m_myGuildJoinInfos;
    public List<GuildJoinInfo> MyGuildJoinInfos
    {
        get
        {
            return m_myGuildJoinInfos;
        }
    }

    private void addMyGuildJoinInfos(List<GuildJoinInfo> guildJoinInfos)
    {
        for (int i = 0; i < guildJoinInfos.Count; ++i)
        {
            addMyGuildJoinInfo(guildJoinInfos[i], false);
        }
        sortMyGuildJoinInfos();
    }

    /// <summary>
    /// Appends the request when no entry with the same guildId exists. The sort flag lets batch
    /// adds defer sorting to addMyGuildJoinInfos.
    /// </summary>
    private void addMyGuildJoinInfo(GuildJoinInfo guildJoinInfo, bool sort = true)
    {
        GuildJoinInfo destGuildJoinInfo = m_myGuildJoinInfos.Find(joinInfo => { return joinInfo.guildId == guildJoinInfo.guildId; });
        if (destGuildJoinInfo == null)
        {
            m_myGuildJoinInfos.Add(guildJoinInfo);
        }
        else
        {
            destGuildJoinInfo = guildJoinInfo;
        }
        if (sort)
        {
            sortMyGuildJoinInfos();
        }
    }

    /// <summary>
    /// Oldest request first.
    /// </summary>
    private void sortMyGuildJoinInfos()
    {
        m_myGuildJoinInfos.Sort((guildJoinInfo1, guildJoinInfo2) => { return guildJoinInfo1.requestTimestamp.CompareTo(guildJoinInfo2.requestTimestamp); });
    }

    /// <summary>
    /// Raised only when there are subscribers, because invoking a null delegate would throw.
    /// </summary>
    private void sendMyGuildJoinInfoListToMyGuildChangedEvent()
    {
        if (MyGuildJoinInfoListToMyGuildChanged != null)
        {
            MyGuildJoinInfoListToMyGuildChanged();
        }
    }

    /// <summary>
    /// Join requests other users have sent to the current guild, one per requesting uid, in
    /// ascending requestTimestamp order. Removals raise MyGuildJoinInfoListToMyGuildChanged.
    /// </summary>
    private List<GuildJoinInfo> m_guildJoinInfoListToMyGuild;
    public List<GuildJoinInfo> GuildJoinInfoListToMyGuild
    {
        get
        {
            return m_guildJoinInfoListToMyGuild;
        }
    }

    private void addGuildJoinInfoListToMyGuild(List<GuildJoinInfo> guildJoinInfos)
    {
        for (int i = 0; i < guildJoinInfos.Count; ++i)
        {
            addGuildJoinInfoToMyGuild(guildJoinInfos[i], false);
        }
        sortGuildJoinInfoListToMyGuild();
    }

    /// <summary>
    /// Matches on the requesting uid and appends when no entry with that uid exists.
    /// </summary>
    private void addGuildJoinInfoToMyGuild(GuildJoinInfo guildJoinInfo, bool sort = true)
    {
        GuildJoinInfo destGuildJoinInfo = m_guildJoinInfoListToMyGuild.Find(joinInfo => { return joinInfo.uid == guildJoinInfo.uid; });
        if (destGuildJoinInfo == null)
        {
            m_guildJoinInfoListToMyGuild.Add(guildJoinInfo);
        }
        else
        {
            destGuildJoinInfo = guildJoinInfo;
        }
        if (sort)
        {
            sortGuildJoinInfoListToMyGuild();
        }
    }

    private void sortGuildJoinInfoListToMyGuild()
    {
        m_guildJoinInfoListToMyGuild.Sort((guildJoinInfo1, guildJoinInfo2) => { return guildJoinInfo1.requestTimestamp.CompareTo(guildJoinInfo2.requestTimestamp); });
    }

    /// <summary>
    /// Only a removal that actually finds an entry raises the change event.
    /// </summary>
    private void removeGuildJoinInfoToMyGuild(ulong uid)
    {
        GuildJoinInfo destGuildJoinInfo = m_guildJoinInfoListToMyGuild.Find(joinInfo => { return joinInfo.uid == uid; });
        if (destGuildJoinInfo != null)
        {
            m_guildJoinInfoListToMyGuild.Remove(destGuildJoinInfo);
            sendMyGuildJoinInfoListToMyGuildChangedEvent();
        }
    }

    /// <summary>
    /// The current guild's notices, one per noticeId, newest first.
    /// </summary>
    private List<GuildNoticeInfo> m_myGuildNoticeInfos;
    public List<GuildNoticeInfo> MyGuildNoticeInfos
    {
        get
        {
            return m_myGuildNoticeInfos;
        }
    }

    private void addMyGuildNoticeInfos(List<GuildNoticeInfo> guildNoticeInfos)
    {
        for (int i = 0; i < guildNoticeInfos.Count; ++i)
        {
            addMyGuildNoticeInfo(guildNoticeInfos[i], false);
        }
        sortMyGuildNoticeInfos();
    }

    private void addMyGuildNoticeInfo(GuildNoticeInfo guildNoticeInfo, bool sort = true)
    {
        GuildNoticeInfo destGuildNoticeInfo = m_myGuildNoticeInfos.Find(noticeInfo => { return noticeInfo.noticeId == guildNoticeInfo.noticeId; });
        if (destGuildNoticeInfo == null)
        {
            m_myGuildNoticeInfos.Add(guildNoticeInfo);
        }
        else
        {
            destGuildNoticeInfo = guildNoticeInfo;
        }
        if (sort)
        {
            sortMyGuildNoticeInfos();
        }
    }

    /// <summary>
    /// The arguments are compared in reverse order, so the newest writeTimestamp comes first. The
    /// other lists in this class are oldest first.
    /// </summary>
    private void sortMyGuildNoticeInfos()
    {
        m_myGuildNoticeInfos.Sort((guildNoticeInfo1, guildNoticeInfo2) => { return guildNoticeInfo2.writeTimestamp.CompareTo(guildNoticeInfo1.writeTimestamp); });
    }

    /// <summary>
    /// Clears guild state by passing null to the property setters and creating fresh lists. Lists
    /// handed out earlier through the getters keep their old contents. GuildInfoDict, the
    /// recommendation lists and the stored emblem id are not reset here, so the leave and delete
    /// paths also write emblem 0.
    /// </summary>
    public void InitializeMyGuildInformation()
    {
        MyGuildInfo = null;
        MyGuildRaidInfo = null;

        m_totalGuildMemberList = new List<GuildMemberInfo>();
        m_myGuildMemberList = new List<GuildMemberInfo>();

        m_myGuildJoinInfos = new List<GuildJoinInfo>();
        m_myGuildNoticeInfos = new List<GuildNoticeInfo>();
        m_guildJoinInfoListToMyGuild = new List<GuildJoinInfo>();
    }

    /// <summary>
    /// True while fewer than 10 outgoing join requests are held locally.
    /// </summary>
    public bool CanRequestJoinGuild()
    {
        return m_myGuildJoinInfos.Count < 10;
    }

    /// <summary>
    /// Refreshes the current user's guild, membership and profile without showing the indicator.
    /// The first guild row and first member row in the reply describe the user. A missing guild, or
    /// a guildId of 0, resets all guild state and stores emblem 0.
    /// </summary>
    public void RequestRoutineGetMyGuildInformation(ulong myId, System.Action<string> taskDone)
    {
        List<ulong> myUidList = new List<ulong>(){ myId };

        GuildUserDataRequest guildUserDataRequest = new GuildUserDataRequest();
        guildUserDataRequest.uids = myUidList;
        NetworkManager.Instance.RequestMessage<GuildUserDataRequest, GuildUserDataResult>(guildUserDataRequest, (GuildUserDataResult guildUserDataResult) =>
        {
            if (guildUserDataResult.guildInfos != null && guildUserDataResult.guildInfos.Count > 0 && guildUserDataResult.guildInfos[0].guildId != 0)
            {
                // MyGuildInfo is set before MyGuildMemberInfo, so the raid-energy refill in that
                // setter can read the guild level.
                MyGuildInfo = guildUserDataResult.guildInfos[0];
                setMyGuildEmblemDataId((int)guildUserDataResult.guildInfos[0].emblem);
                // Adding the admin's uid lets one player-data request below load both the user and
                // the guild admin.
                myUidList.Add(guildUserDataResult.guildInfos[0].admin);
            }
            else
            {
                setMyGuildEmblemDataId(0);
                // Resetting here also nulls MyGuildRaidInfo and empties the member, join and
                // notice lists.
                InitializeMyGuildInformation();
            }
            if (guildUserDataResult.memberInfos != null && guildUserDataResult.memberInfos.Count > 0 && guildUserDataResult.memberInfos[0].uid != 0)
            {
                MyGuildMemberInfo = guildUserDataResult.memberInfos[0];

                //가입신청 정보도 갱신
                if (guildUserDataResult.memberInfos[0].memberType == (uint)GuildMemberType.kAdmin || guildUserDataResult.memberInfos[0].memberType == (uint)GuildMemberType.kSubAdmin)
                {
                    // Admins and sub-admins also reload the join requests sent to their guild.
                    // That reply is ignored here, and it runs alongside the player-data request
                    // below.
                    RequestRequestedUserListToMyGuild((string error) => { });
                }
            }
            else
            {
                MyGuildMemberInfo = null;
            }

            // Runs even when the user has no guild, so the user's own profile is still cached
            // under kDeck1.
            RequestPlayerData(myUidList, (string error) =>
            {
                if (string.IsNullOrEmpty(error))
                {
                    if (MyGuildInfo != null)
                    {
                        taskDone(string.Empty);
                    }
                    else
                    {
                        taskDone(error.ToString());
                    }
                }
                else
                {
                    taskDone(error.ToString());
                }
            }, MonsterCardDeckType.kDeck1);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());
        });
    }

    /// <summary>
    /// Cache of guild rows by guildId. AddGuildInfos fills it, and RequestGuildData removes guilds
    /// the server no longer returns.
    /// </summary>
    public Dictionary<ulong, GuildInfo> GuildInfoDict { get; set; }

    /// <summary>
    /// Ignores guildId 0. When the guild is already cached and is the current guild, MyGuildInfo is
    /// replaced too, which runs the level and shop check and saves the emblem. A first-time entry
    /// for the current guild does not update MyGuildInfo.
    /// </summary>
    private void addAndUpdateGuildInfoDict(GuildInfo guildInfo)
    {
        if (guildInfo.guildId != 0)
        {
            if (GuildInfoDict.ContainsKey(guildInfo.guildId))
            {
                if (MyGuildInfo != null && guildInfo.guildId == MyGuildInfo.guildId)
                {
                    MyGuildInfo = guildInfo;
                }

                GuildInfoDict[guildInfo.guildId] = guildInfo;
            }
            else
            {
                GuildInfoDict.Add(guildInfo.guildId, guildInfo);
            }
        }
    }

    private void removeGuildInfoDict(ulong guildUid)
    {
        if (GuildInfoDict.ContainsKey(guildUid))
        {
            GuildInfoDict.Remove(guildUid);
        }
    }

    /// <summary>
    /// Creates a guild. After the server confirms, the new guild is read back through
    /// RequestRoutineGetMyGuildInformation instead of from the create result, and that reload's
    /// error string becomes this call's result. The indicator stays on until the reload finishes.
    /// </summary>
    public void RequestGuildCreate(string name, string description, int emblemId, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildCreateRequest guildCreateRequest = new GuildCreateRequest();
        guildCreateRequest.name = name;
        guildCreateRequest.desc = description;
        guildCreateRequest.emblem = (uint)emblemId;
        NetworkManager.Instance.RequestMessage<GuildCreateRequest, GuildCreateResult>(guildCreateRequest, (GuildCreateResult guildCreateResult) =>
        {
            GoogleAnalyticsLS.LogEvent("Action", "Guild", "ActionGuildCreate");
            RequestRoutineGetMyGuildInformation(UserManager.Instance.UserProperty.uid, (string error) =>
            {
                if (string.IsNullOrEmpty(error))
                {
                    taskDone(string.Empty);
                }
                else
                {
                    taskDone(error);
                }

                UIIndicator.Display(false, true);
            });
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Looks up one guild by name. A guildId of 0 in the result reports NotFoundGuild with a null
    /// guild. Otherwise the guild is cached, its admin's profile is loaded, and the guild is
    /// returned even if that profile load fails.
    /// </summary>
    public void RequestSearchGuildData(string guildName, System.Action<string, GuildInfo> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildSearchRequest guildSearchRequest = new GuildSearchRequest();
        guildSearchRequest.name = guildName;
        NetworkManager.Instance.RequestMessage<GuildSearchRequest, GuildSearchResult>(guildSearchRequest, (GuildSearchResult guildSearchResult) =>
        {
            if (guildSearchResult.guildInfo.guildId != 0)
            {
                addAndUpdateGuildInfoDict(guildSearchResult.guildInfo);
                RequestPlayerData(new List<ulong>() { guildSearchResult.guildInfo.admin }, (string requestPlayerDataError) =>
                {
                    if (string.IsNullOrEmpty(requestPlayerDataError))
                    {
                        taskDone(string.Empty, guildSearchResult.guildInfo);

                        UIIndicator.Display(false, true);
                    }
                    else
                    {
                        taskDone(requestPlayerDataError, guildSearchResult.guildInfo);

                        UIIndicator.Display(false, true);
                    }
                }, MonsterCardDeckType.kDeck1);
            }
            else
            {
                taskDone("NotFoundGuild", null);

                UIIndicator.Display(false, true);
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString(), null);

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Loads guild membership for the given users. Member rows go into the total list,
    /// current-guild members into m_myGuildMemberList, and guild rows into GuildInfoDict. Profiles
    /// are then loaded for every member and guild admin. useIndicator lets background callers skip
    /// the busy indicator. Player-data errors are not passed on, so taskDone gets string.Empty
    /// unless the guild request itself fails.
    /// </summary>
    public void RequestUserGuildData(List<ulong> userIds, System.Action<string> taskDone, bool useIndicator = true)
    {
        if (useIndicator)
        {
            UIIndicator.Display(true, true);
        }

        GuildUserDataRequest guildUserDataRequest = new GuildUserDataRequest();
        guildUserDataRequest.uids = userIds;
        NetworkManager.Instance.RequestMessage<GuildUserDataRequest, GuildUserDataResult>(guildUserDataRequest, (GuildUserDataResult guildUserDataResult) =>
        {
            List<ulong> playerUids = new List<ulong>();

            // An empty member list arrives as null. A first uid of 0 is treated as "no data".
            if (guildUserDataResult != null && guildUserDataResult.memberInfos != null && guildUserDataResult.memberInfos[0].uid != 0)
            {
                addGuildMemberList(guildUserDataResult.memberInfos);
                for (int i = 0; i < guildUserDataResult.memberInfos.Count; ++i)
                {
                    // A member of the current guild replaces any row with the same uid in the
                    // current guild's list.
                    if (MyGuildInfo != null && guildUserDataResult.memberInfos[i].guildId == MyGuildInfo.guildId)
                    {
                        GuildMemberInfo destMemberInfo = m_myGuildMemberList.Find(memberInfo => {
                            return memberInfo.uid == guildUserDataResult.memberInfos[i].uid;
                        });
                        if (destMemberInfo != null)
                        {
                            m_myGuildMemberList.Remove(destMemberInfo);
                        }
                        m_myGuildMemberList.Add(guildUserDataResult.memberInfos[i]);
                        if (UserManager.Instance.GetGameLandingUserDataResult() != null && guildUserDataResult.memberInfos[i].uid == UserManager.Instance.GetGameLandingUserDataResult().userInfo.uid
                            || guildUserDataResult.memberInfos[i].uid == UserManager.Instance.UserProperty.uid)
                        {
                            // The user's own row becomes MyGuildMemberInfo only when none is set
                            // yet, so this path does not overwrite an existing row.
                            if (MyGuildMemberInfo == null)
                            {
                                MyGuildMemberInfo = guildUserDataResult.memberInfos[i];
                            }
                        }
                    }
                    playerUids.Add(guildUserDataResult.memberInfos[i].uid);
                }
            }
            // Guild rows are merged when member data is absent or its first uid is non-zero, using
            // the same first-uid rule as the member check above.
            if (guildUserDataResult != null && guildUserDataResult.guildInfos != null && (guildUserDataResult.memberInfos == null || guildUserDataResult.memberInfos[0].uid != 0))
            {
                AddGuildInfos(guildUserDataResult.guildInfos);
                for (int i = 0; i < guildUserDataResult.guildInfos.Count; ++i)
                {
                    playerUids.Add(guildUserDataResult.guildInfos[i].admin);
                }
            }

            if (playerUids.Count > 0)
            {
                RequestPlayerData(playerUids, (string error) =>
                {
                    taskDone(string.Empty);

                    if (useIndicator)
                    {
                        UIIndicator.Display(false, true);
                    }
                }, MonsterCardDeckType.kDeck1);
            }
            else
            {
                taskDone(string.Empty);

                if (useIndicator)
                {
                    UIIndicator.Display(false, true);
                }
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            if (useIndicator)
            {
                UIIndicator.Display(false, true);
            }
        });
    }

    /// <summary>
    /// Reloads only the current guild through RequestGuildData. MyGuildInfo must be non-null,
    /// because its guildId is read before the request. MyGuildInfo itself is refreshed through the
    /// GuildInfoDict update only when that guild is already cached.
    /// </summary>
    public void RequestMyGuildData(System.Action<string> taskDone)
    {
        RequestGuildData(new List<ulong>(){ MyGuildInfo.guildId }, (string error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                taskDone(string.Empty);
            }
            else
            {
                taskDone(error);
            }
        });
    }

    /// <summary>
    /// Loads the listed guilds, caches them, removes from GuildInfoDict any requested id the reply
    /// omits, and loads the admins' profiles. Nothing is cached or removed when the list is empty
    /// or the first returned guild has id 0. It reports success whenever the guild request itself
    /// succeeded.
    /// </summary>
    public void RequestGuildData(List<ulong> guildIds, System.Action<string> taskDone, bool useIndicator = true)
    {
        if (useIndicator)
        {
            UIIndicator.Display(true, true);
        }

        GuildDataRequest guildDataRequest = new GuildDataRequest();
        guildDataRequest.guildIds = guildIds;
        NetworkManager.Instance.RequestMessage<GuildDataRequest, GuildDataResult>(guildDataRequest, (GuildDataResult guildDataResult) =>
        {
            List<ulong> playerUids = new List<ulong>();
            if (guildDataResult.guildInfos != null && guildDataResult.guildInfos.Count > 0 && guildDataResult.guildInfos[0].guildId != 0)
            {
                AddGuildInfos(guildDataResult.guildInfos);

                // Example: asking for ids 5 and 7 and getting only 5 back removes 7 from
                // GuildInfoDict, so GetRecommendGuilds will not return it.
                for (int i = 0; i < guildIds.Count; ++i)
                {
                    GuildInfo destGuildInfo = guildDataResult.guildInfos.Find(guildInfo => { return guildInfo.guildId == guildIds[i]; });
                    if (destGuildInfo == null)
                    {
                        removeGuildInfoDict(guildIds[i]);
                    }
                }

                for (int i = 0; i < guildDataResult.guildInfos.Count; ++i)
                {
                    // Zero guild ids and zero admin ids are skipped, so no profile is requested
                    // for them.
                    if (guildDataResult.guildInfos[i].guildId != 0 && guildDataResult.guildInfos[i].admin != 0)
                    {
                        playerUids.Add(guildDataResult.guildInfos[i].admin);
                    }
                }
            }

            if (playerUids.Count > 0)
            {
                RequestPlayerData(playerUids, (string error) =>
                {
                    taskDone(string.Empty);

                    if (useIndicator)
                    {
                        UIIndicator.Display(false, true);
                    }
                }, MonsterCardDeckType.kDeck1);
            }
            else
            {
                taskDone(string.Empty);

                if (useIndicator)
                {
                    UIIndicator.Display(false, true);
                }
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            if (useIndicator)
            {
                UIIndicator.Display(false, true);
            }
        });
    }

    private void AddGuildInfos(List<GuildInfo> guildInfos)
    {
        for (int i = 0; i < guildInfos.Count; ++i)
        {
            addAndUpdateGuildInfoDict(guildInfos[i]);
        }
    }

    /// <summary>
    /// Loads all members of one guild into the total list. For the current guild,
    /// m_myGuildMemberList becomes the reply's list object itself, in the server's order. Each
    /// member's profile is then loaded, and player-data errors are not passed on.
    /// </summary>
    public void RequestGuildMemberData(ulong guildId, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildMemberDataRequest guildMemberDataRequest = new GuildMemberDataRequest();
        guildMemberDataRequest.guildId = guildId;
        NetworkManager.Instance.RequestMessage<GuildMemberDataRequest, GuildMemberDataResult>(guildMemberDataRequest, (GuildMemberDataResult guildMemberDataResult) =>
        {
            List<ulong> playerUids = new List<ulong>();
            if (guildMemberDataResult != null && guildMemberDataResult.memberInfos != null)
            {
                addGuildMemberList(guildMemberDataResult.memberInfos);
                if (MyGuildInfo != null && guildId == MyGuildInfo.guildId)
                {
                    m_myGuildMemberList = guildMemberDataResult.memberInfos;
                }
                for (int i = 0; i < guildMemberDataResult.memberInfos.Count; ++i)
                {
                    playerUids.Add(guildMemberDataResult.memberInfos[i].uid);
                }
            }

            if (playerUids.Count > 0)
            {
                RequestPlayerData(playerUids, (string error) =>
                {
                    taskDone(string.Empty);

                    UIIndicator.Display(false, true);
                }, MonsterCardDeckType.kDeck1);
            }
            else
            {
                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Loads the join requests sent to the current guild and the requesters' profiles. New requests
    /// are merged by uid, and rows missing from the reply are kept.
    /// </summary>
    public void RequestRequestedUserListToMyGuild(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildJoinRequestDataRequest guildJoinRequestDataRequest = new GuildJoinRequestDataRequest();
        NetworkManager.Instance.RequestMessage<GuildJoinRequestDataRequest, GuildJoinRequestDataResult>(guildJoinRequestDataRequest, (GuildJoinRequestDataResult guildJoinRequestDataResult) =>
        {
            List<ulong> playerUids = new List<ulong>();
            if (guildJoinRequestDataResult != null && guildJoinRequestDataResult.joinInfos != null)
            {
                addGuildJoinInfoListToMyGuild(guildJoinRequestDataResult.joinInfos);
                for (int i = 0; i < guildJoinRequestDataResult.joinInfos.Count; ++i)
                {
                    playerUids.Add(guildJoinRequestDataResult.joinInfos[i].uid);
                }
            }

            if (playerUids.Count > 0)
            {
                RequestPlayerData(playerUids, (string error) =>
                {
                    taskDone(string.Empty);

                    UIIndicator.Display(false, true);
                }, MonsterCardDeckType.kDeck1);
            }
            else
            {
                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// After the server deletes the guild, local guild state is reset and emblem 0 is written. The
    /// reset alone does not touch PlayerPrefs.
    /// </summary>
    public void RequestDeleteGuild(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildDeleteRequest guildDeleteRequest = new GuildDeleteRequest();
        NetworkManager.Instance.RequestMessage<GuildDeleteRequest>(guildDeleteRequest, () =>
        {
            GoogleAnalyticsLS.LogEvent("Action", "Guild", "ActionGuildBreakup");
            InitializeMyGuildInformation();
            setMyGuildEmblemDataId(0);

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Runs the same local cleanup as RequestDeleteGuild after the server confirms the leave.
    /// </summary>
    public void RequestLeaveGuild(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildLeaveRequest guildLeaveRequest = new GuildLeaveRequest();
        NetworkManager.Instance.RequestMessage<GuildLeaveRequest>(guildLeaveRequest, () =>
        {
            GoogleAnalyticsLS.LogEvent("Action", "Guild", "ActionGuildLeave");
            InitializeMyGuildInformation();
            setMyGuildEmblemDataId(0);

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Records the sent request locally with the user's uid, the guild id and the current UTC time.
    /// CanRequestJoinGuild and the guild recommendations then see it before the next refresh.
    /// </summary>
    public void RequestJoinGuild(ulong guildId, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildJoinRequest guildJoinRequest = new GuildJoinRequest();
        guildJoinRequest.guildId = guildId;
        NetworkManager.Instance.RequestMessage<GuildJoinRequest>(guildJoinRequest, () =>
        {
            GoogleAnalyticsLS.LogEvent("Action", "Guild", "ActionGuildJoin");
            GuildJoinInfo guildJoinInfo = new GuildJoinInfo();
            guildJoinInfo.uid = UserManager.Instance.UserProperty.uid;
            guildJoinInfo.guildId = guildId;
            guildJoinInfo.requestTimestamp = TimeUtility.GetUnixTimestamp(System.DateTime.UtcNow);
            addMyGuildJoinInfo(guildJoinInfo);

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Replaces the outgoing join list with the server's list, then loads those guilds into
    /// GuildInfoDict. A null reply empties the list. Guild-data errors are not passed on.
    /// </summary>
    public void RequestMyRequestedGuildList(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildJoinDataRequest guildJoinDataRequest = new GuildJoinDataRequest();
        NetworkManager.Instance.RequestMessage<GuildJoinDataRequest, GuildJoinDataResult>(guildJoinDataRequest, (GuildJoinDataResult guildJoinDataResult) =>
        {
            if (guildJoinDataResult != null && guildJoinDataResult.joinInfos != null)
            {
                m_myGuildJoinInfos = guildJoinDataResult.joinInfos;
                List<ulong> guildIds = new List<ulong>();
                for (int i = 0; i < guildJoinDataResult.joinInfos.Count; ++i)
                {
                    guildIds.Add(guildJoinDataResult.joinInfos[i].guildId);
                }
                if (guildIds.Count > 0)
                {
                    RequestGuildData(guildIds, (string error) =>
                    {
                        taskDone(string.Empty);

                        UIIndicator.Display(false, true);
                    });
                }
                else
                {
                    taskDone(string.Empty);

                    UIIndicator.Display(false, true);
                }
            }
            else
            {
                m_myGuildJoinInfos = new List<GuildJoinInfo>();

                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Merges the current guild's notices by noticeId, keeps them newest first, and loads each
    /// writer's profile.
    /// </summary>
    public void RequestMyGuildNoticeData(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildNoticeDataRequest guildNoticeDataRequest = new GuildNoticeDataRequest();
        NetworkManager.Instance.RequestMessage<GuildNoticeDataRequest, GuildNoticeDataResult>(guildNoticeDataRequest, (GuildNoticeDataResult guildNoticeDataResult) =>
        {
            List<ulong> playerUids = new List<ulong>();
            if (guildNoticeDataResult != null && guildNoticeDataResult.noticeInfos != null)
            {
                addMyGuildNoticeInfos(guildNoticeDataResult.noticeInfos);
                for (int i = 0; i < guildNoticeDataResult.noticeInfos.Count; ++i)
                {
                    playerUids.Add(guildNoticeDataResult.noticeInfos[i].uid);
                }
            }

            if (playerUids.Count > 0)
            {
                RequestPlayerData(playerUids, (string error) =>
                {
                    taskDone(string.Empty);

                    UIIndicator.Display(false, true);
                }, MonsterCardDeckType.kDeck1);
            }
            else
            {
                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            }
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Posts a notice and adds a local copy so it appears first in the newest-first list without a
    /// reload. The copy gets the server's noticeId, the given uid, the user's nickname, writer type
    /// kAdmin, notice type kGuild and the current UTC time.
    /// </summary>
    public void RequestMyGuildNotice(ulong uid, string message, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildNoticeRequest guildNoticeRequest = new GuildNoticeRequest();
        guildNoticeRequest.notice = message;
        NetworkManager.Instance.RequestMessage<GuildNoticeRequest, GuildNoticeResult>(guildNoticeRequest, (GuildNoticeResult guildNoticeResult) =>
        {
            GuildNoticeInfo guildNoticeInfo = new GuildNoticeInfo();
            guildNoticeInfo.uid = uid;
            guildNoticeInfo.writer = UserManager.Instance.Nickname;
            guildNoticeInfo.writerType = (uint)GuildMemberType.kAdmin;
            guildNoticeInfo.noticeId = guildNoticeResult.noticeId;
            guildNoticeInfo.notice = message;
            guildNoticeInfo.noticeType = (uint)GuildNoticeType.kGuild;
            guildNoticeInfo.writeTimestamp = TimeUtility.GetUnixTimestamp(System.DateTime.UtcNow);

            addMyGuildNoticeInfos(new List<GuildNoticeInfo>() { guildNoticeInfo });

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// After the server confirms, the banned uid is looked up in m_myGuildMemberList and removed
    /// from both member lists.
    /// </summary>
    public void RequestGuildBan(ulong uid, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildBanRequest guildBanRequest = new GuildBanRequest();
        guildBanRequest.uid = uid;
        NetworkManager.Instance.RequestMessage<GuildBanRequest>(guildBanRequest, () =>
        {
            GoogleAnalyticsLS.LogEvent("Action", "Guild", "ActionGuildDismiss");
            GuildMemberInfo destMemberInfo = m_myGuildMemberList.Find(memberInfo => { return memberInfo.uid == uid; });
            removeGuildMemberInfo(destMemberInfo);

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Removes the outgoing request for guildId locally after the server confirms. Having no
    /// matching entry is not an error.
    /// </summary>
    public void RequestGuildCancelJoin(ulong guildId, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildJoinCancelRequest guildJoinCancelRequest = new GuildJoinCancelRequest();
        guildJoinCancelRequest.guildId = guildId;
        NetworkManager.Instance.RequestMessage<GuildJoinCancelRequest, GuildJoinCancelResult>(guildJoinCancelRequest, (GuildJoinCancelResult guildJoinCancelResult) =>
        {
            GuildJoinInfo destJoinInfo = m_myGuildJoinInfos.Find(joinInfo => { return joinInfo.guildId == guildJoinCancelRequest.guildId; });
            if (destJoinInfo != null)
            {
                m_myGuildJoinInfos.Remove(destJoinInfo);
            }

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Answers a join request to the current guild. Accepting adds a kMember row dated now to the
    /// total member list only, and needs MyGuildInfo to be set. In both cases the request for uid
    /// is then removed from the incoming list, which raises the change event.
    /// </summary>
    public void RequestGuildAppect(ulong uid, bool accept, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildJoinAcceptRequest guildJoinAcceptRequest = new GuildJoinAcceptRequest();
        guildJoinAcceptRequest.uid = uid;
        guildJoinAcceptRequest.accept = accept;
        NetworkManager.Instance.RequestMessage<GuildJoinAcceptRequest>(guildJoinAcceptRequest, () =>
        {
            if (accept)
            {
                GuildMemberInfo guildMemberInfo = new GuildMemberInfo();
                guildMemberInfo.guildId = MyGuildInfo.guildId;
                guildMemberInfo.memberType = (uint)GuildMemberType.kMember;
                guildMemberInfo.uid = uid;
                guildMemberInfo.joinTimestamp = TimeUtility.GetUnixTimestamp(System.DateTime.UtcNow);

                addGuildMember(guildMemberInfo);
            }
            else
            {
                GuildJoinInfo destJoinInfo = m_myGuildJoinInfos.Find(joinInfo => { return joinInfo.uid == uid; });
                if (destJoinInfo != null)
                {
                    removeGuildJoinInfoToMyGuild(destJoinInfo.uid);
                }
            }

            removeGuildJoinInfoToMyGuild(uid);

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Moves the admin role to uid: MyGuildInfo.admin becomes uid, that member becomes kAdmin, and
    /// the user's own row becomes kMember. Both rows come from the current guild's list and are
    /// re-added to the total list, which replaces rows by uid and re-sorts.
    /// </summary>
    public void RequestChangeAdmin(ulong uid, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildAdminChangeRequest guildAdminChangeRequest = new GuildAdminChangeRequest();
        guildAdminChangeRequest.uid = uid;
        NetworkManager.Instance.RequestMessage<GuildAdminChangeRequest>(guildAdminChangeRequest, () =>
        {
            MyGuildInfo.admin = uid;
            GuildMemberInfo otherMemberInfo = m_myGuildMemberList.Find(memberInfo => { return memberInfo.uid == uid; });
            if (otherMemberInfo != null)
            {
                otherMemberInfo.memberType = (uint)GuildMemberType.kAdmin;
                addGuildMember(otherMemberInfo);
            }
            GuildMemberInfo myMemberInfo = m_myGuildMemberList.Find(memberInfo => { return memberInfo.uid == UserManager.Instance.UserProperty.uid; });
            if (myMemberInfo != null)
            {
                myMemberInfo.memberType = (uint)GuildMemberType.kMember;
                addGuildMember(myMemberInfo);
            }

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Changes the role on the matching row found in the current guild's list. A uid not in that
    /// list changes nothing locally.
    /// </summary>
    public void RequestChangeSubAdmin(ulong uid, bool isSubAdmin, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildSubAdminChangeRequest guildSubAdminChangeRequest = new GuildSubAdminChangeRequest();
        guildSubAdminChangeRequest.uid = uid;
        guildSubAdminChangeRequest.isSubAdmin = isSubAdmin;
        NetworkManager.Instance.RequestMessage<GuildSubAdminChangeRequest>(guildSubAdminChangeRequest, () =>
        {
            GuildMemberInfo memberInfo = m_myGuildMemberList.Find(member => { return member.uid == uid; });
            if (memberInfo != null)
            {
                memberInfo.memberType = (uint)(isSubAdmin ? GuildMemberType.kSubAdmin : GuildMemberType.kMember);
            }

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Updates MyGuildInfo.name after the server confirms, so MyGuildInfo must be set.
    /// </summary>
    public void RequestChangeGuildName(string guildName, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildNameChangeRequest guildNameChangeRequest = new GuildNameChangeRequest();
        guildNameChangeRequest.name = guildName;
        NetworkManager.Instance.RequestMessage<GuildNameChangeRequest>(guildNameChangeRequest, () =>
        {
            MyGuildInfo.name = guildName;

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Updates MyGuildInfo.desc after the server confirms, so MyGuildInfo must be set.
    /// </summary>
    public void RequestChangeGuildDescription(string description, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildDescChangeRequest guildDescChangeRequest = new GuildDescChangeRequest();
        guildDescChangeRequest.desc = description;
        NetworkManager.Instance.RequestMessage<GuildDescChangeRequest>(guildDescChangeRequest, () =>
        {
            MyGuildInfo.desc = description;

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Besides MyGuildInfo.emblem, the new id is saved to PlayerPrefs, so GetMyGuildEmblemDataId
    /// returns it at once.
    /// </summary>
    public void RequestChangeEmblem(int emblemId, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildEmblemChangeRequest guildEmblemChangeRequest = new GuildEmblemChangeRequest();
        guildEmblemChangeRequest.emblem = (uint)emblemId;
        NetworkManager.Instance.RequestMessage<GuildEmblemChangeRequest>(guildEmblemChangeRequest, () =>
        {
            MyGuildInfo.emblem = (uint)emblemId;
            setMyGuildEmblemDataId(emblemId);

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// When the server reports a new check-in, gp_attendance is added through AddGuildPoints, which
    /// may also refresh the guild shop. The result object is passed to the caller, and it is null
    /// on error.
    /// </summary>
    public void RequestGuildAttendance(System.Action<string, GuildAttendanceResult> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildAttendanceRequest guildAttendanceRequest = new GuildAttendanceRequest();
        NetworkManager.Instance.RequestMessage<GuildAttendanceRequest, GuildAttendanceResult>(guildAttendanceRequest, (GuildAttendanceResult guildAttendanceResult) =>
        {
            if (guildAttendanceResult.isNew)
            {
                AddGuildPoints(LogicDataManager.Instance.GuildValueDataStorage.GuildValueData.gp_attendance);
            }

            taskDone(string.Empty, guildAttendanceResult);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString(), null);

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Stamps the given member row with the current UTC time as its reward time and applies the
    /// reward through UserManager, so the row must not be null.
    /// </summary>
    public void RequestGuildAttendanceReward(GuildMemberInfo guildMemberInfo, System.Action<string, GuildAttendanceRewardResult> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildAttendanceRewardRequest guildAttendanceRewardRequest = new GuildAttendanceRewardRequest();
        NetworkManager.Instance.RequestMessage<GuildAttendanceRewardRequest, GuildAttendanceRewardResult>(guildAttendanceRewardRequest, (GuildAttendanceRewardResult guildAttendanceRewardResult) =>
        {
            guildMemberInfo.attendanceRewardTimestamp = TimeUtility.GetUnixTimestamp(System.DateTime.UtcNow);
            UserManager.Instance.AddReward(guildAttendanceRewardResult.resultInfo, false);

            taskDone(string.Empty, guildAttendanceRewardResult);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString(), null);

            UIIndicator.Display(false, true);
        });
    }

    private bool m_updatedMyGuildPoints = false;

    /// <summary>
    /// Latest raid state from RequestGuildRaidData. It is null after InitializeMyGuildInformation
    /// or when the reply has no raid info.
    /// </summary>
    public GuildRaidInfo MyGuildRaidInfo { get; set; }

    public List<GuildRaidRewardInfo> GuildRaidRewardInfos { get; set; }

    public void RequestGuildRaidData(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildRaidDataRequest guildRaidDataRequest = new GuildRaidDataRequest();
        NetworkManager.Instance.RequestMessage<GuildRaidDataRequest, GuildRaidDataResult>(guildRaidDataRequest, (GuildRaidDataResult guildRaidDataResult) =>
        {
            if (guildRaidDataResult.raidInfo != null)
            {
                // For a cleared raid, the wave and last-wave damage are set to 0 before storing.
                if (guildRaidDataResult.raidInfo.isClear)
                {
                    guildRaidDataResult.raidInfo.clearWave = 0;
                    guildRaidDataResult.raidInfo.lastWaveDamage = 0;
                }
            }

            // Both values are replaced on every successful reply, including with null.
            MyGuildRaidInfo = guildRaidDataResult.raidInfo;
            GuildRaidRewardInfos = guildRaidDataResult.raidRewardInfos;

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Claims a raid reward for one chapter and stage. The result object is not read, and no local
    /// state changes here.
    /// </summary>
    public void RequestGuildRaidRewardData(uint chapter, uint stage, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildRaidRewardRequest guildRaidRewardRequest = new GuildRaidRewardRequest();
        guildRaidRewardRequest.chapter = chapter;
        guildRaidRewardRequest.stage = stage;
        NetworkManager.Instance.RequestMessage<GuildRaidRewardRequest, GuildRaidRewardResult>(guildRaidRewardRequest, (GuildRaidRewardResult guildRaidRewardResult) =>
        {
            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Claims all raid rewards. As with the single reward, the result object is not read and only
    /// success or the error name is reported.
    /// </summary>
    public void RequestGuildRaidAllRewardData(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildRaidAllRewardRequest guildRaidAllRewardRequest = new GuildRaidAllRewardRequest();
        NetworkManager.Instance.RequestMessage<GuildRaidAllRewardRequest, GuildRaidAllRewardResult>(guildRaidAllRewardRequest, (GuildRaidAllRewardResult guildRaidAllRewardResult) =>
        {
            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Merges guild recommendations into m_recommendGuildList. Existing ids keep their shown count
    /// and isRequested flag, and new ids start at zero.
    /// </summary>
    public void RequestRecommendGuildList(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        GuildRecommendRequest guildRecommendRequest = new GuildRecommendRequest();
        NetworkManager.Instance.RequestMessage<GuildRecommendRequest, GuildRecommendResult>(guildRecommendRequest, (GuildRecommendResult guildRecommendResult) =>
        {
            if (guildRecommendResult.recommendGuilds != null)
            {
                for (int i = 0; i < guildRecommendResult.recommendGuilds.Count; ++i)
                {
                    RecommendGuildData recommendData = m_recommendGuildList.Find(data => { return data.uid == guildRecommendResult.recommendGuilds[i]; });
                    if (recommendData == null)
                    {
                        m_recommendGuildList.Add(new RecommendGuildData(guildRecommendResult.recommendGuilds[i]));
                    }
                }
            }

            taskDone(string.Empty);

            UIIndicator.Display(false, true);
        },
        (RequestErrorType error) =>
        {
            taskDone(error.ToString());

            UIIndicator.Display(false, true);
        });
    }

    /// <summary>
    /// Works like GetRecommendFriends but picks up to four guilds and puts guilds the user has
    /// already asked to join last. The results are read from GuildInfoDict after RequestGuildData.
    /// </summary>
    public void GetRecommendGuilds(System.Action<List<GuildInfo>> taskDone, int numberOfAllowRecommended = 0)
    {
        UIIndicator.Display(true, true);

        if (numberOfAllowRecommended >= 10)
        {
            taskDone(new List<GuildInfo>());

            UIIndicator.Display(false, true);

            return;
        }

        updateInvalidRecommendGuild();

        m_recommendGuildList.Sort((data1, data2) =>
        {
            return (data1.isRequested == data2.isRequested) ? data1.numberOfRecommended.CompareTo(data2.numberOfRecommended) : data1.isRequested.CompareTo(data2.isRequested);
        });

        if (m_recommendGuildList.Count == 0 || m_recommendGuildList[0].numberOfRecommended > numberOfAllowRecommended)
        {
            RequestRecommendGuildList((string error) =>
            {
                GetRecommendGuilds(taskDone, numberOfAllowRecommended + 1);

                UIIndicator.Display(false, true);
            });
        }
        else
        {
            // Clamp(4, 1, count) gives 2 for two rows and 4 for six or more.
            List<RecommendGuildData> recommendGuildDataList = m_recommendGuildList.GetRange(0, UnityEngine.Mathf.Clamp(4, 1, m_recommendGuildList.Count));
            List<ulong> resultRecommendGuildUidList = new List<ulong>();
            for (int i = 0; i < recommendGuildDataList.Count; ++i)
            {
                resultRecommendGuildUidList.Add(recommendGuildDataList[i].uid);

                recommendGuildDataList[i].Recommend();
            }
            
            // Guilds the reply omits are removed from GuildInfoDict, so they drop out of the
            // returned list even though their shown counts were raised.
            RequestGuildData(resultRecommendGuildUidList, (string error) =>
            {
                List<GuildInfo> resultGuildInfos = new List<GuildInfo>();
                for (int i = 0; i < resultRecommendGuildUidList.Count; ++i)
                {
                    GuildInfo guildInfo;
                    if (GuildInfoDict.TryGetValue(resultRecommendGuildUidList[i], out guildInfo))
                    {
                        resultGuildInfos.Add(guildInfo);
                    }
                }

                taskDone(resultGuildInfos);

                UIIndicator.Display(false, true);
            });
        }
    }

    /// <summary>
    /// Marks recommended guilds that appear in the user's outgoing join requests. Unlike the friend
    /// version, it never removes rows, and no mark is cleared here.
    /// </summary>
    private void updateInvalidRecommendGuild()
    {
        for (int i = 0; i < m_recommendGuildList.Count; ++i)
        {
            if (!m_recommendGuildList[i].isRequested)
            {
                GuildJoinInfo destJoinInfo = m_myGuildJoinInfos.Find(joinInfo => { return joinInfo.guildId == m_recommendGuildList[i].uid; });
                if (destJoinInfo != null)
                {
                    m_recommendGuildList[i].isRequested = true;
                }
            }
        }
    }

    /// <summary>
    /// One recommendation row: the offered uid, how many times GetRecommendFriends has picked it,
    /// and whether a pending request marks it to sort last.
    /// </summary>
    private class RecommendFriendData
    {
        public ulong uid = 0;
        public int numberOfRecommended = 0;
        public bool isFriend = false;

        public RecommendFriendData(ulong uid)
        {
            this.uid = uid;
            numberOfRecommended = 0;
            isFriend = false;
        }

        public void Recommend()
        {
            ++numberOfRecommended;
        }
    }

    /// <summary>
    /// One recommendation row for a guild: its id, how many times GetRecommendGuilds has picked it,
    /// and whether an outgoing join request marks it to sort last.
    /// </summary>
    private class RecommendGuildData
    {
        public ulong uid = 0;
        public int numberOfRecommended = 0;
        public bool isRequested = false;

        public RecommendGuildData(ulong uid)
        {
            this.uid = uid;
            numberOfRecommended = 0;
            isRequested = false;
        }

        public void Recommend()
        {
            ++numberOfRecommended;
        }
    }
}
