/*
 * Turns server error actions raised during play into alert popups and follow-up steps. The five
 * reset notices only set LobbyErrorReceiver.ShouldResetGame, so the lobby shows its reset popup
 * the next time the main UI opens. Relogin and retry go through checkServerStatus first, and run
 * only if the server reports that play is possible. Renewing authentication subscribes to
 * PlatformManager login events for one attempt. Both handlers unsubscribe before acting, and a
 * successful login resends the last request.
 */
using System;
using System.Collections;

using UnityEngine;

using WelriMex;
using WelriMex.Auth;
using WelriMex.Network;
using WelriMex.Logic;

using PelbeLor.Library;

public class InGameErrorReceiver : ErrorReceiver
{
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
	/// Each case chooses the action that runs when the popup button is pressed. A null action shows
	/// the alert with no follow-up. kRenewAuthentication shows no popup, and unlisted actions do
	/// nothing at all.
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
		case ActionType.kRefresh_Mission:
		case ActionType.kRefresh_Exploration:
		case ActionType.kRefresh_InfiniteDungeon:
			this.DisplayAlertPopup(errorType, new Action(this.relogin));
			break;
		case ActionType.kRefresh_Post:
		case ActionType.kRefresh_Store:
		case ActionType.kRefresh_Friend:
		case ActionType.kRefresh_FriendPoint:
		case ActionType.kRefresh_FieldRaid:
		case ActionType.kRefresh_GuildMember:
		case ActionType.kRefreshAndClose_GuildMember:
		case ActionType.kRefresh_GuildRaid:
			// In game these refresh actions only inform the player, because the screens they would
			// refresh are not open here.
			this.DisplayAlertPopup(errorType, null);
			break;
		case ActionType.kAlert:
			this.DisplayAlertPopup(errorType, null);
			break;
		case ActionType.kRefreshMatchData:
			this.DisplayAlertPopup(errorType, new Action(this.relogin));
			break;
		default:
			break;
		}
	}
	
	private void goAppStore()
	{
		Application.OpenURL(ServerStatus.kStoreURL);
		CommonLogic.ApplicationQuit();
	}
	
	/// <summary>
	/// Goes through relogin, so quit-type actions during play restart the session and the app stays
	/// open.
	/// </summary>
	private void quitApplication()
	{
		this.relogin();
	}
	
	private void retry()
	{
		StartCoroutine(this.checkServerStatus(() => TMonoSingleton<NetworkManager>.Instance.RetryLatelyRequestPacket()));
	}
	
	private void relogin()
	{
		StartCoroutine(this.checkServerStatus(() => this.reloginRoutine()));
	}
	
	/// <summary>
	/// Clears the dungeon, renderers, effects and tutorial state before AutoLogin, so the login
	/// does not start on top of the running game scene.
	/// </summary>
	private void reloginRoutine()
	{
		TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
		TMonoSingleton<RendererManager>.Instance.Clear();
		TMonoSingleton<EffectManager>.Instance.Clear();
		TMonoSingleton<TutorialManager>.Instance.TutorialReset();
		
		TMonoSingleton<UserManager>.Instance.AutoLogin();
	}
	
	private void displayServerAlertPopup(string message, bool useTwoButton, string[] buttonMessage, PopupViewDelegate viewDelegate)
	{
		UIPopupManager popup = TMonoSingleton<UIManager>.Instance.PopupController;
		popup.DisplayAlertPopup( message , useTwoButton , viewDelegate, buttonMessage); 
	}
	
	/// <summary>
	/// ServerStatus gets displayServerAlertPopup so it can show its own alerts while Load runs. If
	/// CanPlay is false, taskDone is dropped and the indicator is already hidden.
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
	
	private void renewAuthentication()
	{
		UIIndicator.Display(true);
		
		this.enableLoginEvents(true);
		TMonoSingleton<PlatformManager>.Instance.AutoLogin();
	}
	
	/// <summary>
	/// Subscribing twice would make a single login result fire each handler twice. This is why both
	/// handlers call this with false first.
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
		
		// The integer value of errorType fills the format argument of the text. Any button starts
		// a relogin, which checks the server again.
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
			string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_kErrorDBError"), (int)errorType),
			false,
			viewDelegate);
	}
}
