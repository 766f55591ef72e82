/*
 * Draws the attendance book. DrawPopup reads the VIP attendance bonus and resets every cell. It
 * then sets the title, bonus badge, subtitle and description, choosing between two text sets by
 * whether the streak count is above one. Last, it fills the cells from the day table. Closing
 * reports index 0 through buttonClickEvent. The post-box button first requests post data, then
 * closes this popup and opens the post box.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelriMex.Network;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIAttendanceBookPopup : UIPopupBase 
{
    [SerializeField]
    private Text m_textTitle;
    [SerializeField]
    private Text m_textSubTitle;

    [SerializeField]
    private Image m_imageBonus;
    [SerializeField]
    private Sprite m_spriteX2;
    [SerializeField]
    private Sprite m_spriteX3;
    [SerializeField]
    private Sprite m_spriteX4;
    [SerializeField]
    private Sprite m_spriteX5;

    [SerializeField]
    private List<UIAttendanceCell> m_cells;

    [SerializeField]
    private Text m_textDescription;

    public void DrawPopup(int dataId, AttendanceData data, int currentNumber, int continuous)
    {
        int bonus = UserManager.Instance.VipBag.GetBenefitValue(VipBenefitType.kAttendanceBonus);

        // Cells are initialized before they are filled, so each cell's sprite lookup exists when
        // SetAttendanceDayData resolves reward icons.
        initializeCells();
        setTitle(LogicDataManager.Instance.StringBagStorage.GetString(data.name));
        if (continuous > 1)
        {
            setBonus(bonus);
            setSubTitle(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_attendancecontinuoussubtitle"), continuous));
            setDescription(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_attendancedescription"), continuous, bonus));
        }
        else
        {
            // Without a streak the badge gets 1, which hides it in setBonus, but the description
            // still shows the VIP bonus value.
            setBonus(1);
            setSubTitle(LogicDataManager.Instance.StringBagStorage.GetString("static_attendancecomplete"));
            setDescription(string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_notcontinuousattendancedescription"), bonus));
        }
        setAttendanceCells(data, currentNumber, continuous, bonus);
    }

    private void initializeCells()
    {
        for (int i = 0; i < m_cells.Count; i++)
            m_cells[i].Initialize();
    }

    private void setAttendanceCells(AttendanceData data, int currentNumber, int continuous, int bonus)
    {
        foreach(KeyValuePair<int, AttendanceDayData> kvp in data.dayData)
        {
            // Day keys are 1-based and map to m_cells[key - 1], so every key must lie between 1
            // and m_cells.Count. With currentNumber 3, days 1 and 2 are drawn as cleared, day 3 as
            // today, and later days as neither.
            int index = kvp.Key - 1;
            m_cells[index].SetAttendanceDayData(kvp.Key, kvp.Value, kvp.Key < currentNumber, kvp.Key == currentNumber);
        }
    }

    private void setTitle(string title)
    {
        m_textTitle.text = title;
    }

    private void setSubTitle(string subTitle)
    {
        m_textSubTitle.text = subTitle;
    }

    private void setBonus(int bonus)
    {
        // Only multipliers 2 to 5 have a badge sprite. Any other value, such as 1 or 6, disables
        // the image.
        if (bonus == 2)
            m_imageBonus.EnableSprite(m_spriteX2);
        else if (bonus == 3)
            m_imageBonus.EnableSprite(m_spriteX3);
        else if (bonus == 4)
            m_imageBonus.EnableSprite(m_spriteX4);
        else if (bonus == 5)
            m_imageBonus.EnableSprite(m_spriteX5);
        else
            m_imageBonus.DisableSprite();
    }

    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }

    public void OnClickCloseButton()
    {
        buttonClickEvent(0);
    }

    public void OnClickGoPostBoxButton()
    {
        // The callback ignores the error argument and always closes this popup and opens the post
        // box.
        UserManager.Instance.PostBag.RequestPostData((error) =>
        {
            OnClickCloseButton();
            UIManager.Instance.Open(UIType.kPostBox);
        });
    }
}
