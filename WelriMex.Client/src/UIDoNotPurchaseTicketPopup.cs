/*
 * A popup that fills two texts from caller-supplied strings and reports its close button to the
 * base class as button index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDoNotPurchaseTicketPopup : UIPopupBase
{
    [SerializeField]
    private Text m_textBody;

    [SerializeField]
    private Text m_textDescription;

    public void DrawPopup(string body, string description)
    {
        m_textBody.text = body;
        m_textDescription.text = description;
    }

    public void OnClickCloseButton()
    {
        buttonClickEvent(0, true);
    }
}
