using System;
using System.IO;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The start as the tests play it: a fresh player whose new guest "Tester" reaches the main screen.
	/// </summary>
	static class GuestPlay
	{
		/// <summary>
		/// Runs the commands one by one, letting the game settle after each; gives the last one's output.
		/// </summary>
		public static string Play(params string[] commands)
		{
			string shown = null;
			foreach (string command in commands)
			{
				shown = GameStart.Execute(command);
				GameStart.Settle();
			}
			return shown;
		}

		/// <summary>
		/// Plays the battle shown: taps the slot when it is offered and attacks when the attack button
		/// is lit, until the result shows.
		/// </summary>
		public static bool PlayToResult()
		{
			return GameStart.RunUntil(() =>
			{
				GameObject attackDisabled = GameObject.Find("m_attackButtonDisableImage");
				if (GameObject.Find("m_slotImageObject") != null)
				{
					GameStart.Execute("tap SlotView.OnClickSlot");
				}
				else if (attackDisabled != null && !attackDisabled.GetComponent<Image>().enabled)
				{
					GameStart.Execute("tap OnClickAttackButton");
				}
				return GameStart.IsShowing(SceneType.kGame, UIType.kResult);
			}, 20000);
		}

		/// <summary>
		/// Starts the game, joins a new guest, plays the level-1 tutorial through, and runs job on the
		/// main screen (its notice and check-in popups wait for the lobby's next show).
		/// </summary>
		public static void AtMain(Action<UserManager> job)
		{
			string saved = Path.Combine(Path.GetTempPath(), "welrimex-start-" + Guid.NewGuid().ToString("N"));
			GameStart.Start(saved);
			try
			{
				GameStart.Settle();
				Play("tap OkayButtonClicked", "tap OnClickStartButton", "tap OnClickGuestButton", "tap OkayButtonClicked", "tap OnClickInfoCheck", "tap OnClickTermCheck", "tap OnClickOK",
					"fill m_inputFieldGuestNickname Tester", "tap OnClickGuestNicknameButton", "tap TutorialCanvas.OnTouchParent", "tap TutorialCanvas.OnTouchParent");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
				job(TMonoSingleton<UserManager>.Instance);
			}
			finally
			{
				GameStart.Stop();
				if (Directory.Exists(saved))
				{
					Directory.Delete(saved, true);
				}
			}
		}
	}
}
