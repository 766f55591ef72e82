using System.Collections.Generic;
using System.Linq;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Battles and the screens around them played in the start with a new guest: a field raid's
	/// damage; a battle left in its intro; a guild's emblem; the pay lines a spin shows; the rank lists.
	/// </summary>
	[Collection("EnginePlayer")]
	public class BattleFlowTests
	{
		static void play(params string[] commands)
		{
			GuestPlay.Play(commands);
		}

		// Raids open at level 6 and guilds at 8 (global_value.xml): CardTests.AtLevel starts the guest there.
		[Fact]
		public void FieldRaidHitsAddToTheDamageSent()
		{
			CardTests.AtLevel(6, user =>
			{
				play("tap OnClickAdventureGuild", "tap OnClickMainViewFieldRaidButton", "tap OnClickFieldRaidViewNextButton", "tap OnClickJoinFieldRaidViewNextButton",
					"tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kGame, UIType.kInGame), 1000));
				Dungeon dungeon = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon();
				Assert.True(GuestPlay.PlayToResult());
				Assert.True(dungeon.AllDamage > 0);

				// The server adds the damage sent to the raid's, which the raid view reads again.
				play("tap OnClickDoneButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 2000));
				play("tap OnClickAdventureGuild");
				Assert.Equal((uint)dungeon.AllDamage, user.BattleFieldRaidInfos[0].damage);
			});
		}

		[Fact]
		public void BattleLeftInItsIntroReturnsToTheLobby()
		{
			GuestPlay.AtMain(user =>
			{
				// Left through the pause menu before the intro's timers fire: they stop with the game scene.
				List<string> exceptions = GuestPlay.Exceptions(() =>
				{
					play("tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap UIStoryDungeonMap.Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0",
						"tap OnClickJoinDungeonButton", "wait 100", "tap OnClickMenuButton", "tap OnClickQuit", "tap Quit");
					Assert.True(GameStart.RunUntil(() => TMonoSingleton<SceneManager>.Instance.CurrentScene == SceneType.kMain && !TMonoSingleton<SceneManager>.Instance.IsLoading, 2000));
					play("wait 400");
				});
				Assert.Empty(exceptions);
				Assert.Null(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon());
				// Nothing was won: the missions to clear or win a stage (mission.xml's goal 2) still stand at 0.
				Assert.All(TMonoSingleton<MissionManager>.Instance.MissionList, x => Assert.Equal(0u, x.currentValue));
			});
		}

		[Fact]
		public void GuildEmblemChangeSendsTheChosenEmblem()
		{
			CardTests.AtLevel(8, user =>
			{
				play("tap OnClickGuild", "tap OnClickSetEmblemButton", "tap OnClickSelectDoneButton", "fill m_inputFieldGuildName Hammers", "tap OnClickFoundGuildButton");
				Assert.Equal(1u, TMonoSingleton<SocialManager>.Instance.MyGuildInfo.emblem);

				// The master's picker shows the guild's emblems; the second is chosen.
				play("tap OnClickChangeEmblemButton");
				UnityEngine.Object.FindObjectsOfType<UIGuildSelectEmblemIcon>().First(x => x.GetId() == 2).OnPointerClick(null);
				play("tap OnClickSelectDoneButton");
				Assert.Equal(2u, TMonoSingleton<SocialManager>.Instance.MyGuildInfo.emblem);
			});
		}

		[Fact]
		public void HammerPayLineIsDrawn()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Dungeon dungeon = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon();
				Assert.True(GameStart.RunUntil(() => dungeon.GetUser() != null && ((SlotMachinePlayer)dungeon.GetUser()).SlotMachine != null, 3000));

				// Hammers on the top row of wheels 1 and 2 and the second row of wheel 3: two segments.
				var result = new SlotMachineSpinResult();
				result.payLines.Add(new Dictionary<int, List<PayLineInfo>> { { 1, new List<PayLineInfo> { new PayLineInfo { comboType = SlotType.kHammer, comboValue = 3, comboArray = new[] { 0, 0, 1 } } } } });
				Assert.Equal(2, ((SlotMachinePlayer)dungeon.GetUser()).SlotMachine.GetSlotMachineRenderer().ShowResultLine(result).Count);
			});
		}

		[Fact]
		public void LobbyLoadPreloadsTheRankLists()
		{
			GuestPlay.AtMain(user =>
			{
				// With a second player ranked, the lobby is loaded again: its rank screens fetch
				// their first pages as the scene's preload tasks.
				PvPTests.RivalJoins();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kMain);
				Assert.True(GameStart.RunUntil(() => TMonoSingleton<SceneManager>.Instance.IsLoading == false, 3000));
				// The client asks ranks from 1 (start 1, stop 51): the two players are ranks 1 and 2.
				Assert.Equal(new long[] { 1, 2 }, TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.PvP].Values.Select(x => x.ranking).OrderBy(x => x));
				Assert.NotEmpty(TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.InfiniteBattle]);
			});
		}
	}
}
