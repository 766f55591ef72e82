/*
 * Shows one reward's icon and amount, picking the icon source from the reward target: item, random
 * gift, or otherwise a currency sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIMissionRewardObject : MonoBehaviour
{
    private const uint kRewardTargetItem = 11;
    private const uint kRewardTargetRandomGift = 14;

    [SerializeField]
    private Image m_imageReward = null;
    [SerializeField]
    private Text m_textRewardAmount = null;
    [SerializeField]
    private Text m_textRewardAmountShadow = null;

    public void SetReward(PackageTableTargetData data)
    {
        // For item and random-gift targets the option text holds the id. If it does not parse, the
        // icon and amount are left unchanged.
        if (data.target == kRewardTargetItem)
        {
            int itemId;
            if (int.TryParse(data.option, out itemId) == true)
            {
                ItemData itemData = UserItemBag.GetItemData(itemId);
                setRewardIcon(CommonDCUILogic.GetItemResourcePath(itemData.resource));
                setRewardAmount(data.count);
            }
        }
        else if (data.target == kRewardTargetRandomGift)
        {
            int randomGiftId;
            if (int.TryParse(data.option, out randomGiftId) == true)
            {
                // The indexer throws KeyNotFoundException when the gift id is not in the table.
                RandomGiftData randomGiftData = TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict[randomGiftId];
                setRewardIcon(CommonDCUILogic.GetItemResourcePath(randomGiftData.icon));
                setRewardAmount(data.count);
            }
        }
        else
        {
            setRewardIcon(CommonDCUILogic.GetCurrencySprite((uint)data.target));
            setRewardAmount(data.count);
        }
    }

    private void setRewardIcon(Sprite sprite)
    {
        m_imageReward.EnableSprite(sprite, true, 0.8f, 1f);
    }

    private void setRewardAmount(int amount)
    {
        // Written without group separators and copied to the shadow text so both layers match.
        string value = string.Format("{0}", amount);
        m_textRewardAmount.text = value;
        m_textRewardAmountShadow.text = value;
    }
}
