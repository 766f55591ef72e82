/*
 * Holds one instance of each logic data storage type. All of them are built from a single constant
 * database path, except the string bag storage, which uses a StringBag/ subfolder of that path.
 * Each property getter builds its storage on first read and caches it in the matching field.
 * Initialize, the Load methods and the loading coroutine assign some fields eagerly and replace
 * any cached object, so a getter returns whichever instance was stored last. The coroutine makes
 * 47 progress reports, waits one frame after each and sends per-step and total elapsed times to
 * the UIManager singleton; only two of its steps construct a storage.
 */
using UnityEngine;
using System.Collections;
using WelriMex.Logic;
using System;

/// <summary>
/// The class derives from the library singleton base with itself as the type argument. Initialize
/// and Destroy override members of that base chain, and the unqualified StartCoroutine call in
/// LoadLogicDataRoutine resolves through it, so coroutines run on this component's instance.
/// </summary>
public class LogicDataManager : PelbeLor.Library.TMonoSingleton<LogicDataManager>
{
    /// <summary>
    /// Because this is a const, its value is fixed at compile time from TDataManager.kDatabasePath.
    /// Changing the path means changing that constant and rebuilding. Every storage here except
    /// StringBagStorage is constructed with exactly this string, either directly or through
    /// DatabasePath.
    /// </summary>
    const string m_kDatabasePath = TDataManager.kDatabasePath;

    /// <summary>
    /// This coroutine helper does nothing until a caller passes it to StartCoroutine. It then waits
    /// about a tenth of a second and invokes process once. A null process throws at that point,
    /// after the wait, not when the enumerator is created.
    /// </summary>
    public IEnumerator sleep(Action process)
    {
        // WaitForSeconds counts scaled game time. With Time.timeScale at 0 the wait never ends and
        // process is never called; at a timeScale of 2 it ends after roughly 0.05 real seconds.
        yield return new WaitForSeconds(0.1f);
        process();
    }
    /// <summary>
    /// Every storage field follows one rule: it stays null until its property getter, loadSystem, a
    /// Load method or the loading coroutine assigns it. The getter then returns whatever instance
    /// is stored at that moment. Nothing in this class sets a field back to null.
    /// </summary>
    private AccountDataStorage m_accountDataStorage;

    private VipDataStorage m_vipDataStorage;
    

    private StringBagStorage m_stringBagStorage;

    private SceneDataStorage m_sceneDataStorage;

    private SlotProbDataStorage m_slotProbDataStorage; 
    private SlotMachineDataStorage m_slotMachineDataStorage;

    private SlotMachineStoryDataStorage m_slotMachineStoryDataStorage;

    private WheelDataStorage m_wheelDataStorage;


    private MonsterDataStorage m_monsterDataStorage;  


    private CreatureBatchSetDataStorage m_creatureBatchSetDataStorage;

    private CharacterDataStorage m_characterDataStorage;


    private CreaturePropertiesStorage m_creaturePropertiesStorage;

    private ItemDataStorage m_itemDataStorage;

    private EquipmentDataStorage m_equipmentDataStorage;

    private EquipEnhanceDataStorage m_equipEnhanceDataStorage;

    private EquipAbilityDataStorage m_equipAbilityDataStorage;

    private CraftDataStorage m_craftDataStorage;

    private PackageTableDataStorage m_packageTableDataStorage;

    private SkillActiveDataStorage m_skillActiveDataStorage;

    private SkillPassiveDataStorage m_skillPassiveDataStorage;

    private SkillLeaderDataStorage m_skillLeaderDataStorage;

    private SkillMonsterDataStorage m_skillMonsterDataStorage;



    private MissionDataStorage m_missionDataStorage;


    private ProductDataStorage m_productDataStorage;


    private LoadingTipDataStorage m_loadingTipDataStorage;


    private EffectDataStorage m_effectDataStorage;

    private TutorialDataStorage m_tutorialDataStorage;

    private MonsterCardDataStorage m_monsterCardDataStorage;

    private MonsterCardStatusDataStorage m_monsterCardStatusDataStorage;

    private StoryDataStorage m_storyDataStorage;

    private PushDataStorage m_pushDataStorage;

    private BattleStoryDataStorage m_battleStoryDataStorage;

    private GlobalValueDataStorage m_globalValueDataStorage;

    private SpinboardDataStorage m_spinboardDataStorage;


    private ChapterPositionDataStorage m_chapterPositionDataStorage;


