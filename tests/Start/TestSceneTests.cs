using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.GameServer;
using WelriMex.Host;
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
		static void inScene(string scene, Action<World> job)
		{
			string saved = Path.Combine(Path.GetTempPath(), "welrimex-scene-" + Guid.NewGuid().ToString("N"));
			var exceptions = new List<string>();
			Application.LogCallback log = (message, stack, type) =>
			{
				if (type == LogType.Exception)
				{
					exceptions.Add(message);
				}
			};
			Application.logMessageReceived += log;
			GameStart.Start(saved, scene);
			try
			{
				const BindingFlags kField = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
				object server = typeof(GameStart).GetField("ms_server", kField).GetValue(null);
				job((World)server.GetType().GetField("m_world", kField).GetValue(server));
				Assert.Empty(exceptions);
			}
			finally
			{
				Application.logMessageReceived -= log;
				GameStart.Stop();
				if (Directory.Exists(saved))
				{
					Directory.Delete(saved, true);
				}
			}
		}

		[Fact]
		public void BotTestSceneBotsJoinAndClearTheEndlessDungeonFiveTimes()
		{
			inScene("BotTestScene", world =>
			{
				// Three bots set in the scene: bots 1 and 2 play, five runs each.
				Assert.True(GameStart.RunUntil(() => world.FindByNickname("bot2") != null && world.FindByNickname("bot2").m_data.battleInfiniteInfo.lastClearLevel == 5, 3000));
				Assert.Equal(5u, world.FindByNickname("bot1").m_data.battleInfiniteInfo.lastClearLevel);
				GameStart.Settle();
				Assert.Null(world.FindByNickname("bot3"));
			});
		}

		[Fact]
		public void NetworkTestPrefabRunsToItsLastRequest()
		{
			inScene("NetworkTestPrefab", world =>
			{
				// The 20-character nickname joins; the last request receives the new account's welcome post.
				const BindingFlags kField = BindingFlags.NonPublic | BindingFlags.Instance;
				var accounts = (Dictionary<ulong, Account>)typeof(World).GetField("m_accounts", kField).GetValue(world);
				Assert.True(GameStart.RunUntil(() => accounts.Count == 1 && accounts.Values.Single().m_serial > 0, 1000));
				Account account = accounts.Values.Single();
				ulong welcome = account.m_data.postInfos[0].postId;
				Assert.True(GameStart.RunUntil(() => !account.m_data.postInfos.Exists(p => p.postId == welcome), 3000));
				// Of the new account's two pieces of equipment, the first was sold and the second is worn by the first card.
				Assert.Equal(account.m_data.equipmentInfos.Single().equipId, account.m_data.monsterCardInfos[0].equip);
			});
		}

		[Fact]
		public void TermSceneGoesThroughTermsAndNoticeToLogin()
		{
			inScene("Term", world =>
			{
				// The terms stand-in answers the current version; once agreed to, the notice follows. Their
				// answers come on the web request's own thread, which frames don't wait for.
				Func<string, bool> shows = text => GameStart.RunUntil(() =>
				{
					if (GameStart.Execute("show").Contains(text))
					{
						return true;
					}
					Thread.Sleep(5);
					return false;
				}, 3000);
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
			inScene("BattleTest", world =>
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
			inScene("StateControllerExample", world =>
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
