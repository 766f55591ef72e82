using System.Linq;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Screens whose parts work through what their prefabs link: a scene's error receiver, one cell
	/// of a list, tab pages, the deck's card detail, views placed as their prefab places them, and
	/// buttons calling a handler on another object.
	/// </summary>
	[Collection("EnginePlayer")]
	public class PrefabLinkTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		[Fact]
		public void LobbyShowsTheServersRefusal()
		{
			GuestPlay.AtMain(user =>
			{
				// The first quest's reward before the quest is done: the server refuses.
				string shown = play("tap OnClickMainQuestGetRewardButton", "show");
				Assert.Contains("This mission is not complete yet.", shown);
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
		public void GuildRaidIsPlayedFromItsJoinViewAndItsDamageCounted()
		{
			CardTests.AtLevel(8, user =>
			{
				play("tap OnClickGuild", "tap OnClickSetEmblemButton", "tap OnClickSelectDoneButton", "fill m_inputFieldGuildName Hammers", "tap OnClickFoundGuildButton",
					"tap UIGuildMainView.Tab 3", "tap OnClickGoJoinViewButton");
				Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIJoinGuildRaidView>());
				Assert.Null(UnityEngine.Object.FindObjectOfType<UIGuildMainView>());

				// The join view's Next goes on through the hidden guild view to the friend card choice; the
				// battle's last wave holds the raid's boss, which beats the team.
				float life = TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.boss.life;
				play("tap UIGuildMainView.OnClickGoSelectFriendCardButton", "tap OnClickRegisterButton 0", "tap OnClickJoinDungeonButton");
				Dungeon dungeon = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon();
				Assert.True(GuestPlay.PlayUntil(() => dungeon.GetUser().GetCreatureGroup().GetCreatures()[0].IsDie(), 40000));
				uint lastWaveDamage = (uint)dungeon.LastWaveDamage;
				play("wait 200", "tap UIResult.OnClickDoneDefeatButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 1000));
				// The raid tab counts the battle's damage as the player's, and shows the boss's health
				// lowered by the damage dealt to it.
				string shown = play("tap OnClickGuild", "tap UIGuildMainView.Tab 3", "show");
				ulong damage = TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo.raidDamage;
				Assert.True(damage > 0);
				Assert.Contains(damage.ToString(), shown);
				Assert.True(lastWaveDamage > 0);
				Assert.Contains(string.Format("\n{0} (", (int)(life - lastWaveDamage)), shown);
			});
		}

		[Fact]
		public void DeckShowsTheStatArrowsOfACardChosenForAnEmptySlot()
		{
			GuestPlay.AtMain(user =>
			{
				// Slot 2's card taken out, then a spare chosen: each of its stats is compared with the empty
				// slot's, every arrow showing the same one of the view's two arrow sprites.
				play("tap OnClickMonsterCard", "tap UIMonsterCardSlot#1.OnSelectSlot", "tap OnClickCurrentDeckSelectMonsterCardUnequipButton", "tap UIMonsterCardSlot#7.OnSelectSlot");
				string[] names = { "m_imageAttackArrow", "m_imageDefenseArrow", "m_imageHealthArrow" };
				Assert.Contains(UnityEngine.Object.FindObjectsOfType<UIMonsterCardSimpleInformation>(), view =>
				{
					Image[] arrows = view.GetComponentsInChildren<Image>().Where(image => names.Contains(image.name)).ToArray();
					return arrows.Length == 3 && arrows[0].sprite != null && arrows.All(image => image.sprite == arrows[0].sprite);
				});
			});
		}

		[Fact]
		public void TrainingStartsWithTheTeamPickedInTheEditor()
		{
			CardTests.AtLevel(3, user =>
			{
				long gold = user.Gold;
				play("tap OnClickDungeon", "tap UICave.Tab 2", "tap UIExplorationCell#0.OnClickStartExplorationButton", "tap OnClickDisplayEditDeckViewButton",
					"tap UIMonsterCardSlot#0.OnSelectSlot", "tap OnClickEditDeckViewOkayButton", "tap UICave.OnClickStartExplorationButton");
				ClientExploration training = user.ExploreBag.GetExploreListTimeTypeAt(3).Single(e => e.state == WelriMex.Logic.ExploreState.kInProgress);
				Assert.Single(user.UserMonsterCardBag.FindExploreMonsterCards(training.info.exploreId));
				Assert.Equal(gold - training.questData.required_gold, user.Gold);
			});
		}

		[Fact]
		public void DayOfWeekStagePlaysToItsResult()
		{
			// The day-of-week dungeons open at level 4 (global_value.xml open_level_dayofweek).
			CardTests.AtLevel(4, user =>
			{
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