    private BattleInfiniteDataStorage m_battleInfiniteDataStorage;


    private ContentsRankDataStorage m_contentsRankDataStorage;


    private BattleDayOfWeekDataStorage m_battleDayOfWeekDataStorage;


    private BattleFieldRaidDataStorage m_battleFieldRaidDataStorage;


    private GuildEmblemDataStorage m_guildEmblemDataStorage;

    private GuildDataStorage m_guildDataStorage;

    private GuildValueDataStorage m_guildValueDataStorage;

    private GuildSkillDataStorage m_guildSkillDataStorage;

    private BattleGuildRaidDataStorage m_battleGuildRaidDataStorage;


    private ExploreDataStorage m_exploreDataStorage;

    private ExploreQuestDataStorage m_exploreQuestDataStorage;


    private AttendanceDataStorage m_attendanceDataStorage;


    private BattleWeekDataStorage m_battleWeekDataStorage;


    private RandomGiftDataStorage m_randomGiftDataStorage;


    private WordFilterDataStorage m_wordFilterDataStorage;


    private DownloadStoryTellingDataStorage m_downloadStoryTellingDataStorage;

    private GameServiceAchivementDataStorage m_gameServiceAchivementDataStorage;

    private SkillSoundDataStorage m_skillSoundDataStorage;

    private IAPDataStorage m_iapDataStorage;

    private StoreHudEventIconDataStorage m_storeHudEventIconDataStorage;

    private StoreHudPopupDataStorage m_storeHudPopupDataStorage;

    private StoreBannerDataStorage m_storeBannerDataStorage;


    private MissionMainDataStorage m_missionMainDataStorage;


    private EventListDataStorage m_eventListDataStorage;


    private EventWordCollectDataStorage m_eventWordCollectDataStorage;

    /// <summary>
    /// This is the timestamp of the previous timing mark in loadLogicDataRoutine. It is reset when
    /// a run starts and advanced after every step, so each report covers only the interval since
    /// the previous step.
    /// </summary>
    System.DateTime time;

    /// <summary>
    /// Holds the seconds measured for the most recent step, converted to float from
    /// TimeSpan.TotalSeconds. It is zero right after a run starts and is overwritten by every step.
    /// </summary>
    float fTime;

    /// <summary>
    /// Returns the compile-time constant, so every lazily built storage gets the same path.
    /// StringBagStorage reads TDataManager.kDatabasePath directly instead, which is the same value.
    /// </summary>
    public string DatabasePath 
    { 
        get
        {
            return m_kDatabasePath;
        } 
    }
        
    /// <summary>
    /// This is the lazy pattern every storage property uses. The first read finds the field null,
    /// constructs the storage from DatabasePath and caches it; later reads return the cached object
    /// without using the path again. For example, two reads in a row build one AccountDataStorage,
    /// and both reads return that same object.
    /// </summary>
    public AccountDataStorage AccountDataStorage
    {
        get
        {
            // Nothing else in this class assigns this field, so this getter is the only place it
            // is created. The coroutine step labelled with this storage's name only waits a frame.
            if (null == m_accountDataStorage)
            {
                m_accountDataStorage = new AccountDataStorage(DatabasePath);
            }

            return m_accountDataStorage;
        }
    }   
    

    /// <summary>
    /// This field is only filled lazily. The VipDataStorage step in the loading coroutine reports
    /// one frame's time without touching it.
    /// </summary>
    public VipDataStorage VipDataStorage
    {
        get
        {
            if (null == m_vipDataStorage)
            {
                m_vipDataStorage = new VipDataStorage(DatabasePath);
            }

            return m_vipDataStorage;
        }
    }

    /// <summary>
    /// Unlike the others, this storage is built from a StringBag/ subfolder of the database path.
    /// Once Initialize has run, loadSystem has already filled the field, so the branch below runs
    /// only when this property is read before Initialize.
    /// </summary>
    public StringBagStorage StringBagStorage
    {
        get
        {
            if (null == m_stringBagStorage)
            {
                // string.Format receives a format string and no arguments, so it returns the
                // concatenated path unchanged as long as the path contains no brace characters. A
                // brace in the path would make Format throw a FormatException.
                m_stringBagStorage = new StringBagStorage(string.Format(TDataManager.kDatabasePath + "StringBag/"));
            }

            return m_stringBagStorage;
        }
    } 
        
