/*
 * Builds a popup for one material item: a header with its icon, name and description, then a
 * scrolling list of every place the item can be obtained. DrawPopup fills the header from static
 * item data. It then waits for the store refresh check and starts searchRewardItemRoutine, which
 * collects GainData entries from crafting, stores, story, day-of-week, guild raid, field raid and
 * week dungeons, yielding a frame between sources. Some sources are searched only when the
 * player's guild, level or server-side raid and week data allow it, and the missing data is
 * requested first. Each entry becomes one reward cell. Its onSelect closure either opens the
 * matching screen and then calls CancelButtonClicked, or shows a cannot-join message.
 */
using WelriMex;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIMaterialItemPopup : UIPopupBase
{
    #region Inspector
    [SerializeField]
    Image m_imageItemIcon;
    [SerializeField]
    Text m_textItemName;
    [SerializeField]
    Text m_textItemNameShadow;
    [SerializeField]
    Text m_textItemDescription;

    [SerializeField]
    GameObject m_objectCellPrefab;
    [SerializeField]
    ScrollRect m_scrollRect;
    #endregion

    #region Components
    /// <summary>
    /// One row of the obtain-source list. onSelect is the action run when the row is chosen, and
    /// canGonow carries whether the source is currently open. Every row here is built through
    /// generateGainData with shouldShowRefreshTime false and refreshTime set to the current UTC
    /// time.
    /// </summary>
    public struct GainData
    {
        public string title;
        public Action onSelect;
        public bool shouldShowRefreshTime;
        public DateTime refreshTime;
        public bool canGonow;
    }
    /// <summary>
    /// Replaced with a fresh list at the start of each searchRewardItemRoutine run, then filled in
    /// source order, so the order of the searches below is the order of the cells.
    /// </summary>
    List<GainData> m_gainData;
    #endregion

    #region Interfaces
    /// <summary>
    /// The header is set at once, but the obtain list appears only after the store refresh check
    /// invokes its callback. The id is used directly as a key into ItemDataDict, with no check that
    /// it is present.
    /// </summary>
    public void DrawPopup(int materialItemDataId)
    {
        ItemData itemData = LogicDataManager.Instance.ItemDataStorage.ItemDataDict[materialItemDataId];
        setItemIcon(CommonDCUILogic.GetItemResourcePath(itemData.resource));
        setItemName(LogicDataManager.Instance.StringBagStorage.GetString(itemData.name));
        setITemDescription(LogicDataManager.Instance.StringBagStorage.GetString(itemData.desc));

        StoreManager.Instance.CheckShouldRefreshStoreData(() => 
        {
            StartCoroutine(searchRewardItemRoutine(materialItemDataId, itemData));
        });
    }

    private void setItemIcon(Sprite sprite)
    {
        m_imageItemIcon.EnableSprite(sprite);
    }
    /// <summary>
    /// The same text goes to both the label and its shadow label so the two always match.
    /// </summary>
    private void setItemName(string name)
    {
        m_textItemName.text = name;
        m_textItemNameShadow.text = name;
    }
    private void setITemDescription(string description)
    {
        m_textItemDescription.text = description;
    }

    /// <summary>
    /// Shows the busy indicator for the whole search and hides it after the cells are built. Each
    /// yield return null moves the next source to a later frame instead of scanning every data
    /// table in one frame.
    /// </summary>
    private IEnumerator searchRewardItemRoutine(int dataId, ItemData data)
    {
        UIIndicator.Display(true);

        m_gainData = new List<GainData>();

        yield return null;

        List<GainData> craftGainData;
        searchCraftData(dataId, out craftGainData);
        m_gainData.AddRange(craftGainData);

        yield return null;

        // Store-based sources are added only when some product row sells this item in that store,
        // so an item that is never sold gets no store rows.
        List<StoreManager.StoreIDType> storeIdList = GetStoreIdList(dataId);
        
        if (storeIdList.Contains(StoreManager.StoreIDType.BlackMarket))
        {
            List<GainData> blackMarketGainData;
            searchBlackMarketData(dataId, out blackMarketGainData);
            m_gainData.AddRange(blackMarketGainData);
        }
        yield return null;


        if (storeIdList.Contains(StoreManager.StoreIDType.Friend_Random))
        {
            List<GainData> friendMarketGainData;
            searchFriendMarketData(dataId, out friendMarketGainData);
            m_gainData.AddRange(friendMarketGainData);
        }
        yield return null;


        // getMyGuildStoreId reads MyGuildInfo, so the guild market check is skipped entirely for a
        // player with no guild.
        if (SocialManager.Instance.MyGuildInfo != null)
        {
            StoreManager.StoreIDType guildStoreIdType = getMyGuildStoreId();
            if (storeIdList.Contains(guildStoreIdType))
            {
                List<GainData> guildMarketGainData;
                searchGuildMarketData(dataId, out guildMarketGainData);
                m_gainData.AddRange(guildMarketGainData);
            }
        }
        yield return null;

        List<GainData> storyDungeonGainData;
        searchStoryDungeonData(dataId, out storyDungeonGainData);
        m_gainData.AddRange(storyDungeonGainData);
        yield return null;

        // Day-of-week dungeons are searched only when the player's level enables them. In this
        // branch the frame yield happens only when the search runs.
        if (CommonDCUILogic.CheckEnableDayOfWeekDungeon(UserManager.Instance.Level))
        {
            List<GainData> dayOfWeekDungeonGainData;
            searchDayOfWeekDungeonData(dataId, out dayOfWeekDungeonGainData);
            m_gainData.AddRange(dayOfWeekDungeonGainData);
            yield return null;
        }


        // Both guild info and guild raid info must exist, because isOpenedGuildRaidDungeon reads
        // the current raid chapter and stage without a null check.
        if (SocialManager.Instance.MyGuildInfo != null && SocialManager.Instance.MyGuildRaidInfo != null)
        {
            List<GainData> guildRaidGainData;
            searchGuildRaidDungeonData(dataId, out guildRaidGainData);
            m_gainData.AddRange(guildRaidGainData);
        }
        yield return null;

        // checkFieldRaidDataReceived finishes even when the request fails, so the info list is
        // checked for null again before searching.
        if (CommonDCUILogic.CheckEnableFieldRaid(UserManager.Instance.Level))
        {
            yield return StartCoroutine(checkFieldRaidDataReceived());
            if (UserManager.Instance.BattleFieldRaidInfos != null)
            {
                List<GainData> fieldRaidDungeonGainData;
                searchFieldRaidDungeonData(dataId, out fieldRaidDungeonGainData);
                m_gainData.AddRange(fieldRaidDungeonGainData);
            }
        }

        // As with field raids, the wait ends on any callback, including an error, so
        // BattleWeekDataResult is rechecked before it is used.
        if (CommonDCUILogic.CheckEnableWeekDungeon(UserManager.Instance.Level))
        {
            yield return StartCoroutine(checkWeekDataReceived());
            if (UserManager.Instance.BattleWeekDataResult != null)
            {
                List<GainData> battleWeekDungeonGainData;
                searchWeekDungeonData(dataId, out battleWeekDungeonGainData);
                m_gainData.AddRange(battleWeekDungeonGainData);
            }
        }



        // One cell is created under the scroll content for each collected entry, in list order.
        // Each cell is filled through SetCell before it is activated.
        for (int i = 0; i < m_gainData.Count; i++)
        {
            var cell = InstantiationHelper.Instantiate<UIMaterialItemRewardCell>(m_objectCellPrefab, m_scrollRect.content, false);
            cell.SetCell(m_gainData[i]);
            cell.gameObject.SetActive(true);

        }

        yield return null;

        UIIndicator.Display(false);
    }

    /// <summary>
    /// Scans every product row and returns the distinct store ids whose product type_ID equals the
    /// item id. For example, rows (store A, item 5), (store A, item 5) and (store B, item 5) give
    /// [A, B] for id 5. It returns an empty list when nothing sells the item.
    /// </summary>
    private List<StoreManager.StoreIDType> GetStoreIdList(int dataId)
    {
        List<StoreManager.StoreIDType> storeIdList = new List<StoreManager.StoreIDType>();
        var productData = LogicDataManager.Instance.ProductDataStorage.ProductDataDict;
        foreach (var data in productData.Values)
        {
            if (data.type_ID == dataId)
            {
                StoreManager.StoreIDType storeIdType = (StoreManager.StoreIDType)data.store_ID;

                if (!storeIdList.Contains(storeIdType))
                {
                    storeIdList.Add(storeIdType);
                }
            }
        }

        return storeIdList;
    }

    /// <summary>
    /// Adds one entry for each craft recipe whose result_value is this item, all with the same
    /// title, so two recipes for one item give two identical rows. Choosing a row opens the craft
    /// screen with the item id and then calls CancelButtonClicked.
    /// </summary>
    private void searchCraftData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();
        string craftMarketTitle = LogicDataManager.Instance.StringBagStorage.GetString("craftview_title");

        var craftDataDict = LogicDataManager.Instance.CraftDataStorage.CraftDataDict;
        
        foreach (var craftData in craftDataDict)
        {
            int requestItem = craftData.Value.result_value;
            
            if ( requestItem == dataId )
            {
                gainData.Add(generateGainData(craftMarketTitle,
                                                (() => {
                                                    UIManager.Instance.Open(UIType.kCraftItem, dataId, true);
                                                    CancelButtonClicked();
                                                }),
                                                false,
                                                System.DateTime.UtcNow));
            }
        }
    }

    /// <summary>
    /// Single place where rows are built. canGonow defaults to true, so only dungeon searches,
    /// which pass their open check, can mark a row as not reachable.
    /// </summary>
    private GainData generateGainData(string title, Action onSelect, bool shouldShowRefreshTime, DateTime refreshTime, bool canGonow = true)
    {
        return new GainData() { title = title,
                                onSelect = onSelect,
                                shouldShowRefreshTime = shouldShowRefreshTime,
                                refreshTime = refreshTime,
                                canGonow = canGonow
        };

    }
    /// <summary>
    /// Always yields exactly one row. On select, if no black market info is cached, it requests
    /// shop data and opens the screen in the callback, whatever the error string is. Otherwise it
    /// opens the screen at once. In both cases CancelButtonClicked runs immediately, without
    /// waiting for the request.
    /// </summary>
    private void searchBlackMarketData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();
        string blackMarketTitle = LogicDataManager.Instance.StringBagStorage.GetString("static_materialpopupblackmarket");

        gainData.Add(generateGainData(blackMarketTitle, 
                                      (() => {

                                          StoreInfo storeInfo = StoreManager.Instance.GetStoreInfoData(WelriMex.Logic.StoreType.kBlackMarket, StoreManager.StoreIDType.BlackMarket);
                                          if(storeInfo == null)
                                          {
                                              StoreManager.Instance.RequestShopData(WelriMex.Logic.StoreType.kBlackMarket, 
                                                                                        (string error) => {
                                                                                            UIManager.Instance.Open(UIType.kBlackMarket, 0);
                                                                                        });
                                          }
                                          else
                                          {
                                              UIManager.Instance.Open(UIType.kBlackMarket, 0);
                                          }
                                          CancelButtonClicked();
                                      }),
                                      false,
                                      System.DateTime.UtcNow));
    }
    /// <summary>
    /// Waits until shop info for the given store exists. When none is cached it requests it and
    /// yields each frame until the callback reports success. An error response hides the indicator
    /// and leaves the flag false, so the loop keeps waiting. When info is already cached it only
    /// waits one frame.
    /// </summary>
    private IEnumerator checkStoreDataReceived(WelriMex.Logic.StoreType storeType, StoreManager.StoreIDType storeIdType)
    {
        StoreInfo storeInfo = StoreManager.Instance.GetStoreInfoData(storeType, storeIdType);
        if (storeInfo == null)
        {
            bool storeDataReceived = false;
            StoreManager.Instance.RequestShopData(storeType,
                                                      (string error) =>
                                                      {
                                                          if(string.IsNullOrEmpty(error))
                                                          {
                                                              storeDataReceived = true;
                                                          }
                                                          else
                                                          {
                                                              UIIndicator.Display(false);
                                                          }
                                                          
                                                      });

            while (storeDataReceived == false)
                yield return null;
        }

        yield return null;
    }
    /// <summary>
    /// One fixed row that opens the same black market screen type as the black market row, but with
    /// argument 1. It has no check beyond the product lookup in the caller.
    /// </summary>
    private void searchFriendMarketData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();
        string friendMarketTitle = LogicDataManager.Instance.StringBagStorage.GetString("static_materialpopupfriendmarket");

        gainData.Add(generateGainData(friendMarketTitle,
                                (() =>
                                {
                                    UIManager.Instance.Open(UIType.kBlackMarket, 1);
                                    CancelButtonClicked();
                                }),               
                                false,
                                System.DateTime.UtcNow));
    }
    /// <summary>
    /// Like the friend market row, but the screen is opened with argument 2. The caller adds it
    /// only when the guild's store id appears in the item's store list.
    /// </summary>
    private void searchGuildMarketData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();
        string guildMarketTitle = LogicDataManager.Instance.StringBagStorage.GetString("static_materialpopupguildmarket");
        gainData.Add(generateGainData(guildMarketTitle,
                                (() =>
                                {
                                    UIManager.Instance.Open(UIType.kBlackMarket, 2);
                                    CancelButtonClicked();
                                }),
                                false,
                                System.DateTime.UtcNow));
    }

    /// <summary>
    /// Converts the guild's points to a guild level, then casts that level's store_id to a store
    /// id. MyGuildInfo must be non-null, and the computed level must be a key in
    /// GuildLevelDataDict.
    /// </summary>
    private StoreManager.StoreIDType getMyGuildStoreId()
    {
        int guildLevel = CommonDCUILogic.CalculateGuildLevel(SocialManager.Instance.MyGuildInfo.point);
        return (StoreManager.StoreIDType)LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel].store_id;
    }

    /// <summary>
    /// Walks episodes, then chapters, then stages, and adds a row for every stage whose
    /// view_rewardList contains the item. If the id appears twice in one stage's list, that stage
    /// gives two rows. Chapter key 1001 is skipped.
    /// </summary>
    private void searchStoryDungeonData(int dataId, out List<GainData> gainData)
    {

        gainData = new List<GainData>();

        var BattleEpisodeData = LogicDataManager.Instance.BattleStoryDataStorage.BattleEpisodeDataDict;
        foreach (var episodeData in BattleEpisodeData)
        {
           var chapterData = episodeData.Value.chapterList;
            
            foreach (var chapter in chapterData)
            {
                if (chapter.Key == 1001)
                    continue;

                foreach (var stage in chapter.Value.stageList)
                {
                    for (int i = 0; i < stage.Value.view_rewardList.Count; i++)
                    {
                        if (stage.Value.view_rewardList[i] == dataId)
                        {
                            // The level string index comes from the hundreds digit plus one, and
                            // the chapter number from the last two digits. For chapter key 203 and
                            // stage 4: 203 % 1000 / 100 + 1 = 3, so the key is
                            // "static_storydungeonlevel_3", and 203 % 100 = 3, giving "(level
                            // text) 3 - 4".
                            string title = string.Format("{0}\n({1}) {2} - {3}",
                                LogicDataManager.Instance.StringBagStorage.GetString(episodeData.Value.episode_name),
                                LogicDataManager.Instance.StringBagStorage.GetString(string.Format("static_storydungeonlevel_{0}", (chapter.Key % 1000 / 100 + 1))),
                                chapter.Key % 100, stage.Key);

                            // Openness is computed once while the list is built and captured by
                            // the closure, so it is not rechecked when the row is chosen.
                            bool openedDungeon = DungeonManager.Instance.CheckAllowJoinStoryDungeon(episodeData.Key, chapter.Key, stage.Key);
                            // The closure reads these copied keys rather than the enumerated
                            // pairs. For key 203 the tower gets chapter 3 (203 % 100) and level
                            // type 2 (203 / 100).
                            int currentChapter = chapter.Key;
                            int currentStage = stage.Key;
                            gainData.Add(generateGainData(title, (() => {
                                                                      if (openedDungeon)
                                                                      {
                                                                          var tower = UIManager.Instance.Open(UIType.kTower, 1) as UITower;
                                                                          tower.SetChapterDataId(currentChapter % 100);
                                                                          tower.LevelTypeButtonChanged(currentChapter / 100);
                                                                          tower.Selected(currentStage);
                                                                          CancelButtonClicked();
                                                                      }
                                                                      else
                                                                      {
                                                                          UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_cannotjointhisdungeon"));
                                                                      }
                                                                  }),
                                                                  false,
                                                                  System.DateTime.UtcNow,
                                                                  openedDungeon
                                                 ));
                        }
                    }
                    
                }
            }
            
        }
    }

    /// <summary>
    /// Same stage walk as the story search, over the day-of-week table. A chosen open row opens the
    /// day-of-week view with that stage selected. A closed row shows the cannot-join message.
    /// </summary>
    private void searchDayOfWeekDungeonData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();

        var battleDayOfWeekData = LogicDataManager.Instance.BattleDayOfWeekDataStorage.BattleDayOfWeekDataDict;

        foreach (var chapterData in battleDayOfWeekData)
        {
            foreach (var stageData in chapterData.Value.stageList)
            {
                for (int i = 0; i < stageData.Value.view_rewardList.Count; i++)
                {
                    if (stageData.Value.view_rewardList[i] == dataId)
                    {
                        string title = string.Format("{0} [{1}]", LogicDataManager.Instance.StringBagStorage.GetString("title_dayofweekdungeon"),
                                                                        LogicDataManager.Instance.StringBagStorage.GetString(stageData.Value.stage_name));

                        bool openedDungeon = isOpenedDayOfWeekDungeon(chapterData.Key, chapterData.Value, stageData.Key, stageData.Value);
                        int currentStage = stageData.Key;
                        gainData.Add(generateGainData(title, (() =>
                        {
                            if (openedDungeon)
                            {
                                var dungeonView = UIManager.Instance.OpenDayOfWeekView();
                                dungeonView.Selected(currentStage);
                                CancelButtonClicked();
                            }
                            else
                            {
                                UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_cannotjointhisdungeon"));
                            }
                        }),
                                                                    false,
                                                                    System.DateTime.UtcNow,
                                                                    openedDungeon));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps only the clear records whose playType matches. Chapter 1 is always open, and a later
    /// chapter needs a record of the previous chapter at stage 10. Stage 1 is open in an open
    /// chapter, and a later stage needs any such record whose stage equals stage - 1, in any
    /// chapter. The chapter must also be open on today's UTC weekday. For example, chapter 2 stage
    /// 3 needs a record (chapter 1, stage 10) and a record with stage 2.
    /// </summary>
    private bool isOpenedDayOfWeekDungeon(int chapter, BattleDayOfWeekData chapterData, int stage, DayOfWeekStageData stageData)
    {
        int playTypeIndex = 3; // dayofweekdungeon
        List<DungeonClearInfo> dungeonClearInfos = DungeonManager.Instance.DungeonClearInfos.FindAll(info => info.playType == playTypeIndex);

        bool isOpenedChapter = (chapter == 1) || (null != dungeonClearInfos.Find(info => (info.chapter == chapter - 1) && (info.stage == 10)));

        bool isOpenedStage = isOpenedChapter && (stage == 1 || (null != dungeonClearInfos.Find(info => info.stage == stage - 1)));
        
        return isOpenedStage && chapterData.open[System.DateTime.UtcNow.DayOfWeek];
    }

    /// <summary>
    /// Adds rows for guild raid stages that list the item. An open row opens the guild UI and
    /// switches its main view to tab 4.
    /// </summary>
    private void searchGuildRaidDungeonData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();

        var battleGuildRaidData = LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict;

        foreach (var chapterData in battleGuildRaidData)
        {
            foreach (var stageData in chapterData.Value.stageList)
            {
                for (int i = 0; i < stageData.Value.view_rewardList.Count; i++)
                {
                    if (stageData.Value.view_rewardList[i] == dataId)
                    {
                        string title = string.Format("{0} [{1}]", LogicDataManager.Instance.StringBagStorage.GetString("guildview_tab4"),
                                                                        LogicDataManager.Instance.StringBagStorage.GetString(stageData.Value.stage_name));

                        bool openedDungeon = isOpenedGuildRaidDungeon(chapterData.Key, chapterData.Value, stageData.Key, stageData.Value);
                        
                        gainData.Add(generateGainData(title, (() =>
                        {
                            if (openedDungeon)
                            {
                                var guildView = UIManager.Instance.Open(UIType.kGuild) as UIGuild;
                                guildView.GetMainView().Tab(4);
                                CancelButtonClicked();
                            }
                            else
                            {
                                UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_cannotjointhisdungeon"));
                            }
                        }),
                                                                    false,
                                                                    System.DateTime.UtcNow,
                                                                    openedDungeon));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Open only for the exact chapter and stage held in the guild's current raid info. Other
    /// stages of the same chapter count as closed.
    /// </summary>
    private bool isOpenedGuildRaidDungeon(int chapter, BattleGuildRaidData chapterData, int stage, BattleGuildRaidStageData stageData)
    {

        GuildRaidInfo guildRaidInfo = SocialManager.Instance.MyGuildRaidInfo;
        bool isOpened = chapter == guildRaidInfo.chapter && stage == guildRaidInfo.stage;
        return isOpened;
    }

    /// <summary>
    /// Requests field raid data only when none is cached. A failure shows an alert with the error
    /// text. received is set on both paths, so the coroutine always finishes once the callback
    /// runs, even if the data is still null.
    /// </summary>
    private IEnumerator checkFieldRaidDataReceived()
    {
        if (UserManager.Instance.BattleFieldRaidInfos == null)
        {
            bool received = false;
            UserManager.Instance.RequestBattleFieldRaidData((string error) => {
                        if (string.IsNullOrEmpty(error))
                        {

                        }
                        else
                        {
                            UIManager.Instance.PopupController.DisplayAlertPopup(string.Format("RequestBattleFieldRaidData failed...\n({0})", error.ToString()));
                        }
                        received = true;
                    }, false);

            while (received == false)
                yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Adds rows for field raid stages that list the item. Choosing an open row opens the adventure
    /// guild and, in its callback, presses the main view's field raid button.
    /// </summary>
    private void searchFieldRaidDungeonData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();

        var battleFieldRaidData = LogicDataManager.Instance.BattleFieldRaidDataStorage.BattleFieldRaidDataDict;

        foreach (var chapterData in battleFieldRaidData)
        {
            foreach (var stageData in chapterData.Value.stageList)
            {
                for (int i = 0; i < stageData.Value.view_rewardList.Count; i++)
                {
                    if (stageData.Value.view_rewardList[i] == dataId)
                    {
                        string title = string.Format("{0} [{1}]", LogicDataManager.Instance.StringBagStorage.GetString("title_fieldraid"),
                                                                        LogicDataManager.Instance.StringBagStorage.GetString(stageData.Value.stage_name));

                        bool openedDungeon = isOpenedFieldRaidDungeon(chapterData.Key, chapterData.Value, stageData.Key, stageData.Value);
                        gainData.Add(generateGainData(title, (() =>
                        {
                            if (openedDungeon)
                            {
                                UIManager.Instance.OpenAdventureGuild(() => {

                                    var guild = (UIManager.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild);
                                    guild.OnClickMainViewFieldRaidButton();
                                });
                                
                                // This runs right after OpenAdventureGuild is called, not from
                                // inside its callback.
                                CancelButtonClicked();
                            }
                            else
                            {
                                UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_cannotjointhisdungeon"));
                            }
                        }),
                                                                    false,
                                                                    System.DateTime.UtcNow,
                                                                    openedDungeon));
                    }
                }
            }
        }
    }

    /// <summary>
    /// The chapter key is matched against each raid info's raidId. A match is open when the current
    /// UTC time is at or after its start and before its end. For example, with a 10:00 start and a
    /// 12:00 end, 11:59 is open and 12:00 is closed. The stage is not checked, and it returns false
    /// when no info matches.
    /// </summary>
    private bool isOpenedFieldRaidDungeon(int chapter, BattleFieldRaidData chapterData, int stage, FieldRaidStageData stageData)
    {
        for (int i = 0; i < UserManager.Instance.BattleFieldRaidInfos.Count; i++)
        {
            if (chapter == UserManager.Instance.BattleFieldRaidInfos[i].raidId)
            {
                DateTime startTime = TimeUtility.GetTimeFromTimestamp(UserManager.Instance.BattleFieldRaidInfos[i].startTimestamp);
                DateTime endTime = TimeUtility.GetTimeFromTimestamp(UserManager.Instance.BattleFieldRaidInfos[i].endTimestamp);
                if (DateTime.UtcNow >= startTime && DateTime.UtcNow < endTime)
                {
                    return true;
                }
            }
        }

        return false;

    }

    /// <summary>
    /// Uses only clear records of playType 5 whose index equals the current weekId. The easy
    /// chapter counts as open when its key is below 100. The hard chapter counts as open when a
    /// record exists for it, or when checking stage 5 and a record exists for the easy chapter. Any
    /// other chapter is closed.
    /// </summary>
    private bool isOpenedBattleWeekDungeon(int chapter, int stage)
    {
        int playType = 5; // BattleWeek
        
        var battleWeekResult = UserManager.Instance.BattleWeekDataResult;
        List<DungeonClearInfo> dungeonClearInfos = DungeonManager.Instance.DungeonClearInfos.FindAll(clearInfo => (clearInfo.playType == playType)
                                                                                    && (battleWeekResult.weekId == clearInfo.index));


        bool isOpenedChapter = false;
        if (chapter == battleWeekResult.easyChapter)
            isOpenedChapter = chapter < 100;
        else if (chapter == battleWeekResult.hardChapter)
            isOpenedChapter = (null != dungeonClearInfos.Find(info =>
                                                                info.chapter == battleWeekResult.hardChapter ||
                                                                (info.chapter == battleWeekResult.easyChapter) && (stage == 5)));

        bool isOpenedStage = false;
        // With no records yet, only stage 1 of the easy chapter is open. Otherwise a stage needs
        // an open chapter and a record whose stage is at least stage - 1. For example, a record at
        // stage 2 opens stage 3 but not stage 4.
        if (dungeonClearInfos.Count == 0 && battleWeekResult.easyChapter == chapter)
            isOpenedStage = stage == 1;
        else
            isOpenedStage = isOpenedChapter && (null != dungeonClearInfos.Find(info => (stage - 1) <= info.stage));


        return isOpenedStage;
    }

    /// <summary>
    /// Requests week data only when none is cached and stops waiting on any callback, whether or
    /// not it reports an error.
    /// </summary>
    private IEnumerator checkWeekDataReceived()
    {
        if (UserManager.Instance.BattleWeekDataResult == null)
        {
            bool received = false;
            UserManager.Instance.RequestBattleWeekData((string error) => {
                received = true;
                }, false);

            while (received == false)
                yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Adds rows for week dungeon stages that list the item. The chapter key decides the tab: below
    /// 100 selects tab 0, otherwise tab 1. The stage key is passed to the join button handler
    /// inside the adventure guild callback.
    /// </summary>
    private void searchWeekDungeonData(int dataId, out List<GainData> gainData)
    {
        gainData = new List<GainData>();

        var battleWeekData = LogicDataManager.Instance.BattleWeekDataStorage.BattleWeekDataDict;

        foreach (var chapterData in battleWeekData)
        {
            foreach (var stageData in chapterData.Value.stageList)
            {
                for (int i = 0; i < stageData.Value.view_rewardList.Count; i++)
                {
                    if (stageData.Value.view_rewardList[i] == dataId)
                    {
                        string title = string.Format("{0} [{1}]", LogicDataManager.Instance.StringBagStorage.GetString("static_battleweektitle"),
                                                                        LogicDataManager.Instance.StringBagStorage.GetString(stageData.Value.stage_name));

                        bool isOpen = isOpenedBattleWeekDungeon(chapterData.Key, stageData.Key);
                        int chapter = chapterData.Key;
                        int stage = stageData.Key;
                        gainData.Add(generateGainData(title, (() =>
                        {
                            if (isOpen)
                            {
                                UIManager.Instance.OpenAdventureGuild(() => {

                                    var guild = (UIManager.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild);
                                    guild.OnClickMainViewWeekDungeonButton();

                                    var weekDungeon = (UIManager.Instance.GetUI(UIType.kWeekDungeon) as UIWeekDungeon);
                                    weekDungeon.TabSelect(chapter < 100 ? 0 : 1);
                                    weekDungeon.OnClickWeekDungeonMainViewJoinButton(stage);
                                });
                                
                                CancelButtonClicked();
                            }
                            else
                            {
                                UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_cannotjointhisdungeon"));
                            }
                        }),
                                                                    false,
                                                                    System.DateTime.UtcNow,
                                                                    isOpen));
                    }
                }
            }
        }
    }
    #endregion

    #region Callbacks
    /// <summary>
    /// Passes 0 and true to the base popup's buttonClickEvent. Every row action that navigates away
    /// calls this after opening its target screen.
    /// </summary>
    public void CancelButtonClicked()
    {
        buttonClickEvent(0, true);
    }
    #endregion

}
