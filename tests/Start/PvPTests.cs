using System.Collections.Generic;
using System.Linq;
using PelbeLor.Library;
using WelriMex.Data;
using WelriMex.Host;
using WelriMex.Logic;
using WelriMex.Network;
using UnityEngine;
using UnityEngine.UI;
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

				// Both sides take turns until each has hit the other (the intro is let pass first).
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
	}
}
