/*
 * Creates, layers and tracks the game's popup windows. Each Display method follows one path:
 * GeneratePopup loads a prefab named after a UIPopupType and instantiates it under m_popupUIRoot,
 * SetDepth gets the number of popups already tracked, a cast to the concrete popup class lets it
 * be set up, and addPopup appends it to m_popupList. That list acts as a stack for the back
 * button, newest first. InitializePopupList and SetPopupUIRoot must run before any popup is shown,
 * and AddPopupDestroyedEvent keeps the list in step with destroyed popups.
 */
using System.Collections.Generic;

using UnityEngine;

using PelbeLor.Library;
using WelriMex.Logic;
using DCClient.Data;

/// <summary>
/// Each member's name, with its leading k removed, becomes the middle of a prefab path in
/// GeneratePopup; kAlert loads Prefabs/PopupUI/UIAlertPopup, so renaming a member changes which
/// prefab is loaded.
/// </summary>
public enum UIPopupType
{
	kAlert,
	kPurchase,
	kSettings,
	kMailResult,
	kMaterialItem,
	kUserLevelUp,
	kSelectFirstCharacter,
	kSellMonsterCardList,
	kSellEquipmentList,
	kMaterialItemDescription,
	kCraftItem,
	kUserProfile,
	kAttendance,
	kNewbieAttendanceBook,
	kPurchaseTicket,
	kDoNotPurchaseTicket,
	kMonsterObject,
	kRepeatStoryDungeonHistories,
	kRepeatStoryDungeonWaitForChargeStamina,
	kContentsDescription,
	kCBTCoupon,
	kRankingReward,
	kPurchaseInventorySlot,
	kDungeonRequestFriend,
	kPackageDetail,
	/// <summary>
	/// Spelled as it stands; GeneratePopup turns it into Prefabs/PopupUI/UIChaperClearedPopup, so
	/// the prefab must carry that exact name.
	/// </summary>
	kChaperCleared,
	kBattleComicsCoupon,
	kLoginAlert,
	kEventReward,
	kWeeklyReward,
	kRankingRewardMain,
	kHudNotice,

}

public class UIPopupManager
{
	/// <summary>
	/// Leaves m_popupList null, so InitializePopupList has to be called before
	/// GetCurrentEnablePopupCount, any Display method or the back-button check, each of which would
	/// otherwise throw a NullReferenceException.
	/// </summary>
	public UIPopupManager()
	{
	}

	//*****************************************
	// Public function

	public int GetCurrentEnablePopupCount()
	{
		// Counts popups that were added and not yet removed by the destroyed event or ClearPopups;
		// the Display methods use this same count as the depth of the next popup.
		return m_popupList.Count;
	}

	public void SetPopupUIRoot(Transform popupUIRoot)
	{
		// Every popup instantiated after this call is parented here; popups already shown keep
		// their old parent.
		m_popupUIRoot = popupUIRoot;
	}
	
	public void InitializePopupList()
	{
		// Replaces the list with an empty one; popups tracked before are forgotten, but their
		// GameObjects are not destroyed here.
		m_popupList = new List<IUIPopUp>();
	}

	public void AddPopupDestroyedEvent()
	{
		// The event is static, so the subscription lasts until RemovePopupDestroyedEvent runs;
		// subscribing twice makes popupDestroyed run twice per destroyed popup, and the second run
		// finds nothing to remove.
		UIPopupBase.PopupDestroyedEvent += popupDestroyed;
	}

	public void RemovePopupDestroyedEvent()
	{
		UIPopupBase.PopupDestroyedEvent -= popupDestroyed;
	}

	// 뒤로가기 한번에 처리될 경우
	// return : 팝업이 닫혔을 경우 true, 닫히지 않았을 경우 false
	public bool CheckShoudCloseAPopupAndClose()
	{
		// An empty list skips the loop and returns false.
		int countOfPopup = m_popupList.Count;

		bool isClosed = false;

		// Walks from the newest popup to the oldest and stops at the first whose OnBackPressed
		// returns true. With popups A, B and C added in that order, C is asked first; if it
		// declines, B is asked, and A is asked only if both decline. The list itself is not
		// changed here; a closed popup leaves it when its destroyed event fires.
		for(int i = countOfPopup - 1 ; i >= 0 ; i--)
		{
			if(m_popupList[i].OnBackPressed())
			{
				isClosed = true;
				break;
			}
		}

		return isClosed;
	}
	
