using System.Collections.Generic;
using System.Linq;
using DCClient.Data;
using PelbeLor.Library;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Lobby jobs a new guest plays in the start on rows of the shipped data: the equipment a new
	/// account holds, the rankings' reward information, Scarlet's gem unlock, the VIP pages.
	/// </summary>
	[Collection("EnginePlayer")]
	public class ShippedRowJobTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		static bool shows(string shown, string line)
		{
			return shown.Split('\n').Select(x => x.Trim()).Contains(line);
		}

		[Fact]
		public void NewAccountsEquipmentIsEnhancedSoldAndWorn()
		{
			GuestPlay.AtMain(user =>
			{
				Assert.Equal(2, user.ItemBag.InventoryEquipments.Count);
				// The enhance's material from the black market.
				play("tap OnClickNormalShop", "tap UIBlackMarketSlot#0.OnClickSlot", "tap UIShopBlackMarket.OnClickDetailPopupPurchaseButton", "tap OnClickInventory", "tap UIEquipmentItemSlot#0.OnSelected");
				EquipmentItem first = user.ItemBag.InventoryEquipments[0];
				int gold = user.Gold;
				first.GetEnhanceMaterials(out _, out int price);
				play("tap UIInventoryEquipView.OnClickLevelUpButton", "tap UIMonsterCardItemGrowupView.OnClickLevelUpButton", "tap OnClickResultViewOkayButton", "tap UIMonsterCardItemGrowupView.OnClickCloseViewButton");
				Assert.Equal(2, user.ItemBag.FindEquipment(first.EquipmentId).Level);
				Assert.Equal(gold - price, user.Gold);

				// The sale list's cells come after the inventory's, one a slot.
				play("tap UIInventoryEquipView.OnClickSellButton", "tap UIEquipmentItemSlot#" + user.UserProperty.equipmentSlot + ".OnSelected", "tap OnClickSellEquipmentOkayButton", "tap OkayButtonClicked");
				Assert.Null(user.ItemBag.FindEquipment(first.EquipmentId));
				Assert.Equal(gold - price + first.EquipmentData.sell_price, user.Gold);

				// Back on the equipment tab, the sold piece is gone from its count and its information.
				StringBagStorage strings = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage;
				string shown = play("tap UIEquipmentSellView.Close", "show");
				Assert.True(shows(shown, "1 / " + user.UserProperty.equipmentSlot));
				Assert.DoesNotContain(strings.GetString(first.EquipmentData.name), shown);

				// The equip screen lists the piece left on its first opening; the card's detail shows it once worn.
				EquipmentItem left = user.ItemBag.InventoryEquipments.Single();
				string name = "Lv." + left.Level + " " + strings.GetString(left.EquipmentData.name);
				shown = play("tap OnClickCloseViewButton", "tap OnClickMonsterCard", "tap OnClickCurrentDeckSelectedMonsterCardInformationButton", "tap OnClickEquipEquipmentButton",
					"tap UIEquipmentItemSlot#0.OnSelected", "show");
				Assert.True(shows(shown, name));
				play("tap UIMonsterCardEquipEquipment.OnClickEquipEquipmentButton");
				EquipmentItem worn = user.ItemBag.Equipments.Single();
				Assert.True(worn.Equipped);
				Assert.Same(worn, user.UserMonsterCardBag.FindMonsterCard(user.UserProperty.profileMonsterCardId).Equipment);
				Assert.True(shows(play("tap UIMonsterCardEquipEquipment.OnClickCloseButton", "show"), name));
			});
		}

		// Guilds open at level 8 and PvP at 9 (global_value.xml).
		[Fact]
		public void EachRankingsRewardInformationOpens()
		{
			CardTests.AtLevel(9, user =>
			{
				play("tap OnClickGuild", "tap OnClickSetEmblemButton", "tap OnClickSelectDoneButton", "fill m_inputFieldGuildName Guild", "tap OnClickFoundGuildButton", "tap OnClickGuildRankingButton");
				// Each shows its contents_rank.xml tiers: guild 2, PvP 3, endless 1.
				Assert.Contains("Top 50%", play("tap OnClickRankingRewardInformationButton", "show"));
				showsEachTiersReward(2);
				play("tap CancelButtonClicked", "tap OnClickGuildRankingViewCloseButton", "tap OnClickHome", "tap OnClickPvPContent", "tap OnClickMainViewPvPButton", "tap OnClickRankingButton");
				Assert.Contains("Top 30%", play("tap UIPvPRank.OnClickRewardInformationButton", "show"));
				showsEachTiersReward(3);
				play("tap CancelButtonClicked", "tap UIPvPRank.OnClickMainCloseButton", "tap UIPvPMain.OnClickCloseButton", "tap OnClickMainViewInfiniteDungeonButton");
				Assert.Contains("Top 20%", play("tap UIInfiniteDungeonView.OnClickRewardInformationButton", "show"));
				showsEachTiersReward(1);
			});
		}

		// Each tier line of the reward information shown shows a reward (the line shows gold, gems
		// and energy).
		static void showsEachTiersReward(int contentsId)
		{
			int tiers = TMonoSingleton<LogicDataManager>.Instance.ContentsRankDataStorage.ContentsRankDataDict[contentsId].rankReward.Sum(x => x.Value.Count);
			UIInfiniteDungeonRewardLine[] lines = UnityEngine.Object.FindObjectOfType<UIRankingRewardPopup>().GetComponentsInChildren<UIInfiniteDungeonRewardLine>();
			Assert.All(lines.Take(tiers), line => Assert.Contains(line.GetComponentsInChildren<UnityEngine.UI.Text>(), text => !string.IsNullOrEmpty(text.text)));
		}

		[Fact]
		public void ScarletsGemUnlockIsRefusedWhenShortAndChargesHerPrice()
		{
			GuestPlay.AtMain(user =>
			{
				int price = TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[2].cash_cost;
				Assert.True(user.Cash < price);
				play("tap OnClickUserInfo", "tap OnClickCharacterButton", "tap OnClickCharacterSlot 1", "tap OnClickPurchaseButton False");
				Assert.Contains("Not enough gems.", play("show"));
				Assert.Null(user.CharacterBag.FindCharacter(2));

				// The welcome mail's gems make up the price.
				play("tap CancelButtonClicked", "tap OnClickCloseViewButton", "tap OnClickMailBox", "tap OnClickGetAll", "tap OnClickHome");
				int cash = user.Cash;
				Assert.True(cash >= price);
				play("tap OnClickUserInfo", "tap OnClickCharacterButton", "tap OnClickCharacterSlot 1", "tap OnClickPurchaseButton False", "tap OkayButtonClicked");
				Assert.NotNull(user.CharacterBag.FindCharacter(2));
				Assert.Equal(cash - price, user.Cash);
			});
		}

		[Fact]
		public void VipPagesNameTheirLevelAndTheirPoints()
		{
			GuestPlay.AtMain(user =>
			{
				// Page 0 hides the previous level's button and the label under it.
				Assert.False(shows(play("tap OnClickUserInfo", "tap OnClickVipButton", "show"), "-1"));
				string shown = play("tap OnClickNextVipLevelButton", "show");
				Assert.True(shows(shown, "VIP 1 benefits"));
				Assert.True(shows(shown, TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[1].charge + " points to reach this VIP level"));
			});
		}
	}
}
