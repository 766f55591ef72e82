/*
 * Keeps the client-side copy of the player's account: the UserProperty values (level, exp, gold,
 * cash, stamina, friend points and more) plus one bag object per kind of owned content.
 * RequestUserData fetches the landing data and stores it. InitializeUserData must then be called
 * to copy that data into the properties and bags, clearing the bags first so the load replaces the
 * old state. The property setters raise their change callbacks only when the stored value actually
 * changes. The stamina, PvP energy and infinite-battle energy setters start or stop coroutines
 * that regenerate the value from a server timestamp. Each Request, Use or Buy method sends a
 * network message, repeats the server's change locally on success, and reports through taskDone
 * with an empty string or the error text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WelriMex.Logic;
using DCClient.Data;
using System;
using WelriMex.Network;
using WelriMex.Data;
using PelbeLor.Library;

public partial class UserManager : TMonoSingleton<UserManager>
{
    /// <summary>
    /// Used only as the starting capacity of the creature list in GetPlayerInfo, and that list is
    /// replaced a few lines later by a copy of the deck creatures.
    /// </summary>
    public const int kMaxCharacterMemberNumber = 4;

    /// <summary>
    /// Must run before any other member is used, because every bag getter and the capacity checks
    /// read the fields created here. The post bag's event registration made here is undone in
    /// Destroy.
    /// </summary>
    public override void Initialize()
    {
        // initProperty builds defaults only while m_userProperty is null, so calling Initialize
        // again keeps the existing property values but still replaces every bag with an empty one.
        initProperty();
        m_shouldDisplayingLevelUpPopupLevels = new List<int>();
        m_buffBag = new UserBuffBag();
        m_itemBag = new UserItemBag();
        m_vipBag = new UserVipBag();
        m_characterBag = new UserCharacterBag();
        m_monsterCardBag = new UserMonsterCardBag();
        m_postBag = new UserPostBag();
        m_spinboardBag = new UserSpinboardBag();
        m_friendBag = new UserFriendBag();
        // Paired with RegisterEvents(false) in Destroy; if Initialize runs twice without Destroy,
        // the first post bag stays registered.
        m_postBag.RegisterEvents(true);
        m_tutorialInfos = new List<TutorialInfo>();
        m_exploreBag = new UserExploreBag();
        m_userRankingRewardBag = new UserRankingRewardBag();
    }

    public override void Destroy()
    {
        m_postBag.RegisterEvents(false);
    }

    // 버프 가방
    UserBuffBag m_buffBag;
    public UserBuffBag BuffBag
    {
        get { return m_buffBag; }
    }

    // 아이템 가방
    UserItemBag m_itemBag;
    public UserItemBag ItemBag
    {
        get { return m_itemBag; }
    }
    /// <summary>
    /// Free item space is monsterCardSlot minus the number of inventory items. For example, with 50
    /// slots and 48 items, asking for 3 returns false because only 2 are free.
    /// PurchaseInventorySlots raises the same slot count.
    /// </summary>
    public bool EnoughSpaceForNewItems(int count) { return GetInventoryCurrentEnoughSpace() >= count; }
    /// <summary>
    /// The out value is set even when the check fails, and it is negative when the inventory
    /// already holds more items than the slot count.
    /// </summary>
    public bool EnoughSpaceForNewItems(int count, out int currentEnoughSpace) { currentEnoughSpace = GetInventoryCurrentEnoughSpace(); return currentEnoughSpace >= count; }
    public int GetInventoryCurrentEnoughSpace() { return m_userProperty.monsterCardSlot - GetItemCountInInventory(); }
    public int GetItemCountInInventory() { return m_itemBag.InventoryItems.Count; }
    public bool EnoughSpaceForNewEquipments(int count) { return GetEquipmentInventoryCurrentEnoughSpace() >= count; }
    public bool EnoughSpaceForNewEquipments(int count, out int currentEnoughSpace) { currentEnoughSpace = GetEquipmentInventoryCurrentEnoughSpace(); return currentEnoughSpace >= count; }
    /// <summary>
    /// Equipment has its own limit, equipmentSlot, which is loaded in InitializeUserData. It is
    /// counted against InventoryEquipments rather than InventoryItems.
    /// </summary>
    public int GetEquipmentInventoryCurrentEnoughSpace() { return m_userProperty.equipmentSlot - GetEquipmentCountInInventory(); }
    public int GetEquipmentCountInInventory() { return m_itemBag.InventoryEquipments.Count; }
    // 몬스터 카드 가방
    UserMonsterCardBag m_monsterCardBag;
    public UserMonsterCardBag UserMonsterCardBag
    {
        get { return m_monsterCardBag; }
    }
    /// <summary>
    /// Compares against the same monsterCardSlot limit as the item checks, but counts the cards
    /// held in the monster card bag. For example, with 40 slots and 38 cards, count 2 passes and
    /// count 3 fails.
    /// </summary>
    public bool EnoughSpaceForNewMonsterCard(int count) { return (m_userProperty.monsterCardSlot - m_monsterCardBag.MonsterCards.Count >= count); }

    // 유저의 Vip를 가지는 가방
    UserVipBag m_vipBag;
    public UserVipBag VipBag
    {
        get { return m_vipBag; }
    }

    // 유저가 가진 캐릭터를 가지는 가방
    UserCharacterBag m_characterBag;
    public UserCharacterBag CharacterBag
    {
        get { return m_characterBag; }
    }

    // 유저의 우편함
    UserPostBag m_postBag;
    public UserPostBag PostBag
    {
        get { return m_postBag; }
    }

    // 유저의 슬롯머신 보드 정보 가지는 가방
    UserSpinboardBag m_spinboardBag;
    public UserSpinboardBag UserSpinboardBag
    {
        get { return m_spinboardBag; }
    }

    UserFriendBag m_friendBag;
    public UserFriendBag FriendBag
    {
        get { return m_friendBag; }
    }

    // 유저의 탐색 정보를 가진 가방
    UserExploreBag m_exploreBag;
    public UserExploreBag ExploreBag
    {
        get { return m_exploreBag; }
    }

    // 출석체크 관련 정보
    public Dictionary<int, AttendanceRewardResult> AttendanceRewardResult { get; set; }

    /// <summary>
    /// Both flags are set to true by ReceiveUserDataSucceed on every successful landing fetch;
    /// nothing in this class clears them.
    /// </summary>
    public bool shouldDisplayingAttendanceView;
    public bool shouldDisplayingRankingRewardView;

    // 랭킹 정보
    UserRankingRewardBag m_userRankingRewardBag;
    public UserRankingRewardBag UserRankingRewardBag { get { return m_userRankingRewardBag; } }

    // 게임에 들어갔을 때 가장 먼저 선임된 유저의 동료
    public string UserHelperId { get; set; }

    /// <summary>
    /// SetTutorialInfos and InitializeUserData store the given list reference itself. Changes a
    /// caller makes to that list later are therefore seen through TutorialInfos.
    /// </summary>
    List<TutorialInfo> m_tutorialInfos;
    public List<TutorialInfo> TutorialInfos { get { return m_tutorialInfos; } }
    public void SetTutorialInfos(List<TutorialInfo> tutorialInfos) { m_tutorialInfos = tutorialInfos; }

    // 유저의 수치정보를 돌려줌
    UserProperty m_userProperty;
    public UserProperty UserProperty { get {  return m_userProperty; } }

    /// <summary>
    /// Fills a placeholder account so getters work before the landing data arrives. The normal and
    /// fever slot machine infos get fixed ids 1 and 2 with their matching SlotMachineType.
    /// GetPlayerInfo passes the fever one on as it is.
    /// </summary>
    private void initProperty()
    {
        if (m_userProperty == null)
        {
            m_userProperty = new UserProperty();
            m_userProperty.name = string.Empty;
            m_userProperty.instanceId = 1;
            m_userProperty.level = 1;
            m_userProperty.vip = 0;
            m_userProperty.profileMonsterCardId = 0;
            m_userProperty.stamina = 0;

            m_userProperty.slotMachineInfo = new SlotMachineInfo();
            m_userProperty.slotMachineInfo.instanceId = 1;
            m_userProperty.slotMachineInfo.slotMachineId = 1;
            m_userProperty.slotMachineInfo.slotMachineType = (int)SlotMachineType.kNormal;
            
            m_userProperty.feverSlotMachineInfo = new SlotMachineInfo();
            m_userProperty.feverSlotMachineInfo.instanceId = 2;
            m_userProperty.feverSlotMachineInfo.slotMachineId = 2;
            m_userProperty.feverSlotMachineInfo.slotMachineType = (int)SlotMachineType.kFever;
        }
    }

    /// <summary>
    /// Builds the PlayerInfo snapshot used to start play. The character comes from the character
    /// bag by gameCharacter, the creatures from the current deck, and the normal slot machine from
    /// the spinboard bag entry for spinboard. Both bag lookups are used directly, so the character
    /// and the spinboard must already be loaded by InitializeUserData.
    /// </summary>
    public PlayerInfo GetPlayerInfo()
    {
        PlayerInfo playerInfo = new PlayerInfo();
        List<CreatureInfo> creatureInfos = getCreatureInfos();

        playerInfo.creatureInfos = new List<CreatureInfo>(kMaxCharacterMemberNumber);

        playerInfo.characterInfo = m_characterBag.FindCharacter(m_userProperty.gameCharacter).GetCreatureInfo();
        // ToList copies the creature list, so the PlayerInfo does not share a list with
        // getCreatureInfos.
        playerInfo.creatureInfos = creatureInfos.ToList();
        playerInfo.level = (uint)m_userProperty.level;
        playerInfo.instanceId = m_userProperty.instanceId;
        playerInfo.name = m_userProperty.name;

        SlotMachineInfo normalSlotMachineInfo = new SlotMachineInfo();

        // The spinboard id is reused as the slot machine instance id. Its data id and level come
        // from the spinboard bag entry looked up next.
        normalSlotMachineInfo.instanceId = (int)m_userProperty.spinboard;

        SpinboardInfo userSpinboardInfo = m_spinboardBag.FindSpinboardInfo(m_userProperty.spinboard);

        normalSlotMachineInfo.slotMachineId = (int)userSpinboardInfo.dataId;
        normalSlotMachineInfo.slotMachineLevel = (int)userSpinboardInfo.level;

        // The type is decided when this method is called, so DungeonManager.playType must already
        // hold the mode being entered. A PvP play gets kPvP; every other play type gets kNormal.
        if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
        {
            normalSlotMachineInfo.slotMachineType = (int)SlotMachineType.kPvP;
        }
        else
        {
            normalSlotMachineInfo.slotMachineType = (int)SlotMachineType.kNormal;
        }

        playerInfo.slotmachineInfo = normalSlotMachineInfo;

        playerInfo.feverSlotmachineInfo = m_userProperty.feverSlotMachineInfo;

        return playerInfo;
    }


    /// <summary>
    /// Turns each occupied slot of the current deck into a monster-card creature and keeps deck
    /// order. Null slots are skipped, so a deck with an empty second slot yields fewer entries than
    /// deck.Count, and later creatures move up one index.
    /// </summary>
    private List<CreatureInfo> getCreatureInfos()
    {
        List<CreatureInfo> creatures = new List<CreatureInfo>();

        List<ClientMonsterCard> deck = m_monsterCardBag.GetCurrentDeckCards();

        for (int i = 0; i < deck.Count; i++)
        {
            if (deck[i] != null)
            {
                CreatureInfo creature = new CreatureInfo();

                creature.type = CreatureType.kMonsterCard;
                creature.instanceId = deck[i].UniqueId;
                creature.id = deck[i].MonsterId;
                creature.level = deck[i].Level;
                creature.exp = deck[i].Exp;
                creature.monsterCard = deck[i];

                creatures.Add(creature);
            }
        }

        return creatures;
    }

    public string Nickname
    {
        get { return m_userProperty.name; }
        set { m_userProperty.name = value; }
    }

    /// <summary>
    /// Receives the value passed to the EXP setter, not the value left stored after level-ups have
    /// subtracted their requirements.
    /// </summary>
    public System.Action<int> ExpChanged;
    public int EXP
    {
        get { return m_userProperty.exp; }
        set
        {
            // The event decision compares against the old stored exp before any level-up math.
            // Example: level 3 needs 100 and level 4 needs 200; setting 250 stores 150 at level 4,
            // and ExpChanged is still called with 250.
            bool exeExpchanged = m_userProperty.exp != value && null != ExpChanged;

            // At the top level exp is always stored as 0, whatever value was passed. This is also
            // the branch taken when the Level setter resets EXP after reaching MaxLevel.
            if (m_userProperty.level == LogicDataManager.Instance.AccountDataStorage.MaxLevel)
            {
                m_userProperty.exp = 0;
            }
            else
            {
                m_userProperty.exp = value;
                // May raise Level several times. Each step subtracts that level's requirement
                // from the stored value.
                checkUserLevelUp();
            }

            if(exeExpchanged)
            {
                ExpChanged(value);
            }
        }
    }

    public System.Action LevelChanged;
    /// <summary>
    /// Setting a new level first stores it, then at MaxLevel zeroes exp through the EXP setter,
    /// which can raise ExpChanged(0). Only when the level actually differs does it update explore
    /// data, raise stamina, and raise LevelChanged.
    /// </summary>
    public int Level
    {
        get { return m_userProperty.level; }
        set
        {
            bool exeLevelChanged = m_userProperty.level != value;
            int oldLevel = m_userProperty.level;

            m_userProperty.level = value;

            if (m_userProperty.level == LogicDataManager.Instance.AccountDataStorage.MaxLevel)
            {
                EXP = 0;
            }
            if(exeLevelChanged)
            {
                // Receives both the old and new level, so a jump of several levels in one
                // assignment is passed as one range.
                m_exploreBag.CheckRequireNewExploreData(oldLevel, value);
                // Stamina is raised to the new level's energy cap only when it is below it;
                // stamina already above the cap is kept. Going through the Stamina setter stops
                // the refill timer and reports 0 remaining seconds.
                if (m_userProperty.stamina < LogicDataManager.Instance.AccountDataStorage.AccountDataDict[m_userProperty.level].energy)
                    Stamina = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[m_userProperty.level].energy;
                if(null != LevelChanged)
                {
                    LevelChanged();
                }
            }
        }
    }

    /// <summary>
    /// Climbs one level at a time while stored exp covers the requirement of the level being left,
    /// AccountDataDict[i].exp. The counter i starts at the current Level and rises together with
    /// Level++, so each pass reads the next level's requirement. Because Level++ goes through the
    /// setter, LevelChanged fires once per level gained. Reaching MaxLevel makes that setter zero
    /// exp and ends the loop.
    /// </summary>
    private void checkUserLevelUp()
    {
        for(int maxLevel = LogicDataManager.Instance.AccountDataStorage.MaxLevel, i = Level; i < maxLevel; i ++)
        {
            int reqExp = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[i].exp;
            if(EXP >= reqExp)
            {
                m_userProperty.exp -= reqExp;
                Level++;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Static, so subscribers are attached to the type rather than to the singleton instance and
    /// are not cleared when the instance re-initializes.
    /// </summary>
    public static event System.Action LevelUpPopupLevelAdded;
    private List<int> m_shouldDisplayingLevelUpPopupLevels;
    public List<int> ShouldDisplayingLevelUpPopupLevels { get { return m_shouldDisplayingLevelUpPopupLevels; } }
    private void sendLevelUpPopupLevelAddedEvent()
    {
        if (null != LevelUpPopupLevelAdded) LevelUpPopupLevelAdded();
    }
    /// <summary>
    /// Keeps at most one pending level: an empty list takes the level, and a higher level replaces
    /// the single stored entry. An equal or lower level is ignored. Example: [5] plus 7 becomes [5,
    /// 7] and then [7], while [7] plus 6 stays [7].
    /// </summary>
    private void addLevelUpPopupLevel(int level)
    {
        if (m_shouldDisplayingLevelUpPopupLevels.Count > 0)
        {
            if (m_shouldDisplayingLevelUpPopupLevels[0] < level)
            {
                m_shouldDisplayingLevelUpPopupLevels.Add(level);
                m_shouldDisplayingLevelUpPopupLevels.RemoveAt(0);
            }
        }
        else
        {
            m_shouldDisplayingLevelUpPopupLevels.Add(level);
        }

    }
    /// <summary>
    /// List.Remove deletes only the first match and does nothing if the level is not pending.
    /// </summary>
    public void RemoveShouldDisplayingLevelUpPopupLevel(int level)
    {
        m_shouldDisplayingLevelUpPopupLevels.Remove(level);
    }

    /// <summary>
    /// Sets the grade without raising VIPChanged; that callback is raised only from the Cash setter
    /// after a VIP refresh.
    /// </summary>
    public int VIP
    {
        get { return m_userProperty.vip; }
        set
        {
            m_userProperty.vip = value;
        }
    }

    /// <summary>
    /// Looks up the charge required for grade vip + 1. It returns 0 when no next grade exists, so
    /// at the top grade the threshold check in the Cash setter passes on every cash decrease.
    /// </summary>
    public int RequireNextVipCharge
    {
        get
        {
            VipData vdata;
            if (LogicDataManager.Instance.VipDataStorage.VipDataDict.TryGetValue(m_userProperty.vip + 1, out vdata))
            {
                return vdata.charge;
            }
            return 0;
        }
    }

    /// <summary>
    /// Real cash always counts as enough. Guild points and any other type return false here, even
    /// though AddResource can add guild points.
    /// </summary>
    public bool IsEnoughResource(int amount, CurrencyType type)
    {
        if (type == CurrencyType.kGold)
        {
            return IsEnoughGold(amount);
        }
        else if (type == CurrencyType.kCash)
        {
            return IsEnoughCash(amount);
        }
        else if (type == CurrencyType.kFriendPoint)
        {
            return m_userProperty.friendPoint >= amount;
        }
        else if (type == CurrencyType.kRealCash)
        {
            return true;
        }

        return false;
    }

    public bool IsEnoughGold(int amount)
    {
        return m_userProperty.gold >= amount;
    }

    public bool IsEnoughCash(int amount)
    {
        return m_userProperty.cash >= amount;
    }

    bool IsEnoughFriendPoint(int amount)
    {
        return m_userProperty.friendPoint >= amount;
    }

    public System.Action<int> GoldChanged;
    /// <summary>
    /// Unlike FriendPoint, gold is stored without clamping, so the local subtractions after
    /// purchases can leave it negative.
    /// </summary>
    public int Gold
    {
        get { return m_userProperty.gold; }
        set
        {
            bool exeGoldChanged = m_userProperty.gold != value && null != GoldChanged;
            m_userProperty.gold = value;

            if (exeGoldChanged)
            {
                GoldChanged(value);
            }
        }
    }
    public System.Action<int> CashChanged;
    public System.Action<int> VIPChanged;
    /// <summary>
    /// Only decreases are counted as spending: the drop is added to cash_cumulative before the new
    /// balance is stored. Example: cash 500 to 300 with cumulative 900 and next grade charge 1000
    /// gives cumulative 1100, which triggers a VIP data refresh. Increases never change
    /// cash_cumulative.
    /// </summary>
    public int Cash
    {
        get { return m_userProperty.cash; }
        set
        {
            if (m_userProperty.cash > value)
            {
                m_userProperty.cash_cumulative += m_userProperty.cash - value;
                if (m_userProperty.cash_cumulative >= RequireNextVipCharge)
                {
                    // The grade is captured before the asynchronous refresh. VIPChanged is raised
                    // only if the grade read when the response arrives is higher than at spend
                    // time.
                    int beforeVip = m_userProperty.vip;
                    VipBag.RequestVipData((error) => {
                        if (VIPChanged != null && beforeVip < m_userProperty.vip)
                        {
                            VIPChanged(m_userProperty.vip);
                        }
                    });
                }
            }
            bool exeCashChanged = m_userProperty.cash != value && null != CashChanged;
            m_userProperty.cash = value;

            if (exeCashChanged)
            {
                CashChanged(value);
            }
        }
    }

    public System.Action<int> StaminaChanged;
    /// <summary>
    /// Counts the stamina units already granted since the refill timestamp was last set. The
    /// coroutine grants only the difference between elapsed cycles and this count, so it must be
    /// reset to 0 whenever the timestamp or the stamina value is resynced.
    /// </summary>
    public int m_addedStaminaFromCurrentTimerBegginningUntilNow = 0;
    /// <summary>
    /// The cap is the current level's energy. Example with cap 30: 30 to 25 restarts regeneration
    /// from now; 25 to 20 leaves the running timer alone; 20 to 35 stores 35, stops the timer and
    /// reports 0. Values above the cap are allowed.
    /// </summary>
    public int Stamina
    {
        get { return m_userProperty.stamina; }
        set
        {
            int maxStamina = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[Level].energy;

            //체력회복 조건 : 현재스테미나가 최대치이며 새로운 스테미나가 감소분이 있음
            bool exeRefillStamina = (m_userProperty.stamina >= maxStamina && value < maxStamina);

            bool exeStaminaChanged = m_userProperty.stamina != value && null != StaminaChanged;
            m_userProperty.stamina = value;

            if (exeStaminaChanged)
            {
                StaminaChanged(value);
            }

            if (exeRefillStamina)
            {
                // 스테미나 재계산을 위한 타임 스탬프 재설정
                initializeTimer();

                // 스테미나 회복 타이머 가동
                StartRefillStaminaTimer();

            }
            else if (m_userProperty.stamina >= maxStamina)
            {
                StopRefillStaminaTimer();
                sendUpdateNextAddStaminaRemainingTimeEvent(0);
            }
        }
    }

    public bool IsEnoughStamina(int amount)
    {
        return m_userProperty.stamina >= amount;
    }

    /// <summary>
    /// Goes through the property setters, so change callbacks, VIP accounting and friend point
    /// clamping all apply, and a negative amount subtracts. Guild points are added only when guild
    /// member info exists; any other type is ignored.
    /// </summary>
    public void AddResource(int amount, CurrencyType type)
    {
        if (type == CurrencyType.kGold)
        {
            Gold += amount;
        }
        else if( type == CurrencyType.kCash)
        {
            Cash += amount;
        }
        else if (type == CurrencyType.kFriendPoint)
        {
            FriendPoint += amount;
        }
        else if (type == CurrencyType.kGuildPoint && null != SocialManager.Instance.MyGuildMemberInfo)
        {
            SocialManager.Instance.MyGuildMemberInfo.guildPoint += (uint)amount;
        }
    }

    /// <summary>
    /// Receives the seconds until the next unit of stamina, or 0 once stamina is full.
    /// </summary>
    public System.Action<long> UpdateNextAddStaminaRemainingTime;
    void StartRefillStaminaTimer()
    {
        // Stopping first means at most one regeneration coroutine runs. The string form is used
        // for both calls because Unity's StopCoroutine(string) stops only coroutines that were
        // started by name.
        StopCoroutine("addStaminaTimer");
        StartCoroutine("addStaminaTimer");
    }

    void StopRefillStaminaTimer()
    {
        StopCoroutine("addStaminaTimer");
    }

    // 스테미타 증가를 위한 타임스탬프 설정
    void initializeTimer()
    {
        // Starts a new regeneration window at the current UTC time. The counter is reset with it,
        // because elapsed cycles are then counted from the new timestamp.
        m_userProperty.staminaLastCheckTimestamp = TimeUtility.GetUnixTimestamp(DateTime.UtcNow);
        m_addedStaminaFromCurrentTimerBegginningUntilNow = 0;
    }

    /// <summary>
    /// Reads the cycle length and the last-check time once, so a running coroutine does not see a
    /// later timestamp change until it is restarted; the Stamina setter resets the timestamp before
    /// restarting. Each frame it counts whole cycles elapsed since that time, grants the ones not
    /// yet granted, and reports the time until the next one. The loop ends once stamina reaches the
    /// cap.
    /// </summary>
    IEnumerator addStaminaTimer()
    {
        int staminaRefillCycleSeconds = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.energy_recharge_time;
        DateTime laskCheckTime = TimeUtility.GetTimeFromTimestamp(m_userProperty.staminaLastCheckTimestamp);
        int maxStamina = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[Level].energy;

        while (Stamina < maxStamina)
        {
            int addedStamina = TimeUtility.CalculateRefreshTimes(laskCheckTime, staminaRefillCycleSeconds);
            long passSeconds = (long)(DateTime.UtcNow - laskCheckTime).TotalSeconds;
            // The cap is re-read every frame, so a level-up during regeneration raises the target
            // at once.
            maxStamina = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[Level].energy;

            //체력 추가
            if (m_addedStaminaFromCurrentTimerBegginningUntilNow < addedStamina)
            {
                // The grant is clamped between 0 and the room left below the cap. The counter
                // still moves to the full cycle count, so units trimmed by the clamp are not
                // granted later.
                Stamina += Mathf.Clamp(addedStamina - m_addedStaminaFromCurrentTimerBegginningUntilNow, 0, maxStamina - Stamina);
                m_addedStaminaFromCurrentTimerBegginningUntilNow = addedStamina;
            }

            //체력이 가득 찼는지 판단
            if (Stamina >= maxStamina)
            {
                //체력이 가득차면 남은 시간을 0으로 보내서 사용자가 체력이 가득 찬 상태에 대한 감지
                sendUpdateNextAddStaminaRemainingTimeEvent(0);
            }
            else
            {
                // The time until the next unit is the cycle length minus the time spent inside the
                // current cycle. Example: cycle 300 s, 650 s elapsed, 2 units granted gives 300 -
                // (650 - 600) = 250 s.
                sendUpdateNextAddStaminaRemainingTimeEvent(staminaRefillCycleSeconds - (passSeconds - (staminaRefillCycleSeconds * m_addedStaminaFromCurrentTimerBegginningUntilNow)));
            }

            yield return null;
        }

        // After the loop it waits one more frame and then reports 0 so listeners see the full
        // state.
        yield return null;

        sendUpdateNextAddStaminaRemainingTimeEvent(0);
    }
    private void sendUpdateNextAddStaminaRemainingTimeEvent(long remainingSeconds)
    {
        if (null != UpdateNextAddStaminaRemainingTime) UpdateNextAddStaminaRemainingTime(remainingSeconds);
    }

    public System.Action<int> FriendPointChanged;
    public int FriendPoint
    {
        get { return m_userProperty.friendPoint; }
        set
        {
            // Clamping happens before the change check, so adding past fp_max stores fp_max and
            // raises the callback only if the value moved. Example: with a maximum of 1000, 990
            // plus 50 stores 1000.
            value = Mathf.Clamp(value, 0, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.fp_max);

            bool exeFriendPointChanged = m_userProperty.friendPoint != value && null != FriendPointChanged;

            m_userProperty.friendPoint = value;

            if (exeFriendPointChanged)
            {
                FriendPointChanged(value);
            }
        }
    }

    public System.Action<ulong> ProfileMonsterCardIdChanged;
    public ulong ProfileMonsterCardId
    {
        get { return m_userProperty.profileMonsterCardId; }
        set
        {
            bool exeChanged = m_userProperty.profileMonsterCardId != value && null != ProfileMonsterCardIdChanged;

            m_userProperty.profileMonsterCardId = value;

            if (exeChanged) ProfileMonsterCardIdChanged(value);
        }
    }

    public int ExplorationEnergy
    {
        get{return m_userProperty.explorationEnergy;}
        set{m_userProperty.explorationEnergy = value;}
    }

    /// <summary>
    /// Builds today's midnight UTC by subtracting the current hour, minute and second. For example,
    /// 14:25:37.4 becomes 00:00:00.4, because milliseconds are left in place. A last check after
    /// that moment keeps the server's energy; an earlier one refills to explore_try_count. The
    /// first assignment is always overwritten by one of the branches.
    /// </summary>
    private void setExplorationEnergy(uint energy, long lastCheck)
    {
        m_userProperty.explorationEnergy = (int)energy;
        DateTime remainingTime = TimeUtility.GetTimeFromTimestamp(lastCheck);
        DateTime todayResetTime = DateTime.UtcNow;
        todayResetTime = todayResetTime.AddHours(-todayResetTime.Hour).AddMinutes(-todayResetTime.Minute).AddSeconds(-todayResetTime.Second);
        if ((remainingTime - todayResetTime).TotalSeconds > 0)
        {
            m_userProperty.explorationEnergy = (int)energy;
        }
        else
        {
            m_userProperty.explorationEnergy = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.explore_try_count;
        }
    }

    /// <summary>
    /// Resolves the item's effect through the item data and effect data tables; a missing id makes
    /// the dictionary indexer throw. Only Currency_Stamina_AllRecovery changes state here, setting
    /// stamina to the current level's cap through the setter, which stops the refill timer. The
    /// other effect types make no local change in this method.
    /// </summary>
    public void ApplyItemEffect(int itemId, ulong characterId = 0)
    {
        EffectData effectData = LogicDataManager.Instance.EffectDataStorage.EffectDataDict[UserItemBag.GetItemData(itemId).effect_ID];

        ConditionEffectType conditionEffectType = (ConditionEffectType)effectData.effect;

        switch (conditionEffectType)
        {
            case ConditionEffectType.CharacterExp:
                {
                    ClientCharacter character = CharacterBag.FindCharacter(characterId);
                }
                break;
            case ConditionEffectType.CharacterAttackPower:
                break;
            case ConditionEffectType.CharacterHealthPoint:
                break;
            case ConditionEffectType.StoryModeReward_UserExp:
            case ConditionEffectType.StoryModeReward_CharacterExp:
            case ConditionEffectType.StoryModeReward_Gold:
            case ConditionEffectType.StoryModeReward_EquipmentDropRate:
            case ConditionEffectType.StoryModeReward_MonsterCardDropDate:
                break;
            case ConditionEffectType.Currency_Stamina_AllRecovery:
                {
                    Stamina = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[Level].energy;
                }
                break;
            case ConditionEffectType.VIP_Effect:
                break;
        }
    }

    /// <summary>
    /// Applies a reward in two stages. First the content lists and positive currency amounts are
    /// added through the bags and setters. Then, if userInfo is present, the server's account
    /// snapshot overwrites stamina, friend points, cash, level, gold and exp. A null result does
    /// nothing, and null or empty lists are skipped.
    /// </summary>
    public void AddReward(RewardResultInfo rewardResultInfo, bool isTutorial = false)
    {
        if (null == rewardResultInfo)
            return;

        // 최초의 PlayerInfo에 해당 로직이 없었으나 살펴보니 서버에서 현재의 보상을 Inventory로 처리 아이템만. 다른 부분에선 처리하고 있지 않아 아이템만 해주기로.
        if (null != rewardResultInfo.itemList && rewardResultInfo.itemList.Count > 0)
        {
            for (int i = 0; i < rewardResultInfo.itemList.Count; i++)
            {
                // The tutorial flag is passed negated as the second argument and as is as the
                // third, so tutorial rewards and normal rewards take different paths inside
                // AddItem.
                m_itemBag.AddItem(rewardResultInfo.itemList[i], !isTutorial, isTutorial);
            }
        }

        if (null != rewardResultInfo.characterList && rewardResultInfo.characterList.Count > 0)
        {
            for (int i = 0; i < rewardResultInfo.characterList.Count; i++)
            {
                m_characterBag.UpdateCharacter(rewardResultInfo.characterList[i]);
            }
        }

        if (null != rewardResultInfo.monsterCardList && rewardResultInfo.monsterCardList.Count > 0)
        {
            for (int i = 0; i < rewardResultInfo.monsterCardList.Count; i++)
            {
                m_monsterCardBag.AddMonsterCard(rewardResultInfo.monsterCardList[i], true);
            }
        }

        if (null != rewardResultInfo.equipmentList && rewardResultInfo.equipmentList.Count > 0)
        {
            for (int i = 0; i < rewardResultInfo.equipmentList.Count; i++)
            {
                m_itemBag.AddAndUpdateEquipment(rewardResultInfo.equipmentList[i]);
            }
        }

        if (rewardResultInfo.cash > 0)
        {
            Cash += (int)rewardResultInfo.cash;
        }

        if (rewardResultInfo.gold > 0)
        {
            Gold += rewardResultInfo.gold;
        }

        if (rewardResultInfo.friendPoint > 0)
        {
            FriendPoint += (int)rewardResultInfo.friendPoint;
        }

        if (rewardResultInfo.stamina > 0)
        {
            Stamina += rewardResultInfo.stamina;
        }

        if (rewardResultInfo.guildPoint > 0)
        {
            SocialManager.Instance.AddGuildPoints((int)rewardResultInfo.guildPoint);
        }

        //유저정보 갱신
        if (null != rewardResultInfo.userInfo)
        {
            // Stamina is zeroed directly, bypassing the setter, and the counter is reset so the
            // setter then sees a change from 0. Because 0 is below the cap, the setter does not
            // restart the timer itself, so the explicit start reads the server timestamp. If the
            // server value is at the cap, the setter stops the timer, the restart exits at once,
            // and 0 is reported.
            m_userProperty.staminaLastCheckTimestamp = (int)rewardResultInfo.userInfo.staminaLastCheckTimestamp;
            m_userProperty.stamina = 0;
            m_addedStaminaFromCurrentTimerBegginningUntilNow = 0;
            Stamina = (int)rewardResultInfo.userInfo.stamina;
            StartRefillStaminaTimer();
            FriendPoint = (int)rewardResultInfo.userInfo.friendPoint;
            // Going through the Cash setter means a server balance lower than the local one is
            // counted as spending in cash_cumulative and can trigger a VIP refresh.
            Cash = (int)rewardResultInfo.userInfo.cash;

            int level = (int)rewardResultInfo.userInfo.level;
            // Popup levels are queued only when the server level is above the local one. Each pass
            // adds the server level, and because the list keeps a single highest entry the
            // repeated passes change nothing. The event is sent once afterwards.
            if (level > Level)
            {
                bool hasLevelUpPopupLevelAdded = false;
                for (int l = level; l > Level; l--)
                {
                    addLevelUpPopupLevel(level);
                    hasLevelUpPopupLevelAdded = true;
                }
                if (hasLevelUpPopupLevelAdded) sendLevelUpPopupLevelAddedEvent();
            }
            Level = (int)rewardResultInfo.userInfo.level;                                          // Level은 EXP 전에 설정 필요.

            Gold = (int)rewardResultInfo.userInfo.gold;
            // Applied after Level so that checkUserLevelUp starts from the server level and climbs
            // only if the server exp already covers that level's requirement. At MaxLevel it is
            // stored as 0.
            EXP = (int)rewardResultInfo.userInfo.exp;
        }
    }

    Action<string> m_userDataReceived;
    /// <summary>
    /// Only one completion callback is kept, so a second call before the first response replaces
    /// the callback the first response will use. Success and failure both report through it: an
    /// empty string on success, the error name on failure.
    /// </summary>
    public void RequestUserData(System.Action<string> taskDone)
    {
        m_userDataReceived = taskDone;

        GameLandingUserDataRequest request = new GameLandingUserDataRequest();

        NetworkManager.Instance.RequestMessage<GameLandingUserDataRequest, GameLandingUserDataResult>(request,
                                                                                                    ReceiveUserDataSucceed,
                                                                                                    ReceiveUserDataFailed);
    }

    GameLandingUserDataResult m_gameLandingUserDataResultData;
    public GameLandingUserDataResult GetGameLandingUserDataResult() { return m_gameLandingUserDataResultData; }
    /// <summary>
    /// Prepares the session but does not apply the account data. It resets the per-session flags
    /// and dictionaries, clears the explore, ranking reward and friend bags, and stores the result
    /// that InitializeUserData reads later. The other managers are set up before the caller is told
    /// the load finished.
    /// </summary>
    void ReceiveUserDataSucceed(GameLandingUserDataResult data)
    {
        NotificationSystemManager.Instance.LoadKeyList();
        SocialManager.Instance.InitializeMyGuildInformation();
        StoreManager.Instance.InitializeStoreDataDict();

        AttendanceRewardResult = new Dictionary<int, AttendanceRewardResult>();

        shouldDisplayingAttendanceView = true;
        shouldDisplayingRankingRewardView = true;

        m_gameLandingUserDataResultData = data;

        m_exploreBag.ClearAllExplore();

        m_userRankingRewardBag.Clear();
        m_friendBag.Clear();

        // An account is marked newbie when the server reports no selected character, i.e.
        // gameCharacter is 0.
        m_userProperty.isNewbie = (0 == data.userInfo.gameCharacter);
        
        m_shouldDisplayingLevelUpPopupLevels = new List<int>();
        
        m_userDataReceived(String.Empty);
    }

    /// <summary>
    /// Set by InitializeUserData. The episode and word-collection lists become empty lists when the
    /// server omits them, while timeEventInfos may stay null.
    /// </summary>
    public List<TimeEventInfo> timeEventInfos;
    public List<EpisodeClearRewardInfo> episodeClearRewardInfos;
    public List<EventWordCollectRewardInfo> eventWordCollectRewardInfos;

    /// <summary>
    /// Requires a prior successful RequestUserData, since every step reads
    /// m_gameLandingUserDataResultData. Scalar values are applied first, then every bag is cleared
    /// and refilled, and finally dungeon clears and VIP data are set.
    /// </summary>
    public void InitializeUserData()
    {
        //UserInfo 데이터
        Nickname = m_gameLandingUserDataResultData.userInfo.nickname;
        m_userProperty.uid = m_gameLandingUserDataResultData.userInfo.uid;
        // Writing the raw level first means the Level setter on the next line sees no change. It
        // then skips the explore check, the stamina top-up and LevelChanged, and only zeroes exp
        // if the level is MaxLevel.
        m_userProperty.level = (int)m_gameLandingUserDataResultData.userInfo.level;
        Level = (int)m_gameLandingUserDataResultData.userInfo.level;                                    //Level은 EXP 전에 설정 필요.
        EXP = (int)m_gameLandingUserDataResultData.userInfo.exp;
        VIP = (int)m_gameLandingUserDataResultData.userInfo.vipGrade;
        Gold = (int)m_gameLandingUserDataResultData.userInfo.gold;
        Cash = (int)m_gameLandingUserDataResultData.userInfo.cash;
		// Assigned after Cash on purpose: any spend the Cash setter added while moving from the
		// old local balance to the server balance is overwritten here by the server's total.
		m_userProperty.cash_cumulative = (int)m_gameLandingUserDataResultData.userInfo.cashCumulative;
        m_userProperty.staminaLastCheckTimestamp = m_gameLandingUserDataResultData.userInfo.staminaLastCheckTimestamp;
        m_userProperty.profileMonsterCardId = m_gameLandingUserDataResultData.userInfo.profileMonsterCard;

        // A server value of 0 leaves the previously held character id in place, which for a fresh
        // account is the UserProperty default.
        if (0 != m_gameLandingUserDataResultData.userInfo.gameCharacter)
        {
            m_userProperty.gameCharacter = m_gameLandingUserDataResultData.userInfo.gameCharacter;
        }
        
        m_userProperty.spinboard = m_gameLandingUserDataResultData.userInfo.spinboard;
        m_userProperty.monsterCardSlot = (int)m_gameLandingUserDataResultData.userInfo.monstercardSlot;
        m_userProperty.equipmentSlot = (int)m_gameLandingUserDataResultData.userInfo.equipmentSlot;
        m_userProperty.friendPoint = (int)m_gameLandingUserDataResultData.userInfo.friendPoint;

        GlobalValueData globalData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;

        m_userProperty.blackmarketAddGold = 3;
        m_userProperty.blackmarketAddCash = 3;

        // Both weekly energies are refilled to their maximum when the last check is older than the
        // latest daily reset; otherwise the server's values are kept.
        setDayOfWeekEnergy(m_gameLandingUserDataResultData.userInfo.dayOfWeekEnergy, m_gameLandingUserDataResultData.userInfo.dayOfWeekLastCheck);
        setBattleWeekEnergy(m_gameLandingUserDataResultData.userInfo.battleWeekEnergy, m_gameLandingUserDataResultData.userInfo.battleWeekLastCheck);

        timeEventInfos = m_gameLandingUserDataResultData.timeEventInfos;
        episodeClearRewardInfos = m_gameLandingUserDataResultData.episodeClearRewardInfos;
        if (episodeClearRewardInfos == null)
        {
            episodeClearRewardInfos = new List<EpisodeClearRewardInfo>();
        }

        eventWordCollectRewardInfos = m_gameLandingUserDataResultData.eventWordCollectRewardInfos;
        if (eventWordCollectRewardInfos == null)
        {
            eventWordCollectRewardInfos = new List<EventWordCollectRewardInfo>();
        }
        // Same resync as in AddReward: zero the raw value and the counter, set the server stamina
        // through the setter, then start the timer explicitly from the server timestamp set above.
        m_userProperty.stamina = 0;
        m_addedStaminaFromCurrentTimerBegginningUntilNow = 0;
        Stamina = (int)m_gameLandingUserDataResultData.userInfo.stamina;
        StartRefillStaminaTimer();

        //ItemInfo
        m_itemBag.RemoveAllItem();
        m_itemBag.RemoveAllEquipments();

        //CharacterInfo
        m_characterBag.RemoveAllCharacters();

        //우편 관련 정보 초기화
        m_postBag.RemoveAll();

        //버프 모두 제거
        BuffBag.Clear();

        //인피니티 전투 관련 정보 초기화
        StopRefillBattleInfiniteStaminaTimer();
        BattleInfiniteInfo = null;

        //전장 레이드 관련 정보 초기화
        BattleFieldRaidInfos = null;

        //pvp 정보 초기화
        RemoveCurrentMatchData();
        PVPInfo = null;
        
        // Player, guild and global buffs all go into the one buff bag; each list is optional.
        if (null != m_gameLandingUserDataResultData.userBuffInfos)
        {
            BuffBag.AddBuffList (m_gameLandingUserDataResultData.userBuffInfos);
        }

        if (null != m_gameLandingUserDataResultData.guildBuffInfos)
        {
            BuffBag.AddBuffList (m_gameLandingUserDataResultData.guildBuffInfos);
        }

        if (null != m_gameLandingUserDataResultData.globalBuffInfos )
        {
            BuffBag.AddBuffList(m_gameLandingUserDataResultData.globalBuffInfos);
        }

        // Items loaded at landing pass false for both AddItem flags, unlike reward items.
        if (null != m_gameLandingUserDataResultData.itemInfos)
        {
            for (int i = 0; i < m_gameLandingUserDataResultData.itemInfos.Count; i++)
            {
                m_itemBag.AddItem(m_gameLandingUserDataResultData.itemInfos[i], false, false);
            }
        }

        if(null != m_gameLandingUserDataResultData.equipmentInfos)
        {
            m_itemBag.AddUserEquipments(m_gameLandingUserDataResultData.equipmentInfos); 
        }
        

        if (null != m_gameLandingUserDataResultData.characterInfos)
        {
            for (int i = 0; i < m_gameLandingUserDataResultData.characterInfos.Count; i++)
            {
                CharacterBag.AddCharacter(m_gameLandingUserDataResultData.characterInfos[i]);
            }
        }

        if (null != m_gameLandingUserDataResultData.postInfos)
        {
            for (int i = 0; i < m_gameLandingUserDataResultData.postInfos.Count; i++)
            {
                // Posts whose expiry timestamp has already passed are dropped. For example, an
                // expiry 30 s ago gives -30 and the post is skipped.
                double remainingSeconds = (TimeUtility.GetTimeFromTimestamp(m_gameLandingUserDataResultData.postInfos[i].expireDateTimestamp) - DateTime.UtcNow).TotalSeconds;
           
                if(remainingSeconds > 0)
                    PostBag.AddAndUpdatePost(m_gameLandingUserDataResultData.postInfos[i], false);
            }
        }

        // The cards are reset first, then loaded, then the deck layout is applied. The deck is
        // applied only after the cards are loaded.
        m_monsterCardBag.InitializeMonsterCards();

        if (null != m_gameLandingUserDataResultData.monsterCardInfos)
        {
            m_monsterCardBag.AddMonsterCardList(m_gameLandingUserDataResultData.monsterCardInfos, true);
        }
        if (null != m_gameLandingUserDataResultData.monsterCardDeckInfos)
        {
            m_monsterCardBag.InitializeMonsterCardDeck(m_gameLandingUserDataResultData.monsterCardDeckInfos);
        }
        if (null != m_gameLandingUserDataResultData.monsterCardCollectionInfos)
        {
            UserMonsterCardBag.MonsterCardCollectionInfoList = m_gameLandingUserDataResultData.monsterCardCollectionInfos;
        }
        if (null != m_gameLandingUserDataResultData.monsterCardCollectionLevelInfos)
        {
            UserMonsterCardBag.MonsterCardCollectionLevelInfoList = m_gameLandingUserDataResultData.monsterCardCollectionLevelInfos;
        }

        if (null != m_gameLandingUserDataResultData.tutorialInfos)
        {
            m_tutorialInfos = m_gameLandingUserDataResultData.tutorialInfos;
        }
        else
        {
            m_tutorialInfos = new List<TutorialInfo>();
        }

        if (null != m_gameLandingUserDataResultData.spinboardInfos)
        {
            m_spinboardBag.SetUserSpinboards(m_gameLandingUserDataResultData.spinboardInfos);
        }

        // Assigned even when the server sends null, so DungeonManager may receive a null list.
        TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos = m_gameLandingUserDataResultData.dungeonClearInfos;

        // The VIP refresh result is ignored, and no VIPChanged is raised from here.
        m_vipBag.RequestVipData((error) => { });
    }

    /// <summary>
    /// Adds a story clear record with playType 1 and clearCount 1 for each chapter 1 to 10 and
    /// stage 1 to 10 that has none yet. A list passed in is changed in place and returned; null
    /// becomes a new list. The loop bound keeps i at or below 10, so every chapter uses the
    /// ten-stage branch and adds at most 100 records.
    /// </summary>
    private List<DungeonClearInfo> tempFunctionForAddClearInfosStoryDungeonChapter1Stage5(List<DungeonClearInfo> clearInfos)
    {
        if (null == clearInfos) clearInfos = new List<DungeonClearInfo>();

        for (int i = 1; i <= 10; i++)
        {
            if (i <= 10)
            {
                for (int j = 1; j <= 10; j++)
                {
                    if (!checkExistStoryDungeonClearInfo(clearInfos, i, j))
                        clearInfos.Add(GenerateStoryDungeonClearInfo(i, j));
                }
            }
            else
            {
                for (int j = 1; j <= 1; j++)
                {
                    if (!checkExistStoryDungeonClearInfo(clearInfos, i, j))
                        clearInfos.Add(GenerateStoryDungeonClearInfo(i, j));
                }
            }
        }

        return clearInfos;
    }

    private bool checkExistStoryDungeonClearInfo(List<DungeonClearInfo> clearInfos, int chapter, int stage)
    {
        // A record counts as present only when playType, chapter and stage all match.
        int storyDungeonIndex = 1;
        return null != clearInfos.Find((clearInfo) => { return clearInfo.playType == storyDungeonIndex && clearInfo.chapter == chapter && clearInfo.stage == stage; });
    }

    private DungeonClearInfo GenerateStoryDungeonClearInfo (int chapter, int stage)
    {
        DungeonClearInfo dungeonClearInfo = new DungeonClearInfo() { chapter = (uint)chapter, stage = (uint)stage, playType = 1, clearCount = 1 };

        return dungeonClearInfo;
    }

    /// <summary>
    /// lastCheck is stored whatever the outcome. The most recent reset moment comes from
    /// TimeUtility using daily_reset_time and time_offset. A check made before that moment refills
    /// the energy to dayofweek_energy_max; a check at or after it keeps the server's value.
    /// </summary>
    private void setDayOfWeekEnergy(uint energy, long lastCheck)
    {
        m_userProperty.dayOfWeekLastCheck = lastCheck;
        GlobalValueData globalData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
        DateTime remainingTime =  TimeUtility.GetTimeFromTimestamp(lastCheck);
        DateTime todayResetTime = TimeUtility.CalculateLastHourResetTime(DateTime.UtcNow, globalData.daily_reset_time, globalData.time_offset);
        if (remainingTime < todayResetTime)
        {
            m_userProperty.dayOfWeekEnergy = globalData.dayofweek_energy_max;
        }
        else
        {
            m_userProperty.dayOfWeekEnergy = (int)energy;
        }
    }

    private void setBattleWeekEnergy(uint energy, long lastCheck)
    {
        // Same rule as the day-of-week energy, with battleweek_energy_max as the refill value.
        m_userProperty.battleWeekLastCheck = lastCheck;
        GlobalValueData globalData = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData;
        DateTime remainingTime = TimeUtility.GetTimeFromTimestamp(lastCheck);
        DateTime todayResetTime = TimeUtility.CalculateLastHourResetTime(DateTime.UtcNow, globalData.daily_reset_time, globalData.time_offset);
        if (remainingTime < todayResetTime)
        {
            m_userProperty.battleWeekEnergy = globalData.battleweek_energy_max;
        }
        else
        {
            m_userProperty.battleWeekEnergy = (int)energy;
        }
    }

    void ReceiveUserDataFailed(RequestErrorType error)
    {
        // The error enum name becomes the failure text; the success path always passes an empty
        // string.
        m_userDataReceived(error.ToString());
    }
}
// Pvp 인피니티 정보 추가부분.
public partial class UserManager : TMonoSingleton<UserManager>
{
    //Pvp 에너지 증가를 위한 타이머
    void StartRefillPvPEnergyTimer()
    {
        // Restarted by name for the same reason as the stamina timer, so only one PvP energy
        // coroutine runs.
        StopCoroutine("addPvPEnergyTimer");
        StartCoroutine("addPvPEnergyTimer");
    }

    void StopRefillPvPEnergyTimer()
    {
        StopCoroutine("addPvPEnergyTimer");
    }

    // pvp에너지 증가를 위한 타임스탬프 설정
    void initializePvPEnergyTimer()
    {
        // Requires PVPInfo to be loaded by RequestPvPData. The new timestamp is written into
        // PVPInfo itself, and the counter resets with it.
        PVPInfo.lastStaminaUpdateTimestamp = TimeUtility.GetUnixTimestamp(DateTime.UtcNow);
        m_addedPvPEnergyFromCurrentTimerBegginningUntilNow = 0;
    }

    /// <summary>
    /// Counts the PvP energy units already granted since lastStaminaUpdateTimestamp, in the same
    /// way as the stamina counter.
    /// </summary>
    public int m_addedPvPEnergyFromCurrentTimerBegginningUntilNow = 0;
    public System.Action<long> UpdateNextAddPvPEnergyRemainingTime;

    IEnumerator addPvPEnergyTimer()
    {
        // The cycle, start time and cap are read once when the coroutine starts.
        int RefillCycleSeconds = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_recharge_time;
        DateTime laskCheckTime = TimeUtility.GetTimeFromTimestamp(PVPInfo.lastStaminaUpdateTimestamp);
        int maxEnergy = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max;

        // Unlike the stamina timer, this loop condition depends only on pvp_energy_max, so with a
        // positive cap the loop keeps running until StopRefillPvPEnergyTimer is called. The
        // PVPEnergy setter calls it whenever an assignment leaves energy at or above the cap.
        while (0 < maxEnergy)
        {
            int addedEnergy = TimeUtility.CalculateRefreshTimes(laskCheckTime, RefillCycleSeconds);
            long passSeconds = (long)(DateTime.UtcNow - laskCheckTime).TotalSeconds;

            //pvp정보 추가
            if (m_addedPvPEnergyFromCurrentTimerBegginningUntilNow < addedEnergy)
            {
                // The grant is clamped to the room left below the cap, and the counter advances to
                // the full cycle count either way.
                PVPEnergy += Mathf.Clamp(addedEnergy - m_addedPvPEnergyFromCurrentTimerBegginningUntilNow, 0, maxEnergy - PVPEnergy);
                m_addedPvPEnergyFromCurrentTimerBegginningUntilNow = addedEnergy;
            }
            // Same remaining-time formula as stamina. Example: cycle 600 s, 1300 s elapsed, 2
            // granted gives 600 - (1300 - 1200) = 500 s.
            sendUpdateNextAddPvPEnergyRemainingTimeEvent(RefillCycleSeconds - (passSeconds - (RefillCycleSeconds * m_addedPvPEnergyFromCurrentTimerBegginningUntilNow)));
            
            yield return null;
        }

        sendUpdateNextAddPvPEnergyRemainingTimeEvent(0);
    }
    private void sendUpdateNextAddPvPEnergyRemainingTimeEvent(long remainingSeconds)
    {
        if (null != UpdateNextAddPvPEnergyRemainingTime) UpdateNextAddPvPEnergyRemainingTime(remainingSeconds);
    }

    #region UserManager 인피니티batter 정보

    //스테미나 증가를 위한 타이머
    void StartRefillBattleInfiniteStaminaTimer()
    {
        // Restarted by name, so only one infinite-battle energy coroutine runs.
        StopCoroutine("addBattleInfiniteStaminaTimer");
        StartCoroutine("addBattleInfiniteStaminaTimer");
    }

    void StopRefillBattleInfiniteStaminaTimer()
    {
        StopCoroutine("addBattleInfiniteStaminaTimer");
    }

    // 인피니티 에너지 증가를 위한 타임스탬프 설정
    void initializeBattleInfiniteStaminaTimer()
    {
        // Requires BattleInfiniteInfo to be loaded. InitializeUserData sets it to null, so after a
        // landing load only RequestBattleInfiniteData makes it usable again.
        BattleInfiniteInfo.lastStaminaUpdateTimestamp = TimeUtility.GetUnixTimestamp(DateTime.UtcNow);
        m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow = 0;
    }
    #region 인피니티 관련
    public BattleInfiniteInfo BattleInfiniteInfo { get; set; }

    public int m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow = 0;
    public System.Action<long> UpdateNextAddBattleInfiniteStaminaRemainingTime;
    public System.Action<int> BattleInfiniteChanged;

    /// <summary>
    /// Follows the same rules as Stamina but uses the fixed infinite_energy_max as cap. Going from
    /// full to below full restarts regeneration from now; ending at or above the cap stops the
    /// timer and reports 0. The getter and setter both require BattleInfiniteInfo.
    /// </summary>
    public int BattleInfiniteEnergy
    {
        get { return (int)BattleInfiniteInfo.stamina; }
        set
        {
            int maxEnergy = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max;

            //체력회복 조건 : 현재스테미나가 최대치이며 새로운 스테미나가 감소분이 있음
            bool exeRefillStamina = ((int)BattleInfiniteInfo.stamina >= maxEnergy && value < maxEnergy);

            bool exeStaminaChanged = (int)BattleInfiniteInfo.stamina != value && null != BattleInfiniteChanged;

            BattleInfiniteInfo.stamina = (uint)value;

            if (exeStaminaChanged)
            {
                BattleInfiniteChanged(value);
            }

            if (exeRefillStamina)
            {
                // 스테미나 재계산을 위한 타임 스탬프 재설정
                initializeBattleInfiniteStaminaTimer();
                // 스테미나 회복 타이머 가동
                StartRefillBattleInfiniteStaminaTimer();
            }
            else if ((int)BattleInfiniteInfo.stamina >= maxEnergy)
            {
                StopRefillBattleInfiniteStaminaTimer();
                sendUpdateNextAddBattleInfiniteStaminaRemainingTimeEvent(0);
            }
        }
    }
    public void RequestBattleInfiniteData(System.Action<string> taskDone)
    {
        BattleInfiniteDataRequest request = new BattleInfiniteDataRequest();

        NetworkManager.Instance.RequestMessage<BattleInfiniteDataRequest, BattleInfiniteDataResult>(request,
            (battleInfiniteDataResult) =>
            {
                // The old coroutine holds the previous timestamp, so it is stopped and the counter
                // cleared before the server info replaces it. The restart below then counts cycles
                // from the new server timestamp.
                StopRefillBattleInfiniteStaminaTimer();
                m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow = 0;
                BattleInfiniteInfo = battleInfiniteDataResult.battleInfiniteInfo;
                RankingManager.Instance.BattleInfiniteMyRanking = battleInfiniteDataResult.myRanking;
                RankingManager.Instance.BattleInfinfiniteTotalRankUser = battleInfiniteDataResult.rankLength;
                RankingManager.Instance.AddRankingDataList(RankingManager.RankingType.InfiniteBattle, battleInfiniteDataResult.rankingInfos);
                //해당 정보를 기준으로 타임스탬프를 계산한다.
                StartRefillBattleInfiniteStaminaTimer();
                taskDone(string.Empty);
            },
            (error) =>
            {
                taskDone(error.ToString());
            });

    }

    /// <summary>
    /// Reads the cycle, start time and cap once, then runs like the stamina timer: it grants whole
    /// elapsed cycles not yet granted, clamped to the cap, reports the time to the next unit, and
    /// ends when energy reaches the cap.
    /// </summary>
    IEnumerator addBattleInfiniteStaminaTimer()
    {
        int battleInfiniteStaminaRefillCycleSeconds = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_recharge_time;
        DateTime laskCheckTime = TimeUtility.GetTimeFromTimestamp(BattleInfiniteInfo.lastStaminaUpdateTimestamp);
        int maxEnergy = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max;

        while (BattleInfiniteEnergy < maxEnergy)
        {
            int addedBattleInfiniteEnergy = TimeUtility.CalculateRefreshTimes(laskCheckTime, battleInfiniteStaminaRefillCycleSeconds);
            long passSeconds = (long)(DateTime.UtcNow - laskCheckTime).TotalSeconds;

            //체력 추가
            if (m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow < addedBattleInfiniteEnergy)
            {
                // The clamp keeps energy from exceeding infinite_energy_max; the counter still
                // advances by the full cycle count.
                BattleInfiniteEnergy += Mathf.Clamp(addedBattleInfiniteEnergy - m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow, 0, maxEnergy - BattleInfiniteEnergy);
                m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow = addedBattleInfiniteEnergy;
            }

            sendUpdateNextAddBattleInfiniteStaminaRemainingTimeEvent(battleInfiniteStaminaRefillCycleSeconds - (passSeconds - (battleInfiniteStaminaRefillCycleSeconds * m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow)));

            yield return null;
        }

        sendUpdateNextAddBattleInfiniteStaminaRemainingTimeEvent(0);
    }
    private void sendUpdateNextAddBattleInfiniteStaminaRemainingTimeEvent(long remainingSeconds)
    {
        if (null != UpdateNextAddBattleInfiniteStaminaRemainingTime) UpdateNextAddBattleInfiniteStaminaRemainingTime(remainingSeconds);
    }
    #endregion

    #region 전장 레이드 관련
    
    /// <summary>
    /// Returns the cards of the player's current deck in deck-entry order, or an empty list when
    /// playerInfo or its deck infos are null. Each entry whose deckId matches currentDeckId is
    /// looked up in monsterCardInfos by cardId. List.Find returns null when no card matches, so the
    /// result can hold nulls.
    /// </summary>
    List<MonsterCardInfo> getUserCurrentDeck(PlayerInfo playerInfo)
    {
        List<MonsterCardInfo> monsterCardInfoList = new List<MonsterCardInfo>();

        if (null == playerInfo || null == playerInfo.monsterCardDeckInfos) return monsterCardInfoList;

        //MonsterCardDeckInfo 는 현재 덱 index, MonsterCardInfo는 넘버링.
        for (int deckIndex = 0; deckIndex < playerInfo.monsterCardDeckInfos.Count; deckIndex++)
        {
            if (playerInfo.currentDeckId == playerInfo.monsterCardDeckInfos[deckIndex].deckId)
            {
                MonsterCardInfo card = playerInfo.monsterCardInfos.Find((deckCard) => { return (null != deckCard) && deckCard.cardId == playerInfo.monsterCardDeckInfos[deckIndex].cardId; });
                monsterCardInfoList.Add(card);
            }
        }

        return monsterCardInfoList;
    }

    /// <summary>
    /// Filled by RequestBattleFieldRaidData and set to null by InitializeUserData;
    /// CurrentBattleFieldInfo is not assigned in this class.
    /// </summary>
    public System.Collections.Generic.List<WelriMex.Logic.BattleFieldRaidInfo> BattleFieldRaidInfos {get;set; }
    public BattleFieldRaidDataResult BattleFieldRaidData { get; set; }
    public BattleFieldRaidInfo CurrentBattleFieldInfo { get; set; }

    public void RequestBattleFieldRaidData(System.Action<string> taskDone, bool useIndicator = true)
    {
        if (useIndicator)
        {
            UIIndicator.Display(true, true);
        }

        BattleFieldRaidDataRequest battleWeekDataRequest = new BattleFieldRaidDataRequest();

        NetworkManager.Instance.RequestMessage<BattleFieldRaidDataRequest, BattleFieldRaidDataResult>(battleWeekDataRequest,
            (battleFieldRaidDataResult) =>
            {
                // taskDone runs while the indicator is still shown, on both the success and the
                // error path; the indicator is hidden afterwards only when this call showed it.
                BattleFieldRaidData = battleFieldRaidDataResult;
                BattleFieldRaidInfos = battleFieldRaidDataResult.raidInfos;
                taskDone(string.Empty);
                
                if (useIndicator)
                {
                    UIIndicator.Display(false, true);
                }
            },
            (error) =>
            {
                taskDone(error.ToString());
                if (useIndicator)
                {
                    UIIndicator.Display(false, true);
                }
            });
     }
    #endregion

    #region 배틀 위크 모드 관련

    public BattleWeekDataResult BattleWeekDataResult { get; set; }

    public void RequestBattleWeekData(System.Action<string> taskDone, bool useIndicator = true)
    {
        if (useIndicator)
        {
            UIIndicator.Display(true, true);
        }
        
        BattleWeekDataRequest battleWeekDataRequest = new BattleWeekDataRequest();

        NetworkManager.Instance.RequestMessage<BattleWeekDataRequest, BattleWeekDataResult>(battleWeekDataRequest,
            (battleWeekDataResult) =>
            {
                // On the error path the indicator is hidden before taskDone, the reverse of the
                // success path.
                BattleWeekDataResult = battleWeekDataResult;

                taskDone(string.Empty);
                
                if (useIndicator)
                {
                    UIIndicator.Display(false, true);
                }
            }, 
            (error) => 
            {
                if (useIndicator)
                {
                    UIIndicator.Display(false, true);
                }
                taskDone(error.ToString());
            });

    }
    #endregion
    #endregion

    #region PvP 인피니티 정보

    /// <summary>
    /// Set by RequestPvPData and set to null by InitializeUserData. PVPEnergy and the PvP timer
    /// methods dereference it, so they need a completed PvP data request.
    /// </summary>
    public PVPInfo PVPInfo { get; set; }

    public int PVPEnergy
    {
        get { return (int)PVPInfo.stamina; }
        set
        {
            // Same refill rule as Stamina with the fixed cap pvp_energy_max: from full to below
            // full restarts regeneration from now, and ending at or above the cap stops the timer
            // and reports 0.
            int maxEnergy = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max;

            //체력회복 조건 : 현재스테미나가 최대치이며 새로운 스테미나가 감소분이 있음
            bool exeRefillPvPEnergy = ((int)PVPInfo.stamina >= maxEnergy && value < maxEnergy);

            bool exeEnergyChanged = (int)PVPInfo.stamina != value && null != PVPInfoEnergyChanged;

            PVPInfo.stamina = (uint)value;

            if (exeEnergyChanged)
            {
                PVPInfoEnergyChanged(value);
            }

            if (exeRefillPvPEnergy)
            {
                // 스테미나 재계산을 위한 타임 스탬프 재설정
                initializePvPEnergyTimer();
                // 스테미나 회복 타이머 가동
                StartRefillPvPEnergyTimer();
            }
            else if ((int)PVPInfo.stamina >= maxEnergy)
            {
                StopRefillPvPEnergyTimer();
                sendUpdateNextAddPvPEnergyRemainingTimeEvent(0);
            }
        }
    }

    public System.Action<int> PVPInfoEnergyChanged;

    public void RequestPvPData(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        PVPDataRequest request = new PVPDataRequest();

        NetworkManager.Instance.RequestMessage<PVPDataRequest, PVPDataResult>(request,
            (result) =>
            {
                // The timer is stopped and the counter cleared before the new PVPInfo replaces the
                // old one. The PvP attack and defence decks are added with false before the timer
                // is restarted on the server timestamp.
                StopRefillPvPEnergyTimer();
                m_addedPvPEnergyFromCurrentTimerBegginningUntilNow = 0;
                PVPInfo = result.pvpInfo;
                m_monsterCardBag.AddDeck((int)MonsterCardDeckType.kPVPAttack, false);
                m_monsterCardBag.AddDeck((int)MonsterCardDeckType.kPVPDefence, false);
                RankingManager.Instance.PvPMyRanking = result.rank;
                RankingManager.Instance.PvPTotalRankUser = result.length;

                //해당 정보를 기준으로 타임스탬프를 계산한다.
                StartRefillPvPEnergyTimer();

                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            },
            (error) =>
            {
                taskDone(error.ToString());

                UIIndicator.Display(false, true);
            });

    }

    ClientPVPMatchData m_currentMatchData;
    public ClientPVPMatchData CurrentMatchData
    {
        get{return m_currentMatchData;}
        // Every assignment raises CurrentMatchDataSettingDone, including null from
        // RemoveCurrentMatchData and a repeat of the same object.
        set
        {
            m_currentMatchData = value;
            if(null != CurrentMatchDataSettingDone) CurrentMatchDataSettingDone();
        }
    }

    public System.Action CurrentMatchDataSettingDone;
    public void RemoveCurrentMatchData()
    {
        CurrentMatchData = null;
    }
     
    public void RequestPvPMatch(System.Action<string> taskDone, bool isRematch = false)
    {
        UIIndicator.Display(true, true);

        PVPMatchRequest request = new PVPMatchRequest();
        request.isRematch = isRematch;

        NetworkManager.Instance.RequestMessage<PVPMatchRequest, PVPMatchResult>(request,
            (result) =>
            {
                // Rematch gold is taken locally only after the server accepts, using the rematch
                // count the server returns. Example: base 100, increment 50, third rematch gives
                // 100 + 50 × 2 = 200 gold.
                if(isRematch)
                {
                    var lgdsM = TMonoSingleton<LogicDataManager>.Instance;
                    var rematchBasicCost = lgdsM.GlobalValueDataStorage.GlobalValueData.pvp_match_search_gold;
                    var rematchCost = lgdsM.GlobalValueDataStorage.GlobalValueData.pvp_match_search_gold_increment;

                    Gold -= (rematchBasicCost + rematchCost * ((int)result.matchInfo.rematch - 1));
                    
                }
                CurrentMatchData = new ClientPVPMatchData(result.matchInfo, result.ranking, result.point);

                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            },
            (error) =>
            {
                taskDone(error.ToString());

                UIIndicator.Display(false, true);
            });
    }

    #endregion

    // 몬스터 카드 슬롯 추가 구매
    public void PurchaseInventorySlots(System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardSlotAddRequest request = new MonsterCardSlotAddRequest();

        NetworkManager.Instance.RequestMessage(request,
            () =>
            {
                // Only the slot count changes locally; no currency is taken here. Because the item
                // and monster card space checks both read monsterCardSlot, both limits grow.
                m_userProperty.monsterCardSlot += LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.card_inventory_slot_increment;
                taskDone(string.Empty);

                UIIndicator.Display(false, true);
            },
            (error) =>
            {
                taskDone(error.ToString());

                UIIndicator.Display(false, true);
            });
    }

    public void RequestCharacterUnlock(int characterDataId, bool isFirst, bool isCash, System.Action<string> taskDone)
    {
        CharacterUnlockRequest request = new CharacterUnlockRequest();

        request.dataId = (uint)characterDataId;
        request.isFirst = isFirst;
        request.isCash = isCash;

        NetworkManager.Instance.RequestMessage<CharacterUnlockRequest, CharacterUnlockResult>(request,
            (characterUnlockResult) =>
            {
                // The unlocked character from the result is added; no currency is taken locally
                // here, whether isCash is set or not.
                m_characterBag.AddCharacter(characterUnlockResult.characterInfo);
                taskDone(string.Empty);
            },
            (error) =>
            {
                taskDone(error.ToString());
            });

    }

    public void RequestChangeCharacter(ulong characterId, System.Action<string> taskDone)
    {
        CharacterChangeRequest request = new CharacterChangeRequest();
        request.characterId = characterId;
        NetworkManager.Instance.RequestMessage<CharacterChangeRequest>(request,
                                                                    () =>
                                                                    {
                                                                        // The analytics event is logged only when the
                                                                        // character is in the bag, but gameCharacter is
                                                                        // switched in either case.
                                                                        ClientCharacter character = m_characterBag.FindCharacter(characterId);
                                                                        if (null != character)
                                                                            GoogleAnalyticsLS.LogEvent("Action", "CharacterSelect", string.Format("ActionCharacterSelect{0}", LogicDataManager.Instance.StringBagStorage.GetString(character.CharacterData.name)));

                                                                        m_userProperty.gameCharacter = characterId;
                                                                        taskDone(string.Empty);
                                                                    },
                                                                    (error) =>
                                                                    {
                                                                        taskDone(error.ToString());
                                                                    });
    }

    public void UseCharacterExpItem(uint itemId, ulong characterId, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        ItemUseRequest request = new ItemUseRequest();
        request.itemUseInfo = new ItemInfo(itemId, 1);
        request.target = characterId;

        NetworkManager.Instance.RequestMessage<ItemUseRequest, ItemUseResult>(request,
                                                                                (itemUseResult) =>
                                                                                {
                                                                                    // The effect is applied for the target character,
                                                                                    // but the item count in the bag is not reduced here,
                                                                                    // unlike UseConsumableItem.
                                                                                    ApplyItemEffect((int)itemId, characterId);

                                                                                    UIIndicator.Display(false, true);

                                                                                    taskDone(string.Empty);
                                                                                },
                                                                                (error) =>
                                                                                {
                                                                                    UIIndicator.Display(false, true);
                                                                                    taskDone(error.ToString());

                                                                                    // After reporting the error, an alert shows the
                                                                                    // error type, and its button calls AutoLogin, which
                                                                                    // returns the game to the login scene.
                                                                                    PopupViewDelegate bashButtonErrorPopupViewDelegate = new PopupViewDelegate();
                                                                                    bashButtonErrorPopupViewDelegate.ButtonClicked += (int index) => { UserManager.Instance.AutoLogin(); };
                                                                                    TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("경험치 포션 사용 실패...\n(타입: {0})", error.ToString()), false, bashButtonErrorPopupViewDelegate);
                                                                                });
    }

    public void UseConsumableItem(uint itemId, ulong characterId, System.Action<string> taskDone)
    {
        ItemUseRequest request = new ItemUseRequest();
        request.itemUseInfo = new ItemInfo(itemId, 1);
        request.target = characterId;

        NetworkManager.Instance.RequestMessage<ItemUseRequest, ItemUseResult>(request,
                                                                                (itemUseResult) =>
                                                                                {
                                                                                    // Applied without a target character, then one unit
                                                                                    // of the item is removed from the bag.
                                                                                    ApplyItemEffect((int)itemId);

                                                                                    m_itemBag.RemoveItem(itemId, 1);
                                                                                    taskDone(string.Empty);
                                                                                },
                                                                                (error) =>
                                                                                {
                                                                                    taskDone(error.ToString());
                                                                                });
    }


    // 아이템 판매
    public void SellItem(uint dataId, int count, System.Action<string, int> taskDone)
    {
        ItemSellRequest request = new ItemSellRequest();
        request.targetItemList = new List<ItemInfo>();
        request.targetItemList.Add(new ItemInfo(dataId, (uint)count));

        NetworkManager.Instance.RequestMessage<ItemSellRequest, ItemSellResult>(request,
                                                                                (itemSellResult) =>
                                                                                {
                                                                                // Gold rises by the amount the server reports
                                                                                // earned, and the same amount goes to taskDone; on
                                                                                // failure taskDone gets 0.
                                                                                Gold += itemSellResult.earnedGold;

                                                                                    m_itemBag.RemoveItem(dataId, count);
                                                                                    taskDone(string.Empty, itemSellResult.earnedGold);
                                                                                },
                                                                                (error) =>
                                                                                {
                                                                                    taskDone(error.ToString(), 0);
                                                                                });
    }

    public void EquipMonsterCard(int deckNumber, List<ulong> cardIds, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardEquipAllRequest request = new MonsterCardEquipAllRequest();
        request.deckId = (uint)deckNumber;
        request.cardIds = cardIds;

        NetworkManager.Instance.RequestMessage<MonsterCardEquipAllRequest>(request,
                                                                        () =>
                                                                        {
                                                                            GoogleAnalyticsLS.LogEvent("Action", "Monster", "ActionMonsterDeckChange");

                                                                            // Equipping deck 1 also makes its first card the
                                                                            // profile card, so cardIds must hold at least one id
                                                                            // for that deck.
                                                                            if (deckNumber == 1)
                                                                            {
                                                                                ProfileMonsterCardId = cardIds[0];
                                                                            }

                                                                            m_monsterCardBag.UpdateDeck(deckNumber, cardIds);

                                                                            taskDone(string.Empty);

                                                                            UIIndicator.Display(false, true);
                                                                        },
                                                                        (error) =>
                                                                        {
                                                                            taskDone(error.ToString());

                                                                            UIIndicator.Display(false, true);
                                                                        });
    }

    public void LockMonsterCard(ClientMonsterCard targetMonsterCard, bool isLock, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardLockRequest request = new MonsterCardLockRequest();
        request.cardId = targetMonsterCard.UniqueId;
        request.isLock = isLock;

        NetworkManager.Instance.RequestMessage<MonsterCardLockRequest>(request,
                                                                    () =>
                                                                    {
                                                                        // Only the local card's lock flag changes, and only
                                                                        // after the server accepts.
                                                                        targetMonsterCard.SetLocked(isLock);
                                                                        taskDone(string.Empty);

                                                                        UIIndicator.Display(false, true);
                                                                    },
                                                                    (error) =>
                                                                    {
                                                                        taskDone(error.ToString());

                                                                        UIIndicator.Display(false, true);
                                                                    });

    }
    
    public void GrowUpMonsterCard(ClientMonsterCard targetMonsterCard, List<ClientMonsterCard> materialMonsterCards, List<ItemInfo> itemInfos, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardLevelUpRequest request = new MonsterCardLevelUpRequest();

        request.cardId = targetMonsterCard.UniqueId;

        request.materialList = new List<ulong>();

        int totalFeedExp = 0;
        int price = 0;

        // The result is computed on the client before sending and is applied on success without
        // reading a server result. Each material gives feed_exp + level × feed_exp_inc and costs
        // feed_gold. Example: feed_exp 100, inc 10, level 5 gives 150.
        for (int i = 0; i < materialMonsterCards.Count; ++i)
        {
            totalFeedExp += (int)materialMonsterCards[i].GradeData.feed_exp + materialMonsterCards[i].Level * (int)materialMonsterCards[i].GradeData.feed_exp_inc;
            price += (int)materialMonsterCards[i].GradeData.feed_gold;
            request.materialList.Add(materialMonsterCards[i].UniqueId);
        }

        if (null != itemInfos)
        {
            for (int i = 0; i < itemInfos.Count; ++i)
            {
                ItemData itemData;
                EffectData effectData;
                if (LogicDataManager.Instance.ItemDataStorage.ItemDataDict.TryGetValue((int)itemInfos[i].dataId, out itemData))
                {
                    if (LogicDataManager.Instance.EffectDataStorage.EffectDataDict.TryGetValue(itemData.effect_ID, out effectData))
                    {
                        // Items add effect value × count, cut to an int; for example 2.5 × 3 gives
                        // 7. Items whose item or effect data is missing add no exp but are still
                        // sent and later removed.
                        totalFeedExp += (int)(effectData.value * (float)itemInfos[i].count);  
                    }
                }
            }
            request.itemUseList = itemInfos;
        }

        NetworkManager.Instance.RequestMessage<MonsterCardLevelUpRequest>(request,
                                                                        () =>
                                                                        {
                                                                            GoogleAnalyticsLS.LogEvent("Action", "Monster", "ActionMonsterLevelUp");

                                                                            Gold -= price;

                                                                            foreach (ClientMonsterCard materialCard in materialMonsterCards)
                                                                            {
                                                                                m_monsterCardBag.RemoveMonsterCard(materialCard);
                                                                            }

                                                                            if (null != itemInfos)
                                                                            {
                                                                                foreach (ItemInfo item in itemInfos)
                                                                                {
                                                                                    m_itemBag.RemoveItem(item.dataId, (int)item.count);
                                                                                }
                                                                            }

                                                                            targetMonsterCard.IncreaseExp(totalFeedExp);

                                                                            taskDone(string.Empty);

                                                                            UIIndicator.Display(false, true);
                                                                        },
                                                                        (error) =>
                                                                        {
                                                                            taskDone(error.ToString());

                                                                            UIIndicator.Display(false, true);
                                                                        });
    }
    
    public void GradeupMonsterCard(ClientMonsterCard targetMonsterCard, ClientMonsterCard materialMonsterCard, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardGradeUpgradeRequest request = new MonsterCardGradeUpgradeRequest();

        request.cardId = targetMonsterCard.UniqueId;

        //list는 한개만 
        request.material = materialMonsterCard.UniqueId;

        // The cost is read from the target's grade data before the request, so it is the cost of
        // the grade being left, not of the grade reached after GradeUp.
        int goldCost = (int)targetMonsterCard.GradeData.grade_up_gold;

        NetworkManager.Instance.RequestMessage<MonsterCardGradeUpgradeRequest>(request,
                                                                            () =>
                                                                            {
                                                                                GoogleAnalyticsLS.LogEvent("Action", "Monster", "ActionMonsterGradeUp");

                                                                                Gold -= goldCost;

                                                                                targetMonsterCard.GradeUp();
                                                                                m_monsterCardBag.RemoveMonsterCard(materialMonsterCard);

                                                                                taskDone(string.Empty);

                                                                                UIIndicator.Display(false, true);
                                                                            },
                                                                            (error) =>
                                                                            {
                                                                                taskDone(error.ToString());

                                                                                UIIndicator.Display(false, true);
                                                                            });

    }
    public void SynthesisMonsterCards(List<ClientMonsterCard> materialMonsterCards, System.Action<string, ClientMonsterCard> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardSynthesisRequest request = new MonsterCardSynthesisRequest();

        // materialMonsterCards must hold at least three cards, since indexes 0 to 2 are read, and
        // only those three are sent.
        request.targetList = new List<ulong>();
        request.targetList.Add(materialMonsterCards[0].UniqueId);
        request.targetList.Add(materialMonsterCards[1].UniqueId);
        request.targetList.Add(materialMonsterCards[2].UniqueId);

        #region goldCost 계산
        // The gold cost is the synthesisCost entry indexed by the first material's grade.
        int goldCost = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.synthesisCost[materialMonsterCards[0].Grade];
        #endregion
        NetworkManager.Instance.RequestMessage<MonsterCardSynthesisRequest, MonsterCardSynthesisResult>(request,
                                                                                                    (result) =>
                                                                                                    {
                                                                                                        Gold -= goldCost;

                                                                                                        foreach (ClientMonsterCard materialCard in materialMonsterCards)
                                                                                                        {
                                                                                                            m_monsterCardBag.RemoveMonsterCard(materialCard);
                                                                                                        }

                                                                                                        // The first card in the reward is added to the bag,
                                                                                                        // and a converted client card is handed to taskDone;
                                                                                                        // on failure taskDone gets null.
                                                                                                        MonsterCardInfo monsterCardInfo = result.rewardResult.monsterCardList[0];
                                                                                                        m_monsterCardBag.AddMonsterCard(monsterCardInfo, true);

                                                                                                        ClientMonsterCard newClientMonsterCard = m_monsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, monsterCardInfo);

                                                                                                        taskDone(string.Empty, newClientMonsterCard);

                                                                                                        UIIndicator.Display(false, true);
                                                                                                    },
                                                                                                    (error) =>
                                                                                                    {
                                                                                                        taskDone(error.ToString(), null);

                                                                                                        UIIndicator.Display(false, true);
                                                                                                    });

    }

    public void SellMonsterCard(List<ClientMonsterCard> monsterCardList, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardSellRequest request = new MonsterCardSellRequest();

        request.targetList = new List<ulong>();

        for (int i = 0; i < monsterCardList.Count; ++i)
        {
            request.targetList.Add(monsterCardList[i].UniqueId);
        }

        NetworkManager.Instance.RequestMessage<MonsterCardSellRequest, MonsterCardSellResult>(request,
                                                                                            (result) =>
                                                                                            {
                                                                                                // Cards are removed and gold is added only after the
                                                                                                // server accepts, with the gold amount taken from
                                                                                                // the server's earnedGold.
                                                                                                for (int i = 0; i < monsterCardList.Count; ++i)
                                                                                                {
                                                                                                    m_monsterCardBag.RemoveMonsterCard(monsterCardList[i]);
                                                                                                }

                                                                                                Gold += result.earnedGold;

                                                                                                taskDone(string.Empty);

                                                                                                UIIndicator.Display(false, true);
                                                                                            },
                                                                                            (error) =>
                                                                                            {
                                                                                                taskDone(error.ToString());

                                                                                                UIIndicator.Display(false, true);
                                                                                            });

    }

    public void GrowupMonsterCardActiveSkill(ClientMonsterCard targetMonsterCard, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        MonsterCardActiveSkillLevelUpRequest request = new MonsterCardActiveSkillLevelUpRequest();

        request.cardId = targetMonsterCard.UniqueId;

        NetworkManager.Instance.RequestMessage<MonsterCardActiveSkillLevelUpRequest>(request,
                                                                                    () =>
                                                                                    {
                                                                                        GoogleAnalyticsLS.LogEvent("Action", "Monster", "ActionMonsterSkillEnhance");

                                                                                        // The level data is read at the skill's level before
                                                                                        // LevelUp, so the materials and gold taken are those
                                                                                        // of the level being upgraded from. In each material
                                                                                        // entry, Item1 is the item id and Item2 the count;
                                                                                        // entries whose Item1 is 0 are skipped.
                                                                                        SkillActiveLevelData skillActiveLevelData = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[targetMonsterCard.skillActive.GetSkillId()].levelData[targetMonsterCard.skillActive.level];
                                                                                        for (int i = 0; i < skillActiveLevelData.materialList.Count; ++i)
                                                                                        {
                                                                                            if (skillActiveLevelData.materialList[i].Item1 != 0)
                                                                                            {
                                                                                                m_itemBag.RemoveItem((uint)skillActiveLevelData.materialList[i].Item1, skillActiveLevelData.materialList[i].Item2);
                                                                                            }
                                                                                        }
                                                                                        Gold -= skillActiveLevelData.level_up_gold;

                                                                                        targetMonsterCard.skillActive.LevelUp();

                                                                                        taskDone(string.Empty);

                                                                                        UIIndicator.Display(false, true);
                                                                                    },
                                                                                    (error) =>
                                                                                    {
                                                                                        taskDone(error.ToString());

                                                                                        UIIndicator.Display(false, true);
                                                                                    });

    }

    public void CraftItem(int craftId, int count, System.Action<string> taskDone)
    {
        UIIndicator.Display(true, true);

        ItemCraftRequest request = new ItemCraftRequest();

        request.craftId = craftId;
        request.count = count;

        NetworkManager.Instance.RequestMessage<ItemCraftRequest, ItemCraftResult>(request,
                                                                                (result) =>
                                                                                {
                                                                                GoogleAnalyticsLS.LogEvent("Action", "Item", "ActionItemMakeMaterial");

                                                                               // Materials and gold are multiplied by the craft
                                                                               // count. Example: 2 of a material per craft, count
                                                                               // 3, removes 6. Crafted items from the result are
                                                                               // added with AddItem(item, true, false).
                                                                               CraftData craftData = LogicDataManager.Instance.CraftDataStorage.CraftDataDict[craftId];
                                                                               for (int i = 0; i < craftData.materialList.Count; ++i )
                                                                               {
                                                                                   if (craftData.materialList[i].Item1 != 0)
                                                                                   {
                                                                                       m_itemBag.RemoveItem((uint)craftData.materialList[i].Item1, craftData.materialList[i].Item2 * count);
                                                                                   }
                                                                               }

                                                                               Gold -= craftData.cost * count;

                                                                                int rewardItemCount = result.rewardResult.itemList.Count;
                                                                                for (int idx = 0; idx < rewardItemCount; ++idx)
                                                                                {
                                                                                    m_itemBag.AddItem(result.rewardResult.itemList[idx], true, false);
                                                                                }

                                                                                taskDone(string.Empty);

                                                                                UIIndicator.Display(false, true);
                                                                            },
                                                                                (error) =>
                                                                                {
                                                                                taskDone(error.ToString());

                                                                                UIIndicator.Display(false, true);

                                                                                });

    }

    public void ChangeProfileMonsterCard(ulong monsterCardId, System.Action<string> changeCardDone)
    {
        UIIndicator.Display(true, true);

        UserChangeProfileMonsterCardRequest request = new UserChangeProfileMonsterCardRequest();

        request.monsterCardId = monsterCardId;

        NetworkManager.Instance.RequestMessage<UserChangeProfileMonsterCardRequest>(request,
                                                                                    () =>
                                                                                    {
                                                                                        GoogleAnalyticsLS.LogEvent("Action", "Monster", "ActionMonsterReplaceLeader");

                                                                                        // The profile card is set through the property, so
                                                                                        // ProfileMonsterCardIdChanged fires when the id
                                                                                        // differs.
                                                                                        ProfileMonsterCardId = monsterCardId;
                                                                                        changeCardDone(string.Empty);

                                                                                        UIIndicator.Display(false, true);
                                                                                    },
                                                                                    (error) =>
                                                                                    {
                                                                                        changeCardDone(error.ToString());

                                                                                        UIIndicator.Display(false, true);
                                                                                    });

    }

    public void BuyDeck(int deckIndex)
    {
        UIIndicator.Display(true, true);

        MonsterCardDeckAddRequest request = new MonsterCardDeckAddRequest();

        request.deckId = (uint)deckIndex;

        NetworkManager.Instance.RequestMessage<MonsterCardDeckAddRequest>(request,
                                                                        () =>
                                                                        {
                                                                            // On success card_deck_cost gold is taken and the
                                                                            // deck is added with true. There is no completion
                                                                            // callback; on failure only the indicator is hidden.
                                                                            Gold -= LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.card_deck_cost;
                                                                            m_monsterCardBag.AddDeck(deckIndex, true);
                                                                            UIIndicator.Display(false, true);
                                                                        },
                                                                        (error) =>
                                                                        {

                                                                            UIIndicator.Display(false, true);
                                                                        });
    }

    #region Function For Knowing User level up
    public string GetCurrentExpPercent()
    {
        // Shows stored exp as a share of the current level's requirement, cut to a whole percent.
        // Example: 45 of 120 gives 0.375, shown as "37%".
        int maxExp = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[Level].exp;
        float percent = (float)EXP / (float)maxExp;
        string rete = string.Format("{0}%", (int)(percent * 100f));

        return rete;
    }

    /// <summary>
    /// Measures progress in percent of level bars. If the gain reaches the current requirement, it
    /// counts the rest of the current bar, then 100 for each further full level, plus the part of
    /// the last bar. Example: need 100, EXP 40, gain 180, next need 200 gives 60 + 60 = 120.
    /// Without a level-up it returns the new fill, e.g. 40 + 30 gives 70.
    /// </summary>
    public float GetWillIncreasedExpPercent(int exp)
    {
        float totalPercent = 0f;
        float gradePercent = 0f;
        float newexp = EXP + exp;

        int nextLevel = Level;
        float nextGradeMaxExp = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[nextLevel].exp;
        gradePercent = EXP / nextGradeMaxExp * 100;


        //겉돌거나, 딱맞음
        if (newexp >= nextGradeMaxExp)
        {
            newexp -= nextGradeMaxExp;
            totalPercent += (100f - gradePercent);
            nextLevel++;
        }

        for (int i = Level; i < LogicDataManager.Instance.AccountDataStorage.MaxLevel; i++)
        {
            nextGradeMaxExp = LogicDataManager.Instance.AccountDataStorage.AccountDataDict[nextLevel].exp;
            //겉돌거나, 딱맞음
            if (newexp >= nextGradeMaxExp)
            {
                newexp -= nextGradeMaxExp;
                totalPercent += 100;
                nextLevel++;
                continue;
            }
            else
            {
                gradePercent = newexp / nextGradeMaxExp * 100;
                totalPercent += gradePercent;
                break;
            }
        }

        return totalPercent;
    }
    #endregion

    public void AutoLogin()
    {
        // The default login button flag is cleared before the scene change to the login scene.
        UILogin.IsDefaultLoginButtonEnabled = false;
        SceneManager.Instance.ChangeScene(SceneType.kLoginScene);
    }
}
