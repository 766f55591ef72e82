// Part of the start: what the popup prefabs carry. A popup prefab's placeholder is asked for its
// IUIPopUp (UIPopupManager.GeneratePopup), which only the prefab itself could answer: this table
// says which popup component each prefab "Prefabs/PopupUI/UI<type>Popup" carries, and which slot
// lists of the screens hold one slot per deck slot (and a few other lists their prefab's count: a
// card's two stat arrows, the expedition team's four slots, the summon result's eleven cards). The
// effect prefabs carry their clip's end; the summon screen's panels and buttons carry their store
// id and button type. What prefabs link is linked too: a cell's button to its handler, each tab to
// its page, the deck's selected card slot to its simple information view, the guild raid's join
// view beside the guild's main view (its buttons calling the hidden main view), the PvP rank cells'
// deck type, and labels under the object that shows or hides them.
using System;
using System.Collections.Generic;
using System.Linq;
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

		// Handlers that a panel's buttons call on another object, which may be inactive: the battle's
		// defeat panel exits through the result screen; the guild raid's join view goes on (Next),
		// back or closes through the guild's main view, which it hides.
		public static readonly Dictionary<string, string> CalledFrom = new Dictionary<string, string>()
		{
			{ "UIResult.OnClickDoneDefeatButton", "InGameDefeat" }, { "UIResult.OnClickReplayDefeatButton", "InGameDefeat" },
			{ "UIResult.OnClickContinue", "InGameDefeat" },
			{ "UIGuildMainView.OnClickGoSelectFriendCardButton", "UIJoinGuildRaidView" }, { "UIGuildMainView.OnClickJoinviewBackButton", "UIJoinGuildRaidView" },
			{ "UIGuildMainView.OnClickJoiViewCloseButton", "UIJoinGuildRaidView" },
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
			// The day-of-week dungeons' four symbols (DungeonManager.GetOpenedSymbolDict): the adventure
			// guild's symbol marks and the day-of-week view's tab buttons, one per symbol (its tab view's).
			foreach (string list in new[] { "UIAdventureGuild.m_imageListSymbolBackground", "UIAdventureGuild.m_imageListSymbolIcon", "UIDayOfWeekDungeonView.m_rectListTabButton" })
			{
				EnginePlayer.ListLengths[list] = 4;
			}
			EnginePlayer.PrefabLinks["UIDayOfWeekDungeonView"] = view =>
			{
				object tabView = get(view, "m_tabView");
				foreach (UnityEngine.UI.Button blank in (List<UnityEngine.UI.Button>)get(tabView, "m_tabButtons"))
				{
					UnityEngine.Object.DestroyImmediate(blank.gameObject);
				}
				set(tabView, "m_tabButtons", ((List<RectTransform>)get(view, "m_rectListTabButton")).Select(tab => tab.GetComponent<UnityEngine.UI.Button>()).ToList());
			};
			// A cell's button calls the cell's handler.
			EnginePlayer.ButtonHandlers["UIMonsterCardSlot.m_button"] = "OnSelectSlot";
			EnginePlayer.ButtonHandlers["UIGachaButton.m_button"] = "OnClickButton";
			// Each tab of a screen's tab view shows its page, in the order of the screen's tabs.
			tabPages("UIShopMarket", "m_materialShop", "m_friendShop", "m_guildShop");
			tabPages("UIInventory", "m_equipmentView", "m_itemView");
			tabPages("UIGuildMainView", "m_informationView", "m_noticeView", "m_memberView", "m_raidView");
			tabPages("UIProfilePopup", "m_levelView", "m_symbolView", "m_VIPView", "m_infoView");
			// The deck screen's selected deck card is the slot of the simple information view beside it.
			EnginePlayer.PrefabLinks["UIMonsterCardDeck"] = deck =>
			{
				UnityEngine.Object.DestroyImmediate(((Component)get(deck, "m_currentDeckSelectedMonsterCardSlot")).gameObject);
				set(deck, "m_currentDeckSelectedMonsterCardSlot", get(get(deck, "m_currentSimpleInformation"), "m_slot"));
			};
			// The guild raid's join view is a page of the guild screen beside its main view, not inside it.
			EnginePlayer.PrefabLinks["UIGuildMainView"] += view => ((Component)get(view, "m_joinRaidView")).transform.SetParent(view.transform.parent);
			// The PvP rank list's cells are set on the PvP attack deck: they show scores and that deck.
			EnginePlayer.PrefabLinks["UIPvPRank"] = rank => ((List<UIInfiniteDungeonRankCell>)get(rank, "m_rankerCells")).ForEach(cell => cell.m_deckType = MonsterCardDeckType.kPVPAttack);
			// Labels held under the object the code shows or hides: the VIP page's level buttons and
			// the expedition detail's start overlay.
			under("UIUserInformationVipView", "m_beforeButtonObject", "m_textBeforeVipLevel");
			under("UIUserInformationVipView", "m_nextButtonObject", "m_textNextVipLevel");
			under("UIExplorationDetailView", "m_objectStartAnimationParent", "m_textStartExplorationName", "m_textStartExplorationName2");
			EnginePlayer.ListLengths["UISettingsPopup.m_toggleNotifications"] = (int)NotificationSystemManager.LocalNotificationType.Count;
			// A card's information view holds its two stat arrow sprites (one for a higher stat, one for a lower).
			EnginePlayer.ListLengths["UIMonsterCardSimpleInformation.m_imageArrowList"] = 2;
			// The expedition team editor's slots, one per team member.
			EnginePlayer.ListLengths["UIExplorationEditDeckView.m_monsterCardSlots"] = ClientExploration.kMemberCount;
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
			// The summon result's card places, for up to ten plus one cards.
			EnginePlayer.ListLengths["UIShopMonsterCardGachaResult.m_cards"] = 11;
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

		static object get(object owner, string field)
		{
			return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		static void set(object owner, string field, object value)
		{
			owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
		}

		static void under(string screen, string parent, params string[] labels)
		{
			EnginePlayer.PrefabLinks.TryGetValue(screen, out Action<Component> link);
			EnginePlayer.PrefabLinks[screen] = link + (c =>
			{
				foreach (string label in labels)
				{
					((Component)get(c, label)).transform.SetParent(((GameObject)get(c, parent)).transform);
				}
			});
		}

		static void tabPages(string screen, params string[] pages)
		{
			EnginePlayer.PrefabLinks[screen] = c =>
			{
				FieldInfo tabView = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).First(f => f.FieldType == typeof(TabView));
				set(tabView.GetValue(c), "m_viewObjects", pages.Select(page => ((Component)get(c, page)).gameObject).ToList());
			};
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
