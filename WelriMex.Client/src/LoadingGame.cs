/*
 * Drives the loading scene as one coroutine chain: it checks server status, optionally checks for
 * and downloads asset bundles (showing a story screen while a new version downloads), registers
 * in-app products, then starts auto-login and logic-data reading side by side. These two run
 * independently and report back only through the m_isFinished flags and m_isSucceedAutologin,
 * which waitForLoading polls each frame before changeNextScene picks the login or main scene.
 * Several steps block until the popup controller reports no enabled popups. Some coroutines are
 * started by name, which matters because loadNextScene is stopped by name on the login timeout.
 */
using AssetBundles;
using WelriMex;
using WelriMex.Logic;
using System.Collections;
using UnityEngine;
using PelbeLor.Library;

public class LoadingGame : MonoBehaviour {

    /// <summary>
    /// When false, loadingGame skips the bundle version check, the download and the font reload,
    /// and goes straight from server status to in-app product setup.
    /// </summary>
    public static bool UseAssetBundleLogicData = true;

    [SerializeField]
    private LoginRoutine            m_loginRoutine;
    [SerializeField]
    private UILoadingGame           m_loadingGameUI;
    
    private bool                    m_isFinishedReadingLogicData;
    private bool                    m_isFinishedAutologinRoutine;
    private bool                    m_isSucceedAutologin;

    private bool                    m_existNewAssetBundleVersion;
    private bool                    m_isDownloadDone;
    private UILoadingSceneDownload  m_downloadUI;
    
    /// <summary>
    /// Seconds allowed for auto-login after logic data has finished reading; it only counts down in
    /// that state, and when it reaches zero the scene changes with whatever login result is set.
    /// </summary>
    private float m_loginWaitTime = 30f;

    private void OnDestroy() {
        m_loginRoutine.Dispose();
    }

    private readonly string[] m_logicdata = { 
        "account",
        "attendance",
        "battle_dayofweek",
        "battle_fieldraid",
        "battle_guildraid",
        "battle_infinite",
        "battle_story",
        "battle_storytelling",
        "battle_week",
        "chapter_position",
        "char",
        "contents_rank",
        "craft",
        "CreatureBatchSet",
        "CreatureProperties",
        "download_storytelling",
        "effect",
        "equip_ability",
        "equip_enhance",
        "Equiplevel",
        "Equipment",
        "explore",
        "explore_quest",
        "gameservice_achivement",
        "global_value",
        "guild",
        "guild_emblem",
        "guild_skill",
        "guild_value",
        "iap",
        "item",
        "loadingtip",
        "mail",
        "mission",
        "mission_main",
        "monster",
        "monster_card",
        "monster_card_status",
        "monster_motion_sound",
        "package_table",
        "player_skill",
        "product",
        "push",
        "random_gift",
        "Scene",
        "skill",
        "skill_active",
        "skill_enemy",
        "skill_leader",
        "skill_passive",
        "skill_sound",
        "SlotMachine",
        "SlotMachineStory",
        "SlotProb",
        "spinboard",
        "tutorial",
        "vip",
        "Wheel",
        "word_filter"
    };

    /// <summary>
    /// Stored graphic level picks the frame rate as level * 15 + 30, so the default level 1 gives
    /// 45, level 0 gives 30 and level 2 gives 60.
    /// </summary>
    private void Start() {
        UIManager.Instance.InitializeDelegate();
        UISettingsPopup.InitailizeDefaultValue();

        Application.targetFrameRate = PlayerPrefs.GetInt("setting_graphiclevel", 1) * 15 + 30;

        UIManager.Instance.InitializeCurrentSceneData();

        StartCoroutine("loadingGame");
    }

    /// <summary>
    /// Builds the product list for the purchasing manager from the loaded IAP data; each entry's
    /// google field becomes the product id and every product is registered as Consumable.
    /// </summary>
    private void setIAPData() {
        LogicDataManager.Instance.LoadIAPDataStorage();
        var list = new System.Collections.Generic.List<IAPManager.IAPData>();
        foreach (IAPData data in LogicDataManager.Instance.IAPDataStorage.IAPDataDict.Values) {
            IAPManager.IAPData newIAPData;
            newIAPData.productId = data.google;
            newIAPData.type = UnityEngine.Purchasing.ProductType.Consumable;
            
            list.Add(newIAPData);
        }

        IAPManager.Instance.SetProducts(list);
    }

    private string GetAssetBundlePath(string path) {
		switch (EditorSettingScript.UseBundleOption) {
            case EditorSettingScript.AssetBundle.Local: {
                path = "file://" + Application.dataPath.Replace("Assets", string.Empty) + "BundleFiles/";
            }
            break;
        }
        return path;
    }

    private void displayLoginAlertPopup(string message, bool useTwoButton, string[] buttonMessage, PopupViewDelegate viewDelegate) {
	    UIManager.Instance.PopupController.DisplayLoginAlertPopup(message, useTwoButton, false, viewDelegate, buttonMessage);
    }

