/*
 * Fills one VIP page's title, message, bonus text, and progress bar and label with values supplied
 * by the caller.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIProfileVIPPageView : MonoBehaviour
{
    [SerializeField]
    private Text m_textTitle;

    [SerializeField]
    private Text m_textMessage;

    [SerializeField]
    private Slider m_sliderProgress;

    [SerializeField]
    private Text m_textProgress;

    [SerializeField]
    private Text m_textCurrentVIPBonus;

    public void SetTitle(string text)
    {
        m_textTitle.text = text;
    }

    public void SetMessage(string text)
    {
        m_textMessage.text = text;
    }

    public void SetProgress(int currentTotalCash, int targetCash)
    {
        // Float division gives the reached fraction; for example, 300 of 1200 gives 0.25, and a
        // target of 0 yields infinity or NaN instead of throwing.
        m_sliderProgress.value = (float)currentTotalCash / (float)targetCash;

        m_textProgress.text = string.Format("{0} / {1}", currentTotalCash, targetCash);
    }

    public void SetBonusMessage(string text)
    {
        m_textCurrentVIPBonus.text = text;
    }
}
