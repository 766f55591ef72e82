/*
 * Turns server error actions raised in the lobby into popups and follow-up steps. Unlike the
 * in-game receiver, it refreshes single screens after a request finishes. Reset notices from
 * either receiver set the shared static ShouldResetGame. When the main UI is next displayed, this
 * class shows one reset popup and then clears the flag. Relogin and retry run only after
 * checkServerStatus finds that play is possible. Renewal of authentication listens to
 * PlatformManager for one login result, and on success resends the last request.
 */
using System;
using System.Collections;

using UnityEngine;

using WelriMex;
using WelriMex.Auth;
using WelriMex.Network;
using WelriMex.Logic;

using PelbeLor.Library;

public class LobbyErrorReceiver : ErrorReceiver
{
	/// <summary>
	/// Static, so it is shared between InGameErrorReceiver and this class. It stays set until a
	/// kMain UI is displayed while this receiver is enabled.
	/// </summary>
	public static bool ShouldResetGame = false;
	
	#region Unity Method
	/// <summary>
	/// Listens to the static UIManager event only while enabled. onDisable removes the handler so a
	/// disabled receiver does not show the reset popup.
	/// </summary>
	protected override void onEnable()
	{
		UIManager.UIDisplayedEvent += UIOpenedEvent;
	}
	
	protected override void onDisable()
	{
		UIManager.UIDisplayedEvent -= UIOpenedEvent;
	}
	
	private void UIOpenedEvent(UIType type)
	{
		if (LobbyErrorReceiver.ShouldResetGame && type == UIType.kMain)
		{
			this.displayResetGamePopup();
			// Cleared right after showing, so later displays of the main UI do not repeat the
			// popup until another reset notice arrives.
			LobbyErrorReceiver.ShouldResetGame = false;
		}
	}
	
	private void displayResetGamePopup()
	{		
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		// The ranking cache is cleared before the relogin, so rankings are loaded again after the
		// reset.
		viewDelegate.ButtonClicked += (index) =>
		{
			TMonoSingleton<RankingManager>.Instance.InitializeRankingDict();
			this.relogin();
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_resetgamepopup"),
			false,
			viewDelegate);
	}
	#endregion
	
	#region Handle ServerCode Action
	protected override void dailyResetApplication()
	{
		LobbyErrorReceiver.ShouldResetGame = true;
	}
	
	protected override void weeklyResetApplication()
	{
		LobbyErrorReceiver.ShouldResetGame = true;
	}

	protected override void infiniteWeeklyResetApplication()
	{
		LobbyErrorReceiver.ShouldResetGame = true;
	}
	
	protected override void guildRaidResetApplication()
	{
		LobbyErrorReceiver.ShouldResetGame = true;
	}
	
	protected override void guildRankingResetApplication()
	{
		LobbyErrorReceiver.ShouldResetGame = true;
	}
	
	protected override void backgroundTimeOutApplication()
	{
		relogin();
	}
	#endregion

