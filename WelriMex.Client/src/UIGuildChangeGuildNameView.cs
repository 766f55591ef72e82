/*
 * Lets the user enter and submit a new guild name. Initialize sets the change button's price and
 * label from guild value data. Display(true) shows the current name, applies the name length limit
 * and clears the input, and each edit to the field updates a confirmation sentence. The click
 * handler forwards a name that passes both name checks to the callback set through
 * SetChangeButtonEvent; that callback makes the actual request.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildChangeGuildNameView : MonoBehaviour
{
    [SerializeField]
    private Text m_textCurrentGuildName;
    [SerializeField]
    private Text m_textCurrentGuildNameShadow;
    [SerializeField]
    private InputField m_inputFieldChangeGuildName;
    [SerializeField]
    private Text m_textDescription;
    [SerializeField]
    private PurchaseButton m_changeButton;
    
    private Action<string> m_changeButtonEvent;

    public void Initialize()
    {
        initializeChangeButton();
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);

        if (display)
        {
            setCurrentGuildName(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.name);

            // The limit is read again on every open, so it always follows the current
            // guild_name_length value.
            m_inputFieldChangeGuildName.characterLimit = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_name_length;
            m_inputFieldChangeGuildName.text = string.Empty;
            updateDescriptionText(string.Empty);
        }
    }

    private void setCurrentGuildName(string name)
    {
        m_textCurrentGuildName.text = name;
        m_textCurrentGuildNameShadow.text = name;
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        Display(false);
    }

    private void initializeChangeButton()
    {
        int price = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_name_change_cost;

        m_changeButton.SetPrice(price);
        m_changeButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_change"));
    }

    /// <summary>
    /// Handler for the input field's value changes; keeps the description in step with what is
    /// typed.
    /// </summary>
    public void onChangeGuildNameInputFieldValue(string message)
    {
        updateDescriptionText(message);
    }

    /// <summary>
    /// An empty name clears the text instead of formatting an empty name into the sentence.
    /// </summary>
    private void updateDescriptionText(string guildName)
    {
        if (string.IsNullOrEmpty(guildName))
        {
            m_textDescription.text = string.Empty;
        }
        else
        {
            m_textDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_changeguildnamedescription"), guildName);
        }        
    }

    public void SetChangeButtonEvent(Action<string> changeButtonEvent)
    {
        m_changeButtonEvent = changeButtonEvent;
    }

    /// <summary>
    /// A name that fails CheckAllowGuildName ends here with no further action in this method, and
    /// one that fails isSafeString gets an alert. Otherwise the field's current text goes to the
    /// callback, if one is set.
    /// </summary>
    public void OnClickChangeButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        string guildName = m_inputFieldChangeGuildName.text;

        if (CommonDCUILogic.CheckAllowGuildName(guildName))
        {
            if (CommonDCUILogic.isSafeString(guildName))
            {
                if (m_changeButtonEvent != null)
                {
                    m_changeButtonEvent.Invoke(m_inputFieldChangeGuildName.text);
                }
            }
            else
            {
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_isnotsafestring"));          
            }
        }
    }
}
