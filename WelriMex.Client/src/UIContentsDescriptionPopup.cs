/*
 * Shows a title and body given by the caller, and closes through the Cancel index when its button
 * is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIContentsDescriptionPopup : UIPopupBase
{
    [SerializeField] 
    private Text m_textTitle;
    
    [SerializeField] 
    private Text m_textBody;

    public void DrawPopup(string title, string body)
    {
        m_textTitle.text = title;
        m_textBody.text = body;
    }
    
    public void CancelButtonClicked()
    {
        buttonClickEvent(UIButtonEventIndex.Cancel, true);
    }
}