    /// <summary>
    /// Main loading sequence; if the server status does not allow play, the routine just ends and
    /// the scene stays where it is.
    /// </summary>
    private IEnumerator loadingGame() {
        PlatformManager.Instance.IgaworksTrackingSession("LoadingStart");

        ServerStatus serverStatus = new ServerStatus();
        serverStatus.DisplayAlertPopup = displayLoginAlertPopup;

        UIIndicator.DisplayConnectingText(false);

        yield return StartCoroutine(serverStatus.Load());

        if (serverStatus.CanPlay()) {
            LogicDataManager.Instance.LoadDownLoadStoryTellingLogicData();

            // Waits while any popup opened during the status check is still showing, so loading
            // continues only after the player dismisses it.
            while (UIManager.Instance.PopupController.GetCurrentEnablePopupCount() > 0) {
                yield return null;
            }
            
            UIIndicator.DisplayConnectingText(true);

            if (UseAssetBundleLogicData) {
                AssetBundleDownLoader.Instance.SetFontAssetVariant(LogicDataManager.Instance.StringBagStorage.CurrentSupportedLanguage.GetSupportLanguageVariant());
                AssetBundleDownLoader.Instance.SetURL(GetAssetBundlePath(NetworkConfig.AssetBundleDownloadPath),GetAssetBundlePath(NetworkConfig.AssetBundleDownloadSecondPath));

                // The result arrives through checkExistNewAssetBundleResult, which sets
                // m_existNewAssetBundleVersion before the branch below reads it.
                yield return StartCoroutine(AssetBundleDownLoader.Instance.CheckNewVersion(checkExistNewAssetBundleResult));

                yield return null;

                if (m_existNewAssetBundleVersion) {
                    UIIndicator.DisplayConnectingText(false);

                    bool destroyedPopup = false;
                    
                    var viewDelegate = new PopupViewDelegate();
                    // The popup has one button; clicking it releases the wait loop and records
                    // that a download was confirmed, so later launches show the shorter
                    // message_shoulddownloadnewasset text instead of the first-time one.
                    viewDelegate.ButtonClicked += (buttonIndex) => {
                        destroyedPopup = true;
                        PlayerPrefs.SetInt("assetdownload", 1);
                    };

                    UIManager.Instance.PopupController.DisplayLoginAlertPopup(PlayerPrefs.HasKey("assetdownload") ? LogicDataManager.Instance.StringBagStorage.GetString("message_shoulddownloadnewasset") : LogicDataManager.Instance.StringBagStorage.GetString("message_shoulddownloadnewassetforfirst"), false, false, viewDelegate, null);
                    
                    while (!destroyedPopup) {
                        yield return null;
                    }

                    yield return StartCoroutine("loadAssetBundle");
                    PlatformManager.Instance.IgaworksTrackingSession("DownloadComplete");
                }
                else {
                    // No new version: the bundles are still loaded through Download, with an empty
                    // progress callback so no download UI is created.
                    yield return StartCoroutine(AssetBundleDownLoader.Instance.Download(i => { }));
                }

                UIIndicator.DisplayConnectingText(true);

                // Store banner data, global values and fonts are loaded only after the bundles are
                // available, since this follows both download branches.
                LogicDataManager.Instance.LoadSotreBannerData();

                LogicDataManager.Instance.LoadGlobalValueLogicData();

                FontChanger.ChangeFontFile(LogicDataManager.Instance.StringBagStorage.CurrentSupportedLanguage);
                UIDescriptionText.Instance.ResetFontFiles();
            }
            setIAPData();

            // Records the logicdata bundle version for the logic data storage before reading
            // starts.
            LogicDataStorageBase.m_dataVersion = AssetBundleDownLoader.Instance.GetBundleVersion("logicdata");
            
            // Auto-login and logic-data reading are started without waiting for each other;
            // completion is tracked by flags checked in waitForLoading.
            tryAutologin();

            UIIndicator.DisplayConnectingText(false);
            
            // Not yielded on, so reading runs in parallel with the popup wait below.
            StartCoroutine(readingLogicDataRoutine());

            // A login popup raised during auto-login keeps the scene here until it is closed.
            while (UIManager.Instance.PopupController.GetCurrentEnablePopupCount() > 0) {
                yield return null;
            }
            PlatformManager.Instance.IgaworksTrackingSession("LoadingComplete");

            yield return StartCoroutine("loadNextScene");
        }
    }

    private void checkExistNewAssetBundleResult(bool exist) {
        m_existNewAssetBundleVersion = exist;
    }

    /// <summary>
    /// If TryAutoLogin returns false no login is under way, so the routine is marked finished at
    /// once with m_isSucceedAutologin left false, which leads to the login scene.
    /// </summary>
    private void tryAutologin() {
        m_loginRoutine.Initialize();
        m_loginRoutine.SetEventDelegate(autologinDone, autologinFailed);

        m_isFinishedAutologinRoutine = !m_loginRoutine.TryAutoLogin();
    }