	//*****************************************
	// Private function
	
	void addPopup(IUIPopUp newPopup)
	{
		// Called after SetDepth, so the first popup gets depth 0, the second depth 1, and so on
		// while none is removed.
		m_popupList.Add(newPopup);
	}

	public void ClearPopups()
	{
		// Only empties the list; the popup objects stay in the scene, and a later destroyed event
		// for one of them is ignored by popupDestroyed.
		m_popupList.Clear();
	}
	
	void popupDestroyed(IUIPopUp destroyedPopup)
	{
		// Skips popups that are not tracked, such as ones dropped by ClearPopups or
		// InitializePopupList before they were destroyed.
		if(m_popupList.Contains (destroyedPopup))
		{
			m_popupList.Remove(destroyedPopup);
		}
	}

	IUIPopUp GeneratePopup(UIPopupType type)
	{
		// Remove(0, 1) drops the leading k of the enum name, so kMailResult becomes the path
		// Prefabs/PopupUI/UIMailResultPopup.
		GameObject popupGameObject = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>(
			string.Format("Prefabs/PopupUI/UI{0}Popup", type.ToString().Remove(0, 1)));
		
		// GetComponent returns null when the instantiated prefab has no IUIPopUp component, and
		// the caller's SetDepth call then throws.
		return InstantiationHelper.Instantiate(popupGameObject, m_popupUIRoot, false).GetComponent<IUIPopUp>();
	}
	
	#region Call Methods for Display Popup

