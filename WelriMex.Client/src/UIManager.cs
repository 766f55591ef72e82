using System;
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

/// <summary>
/// Owns the screens of the current scene and the order they were opened in. A screen is made on
/// first use from the prefab path the Scene table lists for it (uiList), under the scene's UI
/// root; the component its prefab carries is known by its UIType. Open pushes the
/// screen on the history; when a screen closes itself (UIBase.ClosedEvent), it leaves the history
/// and the screen below is shown again, redrawn. The back key goes to the topmost
/// popup first, then to the current screen. Also keeps the world chat and its channel.
/// </summary>
public class UIManager : TMonoSingleton<UIManager>
{
	private class UIHistory
	{
		public UIBase ui;
		public int screenType;
		public bool isHidden;
	}

	/// <summary>
	/// The component each screen's prefab carries.
	/// </summary>
	private static readonly Dictionary<UIType, Type> ms_uiComponentTypes = new Dictionary<UIType, Type>()
	{
		{ UIType.kMain, typeof(UIMain) },
		{ UIType.kTower, typeof(UITower) },
		{ UIType.kPostBox, typeof(UIPostBox) },
		{ UIType.kInGame, typeof(UIInGame) },
		{ UIType.kResult, typeof(UIResult) },
		{ UIType.kUserInformation, typeof(UIUserInformation) },
		{ UIType.kAdventureGuild, typeof(UIAdventureGuild) },
		{ UIType.kInventory, typeof(UIInventory) },
		{ UIType.kLogin, typeof(UILogin) },
		{ UIType.kCraftItem, typeof(UIItemCraft) },
		{ UIType.kCave, typeof(UICave) },
		{ UIType.kShop, typeof(UIShop) },
		{ UIType.kMission, typeof(UIMission) },
		{ UIType.kMonsterCard, typeof(UIMonsterCard) },
		{ UIType.kFriend, typeof(UIFriend) },
		{ UIType.kGuild, typeof(UIGuild) },
		{ UIType.kCurrencyShop, typeof(UICurrencyShop) },
		{ UIType.kHouse, typeof(UIHouse) },
		{ UIType.kStoryMission, typeof(UIStoryMission) },
		{ UIType.kCurrency, typeof(UIShopCurrency) },
		{ UIType.kMonsterGacha, typeof(UIShopMonsterCardGacha) },
		{ UIType.kBlackMarket, typeof(UIShopMarket) },
		{ UIType.kMonsterCardDeck, typeof(UIMonsterCardDeck) },
		{ UIType.kMonsterCardBook, typeof(UIMonsterCardBook) },
		{ UIType.kMonsterCardDetail, typeof(UIMonsterCardDetailInformationView) },
		{ UIType.kMonsterCardGradeUp, typeof(UIMonsterCardSelectMaterialCardViewForGradeup) },
		{ UIType.kMonsterCardGrowUp, typeof(UIMonsterCardSelectMaterialCardView) },
		{ UIType.kSelectFriendCard, typeof(UIFriendCardView) },
		{ UIType.kOtherMonsterCardInformation, typeof(UIOtherMonsterCardInformationView) },
		{ UIType.kInfiniteDungeon, typeof(UIInfiniteDungeonView) },
		{ UIType.kFieldRaid, typeof(UIFieldRaidView) },
		{ UIType.kDayOfWeekDungeon, typeof(UIDayOfWeekDungeonView) },
		{ UIType.kEquipInfo, typeof(UIEquipmentInformationView) },
		{ UIType.kEquipmentLevelUp, typeof(UIMonsterCardItemGrowupView) },
		{ UIType.kEquipEquipment, typeof(UIMonsterCardEquipEquipment) },
		{ UIType.kWeekDungeon, typeof(UIWeekDungeon) },
		{ UIType.kSpinboardInformation, typeof(UISpinboardInformationView) },
		{ UIType.kSpinboardLevelUp, typeof(UISpinboardLevelUpView) },
		{ UIType.kSellMonsterCard, typeof(UIMonsterCardSellView) },
		{ UIType.kGachaResultView, typeof(UIShopMonsterCardGachaResult) },
		{ UIType.kPackageShop, typeof(UIShopPackage) },
		{ UIType.kChat, typeof(UIChat) },
		{ UIType.kSellEquipment, typeof(UIEquipmentSellView) },
		{ UIType.kMonsterCardSynthesis, typeof(UIMonsterCardSynthesisSelectMaterialCardView) },
		{ UIType.kEventList, typeof(UIEventList) },
		{ UIType.kEventLetter, typeof(UIEventLetter) },
		{ UIType.kPvPMain, typeof(UIPvPMain) },
		{ UIType.kPvPReady, typeof(UIPvPReady) },
		{ UIType.kCompetition, typeof(UICompetition) },
		{ UIType.kPvPRank, typeof(UIPvPRank) },
		{ UIType.kPvPResult, typeof(UIPvPResult) },
		{ UIType.kPvPDefeatResult, typeof(UIPvPDefeatResult) },
	};

