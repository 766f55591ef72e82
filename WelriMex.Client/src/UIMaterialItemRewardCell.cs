/*
 * Displays one gain entry from UIMaterialItemPopup.GainData. SetCell copies the entry's title into
 * both title texts, keeps its onSelect action for the go-now button, and picks the button label
 * and sprite. While the component is enabled, a coroutine checks every frame whether data has been
 * set. If the entry has a refresh time, the coroutine rewrites the title with the time left until
 * that refresh, once every third frame. The coroutine ends the first time it sees data without a
 * refresh time, and only OnEnable starts it again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using PelbeLor.Library;

public class UIMaterialItemRewardCell : MonoBehaviour
{
    [SerializeField]
    private Text m_textTitle;

    [SerializeField]
    private Text m_textTitleShadow;

    [SerializeField]
    private Text m_textButtonName;

    [SerializeField]
    private Text m_textButtonNameShadow;

    [SerializeField]
    private Image m_imageButton;

    [SerializeField]
    private Sprite m_spriteEnableButton;

    [SerializeField]
    private Sprite m_spriteDisableButton;

    private System.Action m_onSelected;

    private UIMaterialItemPopup.GainData m_gainData;

    private bool m_settingGainData;
    
    private void OnEnable()
    {
        // Stops any copy started by name first, so a re-enable does not leave two timer loops
        // writing the title.
        StopCoroutine("startTimer");

        StartCoroutine("startTimer");
    }

    private void OnDisable()
    {
        StopCoroutine("startTimer");
    }
    
    private IEnumerator startTimer()
    {
        while(true) 
        {
            yield return null;

            // Until SetCell runs, each pass only waits one frame and checks again.
            if(m_settingGainData) 
            {
                if(m_gainData.shouldShowRefreshTime) 
                {
                    // refreshTime is subtracted from UtcNow, so it is treated as a UTC value; a
                    // time already past gives a negative span, which is passed on unchanged.
                    var remainingTime = m_gainData.refreshTime - System.DateTime.UtcNow;

                    string title = string.Format("{0}  <color=#E18F09><size=18>{1}: {2}</size></color>"
                                                    , m_gainData.title
                                                    , TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_remainingtime")
                                                    , CommonDCUILogic.GetRemainingTimeString(remainingTime.TotalSeconds));

                    setTitle(title);

                    // With the yield at the top of the loop, these two yields mean the title is
                    // rewritten on every third frame.
                    yield return null;
                    yield return null;
                }    
                else
                {
                    // Data without a refresh time ends the coroutine for good; it restarts only on
                    // the next OnEnable.
                    break;
                }
            }
        }
    }

    public void SetCell(UIMaterialItemPopup.GainData gainData) 
    {
        m_gainData = gainData;
        m_settingGainData = true;

        setTitle(gainData.title);
        setOnSelectEvent(gainData.onSelect);
        setButton(gainData.shouldShowRefreshTime, gainData.canGonow);
    }

    private void setTitle(string title)
    {
        m_textTitle.text = title;
        m_textTitleShadow.text = title;
    }

    private void setOnSelectEvent(System.Action onSelect)
    {
        m_onSelected = onSelect;
    }

    private void setButton(bool isShop, bool enable)
    {
        // A shop entry (one showing a refresh time) always gets the go-now label, even when
        // disabled; otherwise the label follows enable, while the sprite always follows enable.
        string buttonName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(isShop || enable ? "button_gonow" : "button_cannotjoin");

        m_textButtonName.text = buttonName;
        m_textButtonNameShadow.text = buttonName;

        m_imageButton.EnableSprite(enable ? m_spriteEnableButton : m_spriteDisableButton , false, 1f, 1f);
    }

    public void OnClickGoNowButton()
    {
        // Does nothing when SetCell has not run or the entry had no onSelect action.
        if(null != m_onSelected)
        {
            m_onSelected();
        }
    }
}
