// Part of the start: what the popup prefabs carry. A popup prefab's placeholder is asked for its
// IUIPopUp (UIPopupManager.GeneratePopup), which only the prefab itself could answer: this table
// says which popup component each prefab "Prefabs/PopupUI/UI<type>Popup" carries, and which slot
// lists of the screens hold one slot per deck slot. The effect prefabs carry their clip's end; the
// summon screen's panels and buttons carry their store id and button type.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using WelriMex.Logic;

namespace WelriMex.Host
{
	static class Prefabs
	{
		static readonly Dictionary<UIPopupType, Type> ms_popups = new Dictionary<UIPopupType, Type>()
		{
			{ UIPopupType.kAlert, typeof(UIAlertPopup) }, { UIPopupType.kLoginAlert, typeof(UIAlertPopup) },
			{ UIPopupType.kPurchase, typeof(UIPurchasePopup) }, { UIPopupType.kSettings, typeof(UISettingsPopup) },
			{ UIPopupType.kMailResult, typeof(UIMailResultPopup) }, { UIPopupType.kMaterialItem, typeof(UIMaterialItemPopup) },
			{ UIPopupType.kUserLevelUp, typeof(UIUserLevelUpPopup) }, { UIPopupType.kSelectFirstCharacter, typeof(UISelectFirstCharacterPopup) },
			{ UIPopupType.kSellMonsterCardList, typeof(UISellMonsterCardListPopup) }, { UIPopupType.kSellEquipmentList, typeof(UISellEquipmentListPopup) },
			{ UIPopupType.kCraftItem, typeof(UIItemCraftPopup) }, { UIPopupType.kUserProfile, typeof(UIUserProfilePopup) },
			{ UIPopupType.kAttendance, typeof(UIAttendanceBookPopup) }, { UIPopupType.kNewbieAttendanceBook, typeof(UINewbieAttendanceBookPopup) },
			{ UIPopupType.kPurchaseTicket, typeof(UIPurchaseTicketPopup) }, { UIPopupType.kDoNotPurchaseTicket, typeof(UIDoNotPurchaseTicketPopup) },
			{ UIPopupType.kMonsterObject, typeof(UIMonsterObjectPopup) }, { UIPopupType.kRepeatStoryDungeonHistories, typeof(UIRepeatStortDungeonHistoriesPopup) },
			{ UIPopupType.kRepeatStoryDungeonWaitForChargeStamina, typeof(UIRepeatStoryDungeonWaitForChargePopup) },
			{ UIPopupType.kContentsDescription, typeof(UIContentsDescriptionPopup) }, { UIPopupType.kCBTCoupon, typeof(UICBTCouponPopup) },
			{ UIPopupType.kRankingReward, typeof(UIRankingRewardPopup) }, { UIPopupType.kPurchaseInventorySlot, typeof(UIPurchaseInventorySlotPopup) },
			{ UIPopupType.kDungeonRequestFriend, typeof(UIDungeonRequestFriendPopup) }, { UIPopupType.kPackageDetail, typeof(UIPackageDetailPopup) },
			{ UIPopupType.kChaperCleared, typeof(UIChapterClearPopup) }, { UIPopupType.kBattleComicsCoupon, typeof(UIBattleComicsCouponPopup) },
			{ UIPopupType.kEventReward, typeof(UIEventRewardPopup) }, { UIPopupType.kWeeklyReward, typeof(UIWeeklyRewardPopup) },
			{ UIPopupType.kRankingRewardMain, typeof(UIRankingRewardMainPopup) }, { UIPopupType.kHudNotice, typeof(UIHudNoticePopup) },
		};

