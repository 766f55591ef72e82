using System;
using System.Collections.Generic;
using System.IO;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// What the player and the prefabs raise in the start: animation events at a clip's end, an
	/// input field's end of edit, the app's pause, an invite's deep link, and the battle's slot
	/// hidden until the code shows it.
	/// </summary>
	[Collection("EnginePlayer")]
	public class PlayerEventTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		// The exceptions logged while job runs.
		static List<string> exceptions(Action job)
		{
			var logged = new List<string>();
			Application.LogCallback log = (message, stackTrace, type) =>
			{
				if (type == LogType.Exception)
				{
					logged.Add(message + "\n" + stackTrace);
				}
			};
			Application.logMessageReceived += log;
			try
			{
				job();
			}
			finally
			{
				Application.logMessageReceived -= log;
			}
			return logged;
		}

		[Fact]
		public void SummonResultClosesWhenItsEndClipEnds()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickGachaButton", "tap UIGachaButton.OnClickButton", "tap OkayButtonClicked");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kGachaResultView), 1000));

				play("tap OnClickAllOpenButton", "tap UIShopMonsterCardGachaResult.OnClickCloseButton");
				Assert.True(GameStart.RunUntil(() => !TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGachaResultView).gameObject.activeSelf, 300));
			});
		}

		[Fact]
		public void AutoPlayGoesOnPastTheFirstWave()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickPvPContent", "tap UIManager.OpenCompertitionView", "tap UICompetition.OnClickMainViewInfiniteDungeonButton",
					"tap OnClickInfiniteDungeonNextButton", "tap OnClickJoinInfiniteDungeonNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GameStart.RunUntil(() => GameObject.Find("m_slotImageObject") != null, 3000));

				play("tap OnClickAutoButton");
				Assert.True(GameStart.RunUntil(() => TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().Wave > 0, 5000));
			});
		}

		[Fact]
		public void ChatSendsTheTextTypedInItsField()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickChat");
				// A message stamped in the second its channel was joined is dropped.
				System.Threading.Thread.Sleep(1500);
				play("fill m_inputField Hello there", "tap OnClickChatEnter");
				Assert.True(GameStart.RunUntil(() => GameStart.Execute("show").Contains("Tester : Hello there"), 300));
			});
		}

		[Fact]
		public void PauseSendsTheAppsPauseToTheScripts()
		{
			GuestPlay.AtMain(user =>
			{
				Assert.Empty(exceptions(() =>
				{
					Assert.Equal("paused on", play("pause on"));
					Assert.Equal("paused off", play("pause off"));
				}));
			});
		}

		[Fact]
		public void SlotIsOfferedOnlyOnThePlayersTurn()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kGame, UIType.kInGame), 3000));
				Assert.Null(GameObject.Find("m_slotImageObject"));

				Assert.Empty(exceptions(() => Assert.True(GuestPlay.PlayToResult())));
			});
		}

		[Fact]
		public void InviteLinkRedeemsItsPromotionCodeInTheLobby()
		{
			string saved = Path.Combine(Path.GetTempPath(), "welrimex-start-" + Guid.NewGuid().ToString("N"));
			const string kLink = "https://welrimex.page.link/?link=x&utm_campaign=openpromo&utm_source=SUMMER";
			GameStart.Start(saved);
			try
			{
				GameStart.Settle();
				play("invite " + kLink, "tap OkayButtonClicked", "tap OnClickStartButton", "tap OnClickGuestButton", "tap OkayButtonClicked", "tap OnClickInfoCheck", "tap OnClickTermCheck", "tap OnClickOK",
					"fill m_inputFieldGuestNickname Tester", "tap OnClickGuestNicknameButton", "tap TutorialCanvas.OnTouchParent", "tap TutorialCanvas.OnTouchParent",
					"tap OnClickUserInfo", "tap OnClickHome", "tap CancelButtonClicked", "tap OnClickCloseButton", "tap OnClickCloseButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
				Assert.Equal(kLink, PlayerPrefs.GetString(FireBaseInviteObject.kDeepLinkSaveString));
				Assert.False(PlayerPrefs.HasKey(FireBaseInviteObject.kDeepLinkPromotionString));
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
