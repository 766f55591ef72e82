using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The lobby's main quest in the start: cleared by the first story stage, its reward is taken
	/// from the lobby and the next quest shows.
	/// </summary>
	[Collection("EnginePlayer")]
	public class MissionTests
	{
		[Fact]
		public void TheFirstStagesQuestRewardIsTakenAndTheNextQuestShows()
		{
			GuestPlay.AtMain(user =>
			{
				GuestPlay.Play("tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GuestPlay.PlayToResult());
				GuestPlay.Play("tap OnClickDoneButton", "tap OnClickHome");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 2000));
				int gold = user.Gold;

				// mission.xml's quest 1 gives reward 1: 500 gold.
				string shown = GuestPlay.Play("tap OnClickMainQuestGetRewardButton", "show");
				Assert.Equal(gold + 500, user.Gold);
				Assert.Contains("Deeper In", shown);
			});
		}
	}
}