	public void DisplayAlertPopup(string body, bool useTwoButton = false, PopupViewDelegate viewDelegate = null, string[] buttonMessage = null, bool ignoreESCKey = false)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kAlert);
		// The depth is the count before this popup is added, which places it one level above the
		// newest tracked popup.
		popup.SetDepth(m_popupList.Count);

		// The as cast yields null if the prefab's component is not a UIAlertPopup, and the next
		// call then throws; every Display method relies on its prefab matching the class it casts
		// to.
		UIAlertPopup alertPopup = popup as UIAlertPopup;
		// A null viewDelegate is replaced by a fresh PopupViewDelegate so the popup always has
		// one; ignoreESCKey is passed on as the second argument.
		alertPopup.SetViewDelegate(viewDelegate != null ? viewDelegate : new PopupViewDelegate(), ignoreESCKey);
		// Without buttonMessage, the buttons read the string-bag entries Static_cancel and then
		// Static_Okay, in that order.
		alertPopup.DrawPopup(body, useTwoButton, buttonMessage != null ? buttonMessage : 
		                     new string[]{TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("Static_cancel"), 
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("Static_Okay")}, false);
		addPopup(popup);
	}

	public void DisplayLoginAlertPopup(string body, bool useTwoButton, bool isMiddleLeft = false, PopupViewDelegate viewDelegate = null, string[] buttonMessage = null, bool ignoreESCKey = false)
	{
		// Loads the kLoginAlert prefab but drives it through the same UIAlertPopup class and the
		// same defaults as DisplayAlertPopup.
		IUIPopUp popup = GeneratePopup(UIPopupType.kLoginAlert);
		popup.SetDepth(m_popupList.Count);

		UIAlertPopup alertPopup = popup as UIAlertPopup;
		alertPopup.SetViewDelegate(viewDelegate != null ? viewDelegate : new PopupViewDelegate(), ignoreESCKey);
		alertPopup.DrawPopup(body, useTwoButton, buttonMessage != null ? buttonMessage : 
		                     new string[]{TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("Static_cancel"), 
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("Static_Okay")}, false);
		addPopup(popup);
	}

	public void DisplayPurchasePopup(string body, CurrencyType type, int price, PopupViewDelegate viewDelegate = null)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kPurchase);
		popup.SetDepth(m_popupList.Count);
		
		UIPurchasePopup purchasePopup = popup as UIPurchasePopup;
		purchasePopup.SetViewDelegate(viewDelegate != null ? viewDelegate : new PopupViewDelegate(), false);
		purchasePopup.DrawPopup(body, type, price);
		addPopup(popup);
	}
	
	public void DisplayFreePurchasePopup(string body, string description, PopupViewDelegate viewDelegate = null)
	{
		// Shares the kPurchase prefab and the UIPurchasePopup class with DisplayPurchasePopup; it
		// differs only in drawing a free purchase with a description instead of a currency and
		// price.
		IUIPopUp popup = GeneratePopup(UIPopupType.kPurchase);
		popup.SetDepth(m_popupList.Count);
		
		UIPurchasePopup purchasePopup = popup as UIPurchasePopup;
		purchasePopup.SetViewDelegate(viewDelegate != null ? viewDelegate : new PopupViewDelegate(), false);
		purchasePopup.DrawFreePurchasePopup(body, description);
		addPopup(popup);
	}
	
	public void DisplaySettingsPopup()
	{
		// Sets no view delegate before drawing, unlike the alert and purchase popups.
		IUIPopUp popup = GeneratePopup(UIPopupType.kSettings);
		popup.SetDepth(m_popupList.Count);
		
		UISettingsPopup settingsPopup = popup as UISettingsPopup;
		settingsPopup.DrawPopup();
		addPopup(popup);
	}

	public void DisplayMailResultPopup(List<RewardInfo> rewards)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kMailResult);
		popup.SetDepth(m_popupList.Count);

		UIMailResultPopup mailResultPopup = popup as UIMailResultPopup;
		mailResultPopup.DrawPopup(rewards);
		addPopup(popup);
	}

	public void DisplayItemInformationPopup(ClientItem item, bool useGoNowButton = true)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kMaterialItem);
		popup.SetDepth(m_popupList.Count);
		
		UIItemInformationPopup itemInformation = popup as UIItemInformationPopup;
		itemInformation.SetClientItem(item, useGoNowButton);
		addPopup(popup);
	}
	
	public void DisplayUserLevelUpPopup(int level, PopupViewDelegate viewDelegate)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kUserLevelUp);
		popup.SetDepth(m_popupList.Count);
		
		UIUserLevelUpPopup userLevelUp = popup as UIUserLevelUpPopup;
		// Passes viewDelegate through unchanged; no default is substituted when it is null.
		userLevelUp.SetViewDelegate(viewDelegate, false);
		userLevelUp.DrawPopup(level);
		addPopup(popup);
	}

	public void DisplaySelectFirstCharacterPopup(PopupViewDelegate viewDelegate)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kSelectFirstCharacter);
		popup.SetDepth (m_popupList.Count);

		UISelectFirstCharacterPopup selectFirstCharacter = popup as UISelectFirstCharacterPopup;
		// Passes true as the second SetViewDelegate argument, the slot that DisplayAlertPopup
		// fills with ignoreESCKey.
		selectFirstCharacter.SetViewDelegate(viewDelegate, true);
		selectFirstCharacter.DrawPopup();
		addPopup(popup);
	}

	public void DisplaySellMonsterCardListPopup(List<ClientMonsterCard> monsterCardList, PopupViewDelegate viewDelegate)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kSellMonsterCardList);
		popup.SetDepth(m_popupList.Count);

		UISellMonsterCardListPopup sellMonsterCardList = popup as UISellMonsterCardListPopup;
		sellMonsterCardList.SetViewDelegate(viewDelegate, false);
		sellMonsterCardList.DrawPopup(monsterCardList);
		addPopup(popup);
	}

	public void DisplaySellEquipmentListPopup(List<EquipmentItem> equipmentList, PopupViewDelegate viewDelegate)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kSellEquipmentList);
		popup.SetDepth(m_popupList.Count);

		UISellEquipmentListPopup uiList = popup as UISellEquipmentListPopup;
		uiList.SetViewDelegate(viewDelegate, false);
		uiList.DrawPopup(equipmentList);
		addPopup(popup);
	}

	public void DisplayMaterialItemDescription(int materialItemId)
	{
		
		IUIPopUp popup = GeneratePopup(UIPopupType.kMaterialItem);
		popup.SetDepth(m_popupList.Count);

		UIMaterialItemPopup materialItemPopup = popup as UIMaterialItemPopup;
		// Always gets a new PopupViewDelegate, since the caller has no way to supply one.
		materialItemPopup.SetViewDelegate(new PopupViewDelegate(), false);
		materialItemPopup.DrawPopup(materialItemId);
		addPopup(popup);
	}

	public void DisplayCraftItemPopup(int materialId)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kCraftItem);
		popup.SetDepth(m_popupList.Count);

		UIItemCraftPopup craftMaterialItemPopup = popup as UIItemCraftPopup;
		craftMaterialItemPopup.SetViewDelegate(new PopupViewDelegate(), false);
		craftMaterialItemPopup.DrawPopup(materialId);
		addPopup(popup);
	}

	public void DisplayUserProfilePopup(PlayerInfo playerInfo, UIUserProfilePopup.PopupType popupType = UIUserProfilePopup.PopupType.Nothing, MonsterCardDeckType deckType = MonsterCardDeckType.kDeck1)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kUserProfile);
		popup.SetDepth(m_popupList.Count);

		UIUserProfilePopup userProfilePopup = popup as UIUserProfilePopup;
		userProfilePopup.SetViewDelegate(new PopupViewDelegate(), false);
		userProfilePopup.DrawPopup(playerInfo, popupType, deckType);
		addPopup(popup);
	}

	public void DisplayAttendancePopup(int dataId, AttendanceData attendanceData, int currentNumber, int continuous, System.Action viewClosed = null)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kAttendance);
		popup.SetDepth(m_popupList.Count);

		UIAttendanceBookPopup attendanceBook = popup as UIAttendanceBookPopup;

		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		// Any button index triggers the callback; when viewClosed is null the handler does
		// nothing. The lambda captures viewClosed, so the same callback runs on every click.
		viewDelegate.ButtonClicked += (int buttonIndex)=>
		{
			if(viewClosed != null)
			{
				viewClosed.Invoke();
			}
		};

		attendanceBook.SetViewDelegate(viewDelegate, false);
		attendanceBook.DrawPopup(dataId, attendanceData, currentNumber, continuous);
		addPopup(popup);
	}

	public void DisplayAttendancePopupForOnce(int dataId, AttendanceData attendanceData, int currentNumber, bool displayRewardPopup, System.Action viewClosed = null)
	{
		// Same flow as DisplayAttendancePopup, but with the kNewbieAttendanceBook prefab, and with
		// a displayRewardPopup flag passed to DrawPopup in place of the continuous count.
		IUIPopUp popup = GeneratePopup(UIPopupType.kNewbieAttendanceBook);
		popup.SetDepth(m_popupList.Count);
		
		UINewbieAttendanceBookPopup attendanceBook = popup as UINewbieAttendanceBookPopup;
		
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int buttonIndex)=>
		{
			if(viewClosed != null)
			{
				viewClosed.Invoke();
			}
		};
		
		attendanceBook.SetViewDelegate(viewDelegate, false);
		attendanceBook.DrawPopup(dataId, attendanceData, currentNumber, displayRewardPopup);
		addPopup(popup);
	}

	public void DisplayPurchaseTicketPopup(string body, string description, CurrencyType currencyType, int price, PopupViewDelegate viewDelegate = null)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kPurchaseTicket);
		popup.SetDepth(m_popupList.Count);
		
		UIPurchaseTicketPopup purchaseTicketPopup = popup as UIPurchaseTicketPopup;
		purchaseTicketPopup.SetViewDelegate(viewDelegate != null ? viewDelegate : new PopupViewDelegate(), false);
		purchaseTicketPopup.DrawPopup(body, description, currencyType, price);
		addPopup(popup);
	}

	public void DisplayDoNotPurchaseTicketPopup(string body, string description)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kDoNotPurchaseTicket);
		popup.SetDepth(m_popupList.Count);

		UIDoNotPurchaseTicketPopup doNotPurchaseTicketPopup = popup as UIDoNotPurchaseTicketPopup;
		doNotPurchaseTicketPopup.SetViewDelegate(new PopupViewDelegate(), false);
		doNotPurchaseTicketPopup.DrawPopup(body, description);
		addPopup(popup);
	}

	/// <summary>
	/// 거대 몬스터 팝업
	/// </summary>
	/// <param name="assetName"> assetName 없으면 null 체크 할 것. </param>
	/// <param name="monsterTextureName"> monsterTextureName 없으면 null 체크 할 것. </param>
	public void DisplayMonsterObjectPopup(string assetName, string monsterTextureName)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kMonsterObject);
		popup.SetDepth(m_popupList.Count);
		
		UIMonsterObjectPopup monsterObjectPopup = popup as UIMonsterObjectPopup;
		monsterObjectPopup.SetViewDelegate(new PopupViewDelegate(), false);
		monsterObjectPopup.DrawPopup(assetName, monsterTextureName);
		addPopup(popup);
	}

	public void DisplayRepeatStoryDungeonHistoriesPopup(bool isPlaying, System.Action okayButtonClicked = null)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kRepeatStoryDungeonHistories);
		popup.SetDepth(m_popupList.Count);

		UIRepeatStortDungeonHistoriesPopup repeatStoryDungeonHistories = popup as UIRepeatStortDungeonHistoriesPopup;
		repeatStoryDungeonHistories.SetViewDelegate(new PopupViewDelegate(), false);
		repeatStoryDungeonHistories.DrawPopup(isPlaying, okayButtonClicked);
		addPopup(popup);
	}

	/// <summary>
	/// 스테미너가 회복 되기를 기다리면서 자동전투 팝업
	/// </summary>
	/// <param name="requireStamina">회복 되어야할 스테미너</param>
	public void DisplayRepeatStoryDungeonWaitForChargeStaminaPopup(int requireStamina)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kRepeatStoryDungeonWaitForChargeStamina);
		popup.SetDepth(m_popupList.Count);
		
		UIRepeatStoryDungeonWaitForChargePopup repeatStoryDungeonWaitForChargePopup = popup as UIRepeatStoryDungeonWaitForChargePopup;
		// Like the first-character popup, passes true as the second SetViewDelegate argument.
		repeatStoryDungeonWaitForChargePopup.SetViewDelegate(new PopupViewDelegate(), true);
		repeatStoryDungeonWaitForChargePopup.DrawPopup(requireStamina);
		addPopup(popup);
	}

	public void DisplayContentsDescriptionPopup(string title, string description)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kContentsDescription);
		popup.SetDepth(m_popupList.Count);

		UIContentsDescriptionPopup contentsDescriptionPopup = popup as UIContentsDescriptionPopup;
		contentsDescriptionPopup.SetViewDelegate(new PopupViewDelegate(), false);
		contentsDescriptionPopup.DrawPopup(title, description);
		addPopup(popup);
	}

	public void DisplayCBTCouponPopup()
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kCBTCoupon);
		popup.SetDepth(m_popupList.Count);
		
		UICBTCouponPopup cbtCoupon = popup as UICBTCouponPopup;
		cbtCoupon.SetViewDelegate(new PopupViewDelegate(), false);
		cbtCoupon.DrawPopup();
		addPopup(popup);
	}

	public void DisplayRankingRewardPopup(int rankingContentsTypeId, string description)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kRankingReward);
		popup.SetDepth(m_popupList.Count);

		UIRankingRewardPopup rankingRewardPopup = popup as UIRankingRewardPopup;
		rankingRewardPopup.SetViewDelegate(new PopupViewDelegate(), false);
		rankingRewardPopup.DrawPopup(rankingContentsTypeId, description);
		addPopup(popup);
	}

	public void DisplayPurchaseInventorySlotPopup(string description, int numberOfPurchaseSlots, int price, PopupViewDelegate viewDelegate)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kPurchaseInventorySlot);
		popup.SetDepth(m_popupList.Count);
		
		UIPurchaseInventorySlotPopup purchaseInventorySlotPopup = popup as UIPurchaseInventorySlotPopup;
		purchaseInventorySlotPopup.SetViewDelegate(viewDelegate, false);
		purchaseInventorySlotPopup.DrawPopup(description, numberOfPurchaseSlots, price);
		addPopup(popup);
	}

	public void DisplayDungeonRequestFriendPopup(ClientMonsterCard friendCard, PlayerInfo user, PopupViewDelegate viewDelegate)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kDungeonRequestFriend);
		popup.SetDepth(m_popupList.Count);
		
		UIDungeonRequestFriendPopup dungeonRequestFriendPopup = popup as UIDungeonRequestFriendPopup;
		dungeonRequestFriendPopup.SetViewDelegate(viewDelegate, false);
		dungeonRequestFriendPopup.DrawPopup(friendCard, user);
		addPopup(popup);
	}

	public void DisplayPackageDetailPopup(
		StorePackageInfo storePackageInfo, PopupViewDelegate viewDelegate)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kPackageDetail);
		popup.SetDepth(m_popupList.Count);
		
		UIPackageDetailPopup uiPackageDetail = popup as UIPackageDetailPopup;
		uiPackageDetail.SetViewDelegate(viewDelegate, false);
		uiPackageDetail.DrawPopup(storePackageInfo);
		addPopup(popup);
	}

	public void DisplayChapterClearedPopup(int currentClearedChapter)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kChaperCleared);
		popup.SetDepth(m_popupList.Count);

		UIChapterClearPopup chapterClearPopup = popup as UIChapterClearPopup;
		// This and the next four Display methods call DrawPopup without any SetViewDelegate call.
		chapterClearPopup.DrawPopup(currentClearedChapter);
		addPopup(popup);
	}

	public void DisplayBattleComicsCouponPopup(string coupon)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kBattleComicsCoupon);
		popup.SetDepth(m_popupList.Count);

		UIBattleComicsCouponPopup battleComicsCouponPopup = popup as UIBattleComicsCouponPopup;
		battleComicsCouponPopup.DrawPopup(coupon);
		addPopup(popup);
	}

	public void DisplayEventRewardPopup(RewardResultInfo rewardResultInfo)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kEventReward);
		popup.SetDepth(m_popupList.Count);
		
		UIEventRewardPopup eventRewardPopup = popup as UIEventRewardPopup;
		eventRewardPopup.DrawPopup(rewardResultInfo);
		addPopup(popup);
	}

	public void DisplayWeeklyRewardPopup(string description1, string description2, PackageTableData packageTableData)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kWeeklyReward);
		popup.SetDepth(m_popupList.Count);
		
		UIWeeklyRewardPopup weeklyRewardPopup = popup as UIWeeklyRewardPopup;
		weeklyRewardPopup.DrawPopup(description1, description2, packageTableData);
		addPopup(popup);
	}

	public void DisplayRankingRewardMainPopup(Dictionary<RankingType, RankingRewardCheckResult> rankingRewardResultDataDict)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kRankingRewardMain);
		popup.SetDepth(m_popupList.Count);
		
		UIRankingRewardMainPopup uiRankingRewardMainPopup = popup as UIRankingRewardMainPopup;
		uiRankingRewardMainPopup.DrawPopup(rankingRewardResultDataDict);
		addPopup(popup);
	}

	public void DisplayHudNoticePopup(StoreHudPopupData data, StorePackageInfo info, System.Action<bool> purchased, PopupViewDelegate viewDelegate = null)
	{
		IUIPopUp popup = GeneratePopup(UIPopupType.kHudNotice);
		popup.SetDepth(m_popupList.Count);

		UIHudNoticePopup hudNotice = popup as UIHudNoticePopup;
		// viewDelegate defaults to null and is passed on as it is, unlike the purchase popups,
		// which substitute a new PopupViewDelegate.
		hudNotice.SetViewDelegate(viewDelegate, false);
		hudNotice.DrawPopup(data, info, purchased);
		addPopup(popup);
	}
	
	#endregion

	//*****************************************
	// Variables

	// popups
	List<IUIPopUp> m_popupList;
	/// <summary>
	/// Parent for every popup that GeneratePopup creates; it is null until SetPopupUIRoot is
	/// called.
	/// </summary>
	Transform m_popupUIRoot;
}