    /// <summary>
    /// Initialize assigns this field through loadSystem with the same path. After Initialize, this
    /// getter only returns the existing object.
    /// </summary>
    public SceneDataStorage SceneDataStorage
    {
        get
        {
            if (null == m_sceneDataStorage)
            {
                m_sceneDataStorage = new SceneDataStorage(DatabasePath);
            }

            return m_sceneDataStorage;
        }
    }

    public SlotProbDataStorage SlotProbDataStorage
    {
        get
        {
            if (null == m_slotProbDataStorage)
            {
                m_slotProbDataStorage = new SlotProbDataStorage(DatabasePath);
            }

            return m_slotProbDataStorage;
        }
    }

    public SlotMachineDataStorage SlotMachineDataStorage
    {
        get
        {
            if (null == m_slotMachineDataStorage)
            {
                m_slotMachineDataStorage = new SlotMachineDataStorage(DatabasePath);
            }

            return m_slotMachineDataStorage;
        }
    }            


    public SlotMachineStoryDataStorage SlotMachineStoryDataStorage
    {
        get
        {
            if (null == m_slotMachineStoryDataStorage)
            {
                m_slotMachineStoryDataStorage = new SlotMachineStoryDataStorage(DatabasePath);
            }

            return m_slotMachineStoryDataStorage;
        }
    }

    public WheelDataStorage WheelDataStorage
    {
        get
        {
            if (null == m_wheelDataStorage)
            {
                m_wheelDataStorage = new WheelDataStorage(DatabasePath);
            }

            return m_wheelDataStorage;
        }
    }         


    /// <summary>
    /// The loading coroutine assigns this field in its first step and replaces any instance this
    /// getter created earlier. References taken before that step keep pointing at the older object.
    /// </summary>
    public MonsterDataStorage MonsterDataStorage
    {
        get
        {
            if (null == m_monsterDataStorage)
            {
                m_monsterDataStorage = new MonsterDataStorage(DatabasePath);
            }

            return m_monsterDataStorage;
            
        }
    }


    public CreatureBatchSetDataStorage CreatureBatchSetDataStorage
    {
        get
        {
            if (null == m_creatureBatchSetDataStorage)
            {
                m_creatureBatchSetDataStorage = new CreatureBatchSetDataStorage(DatabasePath);
            }

            return m_creatureBatchSetDataStorage;
        }
    }

    /// <summary>
    /// If the constructor throws, the assignment never happens and the field stays null, so the
    /// next read tries the construction again.
    /// </summary>
    public CharacterDataStorage CharacterDataStorage
    {
        get
        {
            if (null == m_characterDataStorage)
            {
                m_characterDataStorage = new CharacterDataStorage(DatabasePath);
            }

            return m_characterDataStorage;
            
        }
    }


    public CreaturePropertiesStorage CreaturePropertiesStorage
    {
        get
        {
            if (null == m_creaturePropertiesStorage)
            {
                m_creaturePropertiesStorage = new CreaturePropertiesStorage(DatabasePath);
            }

            return m_creaturePropertiesStorage;
        }
    }

    public ItemDataStorage ItemDataStorage
    {
        get
        {
            if (null == m_itemDataStorage)
            {
                m_itemDataStorage = new ItemDataStorage(DatabasePath);
            }

            return m_itemDataStorage;
        }
    }

    public EquipmentDataStorage EquipmentDataStorage
    {
        get
        {
            if (null == m_equipmentDataStorage)
            {
                m_equipmentDataStorage = new EquipmentDataStorage(DatabasePath);
            }

            return m_equipmentDataStorage;
        }
    }

    public EquipEnhanceDataStorage EquipEnhanceDataStorage
    {
        get
        {
            if (null == m_equipEnhanceDataStorage)
            {
                m_equipEnhanceDataStorage = new EquipEnhanceDataStorage(DatabasePath);
            }

            return m_equipEnhanceDataStorage;
        }
    }

    public EquipAbilityDataStorage EquipAbilityDataStorage
    {
        get
        {
            if (null == m_equipAbilityDataStorage)
            {
                m_equipAbilityDataStorage = new EquipAbilityDataStorage(DatabasePath);
            }

            return m_equipAbilityDataStorage;
        }
    }

    public CraftDataStorage CraftDataStorage
    {
        get
        {
            if (null == m_craftDataStorage)
            {
                m_craftDataStorage = new CraftDataStorage(DatabasePath);
            }

            return m_craftDataStorage;
        }
    }

