/*
 * Toggles a purchase button between an enabled and a disabled look. EnableButton and DisableButton
 * run mirror sequences: they swap the currency and button sprites to the serialized enable or
 * disable variants, recolor the price text and show or hide the description with its shadow. Each
 * sequence then sets the button's interactable flag last, and subclasses extend both through the
 * virtual overrides. The price and description setters write the same value to a main and a shadow
 * text, and setting a description also moves the price block.
 */
using PelbeLor;
using UnityEngine.UI;
using UnityEngine;
using PelbeLor.Library;

public class PurchaseButton : MonoBehaviour {
    [SerializeField]
    private Button m_button;

    [SerializeField]
    private Image m_currencyIcon;
    [SerializeField]
    private Sprite m_enableIconSprite;
    [SerializeField]
    private Sprite m_disableIconSprite;

    [SerializeField]
    private Image m_buttonIcon;
    [SerializeField]
    private Sprite m_enableButtonSprite;
    [SerializeField]
    private Sprite m_disableButtonSprite;

    [SerializeField]
    private Text m_price;
    [SerializeField]
    private Text m_price_shadow;
    [SerializeField]
    private Text m_description;
    [SerializeField]
    private Text m_description_shadow;

    [SerializeField]
    private RectTransform m_priceObjectRect;
    [SerializeField]
    private float m_adjustEnableObjectPosY = -10f;

    /// <summary>
    /// Only the main price text uses these colors; the price shadow keeps its own color.
    /// </summary>
    private Color enableTextColor = new Color(1f, 1f, 1f);
    private Color disableTextColor = new Color(0.97f, 0.97f, 0.97f);

    public virtual void EnableButton() {
        enableCurrencyIcon();
        enableButtonIcon();
        enablePriceText();
        enableDescriptionText();
        m_button.interactable = true;
    }

    private void enableCurrencyIcon() {
        m_currencyIcon.EnableSprite(m_enableIconSprite);
    }

    private void enableButtonIcon() {
        m_buttonIcon.EnableSprite(m_enableButtonSprite, false);
    }

    private void enablePriceText() {
        m_price.color = enableTextColor;
    }

    private void enableDescriptionText() {
        m_description.enabled = true;
        m_description_shadow.enabled = true;
    }

    public virtual void DisableButton() {
        disableCurrencyIcon();
        disableButtonIcon();
        disablePriceText();
        disableDescriptionText();
        m_button.interactable = false;
    }

    private void disableCurrencyIcon() {
        m_currencyIcon.EnableSprite(m_disableIconSprite);
    }

    private void disableButtonIcon() {
        m_buttonIcon.EnableSprite(m_disableButtonSprite, false);
    }

    private void disablePriceText() {
        m_price.color = disableTextColor;
    }
    private void disableDescriptionText() {
        m_description.enabled = false;
        m_description_shadow.enabled = false;
    }

    public void SetPrice(int price) {
        // "n0" formats with group separators and no decimals under the current culture, e.g. 12500
        // becomes 12,500 in English-style cultures.
        m_price.text = price.ToString("n0");
        m_price_shadow.text = price.ToString("n0");
    }

    public void SetDescription(string description) {
        m_description.text = description;
        m_description_shadow.text = description;
        setDownPosition();
    }

    private void setDownPosition() {
        // Sets an absolute position (x 0, y m_adjustEnableObjectPosY, default -10), so repeated
        // calls do not stack, and nothing here moves it back.
        m_priceObjectRect.anchoredPosition = new Vector2(0f, m_adjustEnableObjectPosY);
    }

    public void SetCurrencyIcon(Sprite sprite) {
        m_currencyIcon.EnableSprite(sprite);
    }
}
