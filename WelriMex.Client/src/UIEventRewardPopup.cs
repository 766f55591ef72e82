/*
 * Turns a reward result into a row of reward slots and one message listing the reward names.
 * setReward fills slots in a fixed order: cash, gold, stamina, then each item, monster card and
 * equipment entry. It appends each placed reward's display name to m_rewardNames, and DrawPopup
 * then formats the localized message with that name list. Slots left over are hidden, and the OK
 * button reports the Cancel index.
 */
using System;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIEventRewardPopup : UIPopupBase
{
    [SerializeField] 
    private Text m_textMessage;
    
    [SerializeField] 
    private List<UIExplorationReward> m_rewards;

    /// <summary>
    /// Comma-separated names of the rewards placed in slots, built by addRewardNames and read by
    /// DrawPopup.
    /// </summary>
    private string m_rewardNames;
    
    public void DrawPopup(RewardResultInfo rewardResultInfo)
    {
        string reward = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_event_battlerewarddescription");
        // setReward must run before the format call, since it is what fills m_rewardNames.
        setReward(rewardResultInfo);
        setMessage(string.Format(reward, m_rewardNames));
    }
    
    private void setMessage(string message)
    {
        m_textMessage.text = message;
    }

    private void addRewardNames(string name)
    {
        // The first name starts the list and later ones are appended after ", ", so A then B gives
        // "A, B".
        if (string.IsNullOrEmpty(m_rewardNames))
        {
            m_rewardNames = name;
        }
        else
        {
            m_rewardNames += string.Format(", {0}", name);
        }
    }
    
    private void setReward(RewardResultInfo rewardResultInfo)
    {
        // Index of the next free slot. Every branch checks it against the slot count, so rewards
        // beyond the last slot are neither shown nor named.
        int currentIndex = 0;
        
        // Currencies take a slot only when their amount is positive. The slot carries the amount
        // itself with type id 0.
        if (rewardResultInfo.cash > 0 && currentIndex < m_rewards.Count)
        {
            RewardInfo rewardInfo = generateRewardInfo(RewardType.kCash, 0, rewardResultInfo.cash);
            m_rewards[currentIndex].SetRewardInfo(rewardInfo);
            currentIndex++;
            addRewardNames(CommonDCUILogic.GetCurrencyName((int)RewardType.kCash));
        }
        if (rewardResultInfo.gold > 0 && currentIndex < m_rewards.Count)
        {
            RewardInfo rewardInfo = generateRewardInfo(RewardType.kGold, 0, rewardResultInfo.gold);
            m_rewards[currentIndex].SetRewardInfo(rewardInfo);
            currentIndex++;
            addRewardNames(CommonDCUILogic.GetCurrencyName((int)RewardType.kGold));
        }
        if (rewardResultInfo.stamina > 0 && currentIndex < m_rewards.Count)
        {
            RewardInfo rewardInfo = generateRewardInfo(RewardType.kStamina, 0, rewardResultInfo.stamina);
            m_rewards[currentIndex].SetRewardInfo(rewardInfo);
            currentIndex++;
            addRewardNames(CommonDCUILogic.GetCurrencyName((int)RewardType.kStamina));
        }

        if (rewardResultInfo.itemList != null && rewardResultInfo.itemList.Count > 0)
        {
            for (int i = 0;i < rewardResultInfo.itemList.Count; i++)
            {
                if (currentIndex < m_rewards.Count)
                {
                    int itemTypeId = (int)rewardResultInfo.itemList[i].dataId;
                    // Items, monster cards and equipment take one slot per list entry with amount
                    // 1, keyed by the entry's data id.
                    RewardInfo rewardInfo = generateRewardInfo(RewardType.kItem, (ulong)itemTypeId, 1);
                    m_rewards[currentIndex].SetRewardInfo(rewardInfo);
                    currentIndex++;
                    // The display name comes from the matching data table, indexed directly by
                    // data id, and then goes through the string bag.
                    addRewardNames(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[itemTypeId].name));
                }
            }
        }
        
        if (rewardResultInfo.monsterCardList != null && rewardResultInfo.monsterCardList.Count > 0)
        {
            for (int i = 0; i < rewardResultInfo.monsterCardList.Count; i++)
            {
                if (currentIndex < m_rewards.Count)
                {
                    RewardInfo rewardInfo = generateRewardInfo(RewardType.kMonsterCard, rewardResultInfo.monsterCardList[i].dataId, 1);
                    m_rewards[currentIndex].SetRewardInfo(rewardInfo);
                    currentIndex++;
                    addRewardNames(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)rewardResultInfo.monsterCardList[i].dataId].name));
                }
            }
        }
        
        if (rewardResultInfo.equipmentList != null && rewardResultInfo.equipmentList.Count > 0)
        {
            for (int i = 0; i < rewardResultInfo.equipmentList.Count; i++)
            {
                if (currentIndex < m_rewards.Count)
                {
                    RewardInfo rewardInfo = generateRewardInfo(RewardType.kEquipment, rewardResultInfo.equipmentList[i].dataId, 1);
                    m_rewards[currentIndex].SetRewardInfo(rewardInfo);
                    currentIndex++;
                    addRewardNames(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[(int)rewardResultInfo.equipmentList[i].dataId].name));
                }
            }
        }
        
        // With three slots, cash 50 and one item, cash goes in slot 0, the item in slot 1, and
        // slot 2 is hidden.
        for (int i = currentIndex; i < m_rewards.Count; i++)
        {
            m_rewards[i].gameObject.SetActive(false);
        }
    }
    
    private RewardInfo generateRewardInfo(RewardType rewardType, ulong typeId, int amount, string parameter = "")
    {
        RewardInfo rewardInfo = new RewardInfo
        {
            rewardType = (int)rewardType,
            typeId = typeId,
            amount = amount,
            parameter = parameter,
        };
        return rewardInfo;
    }
    
    public void OkayButtonClicked()
    {
        buttonClickEvent(UIButtonEventIndex.Cancel);
    }
}
