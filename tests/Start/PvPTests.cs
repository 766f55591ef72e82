using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelbeLor.Library;
using WelriMex.Data;
using WelriMex.Host;
using WelriMex.Logic;
using WelriMex.Network;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// PvP played in the start: a new guest sets its decks, is matched against another player, pays
	/// its rematches and enters the PvP battle against that player's defence deck.
	/// </summary>
	[Collection("EnginePlayer")]
	public class PvPTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		// A second player "Rival" joins the stand-in, as a second client would, and sets its first
		// deck's cards as its defence deck, to be matched against.
		internal static GuestPlay.OtherPlayer RivalJoins()
		{
			var rival = new GuestPlay.OtherPlayer("Rival");
			var landing = rival.Request<GameLandingUserDataResult>(new GameLandingUserDataRequest());
			List<ulong> deck = landing.monsterCardDeckInfos.Where(x => x.deckId == 1).OrderBy(x => x.symbol).Select(x => x.cardId).ToList();
			rival.Request<MonsterCardEquipAllResult>(new MonsterCardEquipAllRequest { deckId = 22, cardIds = deck });
			return rival;
		}

		// The cards of the deck the profile popup shown lists.
		internal static List<ulong> profileDeck()
		{
			return UnityEngine.Object.FindObjectOfType<UIUserProfilePopup>().GetComponentsInChildren<UIMonsterCardSlot>().Where(x => x.name.StartsWith("m_monsterCardDeck"))
				.Select(x => x.GetCurrentMonsterCard()).Where(x => x != null).Select(x => x.UniqueId).ToList();
		}

		// The PvP ranking's cells open each player's profile with the attack deck: Tester's filled by
		// the recommend button, Rival's empty and Partial's with its second slot empty.
		[Fact]
		public void PvPRankingProfilesShowEachPlayersAttackDeck()
		{
			CardTests.AtLevel(9, user =>
			{
				GuestPlay.OtherPlayer rival = RivalJoins();
				var partial = new GuestPlay.OtherPlayer("Partial");
				List<ulong> deck = partial.Request<GameLandingUserDataResult>(new GameLandingUserDataRequest()).monsterCardDeckInfos.Where(x => x.deckId == 1).OrderBy(x => x.symbol).Select(x => x.cardId).ToList();
				partial.Request<MonsterCardEquipAllResult>(new MonsterCardEquipAllRequest { deckId = 21, cardIds = new List<ulong> { deck[0], 0, deck[2] } });
				play("tap OnClickPvPContent", "tap OnClickMainViewPvPButton", "tap OnClickEditOffenceDeckButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton", "tap OnClickRankingButton",
					"tap UIPvPRank.OnClickMyRankButton", "tap UIPvPRank.OnClickTotalRankButton");
				var attackDecks = new Dictionary<ulong, List<ulong>>
				{
					{ user.UserProperty.uid, user.UserMonsterCardBag.GetDeckNumberCards(21).Where(x => x != null).Select(x => x.UniqueId).ToList() },
					{ rival.Uid, new List<ulong>() },
					{ partial.Uid, new List<ulong> { deck[0], deck[2] } },
				};
				Assert.Equal(4, attackDecks[user.UserProperty.uid].Count);

				// The cells' profile cards follow the PvP screen's eight deck slots.
				var shown = new Dictionary<ulong, List<ulong>>();
				for (int cell = 8; cell < 11; cell++)
				{
					Assert.Empty(GuestPlay.Exceptions(() => play("tap UIMonsterCardSlot#" + cell + ".OnSelectSlot")));
					var profile = (PlayerInfo)typeof(UIUserProfilePopup).GetField("m_playerInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<UIUserProfilePopup>());
					shown[profile.uid] = profileDeck();
					play("tap CancelButtonClicked");
				}
				Assert.Equal(attackDecks.OrderBy(x => x.Key), shown.OrderBy(x => x.Key));
			});
		}

		// PvP opens at level 9 (global_value.xml): the stand-in starts new accounts there (CardTests.AtLevel).
		[Fact]
		public void PvPMatchEntersTheBattleAgainstTheOpponent()
		{
			CardTests.AtLevel(9, user =>
			{
				RivalJoins();
				play("tap OnClickPvPContent", "tap OnClickMainViewPvPButton");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kPvPMain));
				int energy = user.PVPEnergy;

				// Both PvP decks are filled by the recommend button: each deck's panel shows its cards' cost
				// against the level's cap (text and shadow). Then the match is asked for.
				string shown = play("tap OnClickEditOffenceDeckButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton",
					"tap OnClickEditDefenceDeckButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton", "show");
				LogicDataManager data = TMonoSingleton<LogicDataManager>.Instance;
				string cap = "/" + data.AccountDataStorage.AccountDataDict[user.Level].card_cost;
				var figures = new List<string>();
				foreach (DeckBagNumber deck in new[] { DeckBagNumber.kPvPOffence, DeckBagNumber.kPvPDefence })
				{
					string figure = user.UserMonsterCardBag.GetDeckNumberCards((int)deck).Sum(x => x.CardCost) + cap;
					figures.AddRange(new[] { figure, figure });
				}
				Assert.Equal(figures.OrderBy(x => x), shown.Split('\n').Select(x => x.Trim()).Where(x => x.EndsWith(cap)).OrderBy(x => x));
				play("tap OnClickNextButton");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kPvPReady));
				Assert.Equal("Rival", user.CurrentMatchData.matchInfo.nickname);

				// The nth rematch is labelled and charged base + increment x (n - 1), by client and server alike.
				GlobalValueData global = data.GlobalValueDataStorage.GlobalValueData;
				int gold = user.Gold;
				for (int rematch = 1; rematch <= 2; rematch++)
				{
					int price = global.pvp_match_search_gold + global.pvp_match_search_gold_increment * (rematch - 1);
					Assert.Contains(price.ToString("n0"), play("show").Split('\n').Select(x => x.Trim()));
					play("tap UIPvPReady.OnClickRefreshButton");
					gold -= price;
					Assert.Equal(gold, user.Gold);
				}
				string received = null;
				user.RequestUserData(error => received = error);
				Assert.True(GameStart.RunUntil(() => null != received, 3000));
				Assert.Equal((ulong)gold, user.GetGameLandingUserDataResult().userInfo.gold);

				play("tap UIPvPReady.OnClickStartButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kPvP, UIType.kInGame), 1000));
				Assert.Equal(energy - 1, user.PVPEnergy);

				// The opponent's team is brought in as the battle starts.
				Dungeon dungeon = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon();
				Assert.True(GameStart.RunUntil(() => dungeon.GetEnemy() != null, 2000));
				Assert.Equal("Rival", dungeon.GetEnemy().GetPlayerInfo().name);
				Assert.NotEmpty(dungeon.GetEnemy().GetCreatureGroup().GetCreatures());

				// Both sides take turns until each has hit the other (the intro is let pass first).
				play("wait 450");
				Assert.True(GuestPlay.PlayUntil(() => dungeon.GetUser().GetCreatureGroup().GetCreatures().Exists(x => x.Hp < x.MaxHp)
					&& dungeon.GetEnemy().GetCreatureGroup().GetCreatures().Exists(x => x.Hp < x.MaxHp), 8000));
			});
		}
	}
}
