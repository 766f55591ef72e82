/*
 * Draws one day cell of the newbie attendance book: the day number, reward icon, reward name and
 * amount, and the cleared or today marks. Initialize builds this cell's sprite lookup by sprite
 * name and must run before SetAttendanceDayData, whose fallback icon path reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

public class UINewbieAttendanceCell : AttendanceRewardCell
{
    [SerializeField] private GameObject m_objectClear;
    [SerializeField] private GameObject m_objectClearToday;
    
    [SerializeField] protected Text m_textDescription;
    
    [SerializeField] private List<Sprite> m_rewardSpriteList = null;
    private Dictionary<string, Sprite> m_rewardSpriteDict = null;

    #region Method
    public override void Initialize()
    {
        m_rewardSpriteDict = new Dictionary<string, Sprite>();
        for (int i = 0;i < m_rewardSpriteList.Count; i++)
        {
            // Dictionary.Add throws ArgumentException if two listed sprites share a name.
            m_rewardSpriteDict.Add(m_rewardSpriteList[i].name, m_rewardSpriteList[i]);
        }
    }
    
    public override void SetAttendanceDayData(int number, AttendanceDayData dayData, bool isCleared, bool isToday)
    {
        setNumber(number);
        setReward(dayData);
        // The clear mark is only for past days and today gets its own mark, while both past days
        // and today are grayed.
        m_objectClear.SetActive(isCleared && false == isToday);
        m_objectClearToday.SetActive(isToday);
        SetGrayScale(isToday || isCleared);
        // The cell is activated here, so receiving day data is what makes it visible.
        this.gameObject.SetActive(true);
    }
    
    private void setNumber(int number)
    {
        m_textNumber.text = number.ToString();
    }
    
    private void setReward(AttendanceDayData dayData)
    {
        RewardType rewardType = (RewardType)dayData.reward_type;
        // Item and consumable rewards take their icon from the item table and keep the old icon if
        // the id is missing. Random gifts index their table directly, and other types use the
        // named local sprite or null.
        if (rewardType == RewardType.kItem || rewardType == RewardType.kConsumable)
        {
            ItemData itemData;
            if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.TryGetValue(dayData.reward_ID, out itemData))
            {
                m_imageRewardIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(itemData.resource), true, 0.65f);
            }
        }
        else if (rewardType == RewardType.kRandomGift)
        {
            RandomGiftData giftData = TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict[dayData.reward_ID];
            m_imageRewardIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(giftData.icon), true);
        }
        else
        {
            m_imageRewardIcon.EnableSprite(m_rewardSpriteDict.ContainsKey(dayData.icon) ? m_rewardSpriteDict[dayData.icon] : null, true, 0.9f);
        }
        m_textDescription.text = CommonDCUILogic.GetRewardName(dayData.reward_type, (ulong)dayData.reward_ID);
        m_textAmount.text = dayData.reward_value.ToString();
        m_textAmountShadow.text = dayData.reward_value.ToString();
    }
    
    protected override void SetGrayScale(bool isGrayScale)
    {
        base.SetGrayScale(isGrayScale);
        // Grayed cells get gray description text; others get orange (0.86, 0.47, 0).
        m_textDescription.color = (isGrayScale ? Color.gray : new Color(0.86f, 0.47f, 0));
    }

    #endregion
}
