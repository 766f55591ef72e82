/*
 * Runs the weekly dungeon window. A tab view picks the easy or hard chapter, and two child views
 * show the stage list and the join panel, with ChangeScreen showing only the view that matches the
 * screen type. Initialize loads the stage list's clear data, restores the last chapter tab from a
 * per-user PlayerPrefs key, and hooks tab changes into tabChanged, which passes the tab index plus
 * one to the stage list's SetType. Picking a stage stores its index and fills the join panel. The
 * next button checks energy and the join panel's deck rules before asking DungeonManager to enter
 * the chosen week, chapter and stage.
 */
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;
using UnityEngine.UI;

public class UIWeekDungeon : UIBase
{
	public enum ScreenType
	{
		Main,
		Join,
		Count,
	}

	/// <summary>
	/// Tab index of the chosen chapter: 0 enters the easy chapter and any other value enters the
	/// hard one.
	/// </summary>
	int m_currentSelectChapter = 0;
	/// <summary>
	/// Stage number accepted by GetJoinIndex, passed unchanged to EnterWeekDungeon.
	/// </summary>
	int m_currentSelectStage = 0;

	[SerializeField]
	UIWeekDungeonMainView m_weekDungeonMainView;
	[SerializeField]
	UIWeekDungeonJoinView m_weekDungeonJoinView;

	/// <summary>
	/// Close reads this to step back from Join to Main before it hides the window; Display reads it
	/// to re-show the same screen.
	/// </summary>
	ScreenType m_currentScreenType = ScreenType.Main;

	[SerializeField]
	TabView m_tabView;

	public override void Close()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Any screen past Main steps back to the stage list instead of closing.
		if (m_currentScreenType > ScreenType.Main)
		{
			ChangeScreen(ScreenType.Main);
			return;
		}

		m_tabView.Tab(m_tabView.CurrentActiveTabIndex);

