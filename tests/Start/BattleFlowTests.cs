using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Auth;
using WelriMex.GameServer;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Battles and the screens around them played in the start with a new guest: a field raid's
	/// damage; a guild's emblem; the pay lines a spin shows; a PvP battle; the rank lists.
	/// </summary>
	[Collection("EnginePlayer")]
	public class BattleFlowTests
	{
		static void play(params string[] commands)
		{
			GuestPlay.Play(commands);
		}

		static World world()
		{
			const BindingFlags kField = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			object server = typeof(GameStart).GetField("ms_server", kField).GetValue(null);
			return (World)server.GetType().GetField("m_world", kField).GetValue(server);
		}

		static Account joinRival()
		{
			world().Join(World.Encode(new JoinRequestData { nickname = "Rival", authData = new PlatformAuthenticationData { platformType = (int)AccountPlatformType.kDC, payload = World.Encode(new DcAuthenticationData { id = "rival", password = "rival" }) } }));
			return world().FindByNickname("Rival");
		}

		// Raids open at level 6, guilds at 8 and PvP at 9 (global_value.xml): the test account is
		// raised on the game server stand-in as CardTests does.
		static void raiseLevel(int level)
		{
			world().FindByNickname("Tester").User.level = (uint)level;
			play("tap OnClickMailBox", "tap UIMailCell.GetButton", "tap OnClickCloseButton");
			Assert.Equal(level, TMonoSingleton<UserManager>.Instance.Level);
		}

		[Fact]
		public void FieldRaidHitsAddToTheDamageSent()
		{
			GuestPlay.AtMain(user =>
			{
				raiseLevel(6);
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
		public void GuildEmblemChangeSendsTheChosenEmblem()
		{
			GuestPlay.AtMain(user =>
			{
				raiseLevel(8);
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
		public void PvPBattleIsPlayedByThePvPPlayers()
		{
			GuestPlay.AtMain(user =>
			{
				// A second player "Rival" with a defence deck to be matched against, as PvPTests has it.
				Account rival = joinRival();
				rival.m_data.monsterCardDeckInfos.AddRange(rival.Deck(1).Select(x => new MonsterCardDeckInfo { deckId = 22, symbol = x.symbol, cardId = x.cardId, equipTimestamp = x.equipTimestamp }).ToList());
				raiseLevel(9);
				play("tap OnClickPvPContent", "tap OnClickMainViewPvPButton", "tap OnClickEditOffenceDeckButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton",
					"tap OnClickEditDefenceDeckButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton", "tap OnClickNextButton", "tap UIPvPReady.OnClickStartButton");
				Dungeon dungeon = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon();
				Assert.True(GameStart.RunUntil(() => dungeon.GetEnemy() != null, 3000));
				Assert.IsType<PvPSlotMachinePlayer>(dungeon.GetUser());
				Assert.IsType<PvPSlotMachinePlayer>(dungeon.GetEnemy());

				// Both sides take turns until each has hit the other (the intro is let pass first, as
				// ../shared/runs/j8-pvp.txt does).
				play("wait 450");
				Assert.True(GameStart.RunUntil(() =>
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
					return dungeon.GetUser().GetCreatureGroup().GetCreatures().Exists(x => x.Hp < x.MaxHp)
						&& dungeon.GetEnemy().GetCreatureGroup().GetCreatures().Exists(x => x.Hp < x.MaxHp);
				}, 8000));
			});
		}

		[Fact]
		public void LobbyLoadPreloadsTheRankLists()
		{
			GuestPlay.AtMain(user =>
			{
				// With a second player ranked, the lobby is loaded again: its rank screens fetch
				// their first pages as the scene's preload tasks.
				joinRival();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kMain);
				Assert.True(GameStart.RunUntil(() => TMonoSingleton<SceneManager>.Instance.IsLoading == false, 3000));
				Assert.NotEmpty(TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.PvP]);
				Assert.NotEmpty(TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.InfiniteBattle]);
			});
		}
	}
}
