/*
 * Shows a store package notice with a title, a localized banner and a purchase button that shows a
 * price. The optional checkbox appears only for store_type 1. DrawPopup keeps the popup data, the
 * package info and a purchase callback for the click handlers, so it must run before any click.
 * Back, cancel and a successful purchase all close through buttonClickEvent, reporting 1 when the
 * checkmark is on and 0 when it is off.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIHudNoticePopup : UIPopupBase 
{
    [SerializeField]
    private Text m_textTitle;

    [SerializeField]
    private Text m_textButton;
    [SerializeField]
    private Text m_textButtonShadow;

    [SerializeField]
    private Image m_imageBanner;

    [SerializeField]
    private RectTransform m_rectTransformButton;

    [SerializeField]
    private GameObject m_objectCheckUI;
    [SerializeField]
    private Image m_imageChecked;

    /// <summary>
    /// Set by DrawPopup. m_info supplies the iapId for the purchase request, and m_purchased may be
    /// null.
    /// </summary>
    private StoreHudPopupData m_data;
    private StorePackageInfo m_info;
    private Action<bool> m_purchased;

    public void DrawPopup(StoreHudPopupData data, StorePackageInfo info, Action<bool> purchased)
    {
        m_data = data;
        m_info = info;
        m_purchased = purchased;

        setTitle(LogicDataManager.Instance.StringBagStorage.GetString(data.name));
        setBannerImage(data.hud_icon);
        setButtonPosition(data.store_type);
        m_objectCheckUI.SetActive(data.store_type == 1);

        IAPData iapData;
        // If the package's iapId has no IAP entry, the button text is left as it was.
        if (LogicDataManager.Instance.IAPDataStorage.IAPDataDict.TryGetValue((int)info.iapId, out iapData))
        {
            string buttonText;
            // The Google product id is used for both the price lookup and the purchase platform
            // chosen below.
            string productId = iapData.google;
            UnityEngine.Purchasing.ProductMetadata metadata = IAPManager.Instance.GetMetaData(productId);
            if (metadata == null)
            {
                // The rich-text size tag draws the purchase label smaller on the first line, with
                // the price on the second. With no store metadata, the price comes from the string
                // cached for this product.
                buttonText = string.Format("<size=25>{0}</size>\n{1}",
                    LogicDataManager.Instance.StringBagStorage.GetString("button_gopurchase"),
                    IAPManager.Instance.LoadPriceString(productId, iapData));
            }
            else
            {
                if (IAPManager.Instance.IsCurrencyCodeSupported(metadata.isoCurrencyCode))
                {
                    string temp = IAPManager.Instance.GetPriceString(iapData, metadata.isoCurrencyCode);
                    buttonText = string.Format("<size=25>{0}</size>\n{1}",
                    LogicDataManager.Instance.StringBagStorage.GetString("button_gopurchase"),
                    temp);
                    // The formatted price is cached under the product id, so a later draw without
                    // metadata can show it through LoadPriceString.
                    IAPManager.Instance.SavePriceString(productId, temp);
                }
                else
                {
                    // For an unsupported currency code, the store's own localized price string is
                    // shown and nothing is cached.
                    buttonText = string.Format("<size=25>{0}</size>\n{1}",
                    LogicDataManager.Instance.StringBagStorage.GetString("button_gopurchase"),
                    metadata.localizedPriceString);
                }
            }

            setButtonText(buttonText);
        }
    }

    private void setTitle(string title)
    {
        m_textTitle.text = title;
    }

    private void setBannerImage(string name)
    {
        string languageCode = LogicDataManager.Instance.StringBagStorage.GetLanguageCode(
            LogicDataManager.Instance.StringBagStorage.CurrentSupportedLanguage);
        Sprite sprite = AssetBundleDownLoader.Instance.GetAsset<Sprite>("banner", string.Format("{0}_{1}", name, languageCode));
        m_imageBanner.EnableSprite(sprite, false);
    }

    private void setButtonText(string text)
    {
        m_textButton.text = text;
        m_textButtonShadow.text = text;
    }

    private void setButtonPosition(int type)
    {
        // Only the horizontal anchor is reset to 0, and the y position is kept. The type argument
        // is not read.
        m_rectTransformButton.anchoredPosition = new Vector2(0, m_rectTransformButton.anchoredPosition.y);
    }

    public void OnClickCheckButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));                
        // The checkmark's enabled state is the value every close path reports.
        m_imageChecked.enabled = !m_imageChecked.enabled;
        
    }

    public override bool OnBackPressed()
    {
        // While ignoreESCKey is set, back presses are consumed without closing.
        if (ignoreESCKey)
        {
            return true;
        }
        else if (IsActive())
        {
            // Back closes with the checkbox value but does not call m_purchased, unlike the cancel
            // button.
            buttonClickEvent(m_imageChecked.enabled ? 1 : 0);
            return true;
        }
        return false;
    }

    public void CancelButtonClicked()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The purchase callback is told false before the popup closes.
        if (m_purchased != null)
            m_purchased(false);

        buttonClickEvent(m_imageChecked.enabled ? 1 : 0);
    }

    public void OnClickPurchaseButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        StoreManager.Instance.PurchaseReadyRequest((int)m_info.iapId, PurchasePlatformType.kGoogle, (purcahseError) =>
        {
            // A non-empty purchase error ends here, so the popup stays open and no indicator is
            // shown.
            if (string.IsNullOrEmpty(purcahseError))
            {
                UIIndicator.Display(true);
                // After a successful purchase, package store data is reloaded. The popup then
                // closes and reports true whether or not that reload returned an error.
                StoreManager.Instance.RequestPackageStoreData((packageStoreError) =>
                {
                        buttonClickEvent(m_imageChecked.enabled ? 1 : 0);
                        if (m_purchased != null)
                            m_purchased(true);

                        UIIndicator.Display(false);
                });
            }
        });
    }
}