		gameObject.SetActive(false);
		SendClosedEvent();
	}

	public override void Dispose()
	{
		// Removes the handler added in Initialize, so the tab view stops calling into this window.
		m_tabView.TabChanged -= tabChanged;
	}

	public override UIType GetUIType()
	{
		return UIType.kWeekDungeon;
	}

	public override void Initialize()
	{
		m_isInitialized = true;

		m_tabView.Initialize(true);
		m_tabView.TabChanged += tabChanged;

		// Clear data must load before the tab is selected, because tabChanged calls GetJoinHard
		// and SetType, which read the records and chapter data that LoadData caches.
		m_weekDungeonMainView.LoadData();

		// After a week deck reset, the saved chapter is forced back to 0 (easy), and the flag is
		// cleared so the alert shows only once.
		if (UIManager.Instance.isResetWeekDeck)
		{
			UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_weekdeckreset"));
			PlayerPrefs.SetInt(string.Format("{0}_lastselectedweekchapternumber", UserManager.Instance.UserProperty.uid), 0);
			UIManager.Instance.isResetWeekDeck = false;
		}

		// The key starts with the user's uid, so each account keeps its own last chapter; GetInt
		// returns 0 when nothing was saved.
		m_currentSelectChapter = PlayerPrefs.GetInt(string.Format("{0}_lastselectedweekchapternumber", UserManager.Instance.UserProperty.uid));
		m_tabView.Tab(m_currentSelectChapter);
	}

	/// <summary>
	/// A non-refresh change saves and shows the new tab; a refresh re-shows the stored chapter.
	/// changeView adds 1 to map tab indexes onto TabType, so tab 0 becomes SetType(1) (Easy) and
	/// tab 1 becomes SetType(2) (Hard).
	/// </summary>
	void tabChanged(int tabIndex, bool isRefresh)
	{
		if (!isRefresh)
		{
			// A user-driven change to the hard tab is refused until easy stage 5 is cleared; the
			// forced Tab(0) re-enters here and is let through.
			if (tabIndex != 0 && !m_weekDungeonMainView.GetJoinHard())
			{
				UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_weekgradeopen"));
				PlayerPrefs.SetInt(string.Format("{0}_lastselectedweekchapternumber", UserManager.Instance.UserProperty.uid), 0);
				m_tabView.Tab(0);
				return;
			}

			m_currentSelectChapter = tabIndex;

			PlayerPrefs.SetInt(string.Format("{0}_lastselectedweekchapternumber", UserManager.Instance.UserProperty.uid), m_currentSelectChapter);

			changeView(m_currentSelectChapter + 1);
		}
		else
		{
			changeView(m_currentSelectChapter + 1);
		}
	}

	public override void Open()
	{
		checkInitialize();

		// Open always lands on the stage list, while Display keeps whichever screen was last
		// current.
		ChangeScreen(ScreenType.Main);
	}

	public override void Display(int type = 0)
	{
		// Deck number 11 is saved before showing; the join panel also draws its slots from deck
		// 11.
		UserMonsterCardBag.SaveUserDeckNumber(11);
		base.Display(type);

		// Re-showing a view reloads it: the stage list reruns LoadData and the join panel reruns
		// SetData.
		ChangeScreen(m_currentScreenType);
	}

	public override bool OnBackPressed()
	{
		return base.OnBackPressed();
	}

	/// <summary>
	/// index is the stage number as GetJoinIndex counts it (1 for the first stage).
	/// </summary>
	public void OnClickWeekDungeonMainViewJoinButton(int index)
	{
		string errorMessage = string.Empty;
		// On refusal, errorMessage holds the text that GetJoinIndex picked: a locked stage, or the
		// hard tab not yet open.
		if (!m_weekDungeonMainView.GetJoinIndex(index, out errorMessage))
		{
			UIDescriptionText.Instance.AddMessage(errorMessage);
			return;
		}

		m_currentSelectStage = index;

		// GetTabType returns the TabType value (1 easy, 2 hard), which the join panel casts back.
		m_weekDungeonJoinView.SetData(index, m_weekDungeonMainView.GetTabType());

		ChangeScreen(ScreenType.Join);
	}

	public void OnClickPurchaseJoinTicketButton()
	{
		// Extra entries are offered only when the VIP level has this benefit with a positive
		// value; otherwise a popup names the daily reset time instead.
		VipBenefitInfo vipBenefitInfo = UserManager.Instance.VipBag.GetBenefitInfo(VipBenefitType.kWeekDungeon);

		if (vipBenefitInfo != null && vipBenefitInfo.value > 0)
		{
			PopupViewDelegate popupDelegate = new PopupViewDelegate();

			popupDelegate.ButtonClicked += (index) =>
			{
				// Only popup button index 1 goes on to the purchase.
				if (index == 1)
				{
					// Cash is checked locally against the cost at benefitData[3] for the user's
					// VIP level before any request is sent.
					if (UserManager.Instance.IsEnoughCash(LogicDataManager.Instance.VipDataStorage.VipDataDict[UserManager.Instance.VIP].benefitData[3].benefit_cost))
					{
						UserManager.Instance.VipBag.RequestUseVipBenefit(VipBenefitType.kWeekDungeon, (error) =>
						{
							// An empty error means success. The client then mirrors the change: it
							// deducts the cost, adds one energy and refreshes both counters and
							// the buy button. For example, 0/3 becomes 1/3.
							if (string.IsNullOrEmpty(error))
							{
								UserManager.Instance.Cash -= LogicDataManager.Instance.VipDataStorage.VipDataDict[UserManager.Instance.VIP].benefitData[3].benefit_cost;
								UserManager.Instance.UserProperty.battleWeekEnergy = UserManager.Instance.UserProperty.battleWeekEnergy + 1;
								m_weekDungeonMainView.SetTryChance(UserManager.Instance.UserProperty.battleWeekEnergy, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.battleweek_energy_max);
								m_weekDungeonMainView.SetPurchaseJoinTicketButton();
								m_weekDungeonJoinView.SetTryChance(UserManager.Instance.UserProperty.battleWeekEnergy, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.battleweek_energy_max);
							}
						});
					}
					else
					{
						PopupViewDelegate notEnoughDelegate = new PopupViewDelegate();

						notEnoughDelegate.ButtonClicked += (nIndex) =>
						{
							if (nIndex == 1)
							{
								// Button 1 of the not-enough-cash popup opens the currency shop on
								// its tab 2.
								UIShopCurrency ui = UIManager.Instance.Open(UIType.kCurrency) as UIShopCurrency;
								ui.OnTab(2);
							}
						};

						UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughcash"), true, notEnoughDelegate);
					}
				}
			};

			string description = string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_purchaseinfinitedungeonticketbody"), LogicDataManager.Instance.StringBagStorage.GetString("static_battleweektitle"), vipBenefitInfo.value);

			string detail = LogicDataManager.Instance.StringBagStorage.GetString("message_purchaseticketpopupdescription");

			UIManager.Instance.PopupController.DisplayPurchaseTicketPopup(description, detail, CurrencyType.kCash, LogicDataManager.Instance.VipDataStorage.VipDataDict[UserManager.Instance.VIP].benefitData[3].benefit_cost, popupDelegate);
		}
		else
		{
			string title = string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupbody"), LogicDataManager.Instance.StringBagStorage.GetString("static_battleweektitle"));

			string body = string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupdescription"), LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.daily_reset_time);

			UIManager.Instance.PopupController.DisplayDoNotPurchaseTicketPopup(title, body);
		}
	}

	public void ChangeScreen(ScreenType screenType)
	{
		m_currentScreenType = screenType;

		// Each view is shown only when its type matches; Count matches neither.
		m_weekDungeonMainView.Display(screenType == ScreenType.Main);
		m_weekDungeonJoinView.Display(screenType == ScreenType.Join);
	}

	public void TabSelect(int tabIndex)
	{
		m_tabView.Tab(tabIndex);
	}

	void changeView(int tabIndex)
	{
		m_weekDungeonMainView.SetType(tabIndex);
	}

	public void OnClickJoinWeekDungeonNextButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// With no energy left, the purchase flow runs instead of entering.
		if (UserManager.Instance.UserProperty.battleWeekEnergy <= 0)
		{
			OnClickPurchaseJoinTicketButton();
			return;
		}

		if (m_weekDungeonJoinView.ProcessJoinDungeon())
		{
			UserManager.Instance.UserMonsterCardBag.RemoveCurrentFriendMonsterCard();

			uint weekEventID = UserManager.Instance.BattleWeekDataResult.weekId;
			// Tab 0 enters the easy chapter and any other tab enters the hard chapter.
			uint weekChapterID = m_currentSelectChapter == 0 ? UserManager.Instance.BattleWeekDataResult.easyChapter : UserManager.Instance.BattleWeekDataResult.hardChapter;
			uint weekStageIndex = (uint)m_currentSelectStage;
			DungeonManager.Instance.EnterWeekDungeon(weekEventID, weekChapterID, weekStageIndex);
		}
	}
}
