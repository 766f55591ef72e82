/*
 * Shows how long a repeated story dungeon must wait until there is enough stamina to join.
 * DrawPopup stores the required stamina and subscribes to UserManager's
 * UpdateNextAddStaminaRemainingTime, and OnDestroy unsubscribes. Each tick turns the time to the
 * next stamina point into the time until the requirement is met. The End button stops the repeat
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;
using WelriMex.Logic;

public class UIRepeatStoryDungeonWaitForChargePopup : UIPopupBase
{
	[SerializeField]
	private Text m_textRemainingTime;

	private int m_staminaForJoinDungeon;

	public void DrawPopup(int staminaForJoinDungeon)
	{
		m_staminaForJoinDungeon = staminaForJoinDungeon;
		TMonoSingleton<UserManager>.Instance.UpdateNextAddStaminaRemainingTime += UpdateReaminingNextAddStaminaTime;
	}

	private void OnDestroy()
	{
		TMonoSingleton<UserManager>.Instance.UpdateNextAddStaminaRemainingTime -= UpdateReaminingNextAddStaminaTime;
	}

	private void UpdateReaminingNextAddStaminaTime(long remainingSeconds)
	{
		int needStamina = m_staminaForJoinDungeon - TMonoSingleton<UserManager>.Instance.Stamina;
		int rechargeTime = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.energy_recharge_time;

		// For example, needing 10 stamina with 7 held gives needStamina 3. With a recharge time of
		// 300 and 120 seconds to the next point, the result is 2 * 300 + 120 = 720, shown as
		// 00:12:00. With enough stamina the sum is zero or negative and the text is cleared.
		remainingSeconds = (needStamina - 1) * rechargeTime + remainingSeconds;

		if( remainingSeconds > 0 )
		{
			// The hours are not wrapped at 24, so long waits show hour counts above 23.
			m_textRemainingTime.text = string.Format ("{0} <color=#F6B404>{1:00}:{2:00}:{3:00}</color>",
				TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_waittime"),
				remainingSeconds / 3600, remainingSeconds % 3600 / 60, remainingSeconds % 60);
		} else
		{
			m_textRemainingTime.text = string.Empty;
		}
	}

	public void OnClickHistoriesButton()
	{
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup (false, null);
	}

	public void OnClickEndButton()
	{
		(TMonoSingleton<UIManager>.Instance.GetUI (UIType.kResult) as UIResult).SetButtonsInfinite (false);

		TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.Stop ();

		if ((TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon ().GetUser () as SlotMachinePlayer).GetState () == PlayerState.kDefeat)
		{
			UIInGame ingameui = TMonoSingleton<UIManager>.Instance.GetUI (UIType.kInGame) as UIInGame;
			ingameui.DisplayRepeatUI (false);
			ingameui.GetInGameDefeat ().ActiveReward (false);
		} else
		{
			UIInGame ingameui = TMonoSingleton<UIManager>.Instance.GetUI (UIType.kInGame) as UIInGame;
			ingameui.DisplayRepeatUI (false);
		}

		buttonClickEvent( 0, true );
	}
}