    public PackageTableDataStorage PackageTableDataStorage
    {
        get
        {
            if (null == m_packageTableDataStorage)
            {
                m_packageTableDataStorage = new PackageTableDataStorage(DatabasePath);
            }

            return m_packageTableDataStorage;            
        }
    }

    public SkillActiveDataStorage SkillActiveDataStorage
    {
        get
        {
            if (null == m_skillActiveDataStorage)
            {
                m_skillActiveDataStorage = new SkillActiveDataStorage(DatabasePath);
            }

            return m_skillActiveDataStorage;                        
        }
    }

    public SkillPassiveDataStorage SkillPassiveDataStorage
    {
        get
        {
            if (null == m_skillPassiveDataStorage)
            {
                m_skillPassiveDataStorage = new SkillPassiveDataStorage(DatabasePath);
            }

            return m_skillPassiveDataStorage;
        }
    }

    public SkillLeaderDataStorage SkillLeaderDataStorage
    {
        get
        {
            if (null == m_skillLeaderDataStorage)
            {
                m_skillLeaderDataStorage = new SkillLeaderDataStorage(DatabasePath);
            }

            return m_skillLeaderDataStorage;
        }
    }

    public SkillMonsterDataStorage SkillMonsterDataStorage
    {
        get
        {
            if (null == m_skillMonsterDataStorage)
            {
                m_skillMonsterDataStorage = new SkillMonsterDataStorage(DatabasePath);
            }

            return m_skillMonsterDataStorage;
        }
    }

    /// <summary>
    /// LoadGlobalValueLogicData also assigns this field without a null check. Calling it after a
    /// first read swaps in a fresh instance, while earlier references keep the old one.
    /// </summary>
    public MissionDataStorage MissionDataStorage
    {
        get
        {
            if (null == m_missionDataStorage)
            {
                m_missionDataStorage = new MissionDataStorage(DatabasePath);
            }

            return m_missionDataStorage;
        }
    }

    public ProductDataStorage ProductDataStorage
    {
        get
        {
            if (null == m_productDataStorage)
            {
                m_productDataStorage = new ProductDataStorage(DatabasePath);
            }

            return m_productDataStorage;
        }
    }       

    
    public LoadingTipDataStorage LoadingTipDataStorage
    {
        get
        {
            if(null == m_loadingTipDataStorage)
            {
                m_loadingTipDataStorage = new LoadingTipDataStorage(DatabasePath);
            }

            return m_loadingTipDataStorage;
        }
    }


    public EffectDataStorage EffectDataStorage
    {
        get
        {
            if (null == m_effectDataStorage)
            {
                m_effectDataStorage = new EffectDataStorage(DatabasePath);
            }

            return m_effectDataStorage;
        }
    }

    public TutorialDataStorage TutorialDataStorage
    {
        get
        {
            if (null == m_tutorialDataStorage)
            {
                m_tutorialDataStorage = new TutorialDataStorage(DatabasePath);
            }
                       
            return m_tutorialDataStorage;
        }
    }

    public MonsterCardDataStorage MonsterCardDataStorage
    {
        get
        {
            if (null == m_monsterCardDataStorage)
            {
                m_monsterCardDataStorage = new MonsterCardDataStorage(DatabasePath);
            }
                        
            return m_monsterCardDataStorage;
        }
    }

    public MonsterCardStatusDataStorage MonsterCardStatusDataStorage
    {
        get
        {
            if (null == m_monsterCardStatusDataStorage)
            {
                m_monsterCardStatusDataStorage = new MonsterCardStatusDataStorage(DatabasePath);
            }
                        
            return m_monsterCardStatusDataStorage;
        }
    }

    public StoryDataStorage StoryDataStorage
    {
        get
        {
            if (null == m_storyDataStorage)
            {
                m_storyDataStorage = new StoryDataStorage(DatabasePath);
            }

            return m_storyDataStorage;
        }
    }

    public PushDataStorage PushDataStorage
    {
        get
        {
            if (null == m_pushDataStorage)
            {
                m_pushDataStorage = new PushDataStorage(DatabasePath);
            }
            
            return m_pushDataStorage;
        }
    }

    public BattleStoryDataStorage BattleStoryDataStorage
    {
        get
        {
            if (null == m_battleStoryDataStorage)
            {
                m_battleStoryDataStorage = new BattleStoryDataStorage(DatabasePath);
            }

            return m_battleStoryDataStorage;
        }
    }

