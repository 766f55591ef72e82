using System.Linq;
using PelbeLor.Library;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Lobby jobs a new guest pays for in the start: a character unlocked for gold and chosen, the
	/// spinboard levelled up at its table's costs, a worn piece enhanced and replaced, a house recipe
	/// crafted from black market materials.
	/// </summary>
	[Collection("EnginePlayer")]
	public class CardJobTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		// 4,000 gold for 40 gems in the currency shop's gold tab.
		static void buyGold()
		{
			play("tap OnClickShopButton", "tap UIShopCurrency.OnTab 3", "tap UICurrencyProduct.OnClickSelect", "tap OkayButtonClicked");
		}

		[Fact]
		public void CharacterIsUnlockedForGoldAndChosen()
		{
			GuestPlay.AtMain(user =>
			{
				buyGold();
				int gold = user.Gold;
				play("tap OnClickUserInfo", "tap OnClickCharacterButton", "tap OnClickCharacterSlot 1", "tap OnClickPurchaseButton True", "tap OkayButtonClicked", "tap OnClickSelectCharacterButton");

				ClientCharacter character = user.CharacterBag.FindCharacter(2);
				Assert.NotNull(character);
				Assert.Equal(gold - TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[2].gold_cost, user.Gold);
				Assert.Equal(character.CharacterId, user.UserProperty.gameCharacter);
			});
		}

		[Fact]
		public void SpinboardLevelsUpPastLevelTwoAtItsTableCost()
		{
			GuestPlay.AtMain(user =>
			{
				SpinboardData board = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[1];
				buyGold();
				int gold = user.Gold;
				play("tap OnClickUserInfo", "tap OnClickSpinboardButton", "tap OnClickSpinboardLevelUpButton", "tap OnClickSpinboardLevelUpViewLevelUpButton",
					"tap UISpinboardLevelUpView.OnClickCloseButton", "tap OnClickSpinboardLevelUpButton", "tap OnClickSpinboardLevelUpViewLevelUpButton");

				Assert.Equal(3u, user.UserSpinboardBag.FindSpinboardInfo(1).level);
				Assert.Equal(gold - board.spinboardLevelDataDict[2].cost - board.spinboardLevelDataDict[3].cost, user.Gold);
			});
		}

		// The stand-in runs on its own so that a later start logs the guest in again.
		[Fact]
		public void EnhancedPieceRisesByItsAbilityRangeAndAPieceReplacedIsGoneAtTheNextLogin()
		{
			PlayerEventTests.onItsOwnServer(() => GuestPlay.Fresh(saved =>
			{
				UserManager user = GuestPlay.JoinToMain();
				play("tap OnClickNormalShop", "tap UIBlackMarketSlot#0.OnClickSlot", "tap UIShopBlackMarket.OnClickDetailPopupPurchaseButton", "tap OnClickMonsterCard",
					"tap OnClickCurrentDeckSelectedMonsterCardInformationButton", "tap OnClickEquipEquipmentButton",
					"tap UIEquipmentItemSlot#0.OnSelected", "tap UIMonsterCardEquipEquipment.OnClickEquipEquipmentButton", "tap UIMonsterCardEquipEquipment.OnClickCloseButton");
				DCClient.Data.EquipmentItem worn = user.ItemBag.Equipments.Single(x => x.Equipped);
				EquipmentAbilityInfo ability = worn.AbilityInfos.First(x => 0 != x.abilityId);
				EquipAbilityData rise = TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)ability.abilityId];
				play("tap OnClickDetailInformationViewEquipmentLevelupButton", "tap UIMonsterCardItemGrowupView.OnClickLevelUpButton", "tap UIMonsterCardItemGrowupView.OnClickResultViewOkayButton",
					"tap UIMonsterCardItemGrowupView.OnClickCloseViewButton");
				// The enhance view shows the piece from the bag again.
				Assert.InRange(user.ItemBag.FindEquipment(worn.EquipmentId).AbilityInfos.First(x => 0 != x.abilityId).stat, ability.stat + rise.level_up_value_min, ability.stat + rise.level_up_value_max);

				// The other piece put on over it (asked first).
				play("tap UIMonsterCardDetailInformationView.OnClickEquipEquipmentButton", "tap UIEquipmentItemSlot#0.OnSelected", "tap UIMonsterCardEquipEquipment.OnClickEquipEquipmentButton", "tap OkayButtonClicked");
				GameStart.Stop();

				GameStart.Start(saved);
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
				Assert.Null(TMonoSingleton<UserManager>.Instance.ItemBag.FindEquipment(worn.EquipmentId));
				Assert.Single(TMonoSingleton<UserManager>.Instance.ItemBag.Equipments);
			}));
		}

		[Fact]
		public void HouseCraftsTheRecipeFromBlackMarketMaterials()
		{
			GuestPlay.AtMain(user =>
			{
				// Two of the first material and one of the second: each slot sells once, so the
				// first is bought again after a refresh.
				play("tap OnClickNormalShop", "tap UIBlackMarketSlot#0.OnClickSlot", "tap UIShopBlackMarket.OnClickDetailPopupPurchaseButton",
					"tap UIBlackMarketSlot#1.OnClickSlot", "tap UIShopBlackMarket.OnClickDetailPopupPurchaseButton", "tap UIShopBlackMarket.OnClickRefreshListButton",
					"tap UIBlackMarketSlot#0.OnClickSlot", "tap UIShopBlackMarket.OnClickDetailPopupPurchaseButton");
				CraftData craft = TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict[1];
				int gold = user.Gold;
				int result = user.ItemBag.GetItemCount(craft.result_value);
				play("tap OnClickHouse", "tap OnClickCraftItemButton", "tap OnClickPopupCraftButton");

				Assert.Equal(gold - craft.cost, user.Gold);
				// The recipe's result, less what it took of it as a material.
				Assert.Equal(result + 1 - craft.materialList.Where(m => m.Item1 == craft.result_value).Sum(m => m.Item2), user.ItemBag.GetItemCount(craft.result_value));
			});
		}
	}
}
