/*
 * A popup for a store package that shows the package image in the current language and the price
 * of its in-app product. When store metadata exists and its currency is supported, the price comes
 * from GetPriceString and is saved with SavePriceString. When the currency is not supported, the
 * store's localised string is shown as is. Without metadata, LoadPriceString supplies the text
 * from the product id and the IAP data. Cancel and okay report indices 0 and 1 to the base class.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

using WelriMex.Logic;

using PelbeLor.Library;

public class UIPackageDetailPopup : UIPopupBase
{
    [SerializeField]
    private Image m_imageProduct;
   
    [SerializeField]
    private Text m_textPrice;

    [SerializeField]
    private Text m_textPriceShadow;
    
    public void DrawPopup(StorePackageInfo storePackageInfo)
    {
        var code = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetLanguageCode(
                                                            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentSupportedLanguage);

        // The sprite name joins popupImg and the language code with an underscore; for example,
        // popupImg "pkg" with code "en" looks up "pkg_en".
        m_imageProduct.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("packageproduct", string.Format("{0}_{1}", storePackageInfo.popupImg, code))
                                                    , false, 1f, 1f);

        var iapdata = TMonoSingleton<LogicDataManager>.Instance.IAPDataStorage.IAPDataDict[(int)storePackageInfo.iapId];

        // The google field serves as the product id for the metadata lookup, loading and saving
        // below.
        string productId = iapdata.google;

        var product = TMonoSingleton<IAPManager>.Instance.GetMetaData(productId);

        if(null == product)
        {
            setProductRealCashPrice(TMonoSingleton<IAPManager>.Instance.LoadPriceString(productId, iapdata));

            return;
        }

        if(TMonoSingleton<IAPManager>.Instance.IsCurrencyCodeSupported(product.isoCurrencyCode))
        {
            var price = TMonoSingleton<IAPManager>.Instance.GetPriceString(iapdata, product.isoCurrencyCode);

            setProductRealCashPrice(price);

            // Only the converted price is saved; the store's own localised string is shown without
            // being saved.
            TMonoSingleton<IAPManager>.Instance.SavePriceString(productId, price);
        }
        else
        {
            setProductRealCashPrice(product.localizedPriceString);
        }
    }

    private void setProductRealCashPrice(string price)
    {
        m_textPrice.text = price;
        m_textPriceShadow.text = price;
    }

    //button callback

    public void CancelButtonClicked()
    {
        buttonClickEvent(0, true);
    }

    public void OkayButtonClicked()
    {
        buttonClickEvent(1, true);
    }
}
