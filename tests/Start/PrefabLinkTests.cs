using System;
using System.Reflection;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Screens whose parts work through what their prefabs link: a scene's error receiver, one cell
	/// of a list, tab pages, the deck's card detail, views placed as their prefab places them, list
	/// sizes, and buttons calling a handler on another object.
	/// </summary>
	[Collection("EnginePlayer")]
	public class PrefabLinkTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		// Guilds open at level 8: the account is raised on the game server stand-in, and the client
		// hears of it with the welcome mail's reward.
		static void raiseLevel(int level)
		{
			const BindingFlags kField = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			object server = typeof(GameStart).GetField("ms_server", kField).GetValue(null);
			var world = (WelriMex.GameServer.World)server.GetType().GetField("m_world", kField).GetValue(server);
			world.FindByNickname("Tester").User.level = (uint)level;
			play("tap OnClickMailBox", "tap UIMailCell.GetButton", "tap OnClickCloseButton");
		}

		[Fact]
		public void LobbyShowsTheServersRefusal()
		{
			GuestPlay.AtMain(user =>
			{
				// The first quest's reward before the quest is done: the server refuses.
				string shown = play("tap OnClickMainQuestGetRewardButton", "show");
				Assert.Contains(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_kMissionNotCleared"), shown);
			});
		}

		[Fact]
		public void SellViewSellsTheCellTapped()
		{
			GuestPlay.AtMain(user =>
			{
				int gold = user.Gold;
				int cards = user.UserMonsterCardBag.MonsterCards.Count;
				play("tap OnClickMonsterCard", "tap OnClickSellMonsterCardButton", "tap UIMonsterCardSlot#1.OnSelectSlot", "tap OnClickSellMonsterCardOkayButton", "tap OkayButtonClicked");
				Assert.Equal(gold + 100, user.Gold);
				Assert.Equal(cards - 1, user.UserMonsterCardBag.MonsterCards.Count);
			});
		}

		[Fact]
		public void BlackMarketSellsTheSlotTappedOverItsOtherTabs()
		{
			GuestPlay.AtMain(user =>
			{
				long gold = user.Gold;
				play("tap OnClickNormalShop", "tap UIBlackMarketSlot#1.OnClickSlot", "tap UIShopBlackMarket.OnClickDetailPopupPurchaseButton");
				Assert.True(user.Gold < gold);
				Assert.Null(UnityEngine.Object.FindObjectOfType<UIFriendShop>());
			});
		}

		[Fact]
		public void DeckOpensTheCardDetailAndItsGrowth()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickMonsterCard", "tap OnClickCurrentDeckSelectedMonsterCardInformationButton");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kMonsterCardDetail));
				Assert.Same(user.UserMonsterCardBag.GetCurrentDeckCards()[0], ((UIMonsterCardDetailInformationView)TMonoSingleton<UIManager>.Instance.GetCurrentUI()).GetCurrentMonsterCard());
				play("tap OnClickDetailInformationViewMonsterCardGrowupButton");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kMonsterCardGrowUp));
			});
		}

		[Fact]
		public void GuildRaidJoinViewStaysWhenTheGuildViewHides()
		{
			GuestPlay.AtMain(user =>
			{
				raiseLevel(8);
				play("tap OnClickGuild", "tap OnClickSetEmblemButton", "tap OnClickSelectDoneButton", "fill m_inputFieldGuildName Hammers", "tap OnClickFoundGuildButton",
					"tap UIGuildMainView.Tab 3", "tap OnClickGoJoinViewButton");
				Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIJoinGuildRaidView>());
				Assert.Null(UnityEngine.Object.FindObjectOfType<UIGuildMainView>());
			});
		}

		[Fact]
		public void DayOfWeekStagePlaysToItsResult()
		{
			GuestPlay.AtMain(user =>
			{
				raiseLevel(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.open_level_dayofweek);
				play("tap OnClickAdventureGuild", "tap OnClickMainViewDayOfWeekDungeonButton", "tap UIDayOfWeekDungeonView.Selected 1", "tap OnClickJoinDayOfWeekDungeonNextButton",
					"tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Assert.True(GuestPlay.PlayToResult());
			});
		}

		[Fact]
		public void DefeatPanelLeavesTheBattle()
		{
			GuestPlay.AtMain(user =>
			{
				play("tap OnClickStoryMode", "tap OnClickEpisodeButton 1", "tap Selected 1", "tap OnClickJoinViewNextButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton", "wait 200");
				// The leader falls: the battle's own defeat state shows the defeat panel.
				((SlotMachinePlayer)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser()).ChangeState(PlayerState.kDefeat);
				play("wait 200", "tap UIResult.OnClickDoneDefeatButton");
				Assert.Equal(SceneType.kMain, TMonoSingleton<SceneManager>.Instance.CurrentScene);
			});
		}
	}
}
