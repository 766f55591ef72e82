using UnityEngine;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The game started as the host starts it, headless, against the game server stand-in on
	/// loopback: loading scene, login screen, a new guest account, the main screen, the first story
	/// stage played to its result with no exception logged on the way.
	/// </summary>
	[Collection("EnginePlayer")]
	public class StartTests
	{
		static void play(params string[] commands)
		{
			GuestPlay.Play(commands);
		}

		[Fact]
		public void StartReachesTheMainScreenWithAScriptedGuestLogin()
		{
			GuestPlay.Fresh(saved =>
			{
				GameStart.Settle();
				// A fresh player downloads the bundles first, then leaves the download slideshow.
				play("tap OkayButtonClicked", "tap OnClickStartButton");
				Assert.True(GameStart.IsShowing(SceneType.kLoginScene, UIType.kLogin));

				play("tap OnClickGuestButton", "tap OkayButtonClicked", "tap OnClickInfoCheck", "tap OnClickTermCheck", "tap OnClickOK",
					"fill m_inputFieldGuestNickname Tester", "tap OnClickGuestNicknameButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
				Assert.Equal("Tester", PelbeLor.Library.TMonoSingleton<UserManager>.Instance.Nickname);
			});
		}

		[Fact]
		public void AGuestJoinLostOnTheNetworkIsSentAgainAndLogsIn()
		{
			GuestPlay.Fresh(saved =>
			{
				GameStart.Settle();
				play("tap OkayButtonClicked", "tap OnClickStartButton", "tap OnClickGuestButton", "tap OkayButtonClicked", "tap OnClickInfoCheck", "tap OnClickTermCheck", "tap OnClickOK",
					"fill m_inputFieldGuestNickname Tester");
				// The join goes to an address nothing answers; the one its failure sends again reaches the server.
				string join = NetworkConfig.JoinUrl;
				NetworkConfig.JoinUrl = "http://127.0.0.1:" + GameStart.FreePort() + "/join";
				GameStart.Execute("tap OnClickGuestNicknameButton");
				NetworkConfig.JoinUrl = join;
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
			});
		}

		[Fact]
		public void StartPlaysTheFirstStoryStageToItsResult()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kGame, UIType.kInGame), 3000));
				long gold = user.Gold;
				// The slot is offered only on the player's turn, which the battle's intro comes before.
				Assert.Null(GameObject.Find("m_slotImageObject"));

				Assert.Empty(GuestPlay.Exceptions(() => Assert.True(GuestPlay.PlayToResult())));
				Assert.NotNull(PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 1));
				Assert.True(user.Gold > gold);
			});
		}
	}
}
