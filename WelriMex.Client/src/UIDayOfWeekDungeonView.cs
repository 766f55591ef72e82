/*
 * Drives the day-of-week dungeon screen, which has a main map view and a join view for one chosen
 * stage. Each tab button stands for a symbol numbered tab index plus one. SetView lays out the
 * buttons for open symbols and fills in the energy and weekday text. A tab change loads that
 * symbol's chapter name, background, icon positions and stage unlock state. Picking an enabled
 * stage icon stores its number, hands its data to the join view and switches to that view. The
 * join view's Next button either starts the ticket purchase flow when energy is zero, or opens
 * friend selection, whose callback enters the dungeon with the current tab's symbol and the stored
 * stage. ChangeScreen keeps UIManager's screen type and the visibility of the two views in step.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIDayOfWeekDungeonView : UIBase
{
	#region Variable
	
	public enum ScreenType {
		
		Main,
		JoinView,
		Count,
	}
	
	/// <summary>
	/// OnBackPressed relies on the enum order, so stepping back from JoinView lands on Main.
	/// </summary>
	private ScreenType m_currentScreenType;
	
	[SerializeField] private GameObject m_objectDayOfWeekMainView;
	
	/// <summary>
	/// A 1-based stage number, set by Selected and read by enterDayOfWeekDungeon.
	/// </summary>
	private int m_currentSelectedDayOfWeekStage;
	
	[SerializeField] private Text m_textEnergy;
	[SerializeField] private Text m_textEnergyShadow;
	[SerializeField] private Text m_textRemainingEnergyRefillTime;
	[SerializeField] private Text m_textDayOfWeek;
	[SerializeField] private Text m_textDayOfWeekShadow;
	[SerializeField] private TabView m_tabView;	
	[SerializeField] private List<RectTransform> m_rectListTabButton;
	/// <summary>
	/// X positions for the visible tab buttons, used one per open symbol, filled from left to
	/// right.
	/// </summary>
	[SerializeField] private float[] m_tabButtonPosX = { -206.0f, -69.0f, 69.0f, 206.0f };
	
	[SerializeField] private List<UIDungeonIcon> m_dungeonIcons;
	
	[SerializeField] private Text m_textMapName;
	[SerializeField] private Image m_mapBackgroundImage;
	
	[SerializeField] private GameObject m_objectPurchaseJoinTicketButton;
	
	[SerializeField] private UIJoinDayOfWeekDungeonView m_joinDayOfWeekDungeon;
	
	#endregion
	#region Function
	
	/// <summary>
	/// tabChanged is subscribed before the tab view is initialized, so the handler is attached from
	/// the start. Dispose removes the same handler.
	/// </summary>
	public override void Initialize()
	{
		m_isInitialized = true;
		
		InitializeDungeonIcons();
		
		m_tabView.TabChanged += tabChanged;
		m_tabView.Initialize (false);
	}
	
	public void InitializeDungeonIcons () {
	
		// Each icon gets its 0-based index. Stage numbers elsewhere are this index plus one.
		for (var i = 0; i < m_dungeonIcons.Count; i++) {
		
			m_dungeonIcons [i].Initialize (i);
		}
	}

	public override void Dispose()
	{
		m_tabView.TabChanged -= tabChanged;
	}

	public override void Open()
	{
		// checkInitialize comes from the base class and runs before the view is activated.
		checkInitialize();
		gameObject.SetActive (true);
	}

	public override void Close()
	{
		gameObject.SetActive (false);
		
		SendClosedEvent();
	}
	
	public override void Display(int type = 0) {
		
		base.Display(type);

		// The int type is cast straight to ScreenType, so 0 opens Main and 1 opens JoinView.
		ChangeScreen((ScreenType)type);
	}
	
	public override bool OnBackPressed()
	{
		if (m_currentScreenType != ScreenType.Main)
		{
			// Steps one enum value back, so JoinView returns to Main, and the back press is
			// reported as handled.
			ChangeScreen(m_currentScreenType - 1);
			
			return true;
		}
		
		return base.OnBackPressed();
	}

	public override UIType GetUIType ()
	{
		return UIType.kDayOfWeekDungeon;
	}
	
	public void ChangeScreen(ScreenType type) {
		
		m_currentScreenType = type;
		
		// The screen type is passed to UIManager as the same int that Display accepts.
		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType((int)type);
		
		displayDayOfWeekMainView (type == ScreenType.Main);
		
		displayJoinDayOfWeekDungeonView (type == ScreenType.JoinView);
	}
	
	private void displayDayOfWeekMainView(bool display) {
		
		// The main view is refreshed before it is activated, so the ticket button matches the
		// current energy when shown.
		if (display) {
			
			RefreshMainView ();
		}
		
		m_objectDayOfWeekMainView.SetActive(display);
	}
	
	public void RefreshMainView () {
		
		setPurchaseJoinTicketButton ();
	}
	
	private void tabChanged (int tabIndex, bool refresh) {
	
		// Tab index 0 maps to symbol 1, matching the 1-based keys of the day-of-week data.
		setMap (tabIndex + 1);
	}
	
	public void OnClickDayOfWeekViewCloseButton() {
	
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		Close();
	}
	
	private void setCurrentEnergy (int current, int total) {
	
		// The main text colors the current amount with a rich text tag, and the shadow text gets
		// the same numbers without it. Example: 3 of 5 shows 3/5 in both, with the 3 colored in
		// the first.
		m_textEnergy.text = string.Format ("<color=#08CCFF>{0}</color>/{1}", current, total);
		m_textEnergyShadow.text = string.Format ("{0}/{1}", current, total);
	}
	
	private void updateRemainingTime(long seconds) {
		
		// Zero shows nothing. Values above 3600 seconds use h:mm:ss, and anything else uses m:ss.
		// Example: 3725 gives 1:02:05, 3600 gives 60:00, and 95 gives 1:35.
		string remainingTimeString = 
			seconds == 0 ? string.Empty : 
				seconds > 3600 ? 
					string.Format("{0}:{1:00}:{2:00}", seconds / 3600, (seconds % 3600) / 60, seconds % 60) : 
					string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
		
		m_textRemainingEnergyRefillTime.text = remainingTimeString;
	}
	
	private void setDayOfWeek(DayOfWeek dayOfWeek) {
		
		string dayString = getDayOfWeekString (dayOfWeek);
		
		m_textDayOfWeek.text = dayString;
		m_textDayOfWeekShadow.text = dayString;
	}
	
	private string getDayOfWeekString (DayOfWeek dayOfWeek) {
		
		var returnString = string.Empty;
				
		// Each of the seven days maps to its own string key. The empty default remains only for a
		// value outside them.
		switch (dayOfWeek) {
			
			case DayOfWeek.Monday:
				returnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_monday");
				break;
			case DayOfWeek.Tuesday:
				returnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_tuesday");
				break;
			case DayOfWeek.Wednesday:
				returnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_wednesday");
				break;
			case DayOfWeek.Thursday:
				returnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_thursday");
				break;
			case DayOfWeek.Friday:
				returnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_friday");
				break;
			case DayOfWeek.Saturday:
				returnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_saturday");
				break;
			case DayOfWeek.Sunday:
				returnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_sunday");
				break;
		}		
		
		return returnString;
	}
	
    public void SetView(DayOfWeek dayOfWeek, Dictionary<int, bool> openedSymbolDict)	{
		
		setCurrentEnergy (TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.dayofweek_energy_max);
        setDayOfWeek(dayOfWeek);

        // 오픈된 심볼에 대한 탭버튼 배치 조정.
        setTabButtonRectTransform(openedSymbolDict);
	}
	
	// 오픈된 심볼에 대해서만 유저가 탭버튼을 조절 할 수 있도록.
    private void setTabButtonRectTransform(Dictionary<int, bool> openedSymbolDict)  {
        // Counts the buttons made visible so far and takes the next X slot. Example: with symbols
        // 1 and 3 open, button 0 goes to -206 and button 2 to -69, while buttons 1 and 3 are
        // hidden. The dictionary indexer throws if a key is absent, so openedSymbolDict needs an
        // entry for every button.
        int firstIndex = 0;
        for (int i = 0; i < m_rectListTabButton.Count; i++)
        {
            if (openedSymbolDict[i + 1])
            {
                m_rectListTabButton[i].gameObject.SetActive(true);
                m_rectListTabButton[i].anchoredPosition = new Vector2(m_tabButtonPosX[firstIndex++], m_rectListTabButton[i].anchoredPosition.y);
            }
            else
            {
                m_rectListTabButton[i].gameObject.SetActive(false);
            }
        }
    }

	private void setMap (int symbol) {
	
		// Only clear records with play type 3 whose chapter equals the symbol are used for the
		// unlock state below.
		var dayOfWeekPlayTypeIndex = 3;
		// Read by indexer, so this throws if the symbol has no day-of-week data.
		BattleDayOfWeekData data = TMonoSingleton<LogicDataManager>.Instance.BattleDayOfWeekDataStorage.BattleDayOfWeekDataDict [symbol];
		
		setMapName (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString (data.chapter_name));
		
		var mapName = data.chapter_background.ToString();
		// The sprite is loaded from the chapterbackground bundle, using the chapter_background
		// value as the asset name.
		setMapBackground(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("chapterbackground", data.chapter_background.ToString()));
		
		// Without position data for this background, the icons keep their previous positions and
		// visibility.
		if (TMonoSingleton<LogicDataManager>.Instance.ChapterPositionDataStorage.ChapterPositionDataDict.ContainsKey (data.chapter_background)) {
		
			setDungeonIconPosition (TMonoSingleton<LogicDataManager>.Instance.ChapterPositionDataStorage.ChapterPositionDataDict [data.chapter_background]);
		}
		
		var dayOfWeekDungeonClearInfos = TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos.FindAll (clearInfo => clearInfo.playType == dayOfWeekPlayTypeIndex && clearInfo.chapter == symbol);	
		setDungeonOpened (data, dayOfWeekDungeonClearInfos);
	}
	
	private void setMapName(string name) {
	
		m_textMapName.text = name;
	}
	
	private void setMapBackground(Sprite sprite) {
	
		m_mapBackgroundImage.EnableSprite(sprite);
	}
	
	private void setDungeonIconPosition(ChapterPositionData chapterPositionData) {
	
		// Icon i uses position entry i + 1. Icons with no entry are hidden.
		for (var i = 0; i < m_dungeonIcons.Count; i++) {
			
			var number = i + 1;
			StagePositionData positionData;
			
			if (chapterPositionData.stagePositionDataDic.TryGetValue (number, out positionData)) {
			
				m_dungeonIcons [i].SetPosition (positionData);
				m_dungeonIcons [i].gameObject.SetActive (true);
			} else {
			
				m_dungeonIcons [i].gameObject.SetActive (false);
			}
		}
		
		// This pass applies every entry whose key falls within the icon list, and skips keys
		// beyond the icon count.
		foreach (var pair in chapterPositionData.stagePositionDataDic) {
		
			var iconIndex = pair.Key - 1;
			if (iconIndex < m_dungeonIcons.Count) {
			
				m_dungeonIcons [iconIndex].SetPosition (pair.Value);
			}
		}
	}

	private void setDungeonOpened (BattleDayOfWeekData data, List<DungeonClearInfo> clearInfos) {
	
		// Stage numbers run from 1 to the icon count. Stages missing from the data get ClearView.
		for (var index = 0; index < m_dungeonIcons.Count; index++) {
		
			var number = index + 1;
			if (data.stageList.ContainsKey (number)) {
			
				// The cleared flag passed to SetView is true when a clear record exists for this
				// same stage.
				m_dungeonIcons [index].SetView (data.stageList [number], number, false, false, clearInfos.Find (info => info.stage == number) != null);
				
				// Stage 1 stays enabled. Any other stage is disabled unless a record exists for
				// stage index, which equals number minus one. Example: stage 3 unlocks once stage
				// 2 is cleared.
				if (number == 1 || clearInfos.Find (info => info.stage == index) != null) {
				
				} else {
				
					m_dungeonIcons [index].DisableView ();
				}
				
			} else {
			
				m_dungeonIcons [index].ClearView ();
			}
		}
	}
	
    public void SetDefaultTab()
    {
		// Selects the first visible tab button through the tab view, so the default is the lowest
		// open symbol.
		for (int i = 0; i < m_rectListTabButton.Count; i++) {
			if (m_rectListTabButton[i].gameObject.activeSelf) {
				m_tabView.Tab(i);
				break;
			}
		}
    }

	public void Selected(int stageNumber)
	{
		// stageNumber is 1-based. A disabled icon only shows a message and leaves the screen
		// unchanged.
		if (m_dungeonIcons[stageNumber - 1].IsEnable)
		{
            // The symbol comes from the active tab, using the same plus-one mapping as tabChanged.
            int symbolNumber = m_tabView.CurrentActiveTabIndex + 1;
			m_currentSelectedDayOfWeekStage = stageNumber;
			m_joinDayOfWeekDungeon.SetStageData(TMonoSingleton<LogicDataManager>.Instance.BattleDayOfWeekDataStorage.BattleDayOfWeekDataDict[symbolNumber].stageList[stageNumber]);

            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_towertheme));

			ChangeScreen(ScreenType.JoinView);
		}
		else
		{
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_storybattledisablestageselected"));
		}
	}
	
	private void setPurchaseJoinTicketButton() {
		
		// The ticket button shows only while energy is below the configured maximum.
		m_objectPurchaseJoinTicketButton.SetActive (TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy < TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.dayofweek_energy_max);
	}
	
	public void OnClickPurchaseJoinTicketButton() {
		
		var currentBeneifitInfo = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitInfo (VipBenefitType.kDayOfWeekDungeon);
			
		// Purchase is offered only when the VIP benefit for this dungeon exists with a value above
		// zero. Otherwise, a popup explains that tickets cannot be bought and shows the daily
		// reset time.
		if (currentBeneifitInfo != null && currentBeneifitInfo.value > 0) {
			
			PopupViewDelegate callback = new PopupViewDelegate ();
			
			callback.ButtonClicked += (int index) => {
				
				if (index == (int)AlertPopupResultType.LeftButtonClicked) {
											
					// The cost is benefitData entry 1 for the user's VIP level, the same value
					// shown in the popup. Cash is checked locally before the request is sent.
					if (TMonoSingleton<UserManager>.Instance.IsEnoughCash(TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[1].benefit_cost)) {
												
						TMonoSingleton<UserManager>.Instance.VipBag.RequestUseVipBenefit (VipBenefitType.kDayOfWeekDungeon, (string error) => {
						
							if (string.IsNullOrEmpty(error))
							{
								// On success, meaning a null or empty error, cash drops by the
								// cost and energy rises by one. The energy text, ticket button and
								// join view are then refreshed. Any error leaves local state
								// unchanged.
								TMonoSingleton<UserManager>.Instance.Cash -= TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[1].benefit_cost;
								++TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy;
								
								setCurrentEnergy (TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.dayofweek_energy_max);
								
								setPurchaseJoinTicketButton();
								
								m_joinDayOfWeekDungeon.Refresh ();
							}	
						});	
					} else {
						
						PopupViewDelegate callback2 = new PopupViewDelegate ();
						
						callback2.ButtonClicked += (int index2) => {

							// Accepting the not-enough-cash popup opens the currency shop on tab
							// 2.
							if (index2 == (int)AlertPopupResultType.LeftButtonClicked) {
                                UIShopCurrency shopUI = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
                                shopUI.OnTab(2);
							}
							
						};
						
						TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_notenoughcash"), true, callback2);
					}
				}	
			};
			
			// The body string receives the dungeon title and the benefit value as format
			// arguments.
			var contents = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchaseinfinitedungeonticketbody"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_dayofweekdungeon"), currentBeneifitInfo.value);
			var description = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchaseticketpopupdescription");
			
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchaseTicketPopup (contents, description, CurrencyType.kCash, TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[1].benefit_cost, callback);
		} else {
		
			var dayOfWeekString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_dayofweekdungeon");
			var resetTime = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.daily_reset_time;
			
			var contents = string.Format (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupbody"), dayOfWeekString);
			var description = string.Format (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupdescription"), resetTime);

			TMonoSingleton<UIManager>.Instance.PopupController.DisplayDoNotPurchaseTicketPopup (contents, description);
		}
	}
	
	private void displayJoinDayOfWeekDungeonView (bool display) {
		
		// The join view is activated before Refresh and is refreshed each time it is shown.
		m_joinDayOfWeekDungeon.gameObject.SetActive (display);
		
		if (display) {
			
			m_joinDayOfWeekDungeon.Refresh ();
		}
	}
	
	public void OnClickJoinDayOfWeekDungeonCloseButton() {
		
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		ChangeScreen(ScreenType.Main);
	}
	
	public void OnClickJoinDayOfWeekDungeonNextButton() {
		
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// With no energy left, Next runs the ticket purchase flow instead of friend selection.
		if (TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy <= 0) {
			
			OnClickPurchaseJoinTicketButton();			
			return;
		}

		// enterDayOfWeekDungeon is passed as the callback to friend selection.
		TMonoSingleton<UIManager>.Instance.OpenSelectFriendView (PlayType.kDayOfWeek, enterDayOfWeekDungeon);
	}
	
	private void enterDayOfWeekDungeon() {
		
		// The dungeon is entered only when the join view's ProcessJoinDungeon returns true, using
		// the current tab's symbol and the stage stored by Selected.
		if (m_joinDayOfWeekDungeon.ProcessJoinDungeon ())
		{
	        var symbolNumber = m_tabView.CurrentActiveTabIndex + 1;
			var stageNumber = m_currentSelectedDayOfWeekStage;
			
			TMonoSingleton<DungeonManager>.Instance.EnterDayDungeon(symbolNumber, stageNumber);	
		}		
	}
	
	public void OnClickRuleButton() {
		
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		var titleString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_dayofweekdungeon");
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(string.Format("{0} {1}", titleString, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_description")), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_dayofweekdungeondescription"));
    }
	
	#endregion
}