	/// <summary>
	/// Some actions go straight to relogin, and others refresh one screen after the alert is
	/// closed. A null action only informs the player. kClearValidationData and kRefresh_PackageShop
	/// show no popup through the base class, and unlisted actions do nothing.
	/// </summary>
	protected override void HandlingRequestErrorTypeAction(ActionType actionType, RequestErrorType errorType)
	{
		switch (actionType) {
		case ActionType.kGoAppStore:
			this.DisplayAlertPopup(errorType, new Action(this.goAppStore));
			break;
		#region Retry Alert
		case ActionType.kRetry:
			this.DisplayAlertPopup(errorType, new Action(this.retry));
			break;
		#endregion
		#region Quit Alert
		case ActionType.kQuitApp:
		case ActionType.kPhysicalAction:
		case ActionType.kBan:
		case ActionType.kModifyLogicData:
			this.DisplayAlertPopup(errorType, new Action(this.quitApplication));
			break;
		#endregion
		case ActionType.kRenewAuthentication:
			this.renewAuthentication();
			break;
		case ActionType.kRelogin:
		case ActionType.kRefresh_Post:
		case ActionType.kRefresh_Store:
		case ActionType.kRefresh_Mission:
		case ActionType.kRefresh_Exploration:
			this.DisplayAlertPopup(errorType, new Action(this.relogin));
			break;
		case ActionType.kRefresh_Friend:
			this.DisplayAlertPopup(errorType, new Action(this.refresh_Friend));
			break;
		case ActionType.kRefresh_FriendPoint:
			this.DisplayAlertPopup(errorType, new Action(this.refresh_FriendPoint));
			break;
		case ActionType.kRefresh_FieldRaid:
			this.DisplayAlertPopup(errorType, new Action(this.refresh_FrieldRaid));
			break;
		case ActionType.kRefresh_GuildMember:
			this.DisplayAlertPopup(errorType, new Action(this.refresh_MyGuildMemeber));
			break;
		case ActionType.kRefreshAndClose_GuildMember:
			this.DisplayAlertPopup(errorType, new Action(this.refreshAndClose_MyGuildMember));
			break;
		case ActionType.kRefresh_GuildRaid:
			this.DisplayAlertPopup(errorType, new Action(this.refresh_GuildRaid));
			break;
		case ActionType.kAlert:
		case ActionType.kRefresh_InfiniteDungeon:
			this.DisplayAlertPopup(errorType, null);
			break;
		case ActionType.kClearValidationData:
			this.clearPurchaseValidationData();
			break;
		case ActionType.kRefresh_PackageShop:
			this.refreshPackageShop();
			break;
		case ActionType.kRefreshMatchData:
			this.DisplayAlertPopup(errorType, new Action(this.refreshMatchData));
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Clears the stored purchase validation request for the current user's uid without showing any
	/// popup.
	/// </summary>
	private void clearPurchaseValidationData()
	{
		TMonoSingleton<StoreManager>.Instance.ClearValidationRequestMessage(TMonoSingleton<UserManager>.Instance.UserProperty.uid);
	}
	
	private void refreshPackageShop()
	{
		// The current UI type is read now, when the error arrives. The button handler therefore
		// decides by the screen that was open then, not by the screen open when the button is
		// pressed.
		UIType type = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (index) => 
		{
			// Reload PackageShop for block not displayed
			if( type == UIType.kCurrency )
			{
				// The tab is refreshed in the callback whatever error value comes back.
				TMonoSingleton<StoreManager>.Instance.RequestShopData( StoreType.kPackage,
					(error) =>
					{
						var temp = TMonoSingleton<UIManager>.Instance.GetUI( UIType.kCurrency ) as UIShopCurrency;
						temp.RefreshTab(); 
					}
				);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_disablepackagedescription"),
			false,
			viewDelegate);
	}
	
	private void refreshMatchData()
	{
		TMonoSingleton<UserManager>.Instance.RequestPvPMatch(error =>
		{
			
		}, false);
	}
	
	private void goAppStore()
	{
		Application.OpenURL(ServerStatus.kStoreURL);
		CommonLogic.ApplicationQuit();
	}
	
	private void retry()
	{
		StartCoroutine(this.checkServerStatus(() => TMonoSingleton<NetworkManager>.Instance.RetryLatelyRequestPacket()));
	}
	
	private void quitApplication()
	{
		this.relogin();
	}
	
	/// <summary>
	/// Unlike the in-game relogin, no scene managers are cleared here. After the server check only
	/// AutoLogin runs.
	/// </summary>
	private void relogin()
	{
		StartCoroutine(this.checkServerStatus(() => TMonoSingleton<UserManager>.Instance.AutoLogin()));
	}
	
	private void displayServerAlertPopup(string message, bool useTwoButton, string[] buttonMessage, PopupViewDelegate viewDelegate)
	{
		UIPopupManager popup = TMonoSingleton<UIManager>.Instance.PopupController;
		popup.DisplayAlertPopup( message , useTwoButton , viewDelegate, buttonMessage); 
	}
	
	/// <summary>
	/// Shows the busy indicator while ServerStatus loads, and lets it show alerts through
	/// displayServerAlertPopup. taskDone runs only when CanPlay is true after Load finishes.
	/// </summary>
	private IEnumerator checkServerStatus(Action taskDone)
	{
		UIIndicator.Display(true);
		
		var serverStatus = new ServerStatus();
		serverStatus.DisplayAlertPopup = displayServerAlertPopup;
		
		yield return StartCoroutine(serverStatus.Load());
		
		UIIndicator.Display(false);
		
		if (serverStatus.CanPlay() && null != taskDone) {
			taskDone();
		}
		
		yield return null;
	}
	
	/// <summary>
	/// The indicator stays on until OnLoginSuccessEvent or OnLoginFailedEvent hides it.
	/// </summary>
	private void renewAuthentication()
	{
		UIIndicator.Display(true);
		
		this.enableLoginEvents(true);
		TMonoSingleton<PlatformManager>.Instance.AutoLogin();
	}
	
	/// <summary>
	/// Both handlers call this with false first, so each renewal reacts to exactly one login
	/// result.
	/// </summary>
	private void enableLoginEvents(bool enable)
	{
		if (enable) {
			TMonoSingleton<PlatformManager>.Instance.OnLoginSuccessEvent += OnLoginSuccessEvent;
            TMonoSingleton<PlatformManager>.Instance.OnLoginFailedEvent += OnLoginFailedEvent;
		}
		else {
			TMonoSingleton<PlatformManager>.Instance.OnLoginSuccessEvent -= OnLoginSuccessEvent;
            TMonoSingleton<PlatformManager>.Instance.OnLoginFailedEvent -= OnLoginFailedEvent;
		}
	}
	
	private void OnLoginSuccessEvent(LoginResult result)
	{
		// 1. Disable Login, Error event
		this.enableLoginEvents(false);
		
		TMonoSingleton<NetworkManager>.Instance.RetryLatelyRequestPacket();
		UIIndicator.Display(false);
	}
	
	private void OnLoginFailedEvent(LoginErrorType errorType)
	{
		// 1. Disable Login, Error event
		this.enableLoginEvents(false);
		
		UIIndicator.Display(false);
		
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (index) =>
		{
			this.relogin();
		};
		
		// The integer value of errorType is the format argument of the text. Any button retries
		// through relogin.
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
			string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_kErrorDBError"), (int)errorType),
			false,
			viewDelegate);
	}

	#region Relogin Refresh UI Action
	private void refresh_Post()
	{
		this.relogin();
	}
	
	private void refresh_Store()
	{
		UIType type = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
		int screenType = TMonoSingleton<UIManager>.Instance.GetCurrentUIScreenType();

		if( type == UIType.kBlackMarket && screenType == 0 ) // kNormal
		{
			TMonoSingleton<StoreManager>.Instance.RequestShopData(StoreType.kBlackMarket,
				error => {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kBlackMarket)
						as UIShopMarket;
					ui.Refresh();
				}
			);			
		}
		else if( type == UIType.kBlackMarket && screenType == 2 ) // kGuild
		{
			TMonoSingleton<StoreManager>.Instance.RequestShopData(StoreType.kGuild,
				error => {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kBlackMarket)
						as UIShopMarket;
					ui.Refresh();
				}
			);			
		}
		else if( type == UIType.kBlackMarket && screenType == 1 ) // kSocial
		{
			TMonoSingleton<StoreManager>.Instance.RequestShopData(StoreType.kSocial,
				error => {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kBlackMarket)
						as UIShopMarket;
					ui.Refresh();
				}
			);			
		}
	}
	
	private void refresh_Mission()
	{
		TMonoSingleton<MissionManager>.Instance.RequestMissionData(
			error => {
				UIType uitype = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
				if (uitype == UIType.kMission) {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMission) as UIMission;
					ui.Refresh();
				}
				else if (uitype == UIType.kStoryMission) {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kStoryMission) as UIStoryMission;
					ui.Refresh();
				}
			}
		);
	}
	
	private void refresh_Exploration()
	{
		TMonoSingleton<UserManager>.Instance.ExploreBag.RequestExploreData(
			error => {
				UIType uitype = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
				if (uitype == UIType.kCave) {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kCave) as UICave;
					ui.RefreshMainView();
				}
			}
		);
	}
	
	private void refresh_Friend()
	{
		TMonoSingleton<SocialManager>.Instance.RequestFriendData(
			error => {
				var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kFriend) as UIFriend;
				ui.RefreshCurrentTab();
			}
		);
	}
	
	/// <summary>
	/// Friend point errors are resolved by a full relogin rather than a partial refresh.
	/// </summary>
	private void refresh_FriendPoint()
	{
		this.relogin();
	}
	
	private void refresh_FrieldRaid()
	{
		// When the data returns, the adventure guild screen is closed only if it is still the
		// current UI. The true argument goes to RequestBattleFieldRaidData.
		TMonoSingleton<UserManager>.Instance.RequestBattleFieldRaidData(
			error => {
				UIType uitype = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
				if (uitype == UIType.kAdventureGuild) {
					// 1. Close AdventureGuild
					TMonoSingleton<UIManager>.Instance.GetUI(UIType.kAdventureGuild).Close();
				}
			},
			true
		);
	}
	
	private void refresh_MyGuildMemeber()
	{
		// The indicator is shown before the request and hidden in its callback. The UI type and
		// screen type are read only when the response arrives.
		UIIndicator.Display(true);
		TMonoSingleton<SocialManager>.Instance.RequestRoutineGetMyGuildInformation(TMonoSingleton<UserManager>.Instance.UserProperty.uid,
			error => {
				UIType uitype = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
				int screenType = TMonoSingleton<UIManager>.Instance.GetCurrentUIScreenType();
				if (uitype == UIType.kGuild) {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGuild) as UIGuild;
					ui.Refresh(screenType);
				}
				
				UIIndicator.Display(false);
			}
		);
	}
	
	private void refreshAndClose_MyGuildMember()
	{
		UIIndicator.Display(true);
		TMonoSingleton<SocialManager>.Instance.RequestRoutineGetMyGuildInformation(TMonoSingleton<UserManager>.Instance.UserProperty.uid,
			error => {
				UIType uitype = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
				int screenType = TMonoSingleton<UIManager>.Instance.GetCurrentUIScreenType();
				if (uitype == UIType.kGuild) {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGuild) as UIGuild;
					ui.Refresh(screenType);
				}
				
				// StartCoroutine runs closeGuildUI at once up to its first yield. Its
				// Display(true) and first back press therefore happen before the Display(false) on
				// the next line.
				StartCoroutine(this.closeGuildUI());
				UIIndicator.Display(false);
			}
		);
	}
	
	/// <summary>
	/// Sends one back press per frame while the guild UI is current, and stops after about two
	/// seconds. At 60 fps each frame subtracts about 0.0167, so roughly 120 presses are sent before
	/// time drops below zero.
	/// </summary>
	private IEnumerator closeGuildUI()
	{
		UIIndicator.Display(true);
		
		float time = 2f;
		
		while ( TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType() == UIType.kGuild )
		{
			TMonoSingleton<SystemManager>.Instance.SendOnBackPressedCallbackEvent();
			
			time -= Time.deltaTime;
			yield return null;
			
			if(time < 0f){
				break;
			}
		}
		
		UIIndicator.Display(false);
	}
	
	private void refresh_GuildRaid()
	{
		TMonoSingleton<SocialManager>.Instance.RequestGuildRaidData(
			error => {
				UIType uitype = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType();
				int screenType = TMonoSingleton<UIManager>.Instance.GetCurrentUIScreenType();
				// Screen type 3 of the guild UI is the only view whose raid panel is refreshed.
				// Other screens keep what they show.
				if (uitype == UIType.kGuild && screenType == 3) {
					var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGuild) as UIGuild;
					ui.GetMainView().RefreshGuildRaidView();
				}
			}
		);
	}
	#endregion
}