	public static event Action<UIType> UIDisplayedEvent;
	public static event Action materialRefresh;

	private Dictionary<UIType, UIBase> m_uis;
	private Dictionary<UIType, string> m_uiPaths;
	private List<UIHistory> m_histories;
	private GameObject m_uiRoot;
	private UIPopupManager m_popupController;
	private bool m_isClearingHistories;

	private FirebaseChatting<ChatEntity> m_fireBaseChatting;
	private List<ChatEntity> m_chatList;
	private List<string> m_chatChanelHierarchy;

	public bool isResetWeekDeck;
	public int CurrentChatChanelIndex { get; set; }

	public UIPopupManager PopupController
	{
		get { return m_popupController; }
	}

	public FirebaseChatting<ChatEntity> FireBaseChatting
	{
		get { return m_fireBaseChatting; }
	}

	public List<ChatEntity> ChatList
	{
		get { return m_chatList; }
	}

	/// <summary>
	/// Path of the chat channel under "chat": element 1 is the channel node ("chanel3").
	/// </summary>
	public List<string> ChatChanelHierarchy
	{
		get { return m_chatChanelHierarchy; }
	}

	public override void Initialize()
	{
		m_uis = new Dictionary<UIType, UIBase>();
		m_uiPaths = new Dictionary<UIType, string>();
		m_histories = new List<UIHistory>();
		m_popupController = new UIPopupManager();
		m_popupController.InitializePopupList();

		m_fireBaseChatting = new FirebaseChatting<ChatEntity>();
		m_chatList = new List<ChatEntity>();
		CurrentChatChanelIndex = 1;
		m_chatChanelHierarchy = new List<string>() { "world", string.Format("chanel{0}", CurrentChatChanelIndex) };
	}

	public override void Destroy()
	{
		UIBase.ClosedEvent -= uiClosed;
		m_popupController.RemovePopupDestroyedEvent();
		m_fireBaseChatting.OnChatReceived -= chatReceived;
		disposeScreens();
	}

	/// <summary>
	/// Hooks the events the manager listens to, once at start-up.
	/// </summary>
	public void InitializeDelegate()
	{
		UIBase.ClosedEvent += uiClosed;
		m_popupController.AddPopupDestroyedEvent();
		m_fireBaseChatting.OnChatReceived += chatReceived;
		TMonoSingleton<SystemManager>.Instance.OnBackPressedCallback += onBackPressed;
	}

	/// <summary>
	/// The last scene's screens (or, when the manager goes, the current ones) let go of what they
	/// listen to before they are forgotten.
	/// </summary>
	void disposeScreens()
	{
		foreach (UIBase ui in m_uis.Values)
		{
			if (!ReferenceEquals(ui, null))
			{
				ui.Dispose();
			}
		}
	}

