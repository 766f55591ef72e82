using PelbeLor.Library;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Battles of the adventure guild played in the start with a new guest: the week dungeon entered
	/// with the deck its rules allow and played to its end.
	/// </summary>
	[Collection("EnginePlayer")]
	public class BattleJobTests
	{
		[Fact]
		public void WeekDungeonIsEnteredWithTheRecommendedDeckAndPlayedToItsResult()
		{
			CardTests.AtLevel(7, user =>
			{
				GuestPlay.Play("tap OnClickAdventureGuild", "tap OnClickMainViewWeekDungeonButton", "tap UIWeekDungeon.OnClickWeekDungeonMainViewJoinButton 1",
					"tap OnClickWeekDungeonJoinViewDeckChangeButton", "tap OnClickMonsterCardRecommendDeck", "tap UIMonsterCardDeck.OnClickCloseButton", "tap OnClickJoinWeekDungeonNextButton");
				Assert.Equal(PlayType.kWeek, TMonoSingleton<DungeonManager>.Instance.playType);
				// Won, the result shows; lost, the player is defeated (the week's defeat opens no result).
				Player player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser();
				Assert.True(GuestPlay.PlayUntil(() => GameStart.IsShowing(SceneType.kGame, UIType.kResult) || PlayerState.kDefeat == player.GetState(), 20000));
			});
		}
	}
}
