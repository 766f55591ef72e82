/*
 * Shows guild attendance: a consecutive-attendance subtitle, yesterday's and today's attendance
 * against the largest threshold in the guild reward table, one reward icon per threshold, a
 * countdown to the next daily reset, and a button to claim yesterday's reward. Initialize must run
 * first, since it loads the reward table and sets m_maximumAttendanceCount, which every rate text
 * uses as its denominator. Display(true) goes through Refresh, whose server callback fills the
 * texts and only then activates the object; that activation fires OnEnable, which starts the
 * countdown coroutine. The same claim condition is tested twice: once to style the button and
 * again on click before the server request.
 */
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildAttendanceView : MonoBehaviour
{
    [SerializeField]
    private Text m_textSubTitle;
    [SerializeField]
    private Text m_textYesterdayAttendanceNotReward;
    [SerializeField]
    private Text m_textYesterdayAttendanceRate;
    [SerializeField]
    private Text m_textTodayAttendanceRate;
    [SerializeField]
    private Image m_imageRemainingTime;
    [SerializeField]
    private Text m_textRemainingTime;
    [SerializeField]
    private Text m_textRemainingTimeShadow;
    [SerializeField]
    private Image m_imageGetRewardButton;
    [SerializeField]
    private Text m_textGetRewardButton;
    [SerializeField]
    private Text m_textGetRewardButtonShadow;
    [SerializeField]
    private Sprite m_spriteEnableGetRewardButton;
    [SerializeField]
    private Sprite m_spriteDisableGetRewardButton;
    
    /// <summary>
    /// Icon i shows reward table entry i. Table entries beyond this list's count get no icon, and
    /// icons beyond the table's count are left untouched by
    /// updateMaximumAttendanceCountAndRewardIcons.
    /// </summary>
    [SerializeField]
    private List<UIGuildAttendanceRewardIcon> m_rewardIcons;

    /// <summary>
    /// Largest Item1 in the reward table. It starts at 0 and can only grow, so a second Initialize
    /// call never lowers it.
    /// </summary>
    private int m_maximumAttendanceCount;
    /// <summary>
    /// Reward table rows: Item1 is an attendance-count threshold, and Item2 is a key into
    /// PackageTableDataDict whose first target supplies the icon sprite and amount.
    /// </summary>
    private List<Tuple<int, int>> m_attendanceReward;
    /// <summary>
    /// Yesterday's count and the consecutive count from the last successful Refresh. Both stay 0
    /// until the first success, and the claim checks read them.
    /// </summary>
    private int m_yesterdayAttendanceCount;
    private int m_continuous;

    public void Initialize()
    {
        m_attendanceReward = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.attendanceReward;
        updateMaximumAttendanceCountAndRewardIcons();
    }

    /// <summary>
    /// Makes a single pass that tracks the maximum Item1 and pairs entry i with icon i. For a table
    /// [(5,a),(10,b),(15,c)] and two icons, the maximum becomes 15 and only a and b are drawn.
    /// </summary>
    private void updateMaximumAttendanceCountAndRewardIcons()
    {
        int rewardIconsIndex = 0;
        for (int index = 0; index < m_attendanceReward.Count; ++index)
        {
            if (m_maximumAttendanceCount < m_attendanceReward[index].Item1)
            {
                m_maximumAttendanceCount = m_attendanceReward[index].Item1;
            }

            if (rewardIconsIndex < m_rewardIcons.Count)
            {
                setAttendanceRewardUI(m_attendanceReward[index].Item1, m_rewardIcons[rewardIconsIndex].GetImage(), m_rewardIcons[rewardIconsIndex].GetText(), m_rewardIcons[rewardIconsIndex].GetShadowText());
                ++rewardIconsIndex;
            }
        }
    }

    /// <summary>
    /// Stopping by name before starting keeps only one timer running when the object is re-enabled.
    /// A string-based stop only matches coroutines started by that same name, so both calls use the
    /// string form.
    /// </summary>
    void OnEnable()
    {
        StopCoroutine("RemainingTimer");
        StartCoroutine("RemainingTimer");
    }

    void OnDisable()
    {
        StopCoroutine("RemainingTimer");
    }

    IEnumerator RemainingTimer()
    {
        // Updates the countdown once every third frame rather than every frame.
        while (true)
        {
            updateRemainingTime();
            yield return null;
            yield return null;
            yield return null;
        }
    }

    /// <summary>
    /// Showing waits for Refresh's callback, so the view stays hidden until the server answers;
    /// hiding happens at once.
    /// </summary>
    public void Display(bool display)
    {
        if (display)
        {
            Refresh();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Refresh()
    {
        TMonoSingleton<SocialManager>.Instance.RequestGuildAttendance(delegate (string error, GuildAttendanceResult result)
        {
            if (string.IsNullOrEmpty(error))
            {
                setSubTitle(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_numberofguildconsecutivelyattendance"), result.continuous));

                m_yesterdayAttendanceCount = (int)result.yesterday;
                m_continuous = (int)result.continuous;
                setYesterdayAttendanceRate(m_yesterdayAttendanceCount, m_continuous);

                setTodayAttendanceRate((int)result.today);
            }
            else
            {
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestGuildAttendance failed...\n({0})", error.ToString()));
            }

            // Also runs after an error, so the view then opens with whatever texts it held before.
            gameObject.SetActive(true);
        });
    }

    public void OnClickGetRewardButton()
    {
        GlobalValueData globalValueData = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
        GuildMemberInfo myGuildMemberInfo = TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo;

        // A consecutive count of 1 means yesterday was missed. This matches the branch in
        // setYesterdayAttendanceRate that draws the button with the disabled sprite.
        if(m_continuous == 1)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_guildabsentyesterday"));
            return;
        }
        else
        {
            DateTime lastAttendanceRewardTime = TimeUtility.GetTimeFromTimestamp(myGuildMemberInfo.attendanceRewardTimestamp);
            // The reward is claimable only when the last claim predates the most recent daily
            // reset, the table is non-empty and at least one member attended yesterday.
            // setYesterdayAttendanceRate uses the same expression.
            DateTime lastResetTime = TimeUtility.CalculateLastHourResetTime(DateTime.UtcNow, globalValueData.daily_reset_time, globalValueData.time_offset);

            bool canReward = lastAttendanceRewardTime < lastResetTime && m_attendanceReward != null && m_attendanceReward.Count > 0 && m_yesterdayAttendanceCount > 0;

            if (canReward)
            {
                TMonoSingleton<SocialManager>.Instance.RequestGuildAttendanceReward(myGuildMemberInfo, delegate (string error, GuildAttendanceRewardResult result)
                {
                    if (string.IsNullOrEmpty(error))
                    {
                        displayTempRewardMessage(result.resultInfo);
                        // Marks the claim as done locally, without another Refresh.
                        setGetRewardButton(false);
                    }
                    else
                    {
                        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestGuildAttendanceReward failed...\n({0})", error.ToString()));
                    }
                });
            }
            else
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_todayalreadyrecivedreward"));
            }
        }
    }

    private void setSubTitle(string title)
    {
        m_textSubTitle.text = title;
    }

    private void setGetRewardButton(bool enable)
    {
        // Icon i is flagged when i <= (yesterday - 1) / 5 with integer division, so every five
        // attendees add one icon. For example, 5 attendees flag icon 0 only, 6 to 10 flag icons 0
        // and 1, and 12 flag icons 0 to 2.
        for (int index = 0; index < m_rewardIcons.Count; ++index)
        {
            m_rewardIcons[index].SetReward(index <= (m_yesterdayAttendanceCount - 1) / 5, enable);
        }

        m_imageGetRewardButton.EnableSprite(enable ? m_spriteEnableGetRewardButton : m_spriteDisableGetRewardButton);

        string text = enable ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_getreward") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_rewarddone");

        m_textGetRewardButton.text = text;
        m_textGetRewardButtonShadow.text = text;
    }

    /// <summary>
    /// Chooses one of three layouts. With no attendees, the button and rate are hidden and the
    /// no-reward text is shown. With a consecutive count of 1, the rate is shown with the disabled
    /// sprite, the get-reward label and icons drawn as enabled. Otherwise the button follows the
    /// same claim test as OnClickGetRewardButton.
    /// </summary>
    private void setYesterdayAttendanceRate(int attendance, int continuous)
    {
        if(attendance == 0)
        {
            m_textYesterdayAttendanceNotReward.gameObject.SetActive(true);
            m_imageGetRewardButton.gameObject.SetActive(false);
            m_textYesterdayAttendanceRate.gameObject.SetActive(false);
        }
        else if (continuous == 1)
        {
            m_textYesterdayAttendanceNotReward.gameObject.SetActive(false);
            m_imageGetRewardButton.gameObject.SetActive(true);
            m_textYesterdayAttendanceRate.gameObject.SetActive(true);

            m_textYesterdayAttendanceRate.text = string.Format("<color=white>{0}</color>/{1} {2}", attendance, m_maximumAttendanceCount, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_memberunit"));

            // Sets the sprite and label directly instead of calling setGetRewardButton, so the
            // label keeps the get-reward text even though the sprite is the disabled one.
            m_imageGetRewardButton.EnableSprite(m_spriteDisableGetRewardButton);

            string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_getreward");

            m_textGetRewardButton.text = text;

            m_textGetRewardButtonShadow.text = text;

            for (int index = 0; index < m_rewardIcons.Count; ++index)
            {
                m_rewardIcons[index].SetReward(index <= (m_yesterdayAttendanceCount - 1) / 5, true);
            }
        }
        else
        {
            m_textYesterdayAttendanceNotReward.gameObject.SetActive(false);
            m_imageGetRewardButton.gameObject.SetActive(true);
            m_textYesterdayAttendanceRate.gameObject.SetActive(true);

            m_textYesterdayAttendanceRate.text = string.Format("<color=white>{0}</color>/{1} {2}", attendance, m_maximumAttendanceCount, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_memberunit"));

            GlobalValueData globalValueData = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
            GuildMemberInfo myGuildMemberInfo = TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo;
            DateTime lastAttendanceRewardTime = TimeUtility.GetTimeFromTimestamp(myGuildMemberInfo.attendanceRewardTimestamp);
            DateTime lastResetTime = TimeUtility.CalculateLastHourResetTime(DateTime.UtcNow, globalValueData.daily_reset_time, globalValueData.time_offset);

            bool canReward = lastAttendanceRewardTime < lastResetTime && m_attendanceReward != null && m_attendanceReward.Count > 0 && m_yesterdayAttendanceCount > 0;

            setGetRewardButton(canReward);
        }
    }

    /// <summary>
    /// Picks the first table row whose threshold is at or above attendance and shows that row's
    /// package's first target. It is called with a row's own Item1, so the scan stops at that row
    /// or at an earlier row with a threshold at least as large. For example, with [(5,a),(10,b)]
    /// and attendance 10, row 0 is skipped (10 &gt; 5) and b is used. The fallback after the loop
    /// uses the last row only when attendance reaches its threshold.
    /// </summary>
    private void setAttendanceRewardUI(int attendance, Image icon, Text text, Text textShadow)
    {
        bool findReward = false;

        int length = m_attendanceReward.Count;
        Sprite sprite;
        int amount;

        for (int index = 0; index < length; ++index)
        {
            if (attendance <= m_attendanceReward[index].Item1)
            {
                findReward = true;

                List<PackageTableTargetData> targetList = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[m_attendanceReward[index].Item2].packageTableTargetList;

                GetRewardUI(targetList[0], out sprite, out amount);

                icon.EnableSprite(sprite, true);
                text.text = amount.ToString();
                textShadow.text = amount.ToString();

                break;
            }
        }

        if(!findReward)
        {
            int lastIndex = length - 1;
            if (attendance >= m_attendanceReward[lastIndex].Item1)
            {
                List<PackageTableTargetData> targetList = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[m_attendanceReward[lastIndex].Item2].packageTableTargetList;

                GetRewardUI(targetList[0], out sprite, out amount);

                icon.EnableSprite(sprite, true);
                text.text = amount.ToString();
                textShadow.text = amount.ToString();
            }
        }
    }

    /// <summary>
    /// Item rewards carry the item id as text in option; if it does not parse, sprite stays null
    /// and amount stays 0. Any other target value is cast to a currency id to look up the sprite.
    /// </summary>
    public void GetRewardUI(PackageTableTargetData data, out Sprite sprite, out int amount)
    {
        sprite = null;
        amount = 0;

        if (data.target == (int)RewardType.kItem)
        {
            int intValue;
            if (int.TryParse(data.option, out intValue))
            {
                ItemData itemData = UserItemBag.GetItemData(intValue);
                sprite = CommonDCUILogic.GetItemResourcePath(itemData.resource);
                amount = data.count;
            }
        }
        else
        {
            sprite = CommonDCUILogic.GetCurrencySprite((uint)data.target);
            amount = data.count;
        }
    }

    private void setTodayAttendanceRate(int attendance)
    {
        m_textTodayAttendanceRate.text = string.Format("<color=white>{0}</color>/{1} {2}", attendance, m_maximumAttendanceCount, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_memberunit"));
    }

    /// <summary>
    /// Seconds left are the last reset plus one day minus now, and the fill is the share of the day
    /// already elapsed. For example, with 21600 seconds left the fill is (86400 - 21600) / 86400 =
    /// 0.75 and the text reads 06:00:00; with 3725 seconds left it reads 01:02:05.
    /// </summary>
    private void updateRemainingTime()
    {
        GlobalValueData globalValueData = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
        DateTime lastResetTime = TimeUtility.CalculateLastHourResetTime(DateTime.UtcNow, globalValueData.daily_reset_time, globalValueData.time_offset);
        double secondInOneDay = 24 * 60 * 60f;
        int showTime = (int)(lastResetTime.AddDays(1) - DateTime.UtcNow).TotalSeconds;

        setRemainingTimeProgress((float)((secondInOneDay - showTime) / secondInOneDay));
        setRemainingTimeText(string.Format("{0:00}:{1:00}:{2:00}", showTime / (60 * 60), (showTime / 60) % 60, showTime % 60));
    }

    private void setRemainingTimeProgress(float value)
    {
        m_imageRemainingTime.fillAmount = value;
    }

    private void setRemainingTimeText(string text)
    {
        m_textRemainingTime.text = text;
        m_textRemainingTimeShadow.text = text;
    }

    /// <summary>
    /// Builds one line per positive currency amount, one "name : count" line per item and a
    /// name-only line per monster card, looking names up through the string bag. Nothing is shown
    /// when no line was added.
    /// </summary>
    private void displayTempRewardMessage(RewardResultInfo rewardResultInfo)
    {
        StringBuilder text = new StringBuilder();

        if (rewardResultInfo.cash > 0)
        {
            text.AppendLine(string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_cash"), rewardResultInfo.cash));
        }

        if (rewardResultInfo.gold > 0)
        {
            text.AppendLine(string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_gold"), rewardResultInfo.gold));
        }

        if (rewardResultInfo.friendPoint > 0)
        {
            text.AppendLine(string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_friendpoint"), rewardResultInfo.friendPoint));
        }

        if (rewardResultInfo.stamina > 0)
        {
            text.AppendLine(string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_stamina"), rewardResultInfo.stamina));
        }

        if (rewardResultInfo.itemList != null)
        {
            for (int index = 0; index < rewardResultInfo.itemList.Count; ++index)
            {
                text.AppendLine(string.Format("{0} : {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[(int)rewardResultInfo.itemList[index].dataId].name), rewardResultInfo.itemList[index].count.ToString()));
            }
        }

        if (rewardResultInfo.monsterCardList != null)
        {
            for (int index = 0; index < rewardResultInfo.monsterCardList.Count; ++index)
            {
                text.AppendLine(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)rewardResultInfo.monsterCardList[index].dataId].name));
            }
        }

        if (text.Length > 0)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(text.ToString());
        }
    }
}
