/*
 * A popup that shows a body text, a description and a purchase button whose label comes from the
 * string bag and whose price comes from the caller. Close reports index 0 and purchase reports
 * index 1 to the base class.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIPurchaseTicketPopup : UIPopupBase
{
    [SerializeField]
    private Text m_textBody;

    [SerializeField]
    private Text m_textDescription;

    [SerializeField]
    private PurchaseButton m_purchaseButton;

    public void DrawPopup(string body, string description, CurrencyType currencyType, int price)
    {
        m_textBody.text = body;
        m_textDescription.text = description;

        m_purchaseButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_reset"));
        m_purchaseButton.SetPrice(price);
    }

    public void OnClickCloseButton()
    {
        buttonClickEvent(0, true);
    }

    public void OnClickPurchaseButton()
    {
        buttonClickEvent(1, true);
    }
}
