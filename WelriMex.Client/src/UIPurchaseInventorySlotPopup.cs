/*
 * A popup offering extra inventory slots. It shows a description, the slot count with a plus sign,
 * and a purchase button whose label comes from the string bag and whose price comes from the
 * caller. Close reports index 0 and purchase reports index 1 to the base class.
 */
using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;

public class UIPurchaseInventorySlotPopup : UIPopupBase
{
    [SerializeField]
    private Text m_textDescription;

    [SerializeField]
    private Text m_textPurchaseSlots;

    [SerializeField]
    private PurchaseButton m_purchaseButton;   

    public void DrawPopup(string description, int numberOfPurchaseSlots, int price)
    {
        m_textDescription.text = description;
        // For example, 5 slots are shown as "+5".
        m_textPurchaseSlots.text = string.Format("+{0}", numberOfPurchaseSlots);

        m_purchaseButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_purchase"));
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
