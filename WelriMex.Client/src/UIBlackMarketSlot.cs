using System;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One market slot (black, friend and guild market): a product with its price, or a locked slot.
/// A tap reports the slot index with its product, or with null for the first locked slot, which
/// the market unlocks; sold-out and other locked slots don't react.
/// </summary>
public class UIBlackMarketSlot : MonoBehaviour
{
    [SerializeField]
    private GameObject m_objectProduct;
    [SerializeField]
    private UIExplorationReward m_reward;
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private PurchaseButton m_priceButton;
    [SerializeField]
    private GameObject m_objectSoldOut;
    /// <summary>
    /// Listed from costType 1 (gold), like the detail popup's icons.
    /// </summary>
    [SerializeField]
    private List<Sprite> m_currencyIconList;

    [SerializeField]
    private GameObject m_objectLock;
    [SerializeField]
    private Text m_textLockDescription;

    private int m_index;
    private StoreStockInfo m_storeStockInfo;
    private bool m_canSelect;
    private Action<int, StoreStockInfo> m_selected;

    public void SetIndex(int index)
    {
        m_index = index;
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void SetSelectedSlotEvent(Action<int, StoreStockInfo> selected)
    {
        m_selected = selected;
    }

    /// <summary>
    /// Only the first reward of the product is shown.
    /// </summary>
    public void SetProductSlot(StoreStockInfo storeStockInfo, bool soldout)
    {
        m_storeStockInfo = storeStockInfo;
        bool isSoldOut = soldout || storeStockInfo.stock == 0;
        m_canSelect = !isSoldOut;

        RewardInfo rewardInfo = storeStockInfo.rewardBox.rewardList[0];
        m_reward.SetRewardInfo(rewardInfo);
        m_textName.text = CommonDCUILogic.GetRewardName(rewardInfo);
        m_priceButton.SetPrice((int)storeStockInfo.costValue);
        m_priceButton.SetCurrencyIcon(m_currencyIconList[(int)storeStockInfo.costType - 1]);

        m_objectProduct.SetActive(true);
        m_objectSoldOut.SetActive(isSoldOut);
        m_objectLock.SetActive(false);
    }

    /// <summary>
    /// The first locked slot of each currency shows the price of the next unlock.
    /// </summary>
    public void SetLockSlot(bool isCash, bool isFirstLockSlot)
    {
        setLock(isFirstLockSlot);

        if (isFirstLockSlot)
        {
            int unlockCount = isCash ? TMonoSingleton<UserManager>.Instance.UserProperty.blackmarketAddCash : TMonoSingleton<UserManager>.Instance.UserProperty.blackmarketAddGold;
            StoreLogic.SlotType slotType = isCash ? StoreLogic.SlotType.Cash : StoreLogic.SlotType.Gold;
            int price = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.blackmarketAddPrice[(int)slotType][unlockCount + 1];
            m_textLockDescription.text = string.Format("{0} {1}", CommonDCUILogic.GetCurrencyName((int)(isCash ? RewardType.kCash : RewardType.kGold)), price.ToString("n0"));
        }
        else
        {
            m_textLockDescription.text = string.Empty;
        }
    }

    /// <summary>
    /// A guild market slot opens at a guild level; int.MaxValue means no level opens it.
    /// </summary>
    public void SetLockGuildSlot(int guildLevel)
    {
        setLock(false);
        m_textLockDescription.text = guildLevel == int.MaxValue ? string.Empty : string.Format("Lv.{0}", guildLevel);
    }

    public void OnClickSlot()
    {
        if (m_canSelect && m_selected != null)
        {
            m_selected(m_index, m_storeStockInfo);
        }
    }

    private void setLock(bool canSelect)
    {
        m_storeStockInfo = null;
        m_canSelect = canSelect;

        m_objectProduct.SetActive(false);
        m_objectSoldOut.SetActive(false);
        m_objectLock.SetActive(true);
    }
}