	/// <summary>
	/// Starts the UI of a newly loaded scene: a fresh root for its screens and popups, no screens
	/// and no history. In the lobby and the game the chat channel is listened to.
	/// </summary>
	public void InitializeCurrentSceneData()
	{
		disposeScreens();
		m_uis.Clear();
		m_uiPaths.Clear();
		m_histories.Clear();

		m_uiRoot = new GameObject("UI Root");
		GameObject popupRoot = new GameObject("Popup Root");
		popupRoot.transform.SetParent(m_uiRoot.transform);

		m_popupController.InitializePopupList();
		m_popupController.SetPopupUIRoot(popupRoot.transform);

		SceneType scene = TMonoSingleton<SceneManager>.Instance.CurrentScene;
		SceneData sceneData;
		if (TMonoSingleton<LogicDataManager>.Instance.SceneDataStorage.SceneDataDict.TryGetValue(scene, out sceneData))
		{
			foreach (KeyValuePair<UIType, string> ui in sceneData.uiList)
			{
				m_uiPaths[ui.Key] = ui.Value;
			}
		}

		if (scene == SceneType.kMain || scene == SceneType.kGame || scene == SceneType.kPvP)
		{
			m_fireBaseChatting.registerListening(m_chatChanelHierarchy);
		}
	}

	public UIBase GetUI(UIType type)
	{
		UIBase ui;
		if (m_uis.TryGetValue(type, out ui) && ui != null)
		{
			return ui;
		}

		string path;
		if (m_uiPaths.TryGetValue(type, out path) == false)
		{
			Debug.LogError(string.Format("UIManager: the current scene has no screen {0}", type));
			return null;
		}

		// The prefab is kept inactive, so a new screen wakes only when it is opened.
		GameObject prefab = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>(path);
		prefab.SetActive(false);
		GameObject screen = InstantiationHelper.Instantiate(prefab, m_uiRoot.transform);

		ui = screen.GetComponent(ms_uiComponentTypes[type]) as UIBase;
		m_uis[type] = ui;
		return ui;
	}

	/// <summary>
	/// Opens a screen on top of the current one with the given display type. With hidden set, the
	/// screen below is hidden until this one closes.
	/// </summary>
	public UIBase Open(UIType type, int displayType = 0, bool hidden = false)
	{
		UIBase ui = GetUI(type);
		UIHistory current = getCurrentHistory();

		if (hidden && current != null && current.ui != ui)
		{
			current.ui.Hide();
			current.isHidden = true;
		}

		m_histories.RemoveAll((UIHistory history) => history.ui == ui);
		m_histories.Add(new UIHistory() { ui = ui, screenType = displayType });

		ui.Open();
		ui.Display(displayType);

		sendDisplayedEvent(type);
		return ui;
	}

	public UIBase GetCurrentUI()
	{
		UIHistory current = getCurrentHistory();
		return current == null ? null : current.ui;
	}

	public int GetCurrentUIScreenType()
	{
		UIHistory current = getCurrentHistory();
		return current == null ? 0 : current.screenType;
	}

	/// <summary>
	/// Records the sub-screen the current screen shows, so going back to it shows the same one.
	/// </summary>
	public void ChangeCurrentUIScreenType(int screenType)
	{
		UIHistory current = getCurrentHistory();
		if (current != null)
		{
			current.screenType = screenType;
		}
	}

	/// <summary>
	/// Closes every screen above the first one opened, then calls done.
	/// </summary>
	public void ClearHistories(Action done)
	{
		closeHistories(1);

		if (m_histories.Count > 0)
		{
			showAgain(m_histories[0]);
		}

		if (done != null)
		{
			done();
		}
	}

	public void CloseAll()
	{
		closeHistories(0);
	}

	/// <summary>
	/// Shows the screens' root again.
	/// </summary>
	public void ActiveMenu()
	{
		if (m_uiRoot != null)
		{
			m_uiRoot.SetActive(true);
		}
	}

	public void MaterialRefresh()
	{
		if (materialRefresh != null)
		{
			materialRefresh();
		}
	}

