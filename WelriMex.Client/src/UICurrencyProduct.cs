/*
 * Fills one shop row from a product id and its ProductData and keeps both, so that OnClickSelect
 * can pass them to the callback given to SetSelectedEvent. The product icon is loaded from
 * Resources by the data's icon name. The price icon comes from mapping cost_ID through
 * getCostType. If a tap comes before SetProductData, the callback receives id 0 and null data.
 */
using System;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One currency-shop product: icon, name with amount and bonus, and its price; a tap hands the
/// product to the shop.
/// </summary>
public class UICurrencyProduct : MonoBehaviour
{
    [SerializeField]
    private Image m_imageIcon;
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textBonus;
    [SerializeField]
    private Image m_imageCurrencyIcon;
    [SerializeField]
    private Text m_textPrice;

    private int m_productId;
    private ProductData m_productData;
    private Action<int, ProductData> m_selected;

    public void SetProductData(int productId, ProductData productData)
    {
        m_productId = productId;
        m_productData = productData;

        // The icon value is only the file name; the folder part of the path is fixed here.
        m_imageIcon.EnableSprite(Resources.Load<Sprite>(string.Format("Sprites/CurrencyShopIcons/{0}", productData.icon)));
        // The name has two lines: the localized product name, then the currency name and the
        // amount formatted with "n0", so a count of 1200 shows as "1,200" in an English culture.
        m_textName.text = string.Format("{0}\n{1} {2}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(productData.name),
            CommonDCUILogic.GetCurrencyName(productData.type), productData.count.ToString("n0"));
        // A bonus_count of 0 or less leaves the bonus text empty.
        m_textBonus.text = productData.bonus_count > 0
            ? string.Format("{0} +{1}", CommonDCUILogic.GetCurrencyName(productData.bonus_type), productData.bonus_count.ToString("n0"))
            : string.Empty;

        // cost_ID is cast to CurrencyType, mapped to ShopCostType, then cast to uint for the
        // sprite lookup.
        m_imageCurrencyIcon.EnableSprite(CommonDCUILogic.GetCurrencySprite((uint)getCostType((CurrencyType)productData.cost_ID)));
        m_textPrice.text = productData.cost_value.ToString("n0");
    }

    public void SetSelectedEvent(Action<int, ProductData> selected)
    {
        m_selected = selected;
    }

    public void OnClickSelect()
    {
        if (m_selected != null)
            m_selected(m_productId, m_productData);
    }

    /// <summary>
    /// cost_ID counts in CurrencyType, the currency icons in ShopCostType.
    /// </summary>
    private ShopCostType getCostType(CurrencyType currencyType)
    {
        switch (currencyType)
        {
            case CurrencyType.kGold: return ShopCostType.kGold;
            case CurrencyType.kCash: return ShopCostType.kCash;
            case CurrencyType.kFriendPoint: return ShopCostType.kFriendPoint;
            case CurrencyType.kRealCash: return ShopCostType.kRealCash;
        }
        // Every currency not listed above, friend-related or otherwise, becomes kInvalid.
        return ShopCostType.kInvalid;
    }
}
