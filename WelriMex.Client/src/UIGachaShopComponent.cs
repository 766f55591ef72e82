/*
 * Fills one summon store panel: it keeps its gacha buttons keyed by button type, shows only those
 * named in a store's stock list, and routes their clicks into the summon request flow. Initialize
 * must run before SetStoreSummonInfo, since the lookup built there is read when entries are routed
 * to buttons. A free click is checked against its unlock time and requested at once; a paid click
 * first checks the player's resources, then asks for confirmation in a purchase popup before the
 * same request. A successful request hands its reward result to the gacha result view and opens
 * it.
 */
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGachaShopComponent : MonoBehaviour {
    [SerializeField]
    int m_storeId;
    [SerializeField]
    List<UIGachaButton> m_buttons;
    [SerializeField]
    Image m_background;

    Dictionary<UIGachaButton.ButtonType, UIGachaButton> m_buttonDict;
    StoreSummonInfo m_storeSummonInfo;

    public void Initialize() {
        // Dictionary.Add throws on a duplicate key, so each serialized button needs its own button
        // type.
        m_buttonDict = new Dictionary<UIGachaButton.ButtonType, UIGachaButton>();
        for(int i = 0; i < m_buttons.Count; i++) {
            m_buttonDict.Add(m_buttons[i].GetButtonType(), m_buttons[i]);
        }
    }

    public int GetStoreId() {
        return m_storeId;
    }

    public void SetStoreSummonInfo(int storeId, StoreSummonInfo storeSummonInfo) {
        m_storeId = storeId;
        m_storeSummonInfo = storeSummonInfo;

        // All buttons are hidden first, so a button whose type is not in the new stock list stays
        // hidden even if an earlier store showed it.
        disableAllButtons();
        setGachaButtons(storeSummonInfo.stockList);

        // The background changes only when a promo image name is given; otherwise the previous
        // sprite stays. The asset is looked up in the eventbanner bundle as the image name, an
        // underscore and the current language code.
        if(string.IsNullOrEmpty(storeSummonInfo.promoImg) == false) {
            string languageCode = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetLanguageCode(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentSupportedLanguage);
            Sprite sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("eventbanner", string.Format("{0}_{1}", storeSummonInfo.promoImg, languageCode));
            m_background.EnableSprite(sprite);
        }
    }

    void setGachaButtons(List<StoreSummonStockInfo> stockList) {
        for(int i = 0; i < stockList.Count; i++) {
            UIGachaButton gachaButton;
            // Entries whose button value has no serialized button are skipped without error.
            if(m_buttonDict.TryGetValue((UIGachaButton.ButtonType)stockList[i].button, out gachaButton) == true) {
                gachaButton.gameObject.SetActive(true);
                gachaButton.SetStoreSummonStockInfo(stockList[i]);
                gachaButton.SetClickEvent(onClickedGachaButton);
            }
        }
    }

    void disableAllButtons() {
        for(int i = 0; i < m_buttons.Count; i++) {
            m_buttons[i].gameObject.SetActive(false);
        }
    }

    void onClickedGachaButton(StoreSummonStockInfo storeSummonStockInfo) {
        bool isFree = storeSummonStockInfo.button == (uint)UIGachaButton.ButtonType.free;
        CurrencyType currencyType = (CurrencyType)storeSummonStockInfo.costType;

        PopupViewDelegate delegate1 = new PopupViewDelegate();
        // Runs the summon only for popup button index 1; any other index does nothing.
        delegate1.ButtonClicked += (int index) => {
            if(index == 1) {
                TMonoSingleton<StoreManager>.Instance.RequestSummon(m_storeSummonInfo.storeId, storeSummonStockInfo.button, isFree, (error, result) => {
                    // A null result leaves the result view closed; the error value is not read
                    // here.
                    if(result != null) {
                        (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGachaResultView) as UIShopMonsterCardGachaResult).SetResult(result.rewardResult, m_storeSummonInfo, storeSummonStockInfo, isFree);
                        TMonoSingleton<UIManager>.Instance.Open(UIType.kGachaResultView);
                    }
                });
            }
        };

        if(isFree == true) {
            DateTime freeAvailableTime = TimeUtility.GetTimeFromTimestamp(storeSummonStockInfo.freeAvaialableTimestamp);
            bool enabled = DateTime.UtcNow >= freeAvailableTime;
            // Re-checked at click time, so a click just before unlock shows a message instead of
            // sending a request.
            if(enabled == false) {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_freegachafaileddescription_1"));
                return;
            }

            TMonoSingleton<StoreManager>.Instance.RequestSummon(m_storeSummonInfo.storeId, storeSummonStockInfo.button, isFree, (error, result) => {
                if(result != null) {
                    (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGachaResultView) as UIShopMonsterCardGachaResult).SetResult(result.rewardResult, m_storeSummonInfo, storeSummonStockInfo, isFree);
                    TMonoSingleton<UIManager>.Instance.Open(UIType.kGachaResultView);
                }
            });
        } else {
            // Cost value and type are compared against the player's holdings; when short, an alert
            // offers to open the currency shop, on tab 3 for gold and tab 2 for any other
            // currency.
            if(TMonoSingleton<UserManager>.Instance.IsEnoughResource((int)storeSummonStockInfo.costValue, currencyType) == false) {
                PopupViewDelegate delegate2 = new PopupViewDelegate();
                delegate2.ButtonClicked += (int index) => {
                    if(index == 1) {
                        UIShopCurrency currencyShop = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
                        currencyShop.OnTab(currencyType == CurrencyType.kGold ? 3 : 2);
                    }
                };

                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(currencyType == CurrencyType.kGold ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash"), true, delegate2);
                return;
            }

            // Only ButtonType.one uses the single-draw name; other paid types use the ten-draw
            // name.
            string gachaName = storeSummonStockInfo.button == (uint)UIGachaButton.ButtonType.one ?
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_premiumgacha1") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_premiumgacha10");

            string text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchasecurrency"), string.Format("<color=#FDC002>{0}</color>", gachaName));
            // Confirming here leads into delegate1, whose handler sends the summon request.
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchasePopup(text, (CurrencyType)storeSummonStockInfo.costType, (int)storeSummonStockInfo.costValue, delegate1);
        }
    }
}
