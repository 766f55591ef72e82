using System.Linq;
using System.Reflection;
using PelbeLor.Library;
using WelriMex.Auth;
using WelriMex.GameServer;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// PvP played in the start: a new guest sets its decks, is matched against another player and
	/// enters the PvP battle against that player's defence deck.
	/// </summary>
	[Collection("EnginePlayer")]
	public class PvPTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		// PvP opens at level 9 (global_value.xml): the test account is raised on the game server
		// stand-in as CardTests does, and a second player "Rival" with a defence deck joins it to be
		// matched against.
		static void prepare()
		{
			const BindingFlags kField = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			object server = typeof(GameStart).GetField("ms_server", kField).GetValue(null);
			var world = (World)server.GetType().GetField("m_world", kField).GetValue(server);
			world.Join(World.Encode(new JoinRequestData { nickname = "Rival", authData = new PlatformAuthenticationData { platformType = (int)AccountPlatformType.kDC, payload = World.Encode(new DcAuthenticationData { id = "rival", password = "rival" }) } }));
			Account rival = world.FindByNickname("Rival");
			rival.m_data.monsterCardDeckInfos.AddRange(rival.Deck(1).Select(x => new MonsterCardDeckInfo { deckId = 22, symbol = x.symbol, cardId = x.cardId, equipTimestamp = x.equipTimestamp }).ToList());
			world.FindByNickname("Tester").User.level = 9;
			play("tap OnClickMailBox", "tap UIMailCell.GetButton", "tap OnClickCloseButton");
			Assert.Equal(9, TMonoSingleton<UserManager>.Instance.Level);
		}

		[Fact]
		public void PvPMatchEntersTheBattleAgainstTheOpponent()
		{
			GuestPlay.AtMain(user =>
			{
				prepare();
				play("tap OnClickPvPContent", "tap OnClickMainViewPvPButton");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kPvPMain));
				int energy = user.PVPEnergy;

				// Both PvP decks are filled by the recommend button, then the match is asked for.
				play("tap OnClickEditOffenceDeckButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton",
					"tap OnClickEditDefenceDeckButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton", "tap OnClickNextButton");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kPvPReady));
				Assert.Equal("Rival", user.CurrentMatchData.matchInfo.nickname);

				play("tap UIPvPReady.OnClickStartButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kPvP, UIType.kInGame), 1000));
				Assert.Equal(energy - 1, user.PVPEnergy);

				// The opponent's team is brought in as the battle starts.
				Dungeon dungeon = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon();
				Assert.True(GameStart.RunUntil(() => dungeon.GetEnemy() != null, 2000));
				Assert.Equal("Rival", dungeon.GetEnemy().GetPlayerInfo().name);
				Assert.NotEmpty(dungeon.GetEnemy().GetCreatureGroup().GetCreatures());
			});
		}
	}
}
