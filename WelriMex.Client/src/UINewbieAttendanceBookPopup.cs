/*
 * Draws a day-by-day attendance book with an optional inner popup for today's and tomorrow's
 * rewards. DrawPopup resets the cells, fills the title and description, and marks each day cell as
 * past, today or future. It then rebuilds the reward sprite lookup and, only if asked, fills and
 * shows the inner popup. The back key and the inner OK button close just the inner popup while it
 * is open. The close button plays a click sound and closes the whole popup with Cancel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UINewbieAttendanceBookPopup : UIPopupBase
{
    [SerializeField] private Text m_textTitle;
    [SerializeField] private Text m_textDescription;
    
    [SerializeField] private List<AttendanceRewardCell> m_cells;
    
    [SerializeField] private GameObject m_objectRewardPopup;
    [SerializeField] private GameObject m_objectTodayReward;
    [SerializeField] private GameObject m_objectTomorrowReward;
    
    [SerializeField] private Image m_imageReward_Today;
    [SerializeField] private Text m_textReward_Today;
    [SerializeField] private Text m_textRewardShadow_Today;
    
    [SerializeField] private Image m_imageReward_Tomorrow;
    [SerializeField] private Text m_textReward_Tomorrow;
    [SerializeField] private Text m_textRewardShadow_Tomorrow;
    
    [SerializeField] private List<Sprite> m_rewardSpriteList = null;
    /// <summary>
    /// Sprites keyed by their asset name, built from m_rewardSpriteList by InitializeRewardPopup
    /// and read by setReward.
    /// </summary>
    private Dictionary<string, Sprite> m_rewardSpriteDict = null;

    public override bool OnBackPressed()
    {
        // Returning true consumes the back press, so the book stays open and only the inner popup
        // closes.
        if (m_objectRewardPopup.activeSelf)
        {
            DisplayRewardPopup(false);
            return true;
        }
        return base.OnBackPressed();
    }
    
    public void DrawPopup(int dataId, AttendanceData data, int currentNumber, bool displayRewardPopup)
    {
        initializeCells();
        setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.name));
        setDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.desc));
        setAttendanceCells(data, currentNumber);
        
        // The lookup must exist before setRewardPopup reads it, so it is rebuilt here on each
        // draw.
        InitializeRewardPopup();
        if (displayRewardPopup)
        {
            setRewardPopup(data, currentNumber);
            DisplayRewardPopup(true);
        }
    }
    
    private void initializeCells()
    {
        for (int i = 0; i < m_cells.Count; i++)
        {
            m_cells[i].Initialize();
        }
    }
    
    private void setAttendanceCells(AttendanceData data, int currentNumber)
    {
        foreach (var item in data.dayData)
        {
            // Day keys are 1-based: key 1 goes to cell 0, and keys past the cell count are
            // skipped.
            int dataIndex = item.Key - 1;
            if (dataIndex < m_cells.Count)
            {
                // With currentNumber 3, days 1 and 2 are passed as cleared, day 3 as today, and
                // later days as neither.
                m_cells[dataIndex].SetAttendanceDayData(item.Key, item.Value, item.Key < currentNumber, item.Key == currentNumber);
            }
        }
    }
    
    private void setTitle(string title)
    {
        m_textTitle.text = title;
    }
    
    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        buttonClickEvent(UIButtonEventIndex.Cancel);
    }

    #region RewardPopup
    public void InitializeRewardPopup()
    {
        m_rewardSpriteDict = new Dictionary<string, Sprite>();
        for (int i = 0;i < m_rewardSpriteList.Count; i++)
        {
            // Dictionary.Add throws ArgumentException if two sprites in the list share a name.
            m_rewardSpriteDict.Add(m_rewardSpriteList[i].name, m_rewardSpriteList[i]);
        }
    }
    
    public void OnClickRewardPopupOkayButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        DisplayRewardPopup(false);
    }
    
    public void DisplayRewardPopup(bool display)
    {
        m_objectRewardPopup.SetActive(display);
    }
    
    private void setRewardPopup(AttendanceData data, int currentNumber)
    {
        AttendanceDayData todayDayData;
        // Today is the day key equal to currentNumber and tomorrow is the next key. A missing key
        // hides that half, e.g. tomorrow on the last day.
        if (data.dayData.TryGetValue(currentNumber, out todayDayData))
        {
            setReward(todayDayData, m_imageReward_Today, m_textReward_Today, m_textRewardShadow_Today);
            m_objectTodayReward.SetActive(true);
        }
        else
        {
            m_objectTodayReward.SetActive(false);
        }
        
        AttendanceDayData tomorrowDayData;
        if (data.dayData.TryGetValue(currentNumber + 1, out tomorrowDayData))
        {
            setReward(tomorrowDayData, m_imageReward_Tomorrow, m_textReward_Tomorrow, m_textRewardShadow_Tomorrow);
            m_objectTomorrowReward.SetActive(true);
        }
        else
        {
            m_objectTomorrowReward.SetActive(false);
        }
    }
    
    private void setReward(AttendanceDayData dayData, Image image, Text text, Text shadowText)
    {
        RewardType type = (RewardType)dayData.reward_type;
        
        Sprite sprite;
        // Icons are chosen in order. A hud_icon sprite from the local list comes first, at 0.9.
        // Next, item or random-gift rewards take their icon from the matching table, at 0.65.
        // Otherwise the icon sprite is looked up by name, or null if it is not in the list.
        if (m_rewardSpriteDict.TryGetValue(dayData.hud_icon, out sprite))
        {
            image.EnableSprite(m_rewardSpriteDict[dayData.hud_icon], true, 0.9f);
        }
        else if (type == RewardType.kItem ||
                 type == RewardType.kConsumable)
        {
            ItemData itemData;
            // An item id not in the table leaves the image as it was.
            if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.TryGetValue(dayData.reward_ID, out itemData))
            {
                image.EnableSprite(CommonDCUILogic.GetItemResourcePath(itemData.resource), true, 0.65f);
            }
        }
        else if (type == RewardType.kRandomGift)
        {
            RandomGiftData giftData;
            if (TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict.TryGetValue(dayData.reward_ID, out giftData))
            {
                image.EnableSprite(CommonDCUILogic.GetItemResourcePath(giftData.icon), true, 0.65f);
            }
        }
        else
        {
            image.EnableSprite(m_rewardSpriteDict.ContainsKey(dayData.icon) ? m_rewardSpriteDict[dayData.icon] : null, true, 0.9f);
        }
        
        // Both texts show the raw reward value.
        text.text = dayData.reward_value.ToString();
        shadowText.text = dayData.reward_value.ToString();
    }
    #endregion
}