    /// <summary>
    /// Download drives the progress UI; afterwards the code still waits for m_isDownloadDone, which
    /// is set only when the player finishes the story screen through its task-done action.
    /// </summary>
    private IEnumerator loadAssetBundle() {
        yield return StartCoroutine(AssetBundleDownLoader.Instance.Download(drawAssetBundleDownloadUI));

        disableAssetBundleDownloadUI();

        while (!m_isDownloadDone) {
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Reacts only to new-version progress; the story download screen is created lazily on the
    /// first such report and its task-done action hides it and releases loadAssetBundle.
    /// </summary>
    private void drawAssetBundleDownloadUI(AssetBundleDownLoadProgressInfo info) {
        if (info.isNewVersion) {
            if (null == m_downloadUI) {
                m_downloadUI = GetDownloadUI();
                m_downloadUI.SetTaskDoneAction(() => {
                    m_downloadUI.gameObject.SetActive(false);

                    m_isDownloadDone = true;
                });
            }
            m_downloadUI.DrawProgress(info.currentProgress, info.currentSize, info.current, info.total);
        }
    }

    private void disableAssetBundleDownloadUI() {
        m_loadingGameUI.DisplayAssetDownloadProgressPopup(false);
    }

    /// <summary>
    /// Shows reading progress while logic data loads, e.g. 12 of 48 tables gives 0.25, shown as
    /// 25%.
    /// </summary>
    private IEnumerator readingLogicDataRoutine() {
        m_loadingGameUI.DisplayReadingDataProgress(true);
        yield return StartCoroutine(LogicDataManager.Instance.LoadLogicDataRoutine((int current, int total) => {
            m_loadingGameUI.SetReadingDataProgress(string.Format("Reading data ({0}/{1})", current, total), (float)current / total);
        }));

        var stringBagStorage = LogicDataManager.Instance.StringBagStorage;
        var language = stringBagStorage.CurrentSupportedLanguage;
        // Reapplies the current language once the string tables have been read.
        LogicDataManager.Instance.StringBagStorage.ChangeLanguage(language, true, true);

        // Set before the bundle unload so waitForLoading can proceed; the logicdata bundle is
        // released because its data has been read into storage.
        m_isFinishedReadingLogicData = true;

        AssetBundleManager.UnloadAssetBundle("logicdata");

        m_loadingGameUI.DisplayReadingDataProgress(false);
    }

    /// <summary>
    /// Loads the download canvas prefab from Resources, parents it under this object and starts it
    /// on storytelling data id 1.
    /// </summary>
    private UILoadingSceneDownload GetDownloadUI() {
        var original = Resources.Load<GameObject>("Prefabs/UI/Canvas Download UI");
        var instantiate = InstantiationHelper.Instantiate<UILoadingSceneDownload>(original, transform, false);

        instantiate.Initialized();
        instantiate.DisplayDownloadUI(1);
        return instantiate;
    }

    private void autologinDone() {
        m_isSucceedAutologin = true;
        m_isFinishedAutologinRoutine = true;
    }

    /// <summary>
    /// The error message is not used; only the flags change, so failure always leads to the login
    /// scene.
    /// </summary>
    private void autologinFailed(string errorMessage) {
        m_isSucceedAutologin = false;
        m_isFinishedAutologinRoutine = true;
    }

    private IEnumerator loadNextScene() {
        yield return StartCoroutine(waitForLoading());

        changeNextScene();
    }

    /// <summary>
    /// Polls every frame until both reading and auto-login are done; the login timer only runs once
    /// reading is done, so slow reading never uses up the 30 seconds.
    /// </summary>
    private IEnumerator waitForLoading() {
        while (!(m_isFinishedReadingLogicData && m_isFinishedAutologinRoutine)) {

            if (m_isFinishedReadingLogicData && (m_isFinishedAutologinRoutine == false)) {
                m_loginWaitTime -= Time.deltaTime;

                if (m_loginWaitTime <= 0) {
                    // Stops the named loadNextScene coroutine so that, after this yield break, it
                    // does not resume and change the scene a second time.
                    StopCoroutine("loadNextScene");
                    changeNextScene();
                    yield break;
                } 
            }
            yield return null;
        }
    }

    /// <summary>
    /// Successful login goes to the login scene for newbies, otherwise initializes user data and
    /// opens the main scene, running the main tutorial check once it is shown; a failed or
    /// timed-out login goes to the login scene.
    /// </summary>
    private void changeNextScene() {
        if (m_isSucceedAutologin) {
            if (UserManager.Instance.UserProperty.isNewbie) {
                SceneManager.Instance.ChangeScene(SceneType.kLoginScene);
            }
            else {
                UserManager.Instance.InitializeUserData();
            
                SceneManager.Instance.ChangeScene(SceneType.kMain, null, () => {
                    TutorialType tutorialType = TutorialManager.Instance.CheckMainTutorial();
                    TutorialManager.Instance.DoTutorial(tutorialType, true);
                }, false, SceneTransitionAnimationType.kCharacterLoading);
            }
        }
        else {
            SceneManager.Instance.ChangeScene(SceneType.kLoginScene);
        }
    }
}
