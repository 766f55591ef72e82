/*
 * Keeps a client-side cache of the game's stores and sends every store, summon, package and
 * real-money purchase request to the server. Each request goes through
 * NetworkManager.RequestMessage. A success reply updates local state and then calls the caller's
 * callback with an empty string, and a failure calls it with the error's name. After a purchase
 * succeeds, currency, items, stock counts and free-summon timers are changed locally from the
 * static data tables rather than reloaded. A real-money purchase runs in order: a ready request,
 * the platform purchase, then a validation request that is kept in PlayerPrefs until the server
 * accepts it. Initialize must run before any other member, because it creates the cache and
 * subscribes to the IAP events that Destroy removes.
 */
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreManager : TMonoSingleton<StoreManager>
{
    /// <summary>
    /// Store ids used on the client. Values are cast to and from the uint storeId fields in store
    /// data and requests, so each number must equal the id the data carries. Ids 4, 6 and 7 have no
    /// name here.
    /// </summary>
    public enum StoreIDType
    {
        Currency_Gold = 1,
        Currency_Cash = 2,
        Currency_Stamina = 3,
        BlackMarket = 5,
        Friend_Random = 8,

        Guild_Level1 = 9,
        Guild_Level5 = 10,
        Guild_Level9 = 11,

        Event_Special = 101,
        Event_StartPackage = 102,
        Event_Lucky = 103,

        /// <summary>
        /// Upper bound, not a store. The refresh checks skip any entry whose storeId is 104 or
        /// higher.
        /// </summary>
        Count = 104
    }


    /// <summary>
    /// Store data from the server, one StoreDataResult per StoreType. It is null until Initialize
    /// or InitializeStoreDataDict runs, and most members index it directly.
    /// </summary>
    private Dictionary<StoreType, StoreDataResult> m_currentStoreDataDict;
    /// <summary>
    /// Becomes true on the first SetStoreData call. InitializeStoreDataDict does not reset it.
    /// </summary>
    public bool StoreDataInitialized = false;
    /// <summary>
    /// Sorted by ascending priority when it is loaded. It stays null until RequestSummonStoreData
    /// succeeds.
    /// </summary>
    public List<StoreSummonInfo> SummonStoreList { get; private set; }
    public List<StorePackageInfo> PackageStoreList { get; private set; }

    /// <summary>
    /// Static event, raised with a store id each time one store entry is replaced or gains a stock
    /// entry. UI can listen to it without holding a reference to the manager.
    /// </summary>
    public static event Action<StoreIDType> StoreDataUpdated;


    #region Base
    /// <summary>
    /// The cache must exist before the IAP handlers are attached, because later requests write into
    /// it.
    /// </summary>
    public override void Initialize()
    {
        InitializeStoreDataDict();
        attachEventDelegate(true);
    }

    /// <summary>
    /// Replaces the cache with an empty dictionary, which discards every loaded store. Calling it
    /// alone is also a way to clear the data.
    /// </summary>
    public void InitializeStoreDataDict()
    {
        m_currentStoreDataDict = new Dictionary<StoreType, StoreDataResult>();
    }

    /// <summary>
    /// Removes the handlers from the static IAPManager events so that those events no longer hold
    /// this instance.
    /// </summary>
    public override void Destroy()
    {
        attachEventDelegate(false);
    }
    #endregion




    #region Store Common

    /// <summary>
    /// Returns null when the store type was never loaded, or when the id is missing and the type is
    /// not kGuild. For kGuild, a missing id falls back to the first entry found among the guild ids
    /// in ascending order. For example, when asked for Guild_Level9 while only id 10 is loaded, it
    /// returns the id 10 entry.
    /// </summary>
    public StoreInfo GetStoreInfoData(StoreType type, StoreIDType IdType)
    {
        if (m_currentStoreDataDict.ContainsKey(type))
        {
            StoreInfo storeInfo = m_currentStoreDataDict[type].storeList.Find((info) => info.storeId == (uint)IdType);
            if (storeInfo != null)
                return storeInfo;
            //if you join guild during game, we need this data.
            else if (type == StoreType.kGuild)
            {
                // Guild fallback scans ids 9 through Guild_Level9 (11).
                int startRange = (int)StoreIDType.Guild_Level1;
                int count = (int)StoreIDType.Guild_Level9;
                StoreInfo retVal = null;

                // The loop stops at the first match, so the lowest guild id present wins.
                for (int i = startRange; i <= count; i++)
                {
                    StoreInfo findInfo = m_currentStoreDataDict[type].storeList.Find((info) => info.storeId == i);
                    if (findInfo != null)
                    {
                        retVal = findInfo;
                        break;
                    }
                }

                return retVal;
            }
            else
                return null;
        }
        else
            return null;
    }

    /// <summary>
    /// Overwrites the whole entry for that type, unlike UpdateStoreData, which replaces single
    /// stores inside it.
    /// </summary>
    public void SetStoreData(StoreType storeType, StoreDataResult data)
    {

        if (m_currentStoreDataDict.ContainsKey(storeType))
        {
            m_currentStoreDataDict[storeType] = data;
        }
        else
        {
            m_currentStoreDataDict.Add(storeType, data);
        }
        StoreDataInitialized = true;
    }

    /// <summary>
    /// Asks the server to refresh every loaded store whose timer has run out and which has a renew
    /// cost. It calls taskDone only after all of those requests have replied, or immediately if
    /// none are needed. Each request shows the loading indicator and hides it again in its
    /// callback.
    /// </summary>
    public void CheckShouldRefreshStoreData(Action taskDone)
    {
        bool directCallback = true;
        int pendingCount = 0;

        foreach (var keyValuePair in m_currentStoreDataDict)
        {
            for (int i = 0; i < keyValuePair.Value.storeList.Count; i++)
            {
                int storeId = (int)keyValuePair.Value.storeList[i].storeId;

                // Ids at or above Count are skipped. An entry with storeId 150, for example, is
                // never refreshed here.
                if (StoreIDType.Count <= (StoreIDType)storeId)
                    continue;

                // A store with both renew cost fields at zero is treated as not renewing on a
                // timer, so it is never auto-refreshed.
                if (keyValuePair.Value.storeList[i].renewCostId == 0 && keyValuePair.Value.storeList[i].renewCostValue == 0)
                    continue;

                // For example, an expiry of 10:00:00 checked at 10:00:05 UTC gives -5 seconds, so
                // a refresh is requested.
                TimeSpan remainingTime = TimeUtility.GetTimeFromTimestamp(keyValuePair.Value.storeList[i].expireTimestamp) - DateTime.UtcNow;

                if (remainingTime.TotalSeconds <= 0)
                {
                    // Once any refresh is pending, the final direct call is suppressed, and
                    // completion is signalled from inside the callbacks instead.
                    directCallback = false;
                    pendingCount++;

                    UIIndicator.Display(true, true);
                    RequestUpdateShop(false, false, keyValuePair.Key, (StoreIDType)storeId, (error) =>
                        {
                            UIIndicator.Display(false, true);
                            // taskDone runs once, after the last refresh in flight has replied.
                            if (--pendingCount == 0 && taskDone != null)
                            {
                                taskDone();
                            }
                        }
                    );
                }
            }
        }

        // This path is reached only when no store needed a refresh, so taskDone still runs exactly
        // once.
        if (directCallback && taskDone != null)
        {
            taskDone();
        }
    }

    /// <summary>
    /// Merges a server reply into the cached entry for storeType, which must already be loaded or
    /// the dictionary indexer throws. Each returned store replaces the cached store with the same
    /// storeId. Returned stores with no cached match are dropped.
    /// </summary>
    public void UpdateStoreData(StoreType storeType, StoreDataResult data)
    {
        for(int i = 0 ; i < data.storeList.Count ; ++i)
        {
            for(int j = 0 ; j < m_currentStoreDataDict[storeType].storeList.Count ; ++j)
            {
                // Matching is by storeId only, and the inner loop stops at the first cached match.
                if(data.storeList[i].storeId == m_currentStoreDataDict[storeType].storeList[j].storeId)
                {
                    m_currentStoreDataDict[storeType].storeList[j] = data.storeList[i];
                    if (StoreDataUpdated != null)
                    {
                        StoreDataUpdated((StoreIDType)m_currentStoreDataDict[storeType].storeList[j].storeId);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The store must already be loaded. GetStoreInfoData returning null makes this line throw.
    /// </summary>
    public void AddStoreStockInfo(StoreType type, StoreIDType id, StoreStockInfo storeStockInfo)
    {
        GetStoreInfoData(type, id).stockBoxInfo.stockList.Add(storeStockInfo);

        if (StoreDataUpdated != null)
        {
            StoreDataUpdated(id);
        }
    }

    /// <summary>
    /// Coroutine form of CheckShouldRefreshStoreData. It refreshes expired renewable stores one
    /// request at a time, then sleeps half a second and scans again, forever. It must be started
    /// with StartCoroutine to run at all.
    /// </summary>
    IEnumerator checkRefreshStoreRoutine()
    {
        var checkingDelay = new WaitForSeconds(0.5f);
        bool requestDone;

        while (true)
        {
            // After one refresh the inner loop breaks, so each pass refreshes at most one store
            // per store type.
            foreach (var keyValuePair in m_currentStoreDataDict)
            {
                for (int i = 0; i < keyValuePair.Value.storeList.Count; i++)
                {
                    int storeId = (int)keyValuePair.Value.storeList[i].storeId;

                    if (StoreIDType.Count <= (StoreIDType)storeId)
                        continue;

                    if (keyValuePair.Value.storeList[i].renewCostId == 0 && keyValuePair.Value.storeList[i].renewCostValue == 0)
                        continue;

                    TimeSpan remainingTime = TimeUtility.GetTimeFromTimestamp(keyValuePair.Value.storeList[i].expireTimestamp) - DateTime.UtcNow;

                    if (remainingTime.TotalSeconds <= 0)
                    {
                        // This flag is captured by the callback lambda. It is reset before every
                        // request so the wait below blocks until that specific reply arrives,
                        // whether success or error.
                        requestDone = false;

                        RequestUpdateShop(false, false, keyValuePair.Key, (StoreIDType)storeId,
                            (error) =>
                            {
                                requestDone = true;
                            }
                            );

                        // Waits one frame at a time. No indicator is shown and errors are ignored,
                        // so a failed refresh is simply retried on a later pass.
                        while (!requestDone)
                        {
                            yield return null;
                        }
                        break;
                    }
                    else
                    {
                        // Yields one frame for each store that has not expired, which spreads a
                        // long list over several frames.
                        yield return null;
                    }
                }
            }

            // The same WaitForSeconds object is reused on every pass instead of being allocated
            // each time.
            yield return checkingDelay;
        }
    }

    /// <summary>
    /// Loads a whole store type and replaces its cache entry. taskDone is invoked without a null
    /// check, so it must be supplied.
    /// </summary>
    public void RequestShopData(StoreType storeType, Action<string> taskDone)
    {
        UIIndicator.Display(true, true);
        StoreDataRequest messageToSend = new StoreDataRequest();
        messageToSend.storeType = (int)storeType;

        NetworkManager.Instance.RequestMessage<StoreDataRequest, StoreDataResult>(
            messageToSend,
            (StoreDataResult result) =>
            {
                // The cache is written before taskDone runs, so the callback already sees the new
                // data.
                SetStoreData(storeType, result);

                taskDone(string.Empty);
                UIIndicator.Display(false, true);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString());
                UIIndicator.Display(false, true);
            }
            );
    }

    /// <summary>
    /// Sends only the store id. The type argument is used locally, to choose which cache entry
    /// UpdateStoreData merges the reply into. isForce and isVip are passed to the server unchanged.
    /// </summary>
    public void RequestUpdateShop(bool isForce, bool isVip, StoreType type, StoreIDType id, Action<string> taskDone)
    {
        UIIndicator.Display(true, true);
        StoreUpdateRequest messageToSend = new StoreUpdateRequest();
        // The reply is a full StoreDataResult, but only the stores it contains are replaced in the
        // cache.
        messageToSend.storeId = (uint)id;
        messageToSend.isForce = isForce;
        messageToSend.isVip = isVip;

        NetworkManager.Instance.RequestMessage<StoreUpdateRequest, StoreDataResult>(
            messageToSend,
            (StoreDataResult result) =>
            {
                UpdateStoreData(type, result);

                taskDone(string.Empty);
                UIIndicator.Display(false, true);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString());
                UIIndicator.Display(false, true);
            }
            );
    }

    /// <summary>
    /// Buys one product from a store. productId must exist in ProductDataDict, because it is looked
    /// up before the request is sent and the indexer throws if it is absent.
    /// </summary>
    public void RequestPurchaseShopItem(uint productId, StoreIDType type, Action<string, StoreStockBuyResult> taskDone, bool useCoupon = false)
    {
        UIIndicator.Display(true, true);
        StoreStockBuyRequest messageToSend = new StoreStockBuyRequest();
        messageToSend.storeId = (uint)type;
        messageToSend.productId = productId;
        messageToSend.isCoupon = useCoupon;

        // The product row is read at this point so the success callback knows the price to
        // subtract.
        var productData = LogicDataManager.Instance.ProductDataStorage.ProductDataDict[(int)productId];
        NetworkManager.Instance.RequestMessage<StoreStockBuyRequest, StoreStockBuyResult>(
            messageToSend,
            (StoreStockBuyResult result) =>
            {
                // A coupon purchase removes coupon_cost items of coupon_ID. Otherwise, cost_value
                // is subtracted from the currency named by cost_ID through a negative AddResource.
                if (useCoupon)
                {
                    UserManager.Instance.ItemBag.RemoveItem((uint)productData.coupon_ID, productData.coupon_cost);
                }
                else
                {
                    UserManager.Instance.AddResource(-productData.cost_value, (CurrencyType)productData.cost_ID);
                }

                //MarketItem Update data internally
                if (type == StoreIDType.BlackMarket || type == StoreIDType.Friend_Random || type == StoreIDType.Guild_Level1 || type == StoreIDType.Guild_Level5 || type == StoreIDType.Guild_Level9)
                {
                    // Only black market, friend and guild stores keep per-product stock on the
                    // client. Currency and event stores skip the stock update.
                    purchaseMarketItem(getStoreType(type), type, productId);
                }

                // Rewards are applied before taskDone runs, so the callback sees the updated
                // totals.
                UserManager.Instance.AddReward(result.rewardResult, false);
                taskDone(string.Empty, result);

                UIIndicator.Display(false, true);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString(), null);
                UIIndicator.Display(false, true);
            }
        );
    }

    /// <summary>
    /// Maps a store id to its StoreType. Any id not listed, which includes every Event_ id, falls
    /// through to kCurrency.
    /// </summary>
    StoreType getStoreType(StoreIDType idType)
    {
        StoreType retVal = StoreType.kCurrency;
        switch (idType)
        {
            case StoreIDType.Currency_Gold:
            case StoreIDType.Currency_Cash:
            case StoreIDType.Currency_Stamina:
                retVal = StoreType.kCurrency;
                break;
            case StoreIDType.BlackMarket:
                retVal = StoreType.kBlackMarket;
                break;
            case StoreIDType.Friend_Random:
                retVal = StoreType.kSocial;
                break;
            case StoreIDType.Guild_Level1:
            case StoreIDType.Guild_Level5:
            case StoreIDType.Guild_Level9:
                retVal = StoreType.kGuild;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Reads the store id for a guild level from the guild level table. A level missing from that
    /// table makes the indexer throw.
    /// </summary>
    StoreIDType getMyGuildStoreId(int guildLevel)
    {
        StoreIDType retVal = (StoreIDType)LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel].store_id;
        return retVal;
    }

    /// <summary>
    /// Lowers the bought product's stock by one in the cached entry. When no product has stock
    /// left, it asks the server to refresh that store.
    /// </summary>
    void purchaseMarketItem(StoreType storeType, StoreIDType storyIDType, uint purchaseProductId)
    {
        List<StoreStockInfo> stockInfoList = GetStoreInfoData(storeType, storyIDType).stockBoxInfo.stockList;

        int productIndex = stockInfoList.FindIndex((info) => info.productId == purchaseProductId);
        // Assumes the product is in the stock list. It is the same stock object the UI reads, so
        // the change shows without a reload.
        stockInfoList[productIndex].stock -= 1;

        // For example, stocks [1, 0] become [0, 0] after buying the first product, so the loop
        // finds nothing above zero and a refresh is sent.
        bool requestUpdateStore = true;
        for(int i = 0 ; i < stockInfoList.Count ; ++i)
        {
            if (stockInfoList[i].stock > 0)
            {
                requestUpdateStore = false;
                break;
            }
        }

        // The refresh reply updates the cache through UpdateStoreData. Its error is ignored.
        if(requestUpdateStore)
        {
            RequestUpdateShop(false, false, storeType, storyIDType, (error) => 
            {
            });
        }
    }

    /// <summary>
    /// Unlocks a stock slot at position pos. The server's new stock entry is appended to the cached
    /// store, and the price is then charged locally.
    /// </summary>
    public void RequestUnlockStoreSlot(StoreType type, StoreIDType id, int pos, bool isCash, Action<string> taskDone)
    {
        UIIndicator.Display(true, true);
        StoreSlotUnlockRequest messageToSend = new StoreSlotUnlockRequest();
        messageToSend.storeId = (uint)id;
        messageToSend.slotPos = (uint)pos;
        messageToSend.isCash = isCash;

        NetworkManager.Instance.RequestMessage<StoreSlotUnlockRequest, StoreSlotUnlockResult>(
            messageToSend,
            (StoreSlotUnlockResult storeSlotUnlockResult) =>
            {
                // Raises StoreDataUpdated for id through AddStoreStockInfo before the currency is
                // changed.
                AddStoreStockInfo(type, id, storeSlotUnlockResult.storeStock);

                //not share
                if (isCash)
                {
                    int addCount = UserManager.Instance.UserProperty.blackmarketAddCash;
                    // The price comes from row 2 for cash and row 1 for gold, at column unlock
                    // count plus one. For example, with blackmarketAddCash at 0 it reads
                    // blackmarketAddPrice[2][1], and the count then becomes 1.
                    int consumption = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.blackmarketAddPrice[2][addCount + 1];

                    UserManager.Instance.Cash -= consumption;
                    UserManager.Instance.UserProperty.blackmarketAddCash++;
                }
                else
                {
                    int addCount = UserManager.Instance.UserProperty.blackmarketAddGold;
                    int consumption = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.blackmarketAddPrice[1][addCount + 1];

                    UserManager.Instance.Gold -= consumption;
                    UserManager.Instance.UserProperty.blackmarketAddGold++;
                }

                taskDone(string.Empty);
                UIIndicator.Display(false, true);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString());
                UIIndicator.Display(false, true);
            }
        );
    }

    /// <summary>
    /// Unlike the direct lookup in RequestPurchaseShopItem, a missing id returns null here instead
    /// of throwing.
    /// </summary>
    public ProductData GetProductData(int productId)
    {
        if (LogicDataManager.Instance.ProductDataStorage.ProductDataDict.ContainsKey(productId) == false)
            return null;

        return LogicDataManager.Instance.ProductDataStorage.ProductDataDict[productId];
    }
    #endregion



    #region Summon

    /// <summary>
    /// Returns true when any summon store with id at most 4 has a freeable button whose free time
    /// has been reached. SummonStoreList must already be loaded.
    /// </summary>
    public bool IsMainNew()
    {
        foreach(var storeSummonInfo in SummonStoreList)
        {
            // Only store ids 1 through 4 count toward this result, since the ids are unsigned.
            if (storeSummonInfo.storeId <= 4)
            {
                foreach (var storeSummonStockInfo in storeSummonInfo.stockList)
                {
                    if(storeSummonStockInfo.freeable)
                    {
                        DateTime availableTime = TimeUtility.GetTimeFromTimestamp(storeSummonStockInfo.freeAvaialableTimestamp);
                        if (DateTime.UtcNow >= availableTime)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces SummonStoreList with the server's list. No loading indicator is shown, unlike the
    /// store requests.
    /// </summary>
    public void RequestSummonStoreData(Action<string> taskDone)
    {
        StoreSummonDataRequest messageToSend = new StoreSummonDataRequest();

        NetworkManager.Instance.RequestMessage<StoreSummonDataRequest, StoreSummonDataResult>(
            messageToSend,
            (StoreSummonDataResult storeSummonDataResult) =>
            {
                // Sorts ascending by priority, so the store with the lowest priority value comes
                // first.
                storeSummonDataResult.storeSummonList.Sort((store1, store2) => store1.priority.CompareTo(store2.priority));
                SummonStoreList = storeSummonDataResult.storeSummonList;
                taskDone(string.Empty);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString());
            }
        );
    }

    /// <summary>
    /// Performs a summon. On success it updates the matching cached button, charges or consumes the
    /// free use, applies the rewards, and moves a high-grade result to the front. SummonStoreList
    /// must contain storeSummonId with a stock entry for button.
    /// </summary>
    public void RequestSummon(uint storeSummonId, uint button, bool isFree, Action<string, StoreSummonStockBuyResult> taskDone)
    {
        UIIndicator.Display(true, true);
        StoreSummonStockBuyRequest messageToSend = new StoreSummonStockBuyRequest();
        messageToSend.storeSummonId = storeSummonId;
        messageToSend.button = button;
        messageToSend.isFree = isFree;

        NetworkManager.Instance.RequestMessage<StoreSummonStockBuyRequest, StoreSummonStockBuyResult>(
            messageToSend,
            (StoreSummonStockBuyResult storeSummonStockBuyResult) =>
            {
                // The cached entry is found again by id and button so that its state stays in line
                // with the server's reply.
                StoreSummonInfo storeSummonInfo = SummonStoreList.Find(info => info.storeId == storeSummonId);
                StoreSummonStockInfo storeSummonStockInfo = storeSummonInfo.stockList.Find(stock => stock.button == button);

                if (isFree)
                {
                    // A free summon stores the server's coolTime as the next free time, which
                    // IsMainNew reads later. A paid summon subtracts costValue of costType
                    // instead.
                    storeSummonStockInfo.freeAvaialableTimestamp = storeSummonStockBuyResult.coolTime;
                }
                else
                {
                    UserManager.Instance.AddResource(-(int)storeSummonStockInfo.costValue, (CurrencyType)(int)storeSummonStockInfo.costType);
                }
                UserManager.Instance.AddReward(storeSummonStockBuyResult.rewardResult, false);

                // Equipment grade comes from the equipment table by dataId, and monster card grade
                // from the card itself. Either list may be null.
                sortSummonResultList(storeSummonStockBuyResult.rewardResult.equipmentList, 4, info => LogicDataManager.Instance.EquipmentDataStorage.EquipmentDataDict[(int)info.dataId].grade);
                sortSummonResultList(storeSummonStockBuyResult.rewardResult.monsterCardList, 4, info => (int)info.grade);

                taskDone(string.Empty, storeSummonStockBuyResult);
                UIIndicator.Display(false, true);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString(), null);
                UIIndicator.Display(false, true);
            }
        );
    }

    /// <summary>
    /// Moves the first element with a grade of at least highGrade to index 0 and leaves the others
    /// in their order. For example, grades [2, 5, 4, 1] with highGrade 4 become [5, 2, 4, 1]. Lists
    /// with zero or one element are left unchanged.
    /// </summary>
    void sortSummonResultList<T>(List<T> list, int highGrade, Func<T, int> getGrade) where T : class
    {
        if (list == null || list.Count <= 1)
            return;

        // The class constraint allows the null check on Find's result.
        T found = list.Find(t => getGrade(t) >= highGrade);
        if (found != null)
        {
            list.Remove(found);
            list.Insert(0, found);
        }
    }
    #endregion



    #region Package
    /// <summary>
    /// Same pattern as RequestSummonStoreData. PackageStoreList is replaced with the reply sorted
    /// by ascending priority.
    /// </summary>
    public void RequestPackageStoreData(Action<string> taskDone)
    {
        StorePackageDataRequest messageToSend = new StorePackageDataRequest();

        NetworkManager.Instance.RequestMessage<StorePackageDataRequest, StorePackageDataResult>(
            messageToSend,
            (StorePackageDataResult storePackageDataResult) =>
            {
                storePackageDataResult.storePackageList.Sort((store1, store2) => store1.priority.CompareTo(store2.priority));
                PackageStoreList = storePackageDataResult.storePackageList;
                taskDone(string.Empty);
            },
            (RequestErrorType error) =>
            {
                taskDone(error.ToString());
            }
        );
    }

    /// <summary>
    /// Adds one to the buyCount of the cached package that has the same packageId as the argument.
    /// PackageStoreList must contain it.
    /// </summary>
    public void AddBuyCount(StorePackageInfo storePackageInfo, int adjustCount)
    {
        // The argument is replaced with the cached instance, so the list entry is what gets
        // incremented, not a separate copy.
        storePackageInfo = PackageStoreList.Find(info => info.packageId == storePackageInfo.packageId);
        storePackageInfo.buyCount++;
    }

    /// <summary>
    /// Decides from the package's buy type whether it can be bought now, using UTC time.
    /// </summary>
    public bool CanPurchasePackage(StorePackageInfo storePackageInfo)
    {
        bool retVal = false;

        StorePackageBuyType buyType = (StorePackageBuyType)storePackageInfo.buyType;
        switch (buyType)
        {
            case StorePackageBuyType.kOnceAtTime:
                // kOnceAtTime: the first purchase is always allowed. After that, buying is allowed
                // again only once availableTimestamp has passed.
                if (storePackageInfo.buyCount <= 0)
                    retVal = true;
                else
                {
                    DateTime availableTime = TimeUtility.GetTimeFromTimestamp(storePackageInfo.availableTimestamp);
                    retVal = DateTime.UtcNow > availableTime;
                }
                break;
            case StorePackageBuyType.kCountLimitAccount:
                retVal = storePackageInfo.buyCount < storePackageInfo.buyValue;
                break;
            case StorePackageBuyType.kCountLimitMonthly:
            case StorePackageBuyType.kCountLimitWeekly:
            case StorePackageBuyType.kCountLimitDaily:
                // Limits that reset on a period allow buying while buyCount is below buyValue.
                // Otherwise, they allow it after the reset time. For example, with buyValue 3,
                // buyCount 3 and a future availableTimestamp, the result is false.
                if (storePackageInfo.buyCount < storePackageInfo.buyValue)
                {
                    retVal = true;
                }
                else
                {
                    DateTime availableTime = TimeUtility.GetTimeFromTimestamp(storePackageInfo.availableTimestamp);
                    retVal = DateTime.UtcNow > availableTime;
                }
                break;
            case StorePackageBuyType.kCountLimitTime:
                // Both bounds are exclusive, so buying exactly at the start or end time returns
                // false.
                retVal = DateTime.UtcNow < TimeUtility.GetTimeFromTimestamp(storePackageInfo.endTimestamp) && DateTime.UtcNow > TimeUtility.GetTimeFromTimestamp(storePackageInfo.startTimestamp);
                break;
            case StorePackageBuyType.kInfinite:
                retVal = true;
                break;
            // Any other buy type cannot be bought.
            default:
                break;
        }

        return retVal;
    }
    #endregion



    #region IAP

    /// <summary>
    /// Subscribes to or unsubscribes from IAPManager's static purchase events. Initialize passes
    /// true and Destroy passes false.
    /// </summary>
    private void attachEventDelegate(bool attach)
    {
        if (attach)
        {
            IAPManager.ProcessPurchaseEvent += ProcessPurchaseEvent;
            IAPManager.PurchaseFailedEvent += PurchaseFailedEvent;
        }
        else
        {
            IAPManager.ProcessPurchaseEvent -= ProcessPurchaseEvent;
            IAPManager.PurchaseFailedEvent -= PurchaseFailedEvent;
        }
    }

    /// <summary>
    /// Hides the loading indicator and shows the product id and receipt in an alert. It does not
    /// change any store state.
    /// </summary>
    void ProcessPurchaseEvent(UnityEngine.Purchasing.PurchaseEventArgs purchaseEventArgs)
    {
        UIIndicator.Display(false, true);
        UIManager.Instance.PopupController.DisplayAlertPopup(purchaseEventArgs.purchasedProduct.definition.id + "\n" + purchaseEventArgs.purchasedProduct.receipt, false, null, null, false);
    }

    void PurchaseFailedEvent(string productID, UnityEngine.Purchasing.PurchaseFailureReason purchaseFailureReason)
    {
        UIIndicator.Display(false, true);
        UIManager.Instance.PopupController.DisplayAlertPopup(purchaseFailureReason.ToString(), false, null, null, false);
    }

    /// <summary>
    /// Reads back a validation request saved under "PVR" plus uid, by decoding the stored base64
    /// URL text and then deserializing it with protobuf. Returns null when nothing is saved.
    /// </summary>
    public PurchaseValidationRequest GetValidationRequestMessage(ulong uid)
    {
        if (PlayerPrefs.HasKey("PVR" + uid))
        {
            string messageString = PlayerPrefs.GetString("PVR" + uid);
            var messageBytes = HttpBinaryEncodingUtility.FromBase64UrlString(messageString);
            return ProtobuffUtil<PurchaseValidationRequest>.Deserialize(messageBytes);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Stores the request as protobuf bytes encoded as base64 URL text, since PlayerPrefs holds
    /// only strings. The same key as GetValidationRequestMessage is used.
    /// </summary>
    public void SaveValidationRequestMessage(ulong uid, PurchaseValidationRequest requestMessage)
    {
        byte[] bytes = ProtobuffUtil<PurchaseValidationRequest>.Serialize(requestMessage);
        var base64EncodedString = HttpBinaryEncodingUtility.ToBase64UrlString(bytes);
        PlayerPrefs.SetString("PVR" + uid, base64EncodedString);
    }

    public void ClearValidationRequestMessage(ulong uid)
    {
        PlayerPrefs.DeleteKey("PVR" + uid);
    }

    /// <summary>
    /// Runs a real-money purchase in order. It first makes sure IAP is initialized, then gets a
    /// developerPayload from the server, buys the platform product, and finally validates the
    /// receipt with the server. taskDone receives an empty string only after validation succeeds.
    /// </summary>
    public void PurchaseReadyRequest(int iapDataId, PurchasePlatformType platformType, Action<string> taskDone)
    {
        checkAndPurchaseRequest(() =>
        {
            UIIndicator.Display(true, true);
            // iapDataId must exist in IAPDataDict, because the indexer throws otherwise.
            var iapData = LogicDataManager.Instance.IAPDataStorage.IAPDataDict[iapDataId];

            PurchaseReadyRequest messageToSend = new PurchaseReadyRequest();
            messageToSend.iapId = (uint)iapDataId;
            messageToSend.iapPlatformType = (uint)platformType;
            messageToSend.region = ApplicationMain.CountryCode;


            NetworkManager.Instance.RequestMessage<PurchaseReadyRequest, PurchaseReadyResult>(

                messageToSend,

                (PurchaseReadyResult readyResult) =>
                {
                    // Chooses the Google product id for kGoogle and the Apple id for every other
                    // platform type.
                    string productId = platformType == PurchasePlatformType.kGoogle ? iapData.google : iapData.apple;

                    IAPPurchaseData iapItem = new IAPPurchaseData();

                    iapItem.type = platformType;
                    iapItem.productId = productId;
                    iapItem.developerPayload = readyResult.developerPayload;

                    TMonoSingleton<IAPManager>.Instance.Purchase(productId, readyResult.developerPayload,
                            (bool success, UnityEngine.Purchasing.PurchaseEventArgs purchaseResult, string error) =>
                            {
                                if (success)
                                {
                                    PurchaseValidationRequest validationRequestMessage = new PurchaseValidationRequest();
                                    validationRequestMessage.developerPayload = readyResult.developerPayload;
                                    validationRequestMessage.receipt = purchaseResult.purchasedProduct.receipt;
                                    validationRequestMessage.iapPlatformType = (uint)platformType;
                                    validationRequestMessage.region = ApplicationMain.CountryCode;

                                    // The validation request is saved before it is sent. If
                                    // validation never succeeds, the receipt remains in
                                    // PlayerPrefs for GetValidationRequestMessage to return.
                                    SaveValidationRequestMessage(UserManager.Instance.UserProperty.uid, validationRequestMessage);

                                    RequestPurchaseValidation(
                                        validationRequestMessage,
                                        (string validationError) =>
                                        {
                                            if (string.IsNullOrEmpty(validationError))
                                            {
                                                // The caller is told of success and the indicator is
                                                // hidden before the analytics calls below. A problem
                                                // in those calls therefore comes after the caller
                                                // already has its result.
                                                taskDone(string.Empty);
                                                UIIndicator.Display(false, true);

                                                Dictionary<string, object> fbParamDict = new Dictionary<string, object>();
                                                fbParamDict["productId"] = productId;
                                                fbParamDict["platform"] = platformType.ToString();

                                                // The price for analytics is taken from price_kr
                                                // with the suffix shown removed, parsed as a float
                                                // and reported in KRW. The same value goes to the
                                                // Facebook SDK and to the second analytics call.
                                                string priceString = iapData.price_kr.Replace(" 원", string.Empty);
                                                float price = float.Parse(priceString);
                                                string isoCurrency = "KRW";

                                                Facebook.Unity.FB.LogPurchase(price, isoCurrency, fbParamDict);

#pragma warning disable 612, 618
                                                NorreNor.IgaworksUnityPluginAOS.Adbrix.purchase(string.Empty, productId, productId, price, 1, NorreNor.IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, "iap");
#pragma warning restore 612, 618
                                            }
                                            else
                                            {
                                                taskDone(validationError.ToString());
                                                UIIndicator.Display(false, true);
                                            }
                                        }
                                   );
                                }
                                else
                                {
                                    taskDone(error);
                                    UIIndicator.Display(false, true);
                                }
                            });
                },


                (RequestErrorType readyError) =>
                {
                    taskDone(readyError.ToString());
                    UIIndicator.Display(false, true);
                }
            );
        });
    }

    /// <summary>
    /// If IAP is not initialized, the task is handed to Reinitialize instead of being run here.
    /// When IAP is ready and the task is null, nothing happens.
    /// </summary>
    void checkAndPurchaseRequest(Action task)
    {
        if (IAPManager.Instance.IsInitialized() == false)
        {
            IAPManager.Instance.Reinitialize(task);
        }
        else if (task != null)
        {
            task();
        }
    }

    /// <summary>
    /// Sends a validation request and passes the result to taskDone. It can also resend one read
    /// back by GetValidationRequestMessage.
    /// </summary>
    public void RequestPurchaseValidation(PurchaseValidationRequest purchaseValidationRequest, Action<string> taskDone)
    {
        NetworkManager.Instance.RequestMessage<PurchaseValidationRequest, PurchaseValidationResult>(
            purchaseValidationRequest,
            (PurchaseValidationResult validationResult) =>
            {
                // The saved request is deleted only on success, so a failed validation keeps it
                // stored.
                ClearValidationRequestMessage(UserManager.Instance.UserProperty.uid);
                taskDone(string.Empty);
            },
            (RequestErrorType validationError) =>
            {
                taskDone(validationError.ToString());
            }
        );
    }
    #endregion
}
