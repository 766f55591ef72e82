/*
 * Draws one day cell of the attendance grid. Initialize builds a name-to-sprite lookup from the
 * serialized list. It must run before SetAttendanceDayData, because reward types that are neither
 * items nor random gifts take their icon from that lookup. SetAttendanceDayData hides the bonus
 * mark, draws the reward icon and amount, and sets the cleared or today marker. It then greys out
 * cleared days and shows the cell.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIAttendanceCell : AttendanceRewardCell
{
    [SerializeField]
    private Image m_imageBonus;
    [SerializeField]
    private Text m_textBonus;
    [SerializeField]
    private GameObject m_objectClear;
    [SerializeField]
    private GameObject m_objectClearToday;

    [SerializeField]
    private List<Sprite> m_rewardSpriteList;
    private Dictionary<string, Sprite> m_rewardSpriteDict;

    public override void Initialize()
    {
        // The lookup is rebuilt on every call, and Dictionary.Add throws if two sprites in the
        // list share a name.
        m_rewardSpriteDict = new Dictionary<string, Sprite>();
        for (int i = 0; i < m_rewardSpriteList.Count; i++)
        {
            m_rewardSpriteDict.Add(m_rewardSpriteList[i].name, m_rewardSpriteList[i]);
        }
    }

    public override void SetAttendanceDayData(int number, AttendanceDayData dayData, bool isCleared, bool isToday)
    {
        setNumber(number);
        disableBonusMark();
        setReward(dayData);
        // If both flags are true, only the today marker shows, because the plain cleared marker
        // requires !isToday.
        m_objectClear.SetActive(isCleared && !isToday);
        m_objectClearToday.SetActive(isToday);
        // Grayscale follows isCleared alone, so a today cell that is passed isCleared false stays
        // in colour.
        SetGrayScale(isCleared);
        gameObject.SetActive(true);
    }

    public void SetBonus(int bonus)
    {
        setBonus(bonus);
    }

    private void setNumber(int number)
    {
    }

    private void setBonus(int bonus)
    {
        // A multiplier of 1 or less hides both bonus parts. A value of 3 shows the text "x3".
        bool visible = bonus > 1;
        m_imageBonus.enabled = visible;
        m_textBonus.enabled = visible;

        if (visible)
            m_textBonus.text = string.Format("x{0}", bonus);
    }

    private void disableBonusMark()
    {
        m_imageBonus.enabled = false;
        m_textBonus.enabled = false;
    }

    private void setReward(AttendanceDayData dayData)
    {
        // Items and consumables use the icon from item data at scale 0.65, and random gifts use
        // their own icon. Any other type uses the cell's sprite lookup at 0.9, or null when the
        // icon name is missing. If an item or gift id is not found, the previous icon is left in
        // place.
        RewardType rewardType = (RewardType)dayData.reward_type;
        if (rewardType == RewardType.kItem || rewardType == RewardType.kConsumable)
        {
            ItemData itemData;
            if (LogicDataManager.Instance.ItemDataStorage.ItemDataDict.TryGetValue(dayData.reward_ID, out itemData))
                m_imageRewardIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(itemData.resource), true, 0.65f);
        }
        else if (rewardType == RewardType.kRandomGift)
        {
            RandomGiftData randomGiftData;
            if (LogicDataManager.Instance.RandomGiftDataStorage.RandomGiftDataDict.TryGetValue(dayData.reward_ID, out randomGiftData))
                m_imageRewardIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(randomGiftData.icon), true, 0.65f);
        }
        else
        {
            m_imageRewardIcon.EnableSprite((m_rewardSpriteDict.ContainsKey(dayData.icon)) ?
                                            m_rewardSpriteDict[dayData.icon] : null, true, 0.9f);
        }

        // The amount is written to both the text and its shadow so the two stay in sync.
        m_textAmount.text = dayData.reward_value.ToString();
        m_textAmountShadow.text = dayData.reward_value.ToString();
    }
}