    /// <summary>
    /// Besides this getter, only LoadGlobalValueLogicData writes this field. It assigns this
    /// storage first in its group.
    /// </summary>
    public GlobalValueDataStorage GlobalValueDataStorage
    {
        get
        {
            if (null == m_globalValueDataStorage)
            {
                m_globalValueDataStorage = new GlobalValueDataStorage(DatabasePath);
            }

            return m_globalValueDataStorage;
        }
    }

    public SpinboardDataStorage SpinboardDataStorage
    {
        get
        {
            if (null == m_spinboardDataStorage)
            {
                m_spinboardDataStorage = new SpinboardDataStorage(DatabasePath);
            }
            return m_spinboardDataStorage;
        }
    }
        

    public ChapterPositionDataStorage ChapterPositionDataStorage
    {
        get
        {
            if (null == m_chapterPositionDataStorage)
            {
                m_chapterPositionDataStorage = new ChapterPositionDataStorage(DatabasePath);
            }

            return m_chapterPositionDataStorage;
        }
    }

    /// <summary>
    /// The loading coroutine constructs this storage in the step labelled with its name, which is
    /// the second of its two constructions. Reading this property before that step builds an
    /// instance that the coroutine later replaces.
    /// </summary>
    public BattleInfiniteDataStorage BattleInfiniteDataStorage
    {
        get
        {
            if (null == m_battleInfiniteDataStorage)
            {
                m_battleInfiniteDataStorage = new BattleInfiniteDataStorage(DatabasePath);
            }

            return m_battleInfiniteDataStorage;
        }
    }

    public ContentsRankDataStorage ContentsRankDataStorage
    {
        get
        {
            if (null == m_contentsRankDataStorage)
            {
                m_contentsRankDataStorage = new ContentsRankDataStorage(DatabasePath);
            }

            return m_contentsRankDataStorage;
        }
    }

    public BattleDayOfWeekDataStorage BattleDayOfWeekDataStorage
    {
        get
        {
            if (null == m_battleDayOfWeekDataStorage)
            {
                m_battleDayOfWeekDataStorage = new BattleDayOfWeekDataStorage(DatabasePath);
            }
            return m_battleDayOfWeekDataStorage;
        }
    }

    public BattleFieldRaidDataStorage BattleFieldRaidDataStorage
    {
        get
        {
            if (null == m_battleFieldRaidDataStorage)
            {
                m_battleFieldRaidDataStorage = new BattleFieldRaidDataStorage(DatabasePath);
            }
            return m_battleFieldRaidDataStorage;
        }
    }

    public GuildEmblemDataStorage GuildEmblemDataStorage
    {
        get
        {
            if (null == m_guildEmblemDataStorage)
            {
                m_guildEmblemDataStorage = new GuildEmblemDataStorage(DatabasePath);
            }
            return m_guildEmblemDataStorage;
        }
    }

    /// <summary>
    /// Like the other members of the global-value group, this storage is built here on demand or
    /// rebuilt by LoadGlobalValueLogicData, which assigns it last in that group.
    /// </summary>
    public GuildDataStorage GuildDataStorage
    {
        get
        {
            if (null == m_guildDataStorage)
            {
                m_guildDataStorage = new GuildDataStorage(DatabasePath);
            }
            return m_guildDataStorage;
        }
    }

    /// <summary>
    /// This storage is also rebuilt by LoadGlobalValueLogicData, which assigns it second, right
    /// after GlobalValueDataStorage.
    /// </summary>
    public GuildValueDataStorage GuildValueDataStorage
    {
        get
        {
            if (null == m_guildValueDataStorage)
            {
                m_guildValueDataStorage = new GuildValueDataStorage(DatabasePath);
            }
            return m_guildValueDataStorage;
        }
    }

    public GuildSkillDataStorage GuildSkillDataStorage
    {
        get
        {
            if (null == m_guildSkillDataStorage)
            {
                m_guildSkillDataStorage = new GuildSkillDataStorage(DatabasePath);
            }
            return m_guildSkillDataStorage;
        }
    }

    public BattleGuildRaidDataStorage BattleGuildRaidDataStorage
    {
        get
        {
            if (null == m_battleGuildRaidDataStorage)
            {
                m_battleGuildRaidDataStorage = new BattleGuildRaidDataStorage(DatabasePath);
            }
            return m_battleGuildRaidDataStorage;
        }
    }

