/*
 * Fills a one- or two-button alert from a body string and two button labels, and reports clicks to
 * the base popup through buttonClickEvent, with 0 for cancel and 1 for okay.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAlertPopup : UIPopupBase 
{
    [SerializeField]
    private Text m_textBody;
    [SerializeField]
    private GameObject m_objectCancelButton;
    [SerializeField]
    private GameObject m_objectOkayButton;
    [SerializeField]
    private Text m_textCancelButton;
    [SerializeField]
    private Text m_textOkayButton;

    public void DrawPopup(string body, bool useTwoButton, string[] buttonMessage, bool middleLeft = false)
    {
        m_textBody.text = body;

        if (middleLeft)
        {
            m_textBody.alignment = TextAnchor.MiddleLeft;
        }

        m_objectCancelButton.SetActive(useTwoButton);

        // buttonMessage needs at least two entries even when useTwoButton is false, because the
        // hidden cancel label is still written from index 0.
        m_textCancelButton.text = buttonMessage[0];
        m_textOkayButton.text = buttonMessage[1];
    }

    public void CancelButtonClicked()
    {
        buttonClickEvent(0);
    }

    public void OkayButtonClicked()
    {
        buttonClickEvent(1);
    }
}
