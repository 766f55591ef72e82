using System;
using System.IO;
using System.Linq;
using System.Threading;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Data;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// What the player and the prefabs raise in the start: animation events at a clip's end, an
	/// input field's end of edit, the app's pause, an invite's deep link and its coupon, a saved
	/// guest's login.
	/// </summary>
	[Collection("EnginePlayer")]
	public class PlayerEventTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		[Fact]
		public void SummonResultClosesWhenItsEndClipEnds()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickGachaButton", "tap UIGachaButton#1.OnClickButton", "tap OkayButtonClicked");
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
				// Auto play is kept for the next battle (BottomMenuView's static), which in this process
				// is the next test's: it is turned off again.
				play("tap OnClickAutoButton");
				Assert.False(BottomMenuView.autoPlay);
			});
		}

		[Fact]
		public void ChatSendsTheTextTypedInItsField()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickChat");
				// A message stamped in the second its channel was joined is dropped: the next second is waited for.
				long joined = TimeUtility.GetUnixTimestamp(DateTime.UtcNow);
				Assert.True(SpinWait.SpinUntil(() => TimeUtility.GetUnixTimestamp(DateTime.UtcNow) > joined, 3000));
				play("fill m_inputField Hello there", "tap OnClickChatEnter");
				Assert.True(GameStart.RunUntil(() => GameStart.Execute("show").Contains("Tester : Hello there"), 300));
			});
		}

		[Fact]
		public void PausePausesTheBattle()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kGame, UIType.kInGame) && UnityEngine.Object.FindObjectOfType<BottomMenuView>().CanPauseGame(), 3000));

				// The app sent to the background and back leaves the battle on its pause view, time stopped.
				Assert.Empty(GuestPlay.Exceptions(() => play("pause on", "pause off")));
				Assert.True(UnityEngine.Object.FindObjectOfType<UIInGamePause>().IsPause);
				Assert.Equal(0f, Time.timeScale);
			});
		}

		// An invite's link opens a new guest, whose coupon mail's gems buy a ten-plus-one summon. A saved
		// guest's later start logs it in by itself; the first start's stage left its missions ready to
		// claim, whose popups that login queues before any scene change (with no queue made yet, a
		// NullReferenceException at AddNotification). The same day, the check-in books are not checked
		// in again (no popup, no second reward), nor is the coupon redeemed again.
		[Fact]
		public void AnInvitedGuestsCouponBuysASummonAndItsLaterStartChecksInOnce()
		{
			onItsOwnServer(() => GuestPlay.Fresh(saved =>
			{
				UserManager user = redeemAtMain();
				Assert.Equal(kLink, PlayerPrefs.GetString(FireBaseInviteObject.kDeepLinkSaveString));
				Assert.False(PlayerPrefs.HasKey(FireBaseInviteObject.kDeepLinkPromotionString));
				// SUMMER gives package 4 of the data copy by mail.
				LogicDataManager data = TMonoSingleton<LogicDataManager>.Instance;
				int amount = data.PackageTableDataStorage.PackageTableDataDict[4].packageTableTargetList[0].count;
				Assert.True(GameStart.RunUntil(() => user.PostBag.PostBox.Exists(p => p.title == "coupon" && p.reward.amount == amount), 600));
				// After the coupon, an unfinished mission's claim shows its own refusal (whose OK logs in again).
				string shown = play("tap OnClickMission", "tap UIMissionCell#0.OnSelected", "show");
				Assert.Contains(data.StringBagStorage.GetString("message_kMissionNotCleared"), shown);
				play("tap OkayButtonClicked", "tap OnClickHome", "tap OnClickMailBox", "tap OnClickGetAll", "tap OkayButtonClicked");
				Assert.True(user.Cash >= 1000);
				play("tap OnClickGachaButton", "tap UIGachaButton#2.OnClickButton", "tap OkayButtonClicked");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kGachaResultView), 1000));
				Assert.Equal(11, UnityEngine.Object.FindObjectsOfType<UIShopMonsterCardGachaCard>().Count(card => card.GetMonsterCardInfo() != null));

				play("tap OnClickAllOpenButton", "tap UIShopMonsterCardGachaResult.OnClickCloseButton", "tap OnClickHome",
					"tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GuestPlay.PlayToResult());
				play("tap OnClickDoneButton");
				int posts = user.PostBag.PostBox.Count;
				GameStart.Stop();

				Assert.Empty(GuestPlay.Exceptions(() =>
				{
					GameStart.Start(saved);
					play("invite " + kLink);
					Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
					GameStart.Settle();
				}));
				// The coupon the first start redeemed is refused the second time, with the promotion's message.
				Assert.Contains("The pre-registration reward could not be given.", play("show"));
				user = TMonoSingleton<UserManager>.Instance;
				Assert.Equal("Tester", user.Nickname);
				Assert.True(GameStart.RunUntil(() => user.AttendanceRewardResult.ContainsKey(1) && user.AttendanceRewardResult.ContainsKey(2), 600));
				Assert.False(user.AttendanceRewardResult[1].isNew || user.AttendanceRewardResult[2].isNew);
				Assert.Null(UnityEngine.Object.FindObjectOfType<UIAttendanceBookPopup>());
				Assert.Equal(posts, user.PostBag.PostBox.Count);
			}));
		}

		// The game server stand-in run on its own, as for later starts of a saved guest (README),
		// keeping its accounts across starts. The host and it read a copy of the shipped data whose
		// package 4 gives 1,000 gems, for the coupon code SUMMER.
		internal static void onItsOwnServer(Action job)
		{
			string shipped = GameServer.Tables.FindData();
			string data = Path.Combine(Path.GetTempPath(), "welrimex-data-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(data, Path.GetRelativePath(shipped, file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			string packages = Path.Combine(data, "logicdata", "package_table.xml");
			File.WriteAllText(packages, File.ReadAllText(packages).Replace("</dict>\n</plist>",
				"\t<key>4</key>\n\t<array>\n\t\t<dict><key>target</key><integer>3</integer><key>option</key><string></string><key>count</key><integer>1000</integer></dict>\n\t</array>\n</dict>\n</plist>"));
			Environment.SetEnvironmentVariable("WELRIMEX_DATA", data);
			Environment.SetEnvironmentVariable("GAMESERVER_COUPONS", "SUMMER=4");
			try
			{
				using (var server = new GameServer.Server(GameStart.FreePort()))
				{
					server.Start();
					Environment.SetEnvironmentVariable("WELRIMEX_SERVER", server.Url(string.Empty));
					job();
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("WELRIMEX_SERVER", null);
				Environment.SetEnvironmentVariable("GAMESERVER_COUPONS", null);
				Environment.SetEnvironmentVariable("WELRIMEX_DATA", null);
				Directory.Delete(data, true);
			}
		}

		const string kLink = "https://welrimex.page.link/?link=x&utm_campaign=openpromo&utm_source=SUMMER";

		// A new guest opened from an invite's link reaches the lobby, whose popups (notice, newbie and
		// daily check-in) show when it shows again after the tutorial; the link's code goes after them.
		static UserManager redeemAtMain()
		{
			GameStart.Settle();
			play("invite " + kLink);
			UserManager user = GuestPlay.JoinToMain();
			play("tap OnClickMailBox", "tap OnClickHome", "tap CancelButtonClicked", "tap OnClickCloseButton", "tap OnClickCloseButton");
			Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
			return user;
		}
	}
}
