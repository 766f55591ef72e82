/*
 * A confirmation popup with two layouts. DrawPopup shows the body text, the icon for the currency
 * type and the price with group separators. DrawFreePurchasePopup hides the icon, moves the price
 * texts to x = 0, resizes them and shows a highlighted description in their place. Cancel reports
 * index 0 and okay reports index 1 to the base class.
 */
using UnityEngine;
using UnityEngine.UI;


using WelriMex.Logic;

using PelbeLor.Library;

public class UIPurchasePopup : UIPopupBase
{
    [SerializeField]
    private Sprite m_goldCurrencyprite;
    [SerializeField]
    private Sprite m_cashCurrencySprite;
    [SerializeField]
    private Sprite m_guildPointSprite;
    [SerializeField]
    private Sprite m_friendPointSprite;

    [SerializeField]
    private Text m_textBody;

    [SerializeField]
    private Text m_textPriceShadow;

    [SerializeField]
    private Text m_textPrice;

    [SerializeField]
    private Image m_imageCurrencyIcon;

    public void DrawPopup(string body, CurrencyType type, int price)
    {
        setBodyText(body);
        setPurchaseButton(type, price);
    }

    private void setBodyText(string text)
    {
        m_textBody.text = text;
    }

    private void setPurchaseButton(CurrencyType type, int price)
    {
        // A currency type not matched below leaves the icon as it was, while the price text is
        // still written.
        if(type == CurrencyType.kGold)
        {
            setCurrencyIcon(m_goldCurrencyprite);
        }
        else if(type == CurrencyType.kCash)
        {
            setCurrencyIcon(m_cashCurrencySprite);
        }
        else if(type == CurrencyType.kGuildPoint)
        {
            setCurrencyIcon(m_guildPointSprite);
        }
        else if(type == CurrencyType.kFriendPoint)
        {
            setCurrencyIcon(m_friendPointSprite);
        }

        // The n0 format shows no decimals and uses the current culture's group separators; for
        // example, 12500 appears as 12,500 in English cultures.
        m_textPriceShadow.text = price.ToString("n0");
        m_textPrice.text = price.ToString("n0");
    }

    private void setCurrencyIcon(Sprite sprite)
    {
        m_imageCurrencyIcon.EnableSprite(sprite, true, 0.8f, 1f);
    }

    // free purchase popup
    public void DrawFreePurchasePopup(string body, string description)
    {
        disableCurrencyIcon();

        // Only x is set to 0, and y keeps its current value.
        m_textPriceShadow.rectTransform.anchoredPosition = new Vector2(0f, m_textPriceShadow.rectTransform.anchoredPosition.y);

        // Both price texts get the same 120 by 30 size so that they stay matched.
        var sizeDelta = new Vector2(120f, 30f);

        m_textPriceShadow.rectTransform.sizeDelta = sizeDelta;
        m_textPrice.rectTransform.sizeDelta = sizeDelta;

        m_textPriceShadow.text = description;
        // The colour tag goes only into m_textPrice; m_textPriceShadow gets the plain description.
        m_textPrice.text = string.Format("<color=#FDC002>{0}</color>", description);

        setBodyText(body);
    }

    private void disableCurrencyIcon()
    {
        m_imageCurrencyIcon.DisableSprite();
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
