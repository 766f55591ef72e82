/*
 * Shows the guild point shop: a grid of stock slots, a refresh countdown and cost, a detail popup
 * for buying, and the player's own guild points. Refresh works out the store id from the guild's
 * level, then fills the slots from StoreManager's cached StoreInfo, or asks the server for it
 * first. Update counts down to the store's expiry and, once that passes, asks StoreManager to
 * check for new data. The static StoreDataUpdated event, subscribed only while the panel is
 * enabled, then calls Refresh for the guild store ids. Purchases and list refreshes go through
 * StoreManager requests and call Refresh again when they succeed.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildMarket : MonoBehaviour
{
    /// <summary>
    /// One UI slot per possible stock position; slots beyond the store's stock list are shown
    /// locked, so this list sets how many positions appear.
    /// </summary>
    [SerializeField]
    private List<UIBlackMarketSlot> m_slots;

    [SerializeField]
    private Text m_textRemainingTimeForRefresh;

    [SerializeField]
    private Text m_textRemainingTimeForRefreshShadow;

    [SerializeField]
    private Text m_textRefreshCost;

    [SerializeField]
    private Text m_textRefreshCostShadow;

    [SerializeField]
    private UIShopBlackMarketDetailPopup m_detailPopup;

    [SerializeField]
    private Text m_textMyGuildPoints;

    [SerializeField]
    private Text m_textMyGuildPointsShadow;

    [SerializeField]
    private GameObject m_objectEnableUI;
    
    [SerializeField]
    private GameObject m_objectDisableUI;

    /// <summary>
    /// Cached store data for m_guildStoreId; it stays null until loaded, and while it is null
    /// Update skips the countdown.
    /// </summary>
    private StoreInfo m_storeInfo;

    /// <summary>
    /// True while a StoreManager refresh check is in flight, so Update makes only one
    /// CheckShouldRefreshStoreData call per expiry until that call's callback clears the flag.
    /// </summary>
    private bool m_isRefreshing;

    /// <summary>
    /// Worked out from the guild level in updateGuildStoreId; updateStoreInfo and the refresh
    /// request both depend on it being current.
    /// </summary>
    private StoreManager.StoreIDType m_guildStoreId;

    // information
	[SerializeField]
	protected GameObject m_objectChargeRefresh;
	[SerializeField]
	protected GameObject m_objectFreeRefresh;

	[SerializeField]
	protected Text m_textFreeRefresh;
	[SerializeField]
	protected Text m_textFreeRefreshShadow;

    /// <summary>
    /// Returns true when the back press was used up by closing the detail popup, and false so the
    /// caller can handle it some other way.
    /// </summary>
    public bool OnBackPressed()
    {
        if (m_detailPopup.gameObject.activeSelf)
        {
            m_detailPopup.Display(false);
            return true;
        }

        return false;
    }

    private void Update()
    {
        if (m_storeInfo != null && m_isRefreshing == false)
        {
            // Seconds from now to the store's expiry, negative once it has passed: 90 seconds left
            // gives 90, and ten seconds past gives -10.
            double remainingTime = (TimeUtility.GetTimeFromTimestamp(m_storeInfo.expireTimestamp) - DateTime.UtcNow)
                .TotalSeconds;

            string remainingTimeString = CommonDCUILogic.GetRemainingTimeString(remainingTime);
            setRemainingTimeForRefresh(remainingTimeString);

            // Once expired, the flag stops both the check and the countdown text from running
            // every frame until StoreManager's callback resets it.
            if (remainingTime < 0)
            {
                m_isRefreshing = true;

                TMonoSingleton<StoreManager>.Instance.CheckShouldRefreshStoreData(
                    () => { m_isRefreshing = false; });
            }
        }
    }

    void OnEnable()
    {
        // Added here and removed in OnDisable, so a hidden or destroyed panel receives no updates
        // from the static event.
        StoreManager.StoreDataUpdated += storeDataUpdated;
    }

    void OnDisable()
    {
        StoreManager.StoreDataUpdated -= storeDataUpdated;
    }

    private void storeDataUpdated(StoreManager.StoreIDType storeType)
    {
        // Only the three guild store ids cause a redraw; updates for other stores are ignored.
        if (storeType == StoreManager.StoreIDType.Guild_Level1
            || storeType == StoreManager.StoreIDType.Guild_Level5
            || storeType == StoreManager.StoreIDType.Guild_Level9)
        {
            Refresh();
        }
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void Refresh()
    {
        // Without a guild the disable overlay is shown, every slot is hidden and the store body is
        // turned off; nothing is requested from the server.
        m_objectDisableUI.SetActive(TMonoSingleton<SocialManager>.Instance.MyGuildInfo == null);

        if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo == null)
        {
            for (int i = 0; i < m_slots.Count; ++i)
            {
                m_slots[i].Display(false);
            }

            m_objectEnableUI.SetActive(false);
        }
        else
        {
            // Order matters: the store id must come from the current guild level before
            // updateStoreInfo looks up store data with it.
            updateGuildStoreId();
            updateMyGuildPoints();
            setRefreshButtonMode();
            updateStoreInfo();
        }
    }

    // refresh guild store id/store contents
    private void updateGuildStoreId()
    {
        // Guild level comes from the guild's total points and the level table maps it to a store
        // id, so a level-up switches which store is shown.
        var guildLevel = CommonDCUILogic.CalculateGuildLevel(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point);

        // 일단 레벨별로 guild store ID가 1개임.
        m_guildStoreId =
            (StoreManager.StoreIDType) TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[
                guildLevel].store_id;
    }

    private void updateStoreInfo()
    {
        m_storeInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kGuild, m_guildStoreId);

        // 서버에서 아직 내려받지 않은 경우, 서버에 요청한다.
        if (m_storeInfo == null)
        {
            // The indicator stays up while loading and is hidden on both the success and the
            // failure path of the callback.
            UIIndicator.Display(true, true);
            TMonoSingleton<StoreManager>.Instance.RequestShopData(StoreType.kGuild, error =>
            {
                // m_storeInfo can still be null here if the request failed, so nothing is filled
                // in that case.
                m_storeInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kGuild, m_guildStoreId);
                if (m_storeInfo == null)
                {
                    UIIndicator.Display(false, true);
                    return;
                }
                setGuildMarketSlots();
                setRefreshButton((int)m_storeInfo.renewCostValue);
                m_objectEnableUI.SetActive(true);
                UIIndicator.Display(false, true);
            });
        }
        else
        {
            setGuildMarketSlots();
            setRefreshButton((int)m_storeInfo.renewCostValue);
            m_objectEnableUI.SetActive(true);
        }
    }

    private void updateMyGuildPoints()
    {
        // Shows this member's own guildPoint, which is what purchases and paid refreshes are
        // checked against, not the guild's total points.
        uint point = TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo.guildPoint;
        m_textMyGuildPoints.text = point.ToString();
        m_textMyGuildPointsShadow.text = point.ToString();
    }

    private void setGuildMarketSlots()
    {
        int guildLevel =
            CommonDCUILogic.CalculateGuildLevel(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point);

        var stockListCount = m_storeInfo.stockBoxInfo.stockList.Count;
        int index = 0;
        for (int i = 0; i < m_slots.Count; ++i)
        {
            // Slot i shows stock entry i while one exists; the rest are locked and show the lowest
            // guild level that unlocks them. The second SetProductSlot argument is true only when
            // renewCostId and renewCostValue are both zero.
            if (i < stockListCount)
            {
                m_slots[i].SetIndex(i);
                m_slots[i].SetProductSlot(m_storeInfo.stockBoxInfo.stockList[index++],
                    m_storeInfo.renewCostId == 0 && m_storeInfo.renewCostValue == 0);
            }
            else
            {
                m_slots[i].SetIndex(i);
                m_slots[i].SetLockGuildSlot(GetRequiredGuildSlotAt(i));
                m_slots[i].Display(true);
            }

            // Every slot, stocked or locked, gets the same handler, and that handler ignores
            // selections that carry no stock info.
            m_slots[i].SetSelectedSlotEvent(onSelectGuildMarketSlot);
        }
    }

    /// <summary>
    /// Returns the lowest guild level whose store_slot_num is greater than slotIndex, or
    /// int.MaxValue if no level has that many slots. Example: if levels 1, 5 and 9 have 3, 4 and 6
    /// slots, slot index 4 fails 4&lt;3 and 4&lt;4 and passes 4&lt;6, giving 9.
    /// </summary>
    private int GetRequiredGuildSlotAt(int slotIndex)
    {
        int guildLevel = int.MaxValue;

        foreach (var data in TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict)
        {
            if (slotIndex < data.Value.store_slot_num)
            {
                if (guildLevel > data.Key)
                {
                    guildLevel = data.Key;
                }
            }
        }

        return guildLevel;
    }

    private void setRefreshButton(int price)
    {
        m_textRefreshCost.text = price.ToString();
        m_textRefreshCostShadow.text = price.ToString();
    }

    private void onSelectGuildMarketSlot(int index, StoreStockInfo storeStockInfo)
    {
        // Without stock info nothing happens, so the popup opens only for a real stock entry.
        if (storeStockInfo != null)
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
            m_detailPopup.SetStoreStockInfo(storeStockInfo);
            m_detailPopup.Display(true);
        }
    }

    public void OnClickDetailPopupPurchaseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The item last placed on the popup by onSelectGuildMarketSlot.
        var storeStockInfo = m_detailPopup.CurrentStoreStockInfo;

        // check guild point
        if (enoughGuildPoints((int)storeStockInfo.costValue))
        {
            // Sent only when the member's guild points cover costValue; the store id comes from
            // the loaded StoreInfo, not from m_guildStoreId.
            TMonoSingleton<StoreManager>.Instance.RequestPurchaseShopItem(storeStockInfo.productId,
                (StoreManager.StoreIDType) (int) m_storeInfo.storeId,
                (error, result) =>
                {
                    // 구매 완료 후 처리
                    if (string.IsNullOrEmpty(error))
                    {
                        // After a purchase, Refresh reloads points and slots and MaterialRefresh
                        // updates the shared currency displays.
                        m_detailPopup.Display(false);
                        Refresh();
                        TMonoSingleton<UIManager>.Instance.MaterialRefresh();
                        TMonoSingleton<SoundManager>.Instance.PlaySFX(
                            DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_goldUse));
                    }
                    else
                    {
                        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                            string.Format("Purchase guildmarket item failed...\n(type: {0})", error.ToString()));
                    }
                });
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughguildpoints"));
        }
    }

    private void setRemainingTimeForRefresh(string remainingTimeFormatString)
    {
        m_textRemainingTimeForRefresh.text = remainingTimeFormatString;
        m_textRemainingTimeForRefreshShadow.text = remainingTimeFormatString;
    }

    public void OnClickRefreshListButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // A positive value means free VIP refreshes are left, and that path skips the guild point
        // check entirely.
        int vipBenefit = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitValue(VipBenefitType.kGuildStoreUpdate);
        int requireGuildPoints = (int) m_storeInfo.renewCostValue;
        bool useVipBenefit = (vipBenefit > 0);
        if (useVipBenefit || (enoughGuildPoints(requireGuildPoints)))
        {
            // The first flag is true only for a paid refresh and the second only when the VIP
            // benefit is used, so exactly one of them is true.
            TMonoSingleton<StoreManager>.Instance.RequestUpdateShop(!useVipBenefit && true, useVipBenefit,
                StoreType.kGuild, m_guildStoreId,
                error =>
                {
                    // refresh 완료 후 처리
                    if (string.IsNullOrEmpty(error))
                    {
                        GoogleAnalyticsLS.LogEvent("Action", "Guild", "ActionGuildShopRenew");

                        // Local state is brought in line with the server: one VIP use is consumed,
                        // or renewCostValue is taken from the currency named by renewCostId,
                        // before Refresh redraws.
                        if (useVipBenefit)
                        {
                            TMonoSingleton<UserManager>.Instance.VipBag.UseBenefit(VipBenefitType.kGuildStoreUpdate, 1);
                        }
                        else
                        {
                            TMonoSingleton<UserManager>.Instance.AddResource((int) -m_storeInfo.renewCostValue,
                                (CurrencyType) m_storeInfo.renewCostId);
                            TMonoSingleton<SoundManager>.Instance.PlaySFX(
                                DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_goldUse));
                        }

                        Refresh();
                    }
                    else
                    {
                        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                            string.Format("RequestUpdateShop (GuildMarket) failed...\n(TYpe: {0})", error.ToString()));
                    }
                });
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughguildpoints"));
        }
    }

    // check enough guild point
    private bool enoughGuildPoints(int requireGuildPoints)
    {
        // Equal amounts pass: 100 points against a cost of 100 returns true.
        if (TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo.guildPoint >= requireGuildPoints)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Refresh를 VIP, 충전금 중 하나로 설정. VIP 오늘 횟수가 남아 있으면 VIP 사용.
    /// </summary>
    private void setRefreshButtonMode()
    {
        // This reads the same VIP value that OnClickRefreshListButton checks, so the button shown
        // matches the path a click will take.
        int vipBenefit = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitValue(VipBenefitType.kGuildStoreUpdate);
        // vip 정보가 없으면 충전금을 보여준다. 
        if (vipBenefit > 0)
        {
            int benefitId = 15; // Guild_Shop_Update			15			11		길드 상점 리플렉
            VipBenefitData benefitdata =
                TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[
                    TMonoSingleton<UserManager>.Instance.VIP].benefitData[benefitId];

            // Builds the label, then the remaining count in color, then the total allowance from
            // the VIP table for the user's current VIP level; 2 left out of 3 reads as the label
            // followed by 2/3.
            string text = string.Format("{0} <color=#FEB104>{1}</color>/{2}",
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(
                    "button_vipbenefitrefreshmarketbutton"), vipBenefit, benefitdata.benefit_value);

            m_textFreeRefresh.text = text;
            m_textFreeRefreshShadow.text = text;

            // After either branch, exactly one of the free and paid refresh objects is active.
            m_objectFreeRefresh.SetActive(true);
            m_objectChargeRefresh.SetActive(false);
        }
        else
        {
            // on
            m_objectChargeRefresh.SetActive(true);

            // off
            m_objectFreeRefresh.SetActive(false);
        }
    }
    
}
