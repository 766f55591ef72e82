/*
 * Renders one row of the currency shop from a store stock entry. It fills in the bonus text,
 * badge, icon, name and amount text, and the price. The product is looked up by the stock's
 * product id. Taps are forwarded through Selected to the callback set by SetSelectedEvent, which
 * passes back the stock this cell last displayed.
 */
using System;

using WelriMex.Logic;

using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UICurrencyShopCell : MonoBehaviour
{
    [SerializeField]
    private Image m_imageEventMark;
    [SerializeField]
    private Image m_imageIconBackgroundEffect;
    [SerializeField]
    private Image m_imageIcon;

    [SerializeField]
    private Text m_textItemNameForType1;
    [SerializeField]
    private Text m_textItemNameForType2;
    [SerializeField]
    private Text m_textItemDescriptionForType2;

    [SerializeField]
    private Text m_textBonusDescription;

    [SerializeField]
    private Image m_imageCurrencyIcon;
    [SerializeField]
    private Text m_textItemPrice;

    private StoreStockInfo m_storeStockInfo;
    /// <summary>
    /// Null until SetSelectedEvent is called, and Selected does nothing in that case.
    /// </summary>
    private Action<StoreStockInfo> m_selected;

    public void SetSelectedEvent(Action<StoreStockInfo> selected)
    {
        m_selected = selected;
    }

    public void SetStoreStockInfo(StoreStockInfo storeStockInfo)
    {
        m_storeStockInfo = storeStockInfo;

        // The second reward entry is shown as a bonus only when the list has more than one entry.
        // Otherwise the bonus text is not touched.
        if (storeStockInfo.rewardBox.rewardList.Count > 1 )
        {
            // "n0" formats the amount with group separators and no decimals. For example, 12000
            // becomes "12,000" in a culture that uses commas.
            this.setBonusText(string.Format("{0} +{1}개", CommonDCUILogic.GetCurrencyName(storeStockInfo.rewardBox.rewardList[1].rewardType), storeStockInfo.rewardBox.rewardList[1].amount.ToString("n0")));
        }

        ProductData productData = PelbeLor.Library.TMonoSingleton<StoreManager>.Instance.GetProductData((int)storeStockInfo.productId);
        // Without product data the method stops after the bonus text, so the badge, icon, name and
        // price keep whatever they showed before.
        if (productData == null)
        {
            return;
        }
        this.EnableEventMark(PelbeLor.Library.TMonoSingleton<PelbeLor.Library.ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/CurrencyShopIcons/{0}", productData.badge)));

        this.setCellIcon(Resources.Load<Sprite>(string.Format("Sprites/CurrencyShopIcons/{0}", productData.icon)));

        // The description reads rewardList[0], so the list must hold at least one entry.
        this.setCellName(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(productData.name), string.Format("{0} {1}개", CommonDCUILogic.GetCurrencyName(storeStockInfo.rewardBox.rewardList[0].rewardType), storeStockInfo.rewardBox.rewardList[0].amount.ToString("n0")));

        this.setPriceCurrencyMark(CommonDCUILogic.GetCurrencySprite(storeStockInfo.costType, string.Empty));
        // costValue is truncated to int before formatting.
        this.setPriceText((int)storeStockInfo.costValue);
        
    }

    /// <summary>
    /// A non-null sprite turns on the background effect, starts an iTween rotation of -1 on the z
    /// axis, and shows the badge. A null sprite, for example a badge path that loads nothing, hides
    /// the effect, stops its tween and hides the badge.
    /// </summary>
    public void EnableEventMark(Sprite sprite)
    {
        if (null != sprite)
        {
            m_imageIconBackgroundEffect.enabled = true;
            iTween.RotateBy(m_imageIconBackgroundEffect.gameObject, iTween.Hash("z", -1));
            m_imageEventMark.EnableSprite(sprite);
        }
        else
        {
            m_imageIconBackgroundEffect.enabled = false;
            iTween.Stop(m_imageIconBackgroundEffect.gameObject);
            m_imageEventMark.DisableSprite();
        }
    }

    private void setCellIcon(Sprite sprite)
    {
        m_imageIcon.EnableSprite(sprite);
    }
    private void setCellName(string name, string description)
    {
        m_textItemNameForType2.text = name;
        m_textItemDescriptionForType2.text = description;
    }
    private void setBonusText(string bonus)
    {
        m_textBonusDescription.text = bonus;
    }
    private void setPriceCurrencyMark(Sprite sprite)
    {
        m_imageCurrencyIcon.EnableSprite(sprite);
    }
    private void setPriceText(int price)
    {
        m_textItemPrice.text = price.ToString("n0");
    }

    public void Selected()
    {
        if(null != m_selected)
        {
            m_selected(m_storeStockInfo);
        }        
    }
}