    public ExploreDataStorage ExploreDataStorage
    {
        get
        {
            if (null == m_exploreDataStorage)
            {
                m_exploreDataStorage = new ExploreDataStorage(DatabasePath);
            }
            return m_exploreDataStorage;
        }
    }
    /// <summary>
    /// LoadGlobalValueLogicData assigns this field right after ExploreDataStorage, so after that
    /// call both are fresh instances.
    /// </summary>
    public ExploreQuestDataStorage ExploreQuestDataStorage
    {
        get
        {
            if (null == m_exploreQuestDataStorage)
            {
                m_exploreQuestDataStorage = new ExploreQuestDataStorage(DatabasePath);
            }
            return m_exploreQuestDataStorage;
        }
    }

    public AttendanceDataStorage AttendanceDataStorage
    {
        get
        {
            if (null == m_attendanceDataStorage)
            {
                m_attendanceDataStorage = new AttendanceDataStorage(DatabasePath);
            }
            return m_attendanceDataStorage;
        }
    }

    public BattleWeekDataStorage BattleWeekDataStorage
    {
        get
        {
            if (null == m_battleWeekDataStorage)
            {
                m_battleWeekDataStorage = new BattleWeekDataStorage(DatabasePath);
            }
            return m_battleWeekDataStorage;
        }
    }
        

    public RandomGiftDataStorage RandomGiftDataStorage
    {
        get
        {
            if (null == m_randomGiftDataStorage)
            {
                m_randomGiftDataStorage = new RandomGiftDataStorage(DatabasePath);
            }
            return m_randomGiftDataStorage;
        }
    }

    public WordFilterDataStorage WordFilterDataStorage
    {
        get
        {
            if (null == m_wordFilterDataStorage)
            {
                m_wordFilterDataStorage = new WordFilterDataStorage(DatabasePath);
            }
            return m_wordFilterDataStorage;
        }
    }        

    /// <summary>
    /// LoadDownLoadStoryTellingLogicData also writes this field, always with a new object. This
    /// getter builds one only when the field is still null.
    /// </summary>
    public DownloadStoryTellingDataStorage DownloadStoryTellingDataStorage
    {
        get
        {
            if (null == m_downloadStoryTellingDataStorage)
            {
                m_downloadStoryTellingDataStorage = new DownloadStoryTellingDataStorage(DatabasePath);
            }
            return m_downloadStoryTellingDataStorage;
        }
    }

    public GameServiceAchivementDataStorage GameServiceAchivementDataStorage
    {
        get
        {
            if (null == m_gameServiceAchivementDataStorage)
            {
                m_gameServiceAchivementDataStorage = new GameServiceAchivementDataStorage(DatabasePath);
            }
            return m_gameServiceAchivementDataStorage;
        }
    }

    public SkillSoundDataStorage SkillSoundDataStorage
    {
        get
        {
            if (null == m_skillSoundDataStorage)
            {
                m_skillSoundDataStorage = new SkillSoundDataStorage(DatabasePath);
            }
            return m_skillSoundDataStorage;
        }
    }

    /// <summary>
    /// The getter never rebuilds this storage. A rebuild only happens through LoadIAPDataStorage.
    /// </summary>
    public IAPDataStorage IAPDataStorage
    {
        get
        {
            if (null == m_iapDataStorage)
            {
                m_iapDataStorage = new IAPDataStorage(DatabasePath);
            }
            return m_iapDataStorage;
        }
    }

    /// <summary>
    /// This storage and the next two are also rebuilt together by LoadSotreBannerData. Read through
    /// their getters, each is created independently and on demand.
    /// </summary>
    public StoreHudEventIconDataStorage StoreHudEventIconDataStorage
    {
        get
        {
            if (null == m_storeHudEventIconDataStorage)
            {
                m_storeHudEventIconDataStorage = new StoreHudEventIconDataStorage(DatabasePath);
            }

            return m_storeHudEventIconDataStorage;
        }
    }

    public StoreHudPopupDataStorage StoreHudPopupDataStorage
    {
        get
        {
            if (null == m_storeHudPopupDataStorage)
            {
                m_storeHudPopupDataStorage = new StoreHudPopupDataStorage(DatabasePath);
            }

            return m_storeHudPopupDataStorage;
        }
    }
    public StoreBannerDataStorage StoreBannerDataStorage
    {
        get
        {
            if (null == m_storeBannerDataStorage)
            {
                m_storeBannerDataStorage = new StoreBannerDataStorage(DatabasePath);
            }

            return m_storeBannerDataStorage;
        }
    }


