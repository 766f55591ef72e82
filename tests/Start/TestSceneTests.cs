using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.GameServer;
using WelriMex.Host;
using WelriMex.Network;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The first commit's test scenes, each started by name from the host in place of LoadingGame and
	/// run to its result with no exception logged on the way.
	/// </summary>
	[Collection("EnginePlayer")]
	public class TestSceneTests
	{
		static void inScene(string scene, Action job)
		{
			GuestPlay.Fresh(saved => Assert.Empty(GuestPlay.Exceptions(job)), scene);
		}

		[Fact]
		public void BotTestSceneBotsJoinAndClearTheEndlessDungeonFiveTimes()
		{
			inScene("BotTestScene", () =>
			{
				World world = GuestPlay.ServerWorld();
				int refused = 0;
				TMonoSingleton<PlatformManager>.Instance.OnLoginFailedEvent += error => refused++;
				// Three bots set in the scene: bots 1 and 2 play, five runs each, and the scene stops there
				// (a login of bot 3, which the server does not hold, would be refused).
				Assert.True(GameStart.RunUntil(() => world.FindByNickname("bot2") != null && world.FindByNickname("bot2").m_data.battleInfiniteInfo.lastClearLevel == 5, 3000));
				Assert.Equal(5u, world.FindByNickname("bot1").m_data.battleInfiniteInfo.lastClearLevel);
				GameStart.Settle();
				Assert.Equal(0, refused);
			});
		}

		[Fact]
		public void NetworkTestPrefabRunsToItsLastRequest()
		{
			var received = new List<int>();
			Action<RequestResult> answered = result => received.Add(result.processedMessage == null ? 0 : result.processedMessage.messageType);
			NetworkManager.OnRequestMessageReceiveSuccessed += answered;
			try
			{
				// The timestamped nickname joins; the last request receives the new account's welcome post.
				inScene("NetworkTestPrefab", () => Assert.True(GameStart.RunUntil(() => received.Contains((int)MessageType.kPostBoxReceiveResult), 3000)));
				// Of the new account's two pieces of equipment, the first was sold and the second worn by the first card.
				Assert.Contains((int)MessageType.kEquipmentSellResult, received);
				Assert.Contains((int)MessageType.kEquipmentEquipResult, received);
			}
			finally
			{
				NetworkManager.OnRequestMessageReceiveSuccessed -= answered;
			}
		}

		[Fact]
		public void TermSceneGoesThroughTermsAndNoticeToLogin()
		{
			inScene("Term", () =>
			{
				// The terms stand-in answers the current version; once agreed to, the notice follows. Their
				// answers come on the web request's own thread, which frames don't wait for: frames run
				// until the text shows, for at most three seconds.
				Func<string, bool> shows = text => SpinWait.SpinUntil(() => GameStart.RunUntil(() => GameStart.Execute("show").Contains(text), 1), 3000);
				Assert.True(shows("최신 약관입니다"));
				GuestPlay.Play("toggle m_toggleObj", "tap m_buttonEventObj");
				Assert.True(shows("최신 공지입니다"));
				GuestPlay.Play("tap m_buttonEventObj");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kLoginScene, UIType.kLogin), 1000));
			});
		}

		[Fact]
		public void BattleTestSetsUpItsOfflineUserAndDeck()
		{
			inScene("BattleTest", () =>
			{
				// Its cards' data ids (111, 421) are rows of monster_card.xml.
				GameStart.Settle();
				UserMonsterCardBag bag = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag;
				Assert.Equal(new ulong[] { 1000, 1001 }, bag.GetDeckNumberCards(1).Where(c => c != null).Select(c => c.UniqueId).OrderBy(x => x).ToArray());
			});
		}

		[Fact]
		public void StateControllerExampleAlternatesWalkAndStop()
		{
			inScene("StateControllerExample", () =>
			{
				StateControllerExample example = UnityEngine.Object.FindObjectOfType<StateControllerExample>();
				var seen = new List<StateControllerExample.State> { example.StateController.CurrentState };
				GameStart.RunUntil(() =>
				{
					if (seen.Last() != example.StateController.CurrentState)
					{
						seen.Add(example.StateController.CurrentState);
					}
					return seen.Count == 3;
				}, 1000);
				Assert.Equal(new[] { StateControllerExample.State.kWalk, StateControllerExample.State.kStop, StateControllerExample.State.kWalk }, seen);
			});
		}
	}
}