	public void SetTestLoadingTime(string category, string label, float seconds)
	{
		Debug.Log(string.Format("[LoadingTime:{0}] {1}{2:0.000}", category, label, seconds));
	}

	#region Screens opened with their data

	/// <summary>
	/// Fetches the field raid and weekly dungeon data the adventure guild shows, then opens it.
	/// </summary>
	public void OpenAdventureGuild(Action opened = null)
	{
		TMonoSingleton<UserManager>.Instance.RequestBattleFieldRaidData((string fieldRaidError) =>
		{
			if (string.IsNullOrEmpty(fieldRaidError) == false)
			{
				return;
			}

			TMonoSingleton<UserManager>.Instance.RequestBattleWeekData((string weekError) =>
			{
				if (string.IsNullOrEmpty(weekError))
				{
					Open(UIType.kAdventureGuild);
					invoke(opened);
				}
			});
		});
	}

	/// <summary>
	/// Fetches the infinite tower and PvP data the competition screen shows, then opens it.
	/// </summary>
	public void OpenCompertitionView(Action opened = null)
	{
		TMonoSingleton<UserManager>.Instance.RequestBattleInfiniteData((string infiniteError) =>
		{
			if (string.IsNullOrEmpty(infiniteError) == false)
			{
				return;
			}

			TMonoSingleton<UserManager>.Instance.RequestPvPData((string pvpError) =>
			{
				if (string.IsNullOrEmpty(pvpError))
				{
					Open(UIType.kCompetition);
					invoke(opened);
				}
			});
		});
	}

	/// <summary>
	/// With refresh set, the infinite tower data is fetched again before the screen opens.
	/// </summary>
	public void OpenInfiniteDungeonView(bool refresh)
	{
		if (refresh == false)
		{
			Open(UIType.kInfiniteDungeon);
			return;
		}

		TMonoSingleton<UserManager>.Instance.RequestBattleInfiniteData((string error) =>
		{
			if (string.IsNullOrEmpty(error))
			{
				Open(UIType.kInfiniteDungeon);
			}
		});
	}

	public void OpenPvPMainView()
	{
		Open(UIType.kPvPMain);
	}

	/// <summary>
	/// Asks the server for an opponent, then opens the ready screen that shows it; a refusal is
	/// shown by the scene's error receiver (NetworkManager hands it on).
	/// </summary>
	public void OpenPvPReadyView()
	{
		TMonoSingleton<UserManager>.Instance.RequestPvPMatch((string error) =>
		{
			if (string.IsNullOrEmpty(error))
			{
				Open(UIType.kPvPReady);
			}
		});
	}

	public void OpenPvPRankingView()
	{
		Open(UIType.kPvPRank);
	}

	/// <summary>
	/// Opens the day-of-week dungeon on today's symbols (in the game's clock) and its first open tab.
	/// </summary>
	public UIDayOfWeekDungeonView OpenDayOfWeekView()
	{
		DayOfWeek dayOfWeek = DateTime.UtcNow.AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset).DayOfWeek;