    public MissionMainDataStorage MissionMainDataStorage
    {
        get
        {
            if (null == m_missionMainDataStorage)
            {
                m_missionMainDataStorage = new MissionMainDataStorage(DatabasePath);
            }

            return m_missionMainDataStorage;
        }
    }


    public EventListDataStorage EventListDataStorage
    {
        get
        {
            if (null == m_eventListDataStorage)
            {
                m_eventListDataStorage = new EventListDataStorage(DatabasePath);
            }

            return m_eventListDataStorage;
        }
    }


    /// <summary>
    /// This is the last storage property. The coroutine's final step carries this storage's label
    /// but, like most steps, constructs nothing.
    /// </summary>
    public EventWordCollectDataStorage EventWordCollectDataStorage
    {
        get
        {
            if (null == m_eventWordCollectDataStorage)
            {
                m_eventWordCollectDataStorage = new EventWordCollectDataStorage(DatabasePath);
            }

            return m_eventWordCollectDataStorage;
        }
    }



    
    /// <summary>
    /// Runs loadSystem with the constant path. After initialization the scene and string bag
    /// storages exist, while every other storage waits for its getter, a Load method or the
    /// coroutine.
    /// </summary>
    public override void Initialize()
    {
        loadSystem(m_kDatabasePath);
    }

    /// <summary>
    /// This override clears nothing, so every storage field keeps its object after it runs.
    /// </summary>
    public override void Destroy()
    {
        
    }

    /// <summary>
    /// Builds two storages eagerly. It assigns without a null check, so calling it again replaces
    /// both instances and any getter result cached earlier.
    /// </summary>
    void loadSystem(string path)
    {
        // When called from Initialize it receives the same path as DatabasePath, so the result
        // matches what the SceneDataStorage getter would build.
        m_sceneDataStorage = new SceneDataStorage(path);
        // Plain concatenation gives the same subfolder the StringBagStorage getter builds. For
        // example, a path of Data/ gives Data/StringBag/, while a path without a trailing
        // separator would fuse the folder name onto its last segment.
        m_stringBagStorage = new StringBagStorage(path + "StringBag/");
    }
    /// <summary>
    /// Always creates a new IAPDataStorage and discards any instance the getter cached, so every
    /// call costs a full construction.
    /// </summary>
    public void LoadIAPDataStorage()
    {
        m_iapDataStorage = new IAPDataStorage(DatabasePath);
    }

    /// <summary>
    /// Replaces the story-telling storage on every call, whether or not its getter already built
    /// one.
    /// </summary>
    public void LoadDownLoadStoryTellingLogicData()
    {
        m_downloadStoryTellingDataStorage = new DownloadStoryTellingDataStorage(DatabasePath);
    }

    /// <summary>
    /// Rebuilds three store storages in a fixed order. If a constructor throws, the storages
    /// assigned before it keep their new instances and the remaining ones keep their old ones.
    /// </summary>
    public void LoadSotreBannerData()
    {
        m_storeHudEventIconDataStorage = new StoreHudEventIconDataStorage(DatabasePath);
        m_storeHudPopupDataStorage = new StoreHudPopupDataStorage(DatabasePath);
        m_storeBannerDataStorage = new StoreBannerDataStorage(DatabasePath);
    }

    /// <summary>
    /// Builds six storages eagerly: global values, guild values, explore, explore quests, missions
    /// and guilds. Each assignment replaces the cached object, so afterwards the getters for these
    /// six return the new instances.
    /// </summary>
    public void LoadGlobalValueLogicData()
    {

        m_globalValueDataStorage = new GlobalValueDataStorage(DatabasePath);
        m_guildValueDataStorage = new GuildValueDataStorage(DatabasePath);
        m_exploreDataStorage = new ExploreDataStorage(DatabasePath);
        m_exploreQuestDataStorage = new ExploreQuestDataStorage(DatabasePath);
        m_missionDataStorage = new MissionDataStorage(DatabasePath);
        m_guildDataStorage = new GuildDataStorage(DatabasePath);
    }

    /// <summary>
    /// This is the public entry point of the loading sequence. It starts the private coroutine on
    /// this component and yields until it finishes, so a caller yielding on this enumerator resumes
    /// only after all 47 progress reports. Calling it as a plain method runs nothing until the
    /// returned enumerator is started or iterated.
    /// </summary>
    public IEnumerator LoadLogicDataRoutine(Action<int, int> task)
    {
        // StartCoroutine runs the inner routine at once up to its first yield. The
        // MonsterDataStorage construction and the first progress report therefore happen during
        // this call.
        yield return StartCoroutine(loadLogicDataRoutine(m_kDatabasePath, task));
    }


