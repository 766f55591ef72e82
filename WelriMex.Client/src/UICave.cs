/*
 * A Unity screen that lists a user's explorations in three tabs, one per time type 1 to 3, which
 * is the active tab index plus one. Every tab change runs RefreshMainView. It reads the user's
 * ExploreBag, lights a marker on each tab that has a finished run, drops stale entries and fills a
 * pool of reusable cells sized from the static ExploreData. Cell buttons open the detail,
 * complete-now or reward sub-views. Server requests go through ExploreBag, and their callbacks
 * call RefreshMainView again so the list matches the new state.
 */
using WelriMex.Logic;
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UICave : UIBase 
{
	/// <summary>
	/// The values follow tab index order, so Training sits at index 2 and maps to time type 3,
	/// which refreshMainView treats as training.
	/// </summary>
	public enum TabType
	{
		Short,
		Long,
		Training,
		Count
	}
		
	[SerializeField] private TabView m_tabView;
	[SerializeField] private ScrollRect m_scrollRect;
	[SerializeField] private GameObject m_objectExplorationCellPrefab;
	/// <summary>
	/// Entries 0, 1 and 2 are the markers for time types 1, 2 and 3, so the list must hold at least
	/// three images.
	/// </summary>
	[SerializeField] private List<Image> m_imageNewList;
	/// <summary>
	/// Pooled cells shared by all tabs. The shown code only adds to this list and never removes
	/// from it, so it holds as many cells as the largest tab has needed so far.
	/// </summary>
	private List<UIExplorationCell> m_cells = new List<UIExplorationCell>();
	/// <summary>
	/// A lazy cache filled by ExploreDataDict on first read. Nothing here clears it, so later
	/// changes to the static storage are not picked up.
	/// </summary>
	private Dictionary<int, List<ExploreData>> m_exploreDataDict;
	[SerializeField] private UIJoinDungeonViewItemDescription m_description;
	[SerializeField] private UIExplorationDetailView m_detailView;
	[SerializeField] private UIExplorationEditDeckView m_editDeckView;
	[SerializeField] private UIExplorationCompleteNowView m_completeNowView;
	[SerializeField] private UIExplorationClearRewardView m_clearRewardView;
	[SerializeField] private UITrainingClearRewardView m_trainingClearRewardView;
	[SerializeField] private Text m_textExplorationTicket;
	[SerializeField] private Text m_textExplorationTicketShadow;
	[SerializeField] private UIExplorationResetTicketCountView m_resetTicketCountView;

	public override void Initialize() 
	{
		m_isInitialized = true;
		m_detailView.SetStartAnimationDoneEvent(detailViewClose);
		m_editDeckView.Initailize();
		// Subscribing before m_tabView.Initialize means that if that call raises a tab change,
		// tabChanged already receives it.
		m_tabView.TabChanged += new Action<int, bool>(tabChanged);
		m_tabView.Initialize(true);
	}

	public override void Dispose() 
	{
		// Removing a new delegate instance works because delegates compare equal when their target
		// and method match.
		m_tabView.TabChanged -= new Action<int, bool>(tabChanged);
	}
	
	public void Tab(int tabIndex)
	{
		m_tabView.Tab(tabIndex);
	}
	
	/// <summary>
	/// The refresh flag is ignored, so every tab change reloads the list.
	/// </summary>
	private void tabChanged(int tabIndex, bool refresh)
	{
		RefreshMainView();
	}

	public override void Open() 
	{
		checkInitialize();
		gameObject.SetActive(true);
	}

	public override void Display(int type = 0) 
	{
		base.Display(type);
	}

	/// <summary>
	/// Each branch closes one overlay and returns true, so one back press closes one view. Overlays
	/// are checked in this fixed order, and only when none is open does the press fall through to
	/// the base class.
	/// </summary>
	public override bool OnBackPressed() 
	{
		if (m_detailView.gameObject.activeSelf) 
		{
			detailViewClose();
			return true;
		}
		
		if (m_editDeckView.gameObject.activeSelf)
		{
			editDeckViewClose();
			return true;
		}

		if (m_completeNowView.gameObject.activeSelf)
		{
			completeNowViewClose();
			return true;
		}
		
		if (m_clearRewardView.gameObject.activeSelf)
		{
			clearRewardViewClose();
			return true;
		}
		
		if (m_trainingClearRewardView.gameObject.activeSelf)
		{
			trainingclearRewardViewClose();
			return true;
		}
		
		if (m_resetTicketCountView.gameObject.activeSelf)
		{
			m_resetTicketCountView.Display(false);
			return true;
		}

		return base.OnBackPressed();
	}
	
	public override void Close() 
	{
		gameObject.SetActive(false);
		SendClosedEvent();
	}

	public override UIType GetUIType() 
	{
		return UIType.kCave;
	}
	
	public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        Close();
    }

	/// <summary>
	/// Groups the static exploration entries by time_type. For example, entries with time types 1,
	/// 1 and 3 become {1: [a, b], 3: [c]}, and each list keeps the storage's enumeration order. A
	/// time type with no entries gets no key, so indexing it later throws.
	/// </summary>
	public Dictionary<int, List<ExploreData>> ExploreDataDict
	{
		get
		{
			if (m_exploreDataDict == null)
			{
				m_exploreDataDict = new Dictionary<int, List<ExploreData>>();

				foreach (KeyValuePair<int, ExploreData> exploreDataKeyValuePair in TMonoSingleton<LogicDataManager>.Instance.ExploreDataStorage.ExploreDataDict)
				{
					if (m_exploreDataDict.ContainsKey(exploreDataKeyValuePair.Value.time_type))
					{
						m_exploreDataDict[exploreDataKeyValuePair.Value.time_type].Add(exploreDataKeyValuePair.Value);
					}
					else
					{
						m_exploreDataDict.Add(exploreDataKeyValuePair.Value.time_type, new List<ExploreData>());
						m_exploreDataDict[exploreDataKeyValuePair.Value.time_type].Add(exploreDataKeyValuePair.Value);
					}
				}
			}
			
			return m_exploreDataDict;
		}
	}

	public void RefreshMainView()
	{
		// Tab indexes 0 to 2 become time type ids 1 to 3.
		int timeTypeId = m_tabView.CurrentActiveTabIndex + 1;
		DateTime time = DateTime.UtcNow;
		
		List<ClientExploration> explorations = TMonoSingleton<UserManager>.Instance.ExploreBag.GetExploreListTimeTypeAt(1);
		List<ClientExploration> explorations2 = TMonoSingleton<UserManager>.Instance.ExploreBag.GetExploreListTimeTypeAt(2);
		List<ClientExploration> explorations3 = TMonoSingleton<UserManager>.Instance.ExploreBag.GetExploreListTimeTypeAt(3);

		// All three markers are updated on every refresh, not just the active tab's. isNew lights
		// a marker when an in-progress run has passed its expireTime.
		m_imageNewList[0].enabled = isNew(explorations);
		m_imageNewList[1].enabled = isNew(explorations2);
		m_imageNewList[2].enabled = isNew(explorations3);

		List<ClientExploration> explorations4 = timeTypeId == 1 ? explorations : timeTypeId == 2 ? explorations2 : explorations3;
		// removeExplorations is used only for its count. A run is stale when it is not in progress
		// and its expireTime is before the instant captured above.
		List<ClientExploration> removeExplorations = explorations4.FindAll((ClientExploration exploration) => { return exploration.state != ExploreState.kInProgress && time > exploration.expireTime; });
		
		if (removeExplorations.Count > 0)
		{
			// The list is drawn at once from local data. The request then reloads the same
			// timeTypeId, captured by the closure, and draws again. The callback ignores its error
			// string and redraws in any case.
			refreshMainView(explorations4);
			
			TMonoSingleton<UserManager>.Instance.ExploreBag.RequestExploreData((string error) => 
			{
				explorations4 = TMonoSingleton<UserManager>.Instance.ExploreBag.GetExploreListTimeTypeAt(timeTypeId);
				refreshMainView(explorations4);
			});
		}
		else
		{
			refreshMainView(explorations4);
		}
	}
	
	/// <summary>
	/// Returns true at the first in-progress run whose expireTime has passed. An empty list gives
	/// false.
	/// </summary>
	private bool isNew(List<ClientExploration> explorations)
	{
		foreach (ClientExploration exploration in explorations)
		{
			if (exploration.state == ExploreState.kInProgress && DateTime.UtcNow >= exploration.expireTime)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Works on the list object it is given: it removes stale runs from it and sorts it in place by
	/// dataId ascending. It then makes sure there are enough cells and binds them.
	/// </summary>
	private void refreshMainView(List<ClientExploration> explorations)
	{
		int timeTypeId = m_tabView.CurrentActiveTabIndex + 1;
		bool isTraining = timeTypeId == 3;
		DateTime time = DateTime.UtcNow;
		
		// time is read once so that every element is tested against the same instant.
		explorations.RemoveAll((ClientExploration exploration) => { return exploration.state != ExploreState.kInProgress && time > exploration.expireTime; });
		explorations.Sort((ClientExploration exploration1, ClientExploration exploration2) => { return exploration1.info.dataId.CompareTo(exploration2.info.dataId);});
		
		// The cell count comes from the static entries for this tab, not from the user's runs, so
		// locked slots also get cells.
		generateExplorationCell(ExploreDataDict[timeTypeId].Count);
		updateScrollView(ExploreDataDict[timeTypeId], explorations, isTraining);
	}
	
	private void generateExplorationCell(int requireCount)
	{
		// requireCount becomes the shortfall. For example, 5 needed with 3 existing adds 2 cells,
		// and a zero or negative shortfall adds none.
		requireCount = requireCount - m_cells.Count;

		for (int i = 0; i < requireCount; ++i)
		{
			UIExplorationCell cell = InstantiationHelper.Instantiate<UIExplorationCell>(m_objectExplorationCellPrefab, m_scrollRect.content, false);
			// Button handlers are wired once, when the cell is created. Reused cells keep them.
			cell.SetButtonEvents(onSelectStartExploration, onSelectGetRewards, onSelectCompleteNow);

			m_cells.Add(cell);
		}
	}
	
	private void onSelectStartExploration(ClientExploration exploration)
	{
		m_detailView.setExploration(exploration);
		m_detailView.Display(true);
	}
	
	/// <summary>
	/// The reward view gets its exploration before the request is sent. On an error the callback
	/// returns without refreshing or showing anything. On success, training runs also receive the
	/// experience gained, which the view then animates.
	/// </summary>
	private void onSelectGetRewards(ClientExploration exploration)
	{
		bool isTraining = (exploration.isTraining);
		
		if (isTraining)
		{
			m_trainingClearRewardView.SetExploration(exploration);
			
			TMonoSingleton<UserManager>.Instance.ExploreBag.RequestFinishExploration(exploration, false, (string error, int exp) =>
			{
				if (!string.IsNullOrEmpty(error))
					return;
				RefreshMainView();
				m_trainingClearRewardView.Display(true);
				m_trainingClearRewardView.IncreaseExp(exp);
			});
		}
		else
		{
			m_clearRewardView.SetExploration(exploration);
			
			TMonoSingleton<UserManager>.Instance.ExploreBag.RequestFinishExploration(exploration, false, (string error) =>
			{
				if (!string.IsNullOrEmpty(error))
					return;
				RefreshMainView();
				m_clearRewardView.Display(true);
			});
		}
	}
	
	private void onSelectCompleteNow(ClientExploration exploration)
	{
		m_completeNowView.SetExploration(exploration);
		m_completeNowView.Display(true);
	}

	/// <summary>
	/// A cell at index i binds the i-th run if there is one. Otherwise it is shown locked with the
	/// open_level of the i-th static entry, and past both counts it is hidden. For example, 3 runs,
	/// 5 entries and 7 cells give cells 0 to 2 active, cells 3 and 4 locked, and cells 5 and 6
	/// hidden.
	/// </summary>
	private void updateScrollView(List<ExploreData> exploreDataList, List<ClientExploration> explorations, bool isTraining)
	{
		for (int i = 0; i < m_cells.Count; ++i)
		{
			if (i < explorations.Count)
			{
				m_cells[i].SetExploration(i, explorations[i], m_description);
				m_cells[i].EnableCell(true, string.Empty);
			}
			else if (i < exploreDataList.Count)
			{
				m_cells[i].EnableCell(false, string.Format("Lv.{0} {1}", exploreDataList[i].open_level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_require")));
			}

			// IsTraining is set on hidden cells as well, so pooled cells never carry a stale flag
			// into another tab.
			m_cells[i].IsTraining = isTraining;
			m_cells[i].Display(i < explorations.Count || i < exploreDataList.Count);
		}
	}
	
	public void OnClickDetailViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		detailViewClose();
	}
	
	private void detailViewClose()
	{
		// Clears the temporary card picks, so closing the detail view throws away equips that were
		// never started. Initialize also registers this method as the start-animation-done event.
		ClientExploration exploration = m_detailView.GetExploration();
		exploration.ResetTempEquippedMonsterCards();
		m_detailView.Display(false);
	}
	
	public void OnClickAutoEquipButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		AutoEquipRoutine(m_detailView.GetExploration());
	}
	
	/// <summary>
	/// Fills each member slot whose symbol is nonzero. A candidate must match the symbol, have at
	/// least the required grade, have ExploreId 0 and not already be chosen for another slot. Slot
	/// keys are 1-based and index a four-element array, so keys must run from 1 to 4.
	/// </summary>
	private void AutoEquipRoutine(ClientExploration exploration)
	{
		ClientMonsterCard[] clientMonsterCards = new ClientMonsterCard[4];
		List<ulong> usedMonsterCardIds = new List<ulong>();
		bool isFailed = false;

		foreach (KeyValuePair<int, Tuple<int, int>> kv in exploration.questData.member)
		{
			int index = kv.Key - 1;
			
		    if (kv.Value.Item1 != 0)
		    {
			    List<ClientMonsterCard> cards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.FindAll((ClientMonsterCard card) => 
						{ return card.Data.symbol == kv.Value.Item1 && card.Grade >= kv.Value.Item2 && card.ExploreId == 0 && !usedMonsterCardIds.Contains(card.UniqueId); });

				if (cards.Count > 0)
				{
					// Sorts by grade and then level, both ascending, so the weakest qualifying
					// card is taken. For example, with grade 2 required and cards (grade 2, level
					// 5), (grade 2, level 3) and (grade 4, level 1), the card with grade 2 and
					// level 3 is picked.
					cards.Sort((ClientMonsterCard card1, ClientMonsterCard card2) =>
					{
						if (card1.Grade == card2.Grade)
							return card1.Level.CompareTo(card2.Level);
						
						return card1.Grade.CompareTo(card2.Grade);
					});
					
					clientMonsterCards[index] = cards[0];
					usedMonsterCardIds.Add(cards[0].UniqueId);
				}
				else
				{
					isFailed = true;
				}
			}
		}

		// The whole array is replaced, partial results included. Slots with no match or a zero
		// symbol stay null, and earlier manual picks are discarded.
		exploration.tempEquippedMonsterCards = clientMonsterCards;

		if (isFailed)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_explorationautoequipfailed"));
		}
		
		m_detailView.setExploration(exploration);
	}
	
	public void OnClickDisplayEditDeckViewButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_detailView.Display(false);
		
		m_editDeckView.SetExploration(m_detailView.GetExploration());
        m_editDeckView.Display(true);
	}
	
	public void OnClickStartExplorationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		ClientExploration exploration = m_detailView.GetExploration();
		int correctCardCount = 0;

		// Only non-null slots count. Starting is refused when fewer than member_num cards are set.
		for (int i = 0; i < exploration.tempEquippedMonsterCards.Length; ++i)
		{
			if (exploration.tempEquippedMonsterCards[i] != null)
			{
				correctCardCount++;
			}
		}
		
		if (correctCardCount < exploration.questData.member_num)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_startexplorefaileddescription1"));
			return;
		}

		if (exploration.isTraining)
		{
			int requiredGold = exploration.questData.required_gold;

			if (TMonoSingleton<UserManager>.Instance.IsEnoughGold(requiredGold) == false)
			{
				PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
				// Button index 1 opens the currency shop on tab 3 for gold. The complete-now flow
				// uses tab 2 for cash.
				popupViewDelegate.ButtonClicked += (int index) => 
				{
					if (index == 1)
					{
						UIShopCurrency currency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
						currency.OnTab(3);
					}
				};
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate, null, false);
				return;
			}
			else
			{
				// The callback ignores the error string, so the list refreshes and the start
				// animation plays even when the request fails.
				TMonoSingleton<UserManager>.Instance.ExploreBag.RequestStartExploration(m_detailView.GetExploration(), (string error) =>
				{
					RefreshMainView();
					m_detailView.PlayStartAnimation();
				});	
			}
		}
		else
		{
			TMonoSingleton<UserManager>.Instance.ExploreBag.RequestStartExploration(m_detailView.GetExploration(), (string error) =>
			{
				RefreshMainView();
				m_detailView.PlayStartAnimation();
			});
		}
	}
	
	public void OnClickEditDeckViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		editDeckViewClose();
	}
	
	private void editDeckViewClose()
	{
		m_editDeckView.Display(false);
		
		m_detailView.setExploration(m_editDeckView.GetExploration());
		m_detailView.Display(true);
	}
	
	/// <summary>
	/// Behaves the same as editDeckViewClose: the edit view's exploration, with any deck changes,
	/// is handed back to the detail view.
	/// </summary>
	public void OnClickEditDeckViewOkayButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_editDeckView.Display(false);
		
		m_detailView.setExploration(m_editDeckView.GetExploration());
		m_detailView.Display(true);
	}
	
	public void OnClickCompleteNowViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		completeNowViewClose();
	}
	
	private void completeNowViewClose()
	{
		m_completeNowView.Display(false);
	}

	public void OnClickCompleteNowButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		ClientExploration exploration = m_completeNowView.GetExploration();
		
		// priceInMinute is the number of seconds bought by one unit of cash. For example, a cost
		// of 1 gives 60 seconds, and 150 seconds left gives 150 / 60 = 2, rounded up to 3 because
		// of the 30-second remainder.
		int priceInMinute = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.explore_complete_cost * 60;
		double totalSeconds = (exploration.expireTime - DateTime.UtcNow).TotalSeconds;
		int price = (int)(totalSeconds / priceInMinute);
		
		// The round-up applies only while time remains. An expired run gets no extra unit.
		if (totalSeconds > 0 && totalSeconds % priceInMinute > 0)
		{
			price++;
		}
		
		if (TMonoSingleton<UserManager>.Instance.IsEnoughCash(price) == true)
		{
			if (exploration.isTraining)
			{
				m_trainingClearRewardView.SetExploration(exploration);
				
				TMonoSingleton<UserManager>.Instance.ExploreBag.RequestFinishExploration(exploration, true, (string error, int exp) =>
				{
					if (!string.IsNullOrEmpty(error))
						return;
					// Cash is taken only from the local balance, only after a successful response,
					// and uses the price captured at click time, not a recomputed one.
					TMonoSingleton<UserManager>.Instance.Cash -= price;
					RefreshMainView();
					m_completeNowView.Display(false);
					m_trainingClearRewardView.Display(true);
					m_trainingClearRewardView.IncreaseExp(exp);
				});
			}
			else
			{
				m_clearRewardView.SetExploration(exploration);
				
				TMonoSingleton<UserManager>.Instance.ExploreBag.RequestFinishExploration(exploration, true, (string error) =>
				{
					if (!string.IsNullOrEmpty(error))
						return;
					TMonoSingleton<UserManager>.Instance.Cash -= price;
					RefreshMainView();
					m_completeNowView.Display(false);
					m_clearRewardView.Display(true);
				});
			}
		}
		else
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += (int index) => 
			{
				if (index == 1)
				{
					UIShopCurrency currency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					currency.OnTab(2);
				}
			};
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash"), true, popupViewDelegate, null, false);
		}
	}
	
	public void OnClickClearRewardViewOkayButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		clearRewardViewClose();
	}
	
	/// <summary>
	/// Refreshes after closing so the claimed run disappears from the list.
	/// </summary>
	private void clearRewardViewClose()
	{
		m_clearRewardView.Display(false);
		RefreshMainView();
	}
	
	public void OnClickTrainingClearRewardViewOkayButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		trainingclearRewardViewClose();
	}
	
	private void trainingclearRewardViewClose()
	{
		m_trainingClearRewardView.Display(false);
		RefreshMainView();
	}
	
	private void setRemainingExplorationTicket(int current, int total)
	{
		string explorationString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_numberofexploration");
		// Both texts get the same values, but only the main text carries the color tag. The shadow
		// keeps plain text so the colored count is not drawn twice.
		m_textExplorationTicket.text = string.Format("{0}(<color=#FFB702>{1}</color>/{2})", explorationString, current, total);
		m_textExplorationTicketShadow.text = string.Format("{0}({1}/{2})", explorationString, current, total);
	}

	public void OnClickPurchaseExplorationTicketButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		// The format string receives the cash currency name as {0} and the price as {1}. The same
		// price is passed separately to the view.
		int price = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.explore_try_count_cost;
		
		m_resetTicketCountView.SetView(
			string.Format(
				TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_overnumberofexplorationdescription"),
				CommonDCUILogic.GetCurrencyName((int)RewardType.kCash),
				price),
			price);
		m_resetTicketCountView.Display(true);
	}
	
	public void OnClickResetExplorationTicketViewResetButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_resetTicketCountView.Display(false);
	}
	
	public void OnClickResetExplorationTicketViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_resetTicketCountView.Display(false);
	}
}
