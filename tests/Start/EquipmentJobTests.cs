using System.Linq;
using DCClient.Data;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The equipment a new account holds, as a new guest uses it in the start: one piece enhanced and
	/// sold from the inventory, the other put on the deck's leader card.
	/// </summary>
	[Collection("EnginePlayer")]
	public class EquipmentJobTests
	{
		[Fact]
		public void NewAccountsEquipmentIsEnhancedSoldAndWorn()
		{
			GuestPlay.AtMain(user =>
			{
				Assert.Equal(2, user.ItemBag.InventoryEquipments.Count);
				// The enhance's material from the black market.
				GuestPlay.Play("tap OnClickNormalShop", "tap UIBlackMarketSlot#0.OnClickSlot", "tap UIShopBlackMarket.OnClickDetailPopupPurchaseButton", "tap OnClickInventory", "tap UIEquipmentItemSlot#0.OnSelected");
				EquipmentItem first = user.ItemBag.InventoryEquipments[0];
				int gold = user.Gold;
				first.GetEnhanceMaterials(out _, out int price);
				GuestPlay.Play("tap UIInventoryEquipView.OnClickLevelUpButton", "tap UIMonsterCardItemGrowupView.OnClickLevelUpButton", "tap OnClickResultViewOkayButton", "tap UIMonsterCardItemGrowupView.OnClickCloseViewButton");
				Assert.Equal(2, user.ItemBag.FindEquipment(first.EquipmentId).Level);
				Assert.Equal(gold - price, user.Gold);

				// The sale list's cells come after the inventory's, one a slot.
				GuestPlay.Play("tap UIInventoryEquipView.OnClickSellButton", "tap UIEquipmentItemSlot#" + user.UserProperty.equipmentSlot + ".OnSelected", "tap OnClickSellEquipmentOkayButton", "tap OkayButtonClicked");
				Assert.Null(user.ItemBag.FindEquipment(first.EquipmentId));
				Assert.Equal(gold - price + first.EquipmentData.sell_price, user.Gold);

				// The equip screen lists the inventory from its second opening on.
				GuestPlay.Play("key Escape", "tap OnClickCloseViewButton", "tap OnClickMonsterCard", "tap OnClickCurrentDeckSelectedMonsterCardInformationButton", "tap OnClickEquipEquipmentButton",
					"tap UIMonsterCardEquipEquipment.OnClickCloseButton", "tap OnClickEquipEquipmentButton", "tap UIEquipmentItemSlot#0.OnSelected", "tap UIMonsterCardEquipEquipment.OnClickEquipEquipmentButton");
				EquipmentItem worn = user.ItemBag.Equipments.Single();
				Assert.True(worn.Equipped);
				Assert.Same(worn, user.UserMonsterCardBag.FindMonsterCard(user.UserProperty.profileMonsterCardId).Equipment);
			});
		}
	}
}