    /// <summary>
    /// Walks 47 steps. Each step calls task with the one-based step number and the total, yields
    /// one frame, measures the time since the previous mark and reports it to the UIManager
    /// singleton under category Logic with a label. Only the MonsterDataStorage and
    /// BattleInfiniteDataStorage steps construct anything; the other labels name storages that are
    /// built through their getters or Load methods.
    /// </summary>
    IEnumerator loadLogicDataRoutine(string path, Action<int, int> task)
    {
        // Resets both timing fields so that a new run does not measure from the previous run's
        // last mark.
        time = DateTime.UtcNow;
        fTime = 0;
        // This separate local mark is never advanced and is used only by the final total report.
        DateTime fulltime = DateTime.UtcNow;
        // This must equal the number of task calls below, which is 47. Adding or removing a step
        // without changing it makes the reported progress wrong, for example finishing at 46 of
        // 47.
        int numberOfDataStorages = 47;
        // Post-increment passes the current value and then adds one. The first call sends 1 and
        // the last sends 47, so task receives (1, 47) through (47, 47).
        int currentDataStorageNumber = 1;

        // This construction comes before the first yield, so it runs synchronously inside
        // StartCoroutine. Its cost lands in the first timing report.
        m_monsterDataStorage = new MonsterDataStorage(path);
        // task is invoked without a null check. A null callback makes this first call throw and
        // ends the routine before anything is reported.
        task(currentDataStorageNumber++, numberOfDataStorages);
        // yield return null resumes on the next frame. Each step therefore costs at least one
        // frame and gives the UI a chance to draw the updated progress.
        yield return null;
        // This is the time since the previous mark, including the frame wait. For steps that
        // construct nothing it is roughly one frame's length, for example about 0.016 seconds at
        // 60 frames per second.
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        // Moving the mark right after reading it keeps the intervals from overlapping, so the 47
        // step times add up to roughly the total reported at the end.
        time = DateTime.UtcNow;
        // The UIManager singleton is looked up again at every step rather than cached, and the
        // label text is passed exactly as written.
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "MonsterDataStorage :  : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SlotProbDataStorage :  : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SlotMachineDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SlotMachineStoryDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "WheelDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "CreatureBatchSetDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "CharacterDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "CreaturePropertiesStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "ItemDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "EquipmentDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "EquipEnhanceDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "EquipAbilityDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "PackageTableDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);

        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SkillPassiveDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SkillLeaderDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SkillMonsterDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SkillActiveDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "ProductDataStorage :  : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "VipDataStorage :  : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "LoadingTipDataStorage :  : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "EffectDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "TutorialDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "MonsterCardDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "AccountDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "MonsterCardStatusDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "StoryDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "PushDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "BattleStoryDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SpinboardDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "ChapterPositionDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "CraftDataStorage : ", fTime);

        // This is the second and last construction in the routine. It sits just before the step
        // that reports under its name, so that report includes this constructor's cost plus one
        // frame.
        m_battleInfiniteDataStorage = new BattleInfiniteDataStorage(path);
        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "BattleInfiniteDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "ContentsRankDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "BattleDayOfWeekDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "BattleFieldRaidDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "GuildEmblemDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "GuildSkillDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "BattleGuildRaidDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "AttendanceDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "BattleWeekDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "RandomGiftDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "WordFilterDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "GameServiceAchivementDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "SkillSoundDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);


        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "MissionMainDataStorage : ", fTime);

        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "EventListDataStorage : ", fTime);

        // This is step 47, the last one. After this call the counter stands at 48, and nothing
        // reads it.
        task(currentDataStorageNumber++, numberOfDataStorages);
        yield return null;
        fTime = (float)(DateTime.UtcNow - time).TotalSeconds;
        time = DateTime.UtcNow;
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "EventWordCollectDataStorage : ", fTime);

        // Reports the whole run measured from fulltime, which covers both constructions, all
        // callbacks and all 47 frame waits. The coroutine ends right after, which lets
        // LoadLogicDataRoutine resume.
        PelbeLor.Library.TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Logic", "XmlParsingFullTime : ", (float)(DateTime.UtcNow - fulltime).TotalSeconds);

    }
}