		// Slot lists that hold one entry per deck slot: the code walks them and reads the deck (or the
		// team's creatures) at the same index.
		static readonly string[] ms_deckSlotLists =
		{
			"UIJoinDungeonView.m_monsterCardSlots", "MonsterCardView.m_slots", "UIPlayerDeckInformation.m_deckMonsterCardSlots",
			"UIUserProfilePopup.m_monsterCardDeck", "UIPvPDefeatResult.m_leftMonsterCards", "UIPvPDefeatResult.m_rightMonsterCards",
			"UIResult.m_monsterCards", "UIMonsterCardDeck.m_deckMonsterCardSlots",
		};

		public static void Register()
		{
			foreach (var popup in ms_popups)
			{
				EnginePlayer.PrefabComponents[string.Format("UI{0}Popup", popup.Key.ToString().Remove(0, 1))] = popup.Value;
			}
			foreach (string list in ms_deckSlotLists)
			{
				EnginePlayer.ListLengths[list] = (int)MonsterCardDeckSlot.kConstCount;
			}
			// The card growth screen's three exp items, each with its slot and count texts.
			foreach (string list in new[] { "m_materialItemSlots", "m_textListCounting", "m_textListCountingShadow" })
			{
				EnginePlayer.ListLengths["UIMonsterCardSelectMaterialCardView." + list] = 3;
			}
			EnginePlayer.ListLengths["UISettingsPopup.m_toggleNotifications"] = (int)NotificationSystemManager.LocalNotificationType.Count;
			// The guild screen's raid entry view opens only from the raid tab.
			EnginePlayer.Inactive.Add("UIGuildMainView.m_joinRaidView");
			EnginePlayer.Inactive.Add("UIItemCraft.m_popup");
			// The battle's card strip with a friend card: the deck slots and the friend's.
			EnginePlayer.ListLengths["m_objectMonsterCardView_5/MonsterCardView.m_slots"] = (int)MonsterCardDeckSlot.kConstCount + 1;
			foreach (EffectType type in Enum.GetValues(typeof(EffectType)))
			{
				Resources.Load<GameObject>(type.ToString()).GetComponent<EffectClip>();
			}
			// The summon screen: a panel for the summon store (id 1) and one for event offers, each
			// with its free, single and ten-plus-one buttons.
			const BindingFlags kField = BindingFlags.Instance | BindingFlags.NonPublic;
			EnginePlayer.ListLengths["UIShopMonsterCardGacha.m_components"] = 1;
			EnginePlayer.ListLengths["UIShopMonsterCardGacha.m_eventComponents"] = 1;
			EnginePlayer.ListLengths["UIGachaShopComponent.m_buttons"] = 3;
			UIShopMonsterCardGacha gacha = Resources.Load<GameObject>("Prefabs/UI/UIShopMonsterCardGacha").GetComponent<UIShopMonsterCardGacha>();
			foreach (string list in new[] { "m_components", "m_eventComponents" })
			{
				List<UIGachaShopComponent> panels = (List<UIGachaShopComponent>)typeof(UIShopMonsterCardGacha).GetField(list, kField).GetValue(gacha);
				typeof(UIGachaShopComponent).GetField("m_storeId", kField).SetValue(panels[0], list == "m_components" ? 1 : 0);
				List<UIGachaButton> buttons = (List<UIGachaButton>)typeof(UIGachaShopComponent).GetField("m_buttons", kField).GetValue(panels[0]);
				for (int i = 0; i < buttons.Count; i++)
				{
					typeof(UIGachaButton).GetField("m_buttonType", kField).SetValue(buttons[i], (UIGachaButton.ButtonType)(i + 1));
				}
			}
		}
	}

	/// <summary>
	/// Stands in for an effect prefab's animation clip: a second after the effect is shown, the
	/// clip's last event calls EffectBase.End.
	/// </summary>
	public class EffectClip : MonoBehaviour
	{
		const float kLength = 1f;
		float m_left;

		void OnEnable()
		{
			m_left = kLength;
		}

		void Update()
		{
			if (m_left > 0f && (m_left -= Time.deltaTime) <= 0f)
			{
				GetComponent<EffectBase>().End();
			}
		}
	}
}
