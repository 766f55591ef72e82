// Part of the start: what the popup prefabs carry. A popup prefab's placeholder is asked for its
// IUIPopUp (UIPopupManager.GeneratePopup), which only the prefab itself could answer: this table
// says which popup component each prefab "Prefabs/PopupUI/UI<type>Popup" carries, and which slot
// lists of the screens hold one slot per deck slot. The effect prefabs carry their clip's end.
using System;
using System.Collections.Generic;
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
			// The battle's card strip with a friend card: the deck slots and the friend's.
			EnginePlayer.ListLengths["m_objectMonsterCardView_5/MonsterCardView.m_slots"] = (int)MonsterCardDeckSlot.kConstCount + 1;
			foreach (EffectType type in Enum.GetValues(typeof(EffectType)))
			{
				Resources.Load<GameObject>(type.ToString()).GetComponent<EffectClip>();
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
