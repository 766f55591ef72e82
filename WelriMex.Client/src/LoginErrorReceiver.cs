/*
 * Handles server error actions on the login screen, where there is no game state to reset. The
 * reset and background timeout notices are empty here. Alerts go through DisplayLoginAlertPopup
 * with text looked up by error name. Quit actions really close the application, and relogin calls
 * AutoLogin directly without a server status check.
 */
using System;

using UnityEngine;

using WelriMex;
using WelriMex.Auth;
using WelriMex.Network;
using WelriMex.Logic;

using PelbeLor.Library;

public class LoginErrorReceiver : ErrorReceiver
{
	#region Handle ServerCode Action
	protected override void dailyResetApplication()
	{
		// Login Don't need this method
	}
	
	protected override void weeklyResetApplication()
	{
		// Login Don't need this method
	}

	protected override void infiniteWeeklyResetApplication()
	{
		// Login Don't need this method
	}
	
	protected override void guildRaidResetApplication()
	{
		// Login Don't need this method
	}
	
	protected override void guildRankingResetApplication()
	{
		// Login Don't need this method
	}
	
	protected override void backgroundTimeOutApplication()
	{
		// Login Don't need this method
	}
	#endregion

	/// <summary>
	/// kRenewAuthentication does nothing here. Unlisted actions still get a plain alert, so no
	/// login error passes silently.
	/// </summary>
	protected override void HandlingRequestErrorTypeAction(ActionType actionType, RequestErrorType errorType)
	{
		switch (actionType) {
		case ActionType.kGoAppStore:
			this.DisplayAlertPopup(errorType, new Action(this.goAppStore));
			break;
		#region Quit Alert
		case ActionType.kQuitApp:
		case ActionType.kPhysicalAction:
		case ActionType.kBan:
		case ActionType.kModifyLogicData:
			this.DisplayAlertPopup(errorType, new Action(this.quitApplication));
			break;
		#endregion
		case ActionType.kRenewAuthentication:
			// Login Don't need this action
			break;
		case ActionType.kRelogin:
			this.DisplayAlertPopup(errorType, new Action(this.relogin));
			break;
		case ActionType.kRetry:
		case ActionType.kAlert:
		case ActionType.kRefresh_Post:
		case ActionType.kRefresh_Store:
		case ActionType.kRefresh_Mission:
		case ActionType.kRefresh_Exploration:
		case ActionType.kRefresh_Friend:
		case ActionType.kRefresh_FriendPoint:
		case ActionType.kRefresh_FieldRaid:
		case ActionType.kRefresh_GuildMember:
		case ActionType.kRefreshAndClose_GuildMember:
		case ActionType.kRefresh_GuildRaid:
			this.DisplayAlertPopup(errorType, null);
			break;
		default:
			this.DisplayAlertPopup(errorType, null); // Define Another Error Type;
			break;
		}
	}

    /// <summary>
    /// The text key is "message_" followed by the enum name, for example kFoo gives "message_kFoo".
    /// Any button runs okayButtonClicked, and a null action only closes the popup.
    /// </summary>
    protected override void DisplayAlertPopup(RequestErrorType errorType, Action okayButtonClicked)
	{
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (index) =>
		{
			if (null != okayButtonClicked) {
				okayButtonClicked();
			}
		};

		TMonoSingleton<UIManager>.Instance.PopupController.DisplayLoginAlertPopup(
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
				string.Format(string.Format("message_{0}", errorType.ToString()), (int)errorType)),
			false,
			false,
			viewDelegate);
	}
	
	private void goAppStore()
	{
		Application.OpenURL(ServerStatus.kStoreURL);
		CommonLogic.ApplicationQuit();
	}
	
	private void quitApplication()
	{
		// At login there is no session to restart, so quit-type actions exit the application.
		CommonLogic.ApplicationQuit();
	}
	
	/// <summary>
	/// Called straight away, without the ServerStatus check that the lobby and in-game receivers
	/// run first.
	/// </summary>
	private void relogin()
	{
		TMonoSingleton<UserManager>.Instance.AutoLogin();
	}
	
	private void renewAuthentication()
	{
		UIIndicator.Display(true);
		
		this.enableLoginEvents(true);
		TMonoSingleton<PlatformManager>.Instance.Login(true);
	}
	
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
		
		UIIndicator.Display(false);
	}
	
	private void OnLoginFailedEvent(LoginErrorType errorType)
	{
		// 1. Disable Login, Error event
		this.enableLoginEvents(false);
		
		UIIndicator.Display(false);
	}
}
