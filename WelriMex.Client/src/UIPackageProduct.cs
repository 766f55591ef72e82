/*
 * Fills one package product slot in the shop: SetStorePackageInfo stores the package, sets its
 * icon, description and real-money price, then calls UpdateProductUI, which can also be called
 * alone to redraw the purchase-limit text. That method writes a cooldown, a bought/limit count or
 * a countdown depending on the package's buy type, and grays the slot when the store manager says
 * it cannot be bought. The countdown runs in the timer coroutine, which UpdateProductUI stops and
 * restarts by name. Clicking the slot hands this component to the handler set through
 * SetSelectedEvent.
 */
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class UIPackageProduct : MonoBehaviour {
    [SerializeField]
    Image m_imageProductIcon;
    [SerializeField]
    Image m_imageProductBackground;
    [SerializeField]
    Image m_imageProductBackground2;
    [SerializeField]
    Text m_textProductName;
    [SerializeField]
    Text m_textProductDescription;
    [SerializeField]
    Text m_textPrice;
    [SerializeField]
    Text m_textPriceShadow;
    [SerializeField]
    Material m_materialGrayscale;

    StorePackageInfo m_storePackageInfo;
    Action<UIPackageProduct> m_onSelected;

    public StorePackageInfo GetStorePackageInfo() {
        return m_storePackageInfo;
    }

    public void SetStorePackageInfo(StorePackageInfo storePackageInfo) {
        m_storePackageInfo = storePackageInfo;

        string languageCode = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetLanguageCode(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentSupportedLanguage);
        // The icon is loaded from the packageproduct bundle by image name, an underscore and the
        // current language code.
        setProductIcon(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("packageproduct", string.Format("{0}_{1}", storePackageInfo.productImg, languageCode)));
        setProductName(string.Empty);
        setProductDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(storePackageInfo.desc));
        // The indexer throws if iapId has no IAP data; the price is looked up with the product's
        // google id.
        IAPData iapData = TMonoSingleton<LogicDataManager>.Instance.IAPDataStorage.IAPDataDict[(int)storePackageInfo.iapId];
        string productId = iapData.google;
        ProductMetadata productMetadata = TMonoSingleton<IAPManager>.Instance.GetMetaData(productId);
        // Without store metadata the last saved price string is used; with a supported currency
        // code the price is built from the IAP data and saved for that fallback; otherwise the
        // store's own localized price string is shown.
        if(productMetadata == null) {
            setProductRealCashPrice(TMonoSingleton<IAPManager>.Instance.LoadPriceString(productId, iapData));
        } else if(TMonoSingleton<IAPManager>.Instance.IsCurrencyCodeSupported(productMetadata.isoCurrencyCode) == true) {
            string priceString = TMonoSingleton<IAPManager>.Instance.GetPriceString(iapData, productMetadata.isoCurrencyCode);
            setProductRealCashPrice(priceString);
            TMonoSingleton<IAPManager>.Instance.SavePriceString(productId, priceString);
        } else {
            // 해당 통화는 지원되지 않는 통화입니다.
            setProductRealCashPrice(productMetadata.localizedPriceString);
        }

        UpdateProductUI();
    }

    void setGrayscale(bool grayscale) {
        m_imageProductBackground.material = grayscale ? m_materialGrayscale : null;
        m_imageProductBackground2.material = grayscale ? m_materialGrayscale : null;
        m_imageProductIcon.material = grayscale ? m_materialGrayscale : null;
    }

    void setProductIcon(Sprite sprite) {
        m_imageProductIcon.EnableSprite(sprite, true);
    }

    void setProductName(string name) {
        m_textProductName.text = name;
    }

    void setProductDescription(string description) {
        m_textProductDescription.text = description;
    }

    void setProductRealCashPrice(string price) {
        // Resets the color to white, since UpdateProductUI may turn the same text red for a
        // cooldown.
        m_textPrice.text = m_textPriceShadow.text = price;
        m_textPrice.color = Color.white;
    }

    public void UpdateProductUI() {
        // Stops a countdown from an earlier call so only one timer writes the description.
        StopCoroutine("timer");

        StorePackageBuyType buyType = (StorePackageBuyType)m_storePackageInfo.buyType;
        switch(buyType) {
            // 한번만 판매
            case StorePackageBuyType.kOnceAtTime: {
                if(TMonoSingleton<StoreManager>.Instance.CanPurchasePackage(m_storePackageInfo) == false) {
                    TimeSpan timeSpan = TimeUtility.GetTimeFromTimestamp(m_storePackageInfo.availableTimestamp) - DateTime.UtcNow;
                    // One day is added and the result capped at 30 before n0 rounding, e.g. 2.6
                    // days left gives 3.6 and shows 4.
                    double remainingTime = timeSpan.TotalDays + 1f;
                    if(remainingTime > 30f) {
                        remainingTime = 30f;
                    }

                    string text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_packageproductonceattimetime"), remainingTime.ToString("n0"));
                    m_textPrice.text = m_textPriceShadow.text = text;
                    // Red marks the cooldown text, replacing the white set with the price.
                    m_textPrice.color = Color.red;
                }
            }
            break;
            // 계정 판매 수량 제한판매
            case StorePackageBuyType.kCountLimitAccount: {
                string text = string.Format("{0} <color=#FFFFFF>{1}/{2}</color>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_packageproductcountlimitaccount"), m_storePackageInfo.buyCount, m_storePackageInfo.buyValue);
                m_textProductDescription.text = text;
            }
            break;
            // 한달 수량제한 판매
            // 일주일 수량제한 판매
            // 하루 수량제한 판매
            case StorePackageBuyType.kCountLimitMonthly:
            case StorePackageBuyType.kCountLimitWeekly:
            case StorePackageBuyType.kCountLimitDaily: {
                uint currentCount = m_storePackageInfo.buyCount;
                // When the limit was reached but availableTimestamp has passed, the count is shown
                // as 0, e.g. 3 of 3 bought after that time shows 0/3; below the limit the stored
                // count is shown.
                if(m_storePackageInfo.buyCount >= m_storePackageInfo.buyValue) {
                    DateTime availableTime = TimeUtility.GetTimeFromTimestamp(m_storePackageInfo.availableTimestamp);
                    if(DateTime.UtcNow > availableTime) {
                        currentCount = 0;
                    }
                } else {
                    currentCount = m_storePackageInfo.buyCount;
                }

                string text = string.Format("{0} <color=#FFFFFF>{1}/{2}</color>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_packageproductcountlimitmonthly"), currentCount, m_storePackageInfo.buyValue);
                m_textProductDescription.text = text;
            }
            break;
            // 기간 수량제한 판매
            case StorePackageBuyType.kCountLimitTime: {
                DateTime end = TimeUtility.GetTimeFromTimestamp(m_storePackageInfo.endTimestamp);
                TimeSpan timeSpan = end - DateTime.UtcNow;
                if(timeSpan.TotalSeconds > 0d) {
                    // StartCoroutine cannot run on an inactive object, so an inactive slot gets no
                    // countdown until UpdateProductUI is called again while active.
                    if(gameObject.activeInHierarchy == true) {
                        StartCoroutine("timer", end);
                    }
                } else {
                    string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_packageproductcountlimittime");
                    m_textProductDescription.text = text;
                }
            }
            break;
            // 무제한 판매
            case StorePackageBuyType.kInfinite: {
            }
            break;
        }

        // Runs for every buy type after the switch, so an unavailable package is grayed even when
        // its texts are unchanged.
        setGrayscale(!TMonoSingleton<StoreManager>.Instance.CanPurchasePackage(m_storePackageInfo));
    }

    IEnumerator timer(DateTime endTime) {
        TimeSpan remainingTime = endTime - DateTime.UtcNow;
        while(remainingTime.TotalSeconds > 0d) {
            // Hours come from TotalHours without padding, e.g. 27 h 4 min 9 s shows 27:04:09; the
            // text updates once per frame.
            string description = string.Format("{0} : <color=#EC3818>{1:0}:{2:00}:{3:00}</color>",
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_packageproductcountlimittime"),
                (int)remainingTime.TotalHours, remainingTime.Minutes, remainingTime.Seconds);
            m_textProductDescription.text = description;
            yield return null;
            remainingTime = endTime - DateTime.UtcNow;
        }

        // After the end time, the plain time-limit message replaces the countdown one frame later.
        yield return null;

        m_textProductDescription.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_packageproductcountlimittime");
    }

    public void SetSelectedEvent(Action<UIPackageProduct> onSelected) {
        m_onSelected = onSelected;
    }

    public void OnClickSlot() {
        if(m_onSelected != null) {
            // The click sound plays only when a handler is set.
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

            m_onSelected(this);
        }    
    }
}
