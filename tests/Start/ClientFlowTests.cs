using System.Linq;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Client jobs in the start: a raised bundle version downloaded, Home back to the lobby, the
	/// settings popup, crafting from the house, and the friend screen's recommend and friend points.
	/// </summary>
	[Collection("EnginePlayer")]
	public class ClientFlowTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		[Fact]
		public void ARaisedBundleVersionDownloadsToTheLoginScreen()
		{
			GuestPlay.Fresh(saved =>
			{
				GameStart.Settle();
				play("tap OkayButtonClicked", "tap OnClickStartButton");
				GameStart.Stop();

				// Only the logic data is older than the manifest now, as after a raised version.
				PlayerPrefs.SetString("assetbundleversion_logicdata", "0");
				GameStart.Start(saved);
				GameStart.Settle();
				Assert.Contains("kb] (3/3)", play("tap OkayButtonClicked", "show"));
				play("tap OnClickStartButton");
				Assert.True(GameStart.IsShowing(SceneType.kLoginScene, UIType.kLogin));
			});
		}

		[Fact]
		public void HomeShowsTheLobbyMenusAgain()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickUserInfo");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kUserInformation), 600));
				Assert.Null(GameObject.Find("m_objectMainUIs0"));
				play("tap OnClickHome");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kMain));
				Assert.NotNull(GameObject.Find("m_objectMainUIs0"));
			});
		}

		[Fact]
		public void SettingsSwitchOffANotificationTypeAndTheSound()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickSettings", "toggle m_toggleNotifications3", "toggle m_toggleSound", "tap UISettingsPopup.CloseButtonClicked");
				Assert.False(UISettingsPopup.m_notificationArray[3]);
				Assert.True(UISettingsPopup.m_notificationArray[2]);
				Assert.False(TMonoSingleton<OptionManager>.Instance.SoundEnable);
				Assert.Equal(0f, AudioListener.volume);
			});
		}

		[Fact]
		public void TheHouseOpensTheRecipeListOnItsFirstRecipe()
		{
			GuestPlay.AtMain(user =>
			{
				LogicDataManager data = TMonoSingleton<LogicDataManager>.Instance;
				string result = data.StringBagStorage.GetString(data.ItemDataStorage.ItemDataDict[data.CraftDataStorage.CraftDataDict[1].result_value].name);
				play("tap OnClickHouse", "tap OnClickCraftItemButton");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kCraftItem));
				Assert.Contains(result, play("show"));
			});
		}

		[Fact]
		public void ARecommendedPlayerBecomesAFriendWhoGetsFriendPoints()
		{
			GuestPlay.AtMain(user =>
			{
				var rival = new GuestPlay.OtherPlayer("Rival");
				play("tap OnClickFriends", "tap TabView.Tab 2");
				Assert.Contains("Rival", play("show"));
				play("tap UIFriend.OnClickRequestFriendButton 0");
				Assert.Equal(2u, rival.Request<SocialDataResult>(new SocialDataRequest()).friendInfos.Single(x => x.friendUid == user.UserProperty.uid).state);

				// Rival accepts; the list is fetched again as the screen shows. Both get fp_gift (the
				// client's side as its landing data, asked again at the end, shows).
				rival.Request<FriendAcceptResult>(new FriendAcceptRequest { friendUid = user.UserProperty.uid, accept = true });
				play("tap OnClickHome", "tap OnClickFriends", "tap UIFriend.OnClickSendFriendPointButton 0");
				Assert.Equal(10u, rival.Request<GameLandingUserDataResult>(new GameLandingUserDataRequest()).userInfo.friendPoint);

				// Rival's attack deck (none) fetched as for the PvP rank list comes as its four slots, empty,
				// which each entry kept for him takes (SocialManager.AddPlayerInfo): his friend entry still
				// holds four slots for his profile to show.
				TMonoSingleton<SocialManager>.Instance.RequestPlayerData(new System.Collections.Generic.List<ulong> { rival.Uid }, error => { }, MonsterCardDeckType.kPVPAttack);
				GameStart.Settle();
				Assert.Equal(4, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][rival.Uid].monsterCardDeckInfos.Count);

				// A friend deleted elsewhere (as from the profile popup) leaves the list shown.
				TMonoSingleton<SocialManager>.Instance.RequestDeleteFriend(rival.Uid, error => { });
				GameStart.Settle();
				Assert.DoesNotContain("Rival", play("show"));
				string received = null;
				user.RequestUserData(error => received = error);
				Assert.True(GameStart.RunUntil(() => null != received, 3000));
				Assert.Equal((uint)user.FriendPoint, user.GetGameLandingUserDataResult().userInfo.friendPoint);
			});
		}
	}
}
