/*
 * Fills a reward popup with two description texts and one icon-and-amount row for each target in a
 * package table, hiding rows past the table's entries. The okay and cancel buttons report codes 1
 * and 0 to the popup base.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIWeeklyRewardPopup : UIPopupBase
{
    [SerializeField]
    Text m_textDescription1;

    [SerializeField]
    Text m_textDescription2;

    [SerializeField]
    List<Image>	m_imageListRewardIcon;

    [SerializeField]
    List<Text> m_textListRewardAmount;

    [SerializeField]
    List<Text> m_textListRewardAmountShadow;

    /// <summary>
    /// The icon list sets how many rows exist; the amount and shadow lists are indexed in parallel
    /// with it and must be at least as long.
    /// </summary>
    public void DrawPopup(string description1, string description2, PackageTableData packageTableData)
    {
        m_textDescription1.text = description1;
        m_textDescription2.text = description2;

        for (int index = 0; index < m_imageListRewardIcon.Count; ++index)
        {
            if (index < packageTableData.packageTableTargetList.Count)
            {
                setReward(packageTableData.packageTableTargetList[index], m_imageListRewardIcon[index],
                          m_textListRewardAmount[index], m_textListRewardAmountShadow[index]);

                m_imageListRewardIcon[index].gameObject.SetActive(true);
                m_textListRewardAmount[index].gameObject.SetActive(true);
                m_textListRewardAmountShadow[index].gameObject.SetActive(true);
            }
            else
            {
                m_imageListRewardIcon[index].gameObject.SetActive(false);
                m_textListRewardAmount[index].gameObject.SetActive(false);
                m_textListRewardAmountShadow[index].gameObject.SetActive(false);
            }
        }
    }

    void setReward(PackageTableTargetData data, Image icon, Text amount, Text amountShadow)
    {
        // Target 11 reads option as an item id and target 14 reads it as a random gift data id;
        // any other target is passed as a currency type. A count of 5 shows "x5" in both texts.
        if (data.target == 11)
        {
            int itemId;
            // If option does not parse, this row keeps its earlier icon and texts, yet DrawPopup
            // still turns the row on.
            if (int.TryParse(data.option, out itemId))
            {
                ItemData itemData = UserItemBag.GetItemData(itemId);

                string contextText = string.Concat('x', data.count);
                icon.EnableSprite(CommonDCUILogic.GetItemResourcePath(itemData.resource));
                amount.text = contextText;
                amountShadow.text = contextText;
            }
        }
        else if (data.target == 14)
        {
            int randomGiftDataId;
            if (int.TryParse(data.option, out randomGiftDataId))
            {
                RandomGiftData randomGiftData =
                    LogicDataManager.Instance.RandomGiftDataStorage.RandomGiftDataDict[randomGiftDataId];

                string contextText = string.Concat('x', data.count);
                icon.EnableSprite(CommonDCUILogic.GetItemResourcePath(randomGiftData.icon));
                amount.text = contextText;
                amountShadow.text = contextText;
            }
        }
        else
        {
            string contextText = string.Concat('x', data.count);
            icon.EnableSprite(CommonDCUILogic.GetCurrencySprite((uint) data.target, string.Empty));
            amount.text = contextText;
            amountShadow.text = contextText;
        }
    }

    public void CancelButtonClicked()
    {
        buttonClickEvent(0, true);
    }

    public void OkayButtonClicked()
    {
        buttonClickEvent(1, true);
    }
}
