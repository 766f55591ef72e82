/*
 * Fills one Unity list cell that shows a spinboard: an alternating background, its icon, its name,
 * a list of skill descriptions, and the craft, level-up, equip or equipped controls that fit its
 * state. The parent calls SetButtonEvents to supply click callbacks and SetSpinboard to fill the
 * cell. SetSpinboard stores the data id, the level data and the owned info, and the click handlers
 * later pass these back. A null SpinboardInfo means the spinboard is not owned, so it is shown at
 * level 1 with only the craft button. Each button handler plays the small-button sound before
 * invoking its callback, and does neither when no callback is set.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UISpinboardCell : MonoBehaviour
{
    [SerializeField]
    private Image m_imageBackgroundImage = null;
    [SerializeField]
    private Sprite m_spriteBackground1 = null;
    [SerializeField]
    private Sprite m_spriteBackground2 = null;
    [SerializeField]
    private Image m_imageSpinboardIcon = null;
    [SerializeField]
    private Text m_textSpinboardName = null;
    [SerializeField]
    private Text m_textSpinboardNameShadow = null;
    [SerializeField]
    private Text m_textSpinboardDescription = null;

    [SerializeField]
    private GameObject m_objectLevelUpButton = null;
    [SerializeField]
    private GameObject m_objectCraftButton = null;
    [SerializeField]
    private GameObject m_objectEquipButton = null;
    [SerializeField]
    private GameObject m_objectEquippingImage = null;

    /// <summary>
    /// These stay null until SetButtonEvents runs, so clicks before that do nothing.
    /// </summary>
    private Action<int, SpinboardLevelData> m_onClickCraftButton = null;
    private Action<int, SpinboardLevelData, SpinboardInfo> m_onClickLevelUpButton = null;
    private Action<int, SpinboardLevelData, SpinboardInfo> m_onClickEquipButton = null;

    /// <summary>
    /// These hold the values from the most recent SetSpinboard call, and the click handlers hand
    /// them to the callbacks unchanged.
    /// </summary>
    private SpinboardLevelData m_currentData;
    private int m_currentDataId;
    private SpinboardInfo m_spinboardInfo = null;

    public void SetButtonEvents(Action<int, SpinboardLevelData> onClickCraftButton, Action<int, SpinboardLevelData, SpinboardInfo> onClickLevelUpButton, Action<int, SpinboardLevelData, SpinboardInfo> onClickEquipButton)
    {
        m_onClickCraftButton = onClickCraftButton;
        m_onClickLevelUpButton = onClickLevelUpButton;
        m_onClickEquipButton = onClickEquipButton;
    }

    public void Display(bool display)
    {
        this.gameObject.SetActive(display);
    }

    public void SetSpinboard(int index, int dataId, Dictionary<int, SpinboardLevelData> spinboardLevelData, SpinboardInfo spinboardInfo)
    {
        // An even index uses the first sprite and an odd index the second, so index 3 gives 3 % 2
        // = 1 and sprite 2, which makes rows alternate.
        setBackgroundImage(index % 2 == 0);

        // An unowned spinboard reads the level-1 entry, so the dictionary must contain the key for
        // this level or the indexer throws.
        int level = spinboardInfo == null ? 1 : (int)spinboardInfo.level;

        m_currentDataId = dataId;
        m_currentData = spinboardLevelData[level];
        m_spinboardInfo = spinboardInfo;

        // Hiding all four controls first matters because a refilled cell would otherwise keep
        // controls shown by an earlier call.
        disableAllButtons();

        setSpinboardIcon(TMonoSingleton<PelbeLor.Library.ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", spinboardLevelData[level].icon)));
        setSpinboardDescription(getSpinboardDescription(spinboardLevelData[level]));

        if (m_spinboardInfo == null)
        {
            setSpinboardName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(spinboardLevelData[level].name));
            m_objectCraftButton.SetActive(true);
        }
        else
        {
            int spinboardLevel = (int)m_spinboardInfo.level;

            setSpinboardName(string.Format("Lv.{0} {1}", spinboardLevel, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(spinboardLevelData[level].name)));

            // This checks the shared storage, not the passed dictionary. The button appears only
            // if the next level exists there; at level 3 it needs key 4.
            if (TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[dataId].spinboardLevelDataDict.ContainsKey(spinboardLevel + 1))
            {
                m_objectLevelUpButton.SetActive(true);
            }
            // When the user's current spinboard id matches this one, the equipped marker replaces
            // the equip button.
            if (TMonoSingleton<UserManager>.Instance.UserProperty.spinboard == m_spinboardInfo.spinboardId)
            {
                m_objectEquippingImage.SetActive(true);
            }
            else
            {
                m_objectEquipButton.SetActive(true);
            }
        }
    }

    private void setBackgroundImage(bool one)
    {
        m_imageBackgroundImage.EnableSprite(one ? m_spriteBackground1 : m_spriteBackground2, false);
    }

    private void disableAllButtons()
    {
        m_objectLevelUpButton.SetActive(false);
        m_objectCraftButton.SetActive(false);
        m_objectEquipButton.SetActive(false);
        m_objectEquippingImage.SetActive(false);
    }

    private string getSpinboardDescription(SpinboardLevelData data)
    {
        StringBuilder sb = new StringBuilder();

        // Zero skill ids are skipped. A newline is added only when the next entry is nonzero. For
        // [5, 0, 7] this gives "- A", then a newline, then "- B". For [0, 7] the text starts with
        // a newline.
        for (int i = 0; i < data.skillList.Count; ++i)
        {
            if (data.skillList[i] != 0)
            {
                SkillLeaderData skillLeaderData = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[data.skillList[i]];
                // The localized description acts as a format string, with the skill's value
                // filling {0}.
                sb.Append(string.Format("- {0}", string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillDesc), skillLeaderData.value)));
            }
            if (i < data.skillList.Count - 1 && data.skillList[i + 1] != 0)
            {
                sb.AppendLine();
            }
        }
        return sb.ToString();
    }

    private void setSpinboardIcon(Sprite sprite)
    {
        m_imageSpinboardIcon.EnableSprite(sprite);
    }

    private void setSpinboardName(string name)
    {
        m_textSpinboardName.text = name;
        // The shadow text always gets the same string so it lines up under the name.
        m_textSpinboardNameShadow.text = name;
    }

    private void setSpinboardDescription(string description)
    {
        m_textSpinboardDescription.text = description;
    }

    public void OnClickLevelUpButton()
    {
        if (m_onClickLevelUpButton != null)
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
            m_onClickLevelUpButton.Invoke(m_currentDataId, m_currentData, m_spinboardInfo);
        }
    }

    public void OnClickCraftButton()
    {
        if (m_onClickCraftButton != null)
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
            m_onClickCraftButton.Invoke(m_currentDataId, m_currentData);
        }
    }

    public void OnClickEquipButton()
    {
        if (m_onClickEquipButton != null)
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
            m_onClickEquipButton.Invoke(m_currentDataId, m_currentData, m_spinboardInfo);
        }
    }

    public void OnClickInformationButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        UISpinboardInformationView spinboardInformationView = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kSpinboardInformation) as UISpinboardInformationView;
        // The level falls back to 1 when the spinboard is unowned, the same rule SetSpinboard
        // uses. The view is given its data before Open is called.
        spinboardInformationView.SetSpinboardInfo(m_currentDataId, m_spinboardInfo == null ? 1 : (int)m_spinboardInfo.level);
        TMonoSingleton<UIManager>.Instance.Open(UIType.kSpinboardInformation, 0, true);
    }
}
