/*
 * Shows one gacha button for a store summon stock entry, either as a free draw with a countdown or
 * as a paid draw with a currency icon and price. SetStoreSummonStockInfo stores the entry, clears
 * the price and timer texts, then picks the free or paid layout from the entry's freeable flag;
 * Refresh replays that with the stored entry. While a free draw is still locked, the
 * updateRemainingTime coroutine updates the timer text each frame and calls Refresh once the time
 * passes, which redraws the button as enabled. A click plays a sound and passes the stored entry
 * to the handler set through SetClickEvent.
 */
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGachaButton : MonoBehaviour {
    public enum ButtonType {
        free = 1,
        one = 2,
        tenPlusOne = 3
    }
    [SerializeField]
    private ButtonType m_buttonType;
    [SerializeField]
    private Button m_button;
    [SerializeField]
    private Sprite m_spriteEnableFreeButton;
    [SerializeField]
    private Sprite m_spriteDisableFreeButton;
    [SerializeField]
    private Sprite m_spriteDefaultButton_1;
    [SerializeField]
    private Sprite m_spriteDefaultButton_10;
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textNameShadow;
    [SerializeField]
    private Image m_imageCurrencyIcon;
    [SerializeField]
    private Sprite m_spriteCash;
    [SerializeField]
    private Sprite m_spriteGold;
    [SerializeField]
    private Text m_textPrice;
    [SerializeField]
    private Text m_textPriceShadow;
    [SerializeField]
    private Text m_textRemainingTime;
    [SerializeField]
    private Text m_textRemainingTimeShadow;

    /// <summary>
    /// Entry last passed to SetStoreSummonStockInfo; Refresh and the click handler reuse it, and it
    /// stays null until that first call, so an early Refresh does nothing.
    /// </summary>
    StoreSummonStockInfo m_storeSummonStockInfo;
    Action<StoreSummonStockInfo> m_clickedEvent;

    public ButtonType GetButtonType() {
        return m_buttonType;
    }

    public void SetClickEvent(Action<StoreSummonStockInfo> clickedEvent) {
        m_clickedEvent = clickedEvent;
    }

    public void Refresh() {
        if(m_storeSummonStockInfo != null) {
            SetStoreSummonStockInfo(m_storeSummonStockInfo);
        }
    }

    public void SetStoreSummonStockInfo(StoreSummonStockInfo storeSummonStockInfo) {
        m_storeSummonStockInfo = storeSummonStockInfo;

        setDefaultButtonSettings();

        if(storeSummonStockInfo.freeable == true) {
            setFreeButton(storeSummonStockInfo);
        } else {
            setPayButton(storeSummonStockInfo);
        }
    }

    void setDefaultButtonSettings() {
        // Stops a countdown left from an earlier entry so it cannot overwrite the texts or call
        // Refresh later; the string overload matches the by-name StartCoroutine call.
        StopCoroutine("updateRemainingTime");

        m_textRemainingTime.text = string.Empty;
        m_textRemainingTimeShadow.text = string.Empty;
        m_imageCurrencyIcon.DisableSprite();
        m_textPrice.text = string.Empty;
        m_textPriceShadow.text = string.Empty;
        m_textRemainingTime.text = string.Empty;
        m_textRemainingTimeShadow.text = string.Empty;
    }

    void setFreeButton(StoreSummonStockInfo storeSummonStockInfo) {
        setButtonName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_gachabutton_1"));

        DateTime freeAvailableTime = TimeUtility.GetTimeFromTimestamp(storeSummonStockInfo.freeAvaialableTimestamp);
        // The draw is open once UTC now reaches the converted timestamp; an open draw gets the
        // enabled sprite and the name shadow at zero offset.
        bool enabled = DateTime.UtcNow >= freeAvailableTime;
        if(enabled == true) {
            m_button.image.EnableSprite(m_spriteEnableFreeButton);
            m_textNameShadow.rectTransform.anchoredPosition = Vector2.zero;
        } else {
            m_button.image.EnableSprite(m_spriteDisableFreeButton);
            // While locked, the name shadow moves 11 units up and the countdown starts with the
            // unlock time.
            m_textNameShadow.rectTransform.anchoredPosition = Vector2.up * 11f;
            StartCoroutine("updateRemainingTime", freeAvailableTime);
        }
    }

    void setButtonName(string name) {
        m_textName.text = name;
        m_textNameShadow.text = name;
    }

    IEnumerator updateRemainingTime(DateTime enableTime) {
        // Hours come from TotalHours, so spans over a day keep counting up, e.g. 26 h 5 min 3 s
        // shows 26:05:03; the loop yields one frame per update.
        TimeSpan remainingTime = enableTime - DateTime.UtcNow;
        while(remainingTime.TotalSeconds > 0d) {
            string remainingTimeString = string.Format("{0:00}:{1:00}:{2:00}", (long)remainingTime.TotalHours, (long)remainingTime.Minutes, (long)remainingTime.Seconds);
            m_textRemainingTime.text = remainingTimeString;
            m_textRemainingTimeShadow.text = remainingTimeString;
            yield return null;
            remainingTime = enableTime - DateTime.UtcNow;
        }

        // Once the time has passed, redrawing from the stored entry lets setFreeButton find the
        // draw open and show the enabled sprite.
        Refresh();
    }

    void setPayButton(StoreSummonStockInfo storeSummonStockInfo) {
        ButtonType type = (ButtonType)storeSummonStockInfo.button;

        // Gold costs get the gold sprite; any other cost type gets the cash sprite.
        m_imageCurrencyIcon.EnableSprite(GetCurrencySprite((CurrencyType)storeSummonStockInfo.costType), true, 0.8f);

        m_textPrice.text = storeSummonStockInfo.costValue.ToString();
        m_textPriceShadow.text = storeSummonStockInfo.costValue.ToString();

        setButtonName(GetPayGachaButtonName(type));
        m_button.image.EnableSprite(GetPayGachaButtonSprite(type));
    }

    Sprite GetCurrencySprite(CurrencyType type) {
        if(type == CurrencyType.kGold) {
            return m_spriteGold;
        }

        return m_spriteCash;
    }

    /// <summary>
    /// Only ButtonType.one gets the single-draw sprite; any other value, free included, gets the
    /// ten-draw sprite.
    /// </summary>
    Sprite GetPayGachaButtonSprite(ButtonType type) {
        if(type == ButtonType.one) {
            return m_spriteDefaultButton_1;
        }

        return m_spriteDefaultButton_10;
    }

    string GetPayGachaButtonName(ButtonType type) {
        if(type == ButtonType.one) {
            return TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_gachabutton_2");
        }

        return TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_gachabutton_3");
    }

    public void OnClickButton() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if(m_clickedEvent != null) {
            m_clickedEvent.Invoke(m_storeSummonStockInfo);
        }
    }
}