		UIDayOfWeekDungeonView ui = Open(UIType.kDayOfWeekDungeon) as UIDayOfWeekDungeonView;
		ui.SetView(dayOfWeek, TMonoSingleton<DungeonManager>.Instance.GetOpenedSymbolDict(dayOfWeek));
		ui.SetDefaultTab();
		return ui;
	}

	/// <summary>
	/// Opens the raid on the stage after the last one this user cleared in it.
	/// </summary>
	public void OpenFieldRaidView(BattleFieldRaidInfo info)
	{
		BattleFieldRaidData data = TMonoSingleton<LogicDataManager>.Instance.BattleFieldRaidDataStorage.BattleFieldRaidDataDict[(int)info.raidId];
		List<DungeonClearInfo> clearInfos = TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos.FindAll((DungeonClearInfo clearInfo) =>
		{
			return clearInfo.playType == (uint)PlayType.kFieldRaid && clearInfo.chapter == info.raidId;
		});

		UIFieldRaidView ui = GetUI(UIType.kFieldRaid) as UIFieldRaidView;
		ui.SetFieldRaidData(info, data, TMonoSingleton<DungeonManager>.Instance.GetLastClearedStageNumber(clearInfos));
		Open(UIType.kFieldRaid);
		ui.DrawBossMonsterUIs();
	}

	/// <summary>
	/// Fetches the helpers offered for the play type, then opens the friend card choice;
	/// joinButtonClicked runs when the player joins from it.
	/// </summary>
	public void OpenSelectFriendView(PlayType playType, Action joinButtonClicked)
	{
		TMonoSingleton<DungeonManager>.Instance.RequestDungeonHelper(false, playType, (string error) =>
		{
			if (string.IsNullOrEmpty(error) == false)
			{
				return;
			}

			UIFriendCardView ui = GetUI(UIType.kSelectFriendCard) as UIFriendCardView;
			ui.SetCurrentPlayType(playType);
			ui.SetJoinDungeonButtonClickedEvent(joinButtonClicked);
			Open(UIType.kSelectFriendCard);
		});
	}

	public void OpenOtherMonsterCardInformationView(ClientMonsterCard monsterCard)
	{
		UIOtherMonsterCardInformationView ui = GetUI(UIType.kOtherMonsterCardInformation) as UIOtherMonsterCardInformationView;
		ui.SetMonsterCard(monsterCard);
		Open(UIType.kOtherMonsterCardInformation);
	}

	#endregion

	private UIHistory getCurrentHistory()
	{
		return m_histories.Count == 0 ? null : m_histories[m_histories.Count - 1];
	}

	private void sendDisplayedEvent(UIType type)
	{
		if (UIDisplayedEvent != null)
		{
			UIDisplayedEvent(type);
		}
	}

	/// <summary>
	/// The screen is shown again; one that was hidden, or below a screen that closed, is redrawn
	/// through Display with the type it keeps (as the inventory re-tabs and refreshes).
	/// </summary>
	private void showAgain(UIHistory history, bool redraw = false)
	{
		if (history.isHidden || redraw)
		{
			history.isHidden = false;
			history.ui.Display(history.screenType);
		}
		sendDisplayedEvent(history.ui.GetUIType());
	}

	/// <summary>
	/// Closes the screens from the top down to index keepCount.
	/// </summary>
	private void closeHistories(int keepCount)
	{
		m_isClearingHistories = true;
		for (int i = m_histories.Count - 1; i >= keepCount; --i)
		{
			UIBase ui = m_histories[i].ui;
			m_histories.RemoveAt(i);
			if (ui != null && ui.IsActive())
			{
				ui.Close();
			}
		}
		m_isClearingHistories = false;
	}

	/// <summary>
	/// A screen closed itself: screens no longer shown (and not hidden by Open) leave the history,
	/// and the new top is shown again, redrawn when the screen above it closed.
	/// </summary>
	private void uiClosed()
	{
		if (m_isClearingHistories)
		{
			return;
		}

		UIHistory top = getCurrentHistory();
		m_histories.RemoveAll((UIHistory history) => history.ui == null || (history.isHidden == false && history.ui.IsActive() == false));

		UIHistory current = getCurrentHistory();
		if (current != null)
		{
			showAgain(current, current != top);
		}
	}

	private void onBackPressed()
	{
		if (m_popupController.CheckShoudCloseAPopupAndClose())
		{
			return;
		}

		UIBase current = GetCurrentUI();
		if (current != null)
		{
			current.OnBackPressed();
		}
	}

	private void chatReceived(ChatEntity entity)
	{
		if (entity.chatType != ChatType.kNotice)
		{
			m_chatList.Add(entity);
		}
	}

	private static void invoke(Action action)
	{
		if (action != null)
		{
			action();
		}
	}
}
