/*
 * Fills the "complete now" confirmation popup. SetExploration sets the description, rewards and
 * button label once. Update then refreshes the remaining-time text and the purchase price every
 * frame until the stored exploration is cleared. GetExploration returns that stored exploration.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIExplorationCompleteNowView : MonoBehaviour
{
    [SerializeField] private Text m_textDescription;
    [SerializeField] private Text m_textRemainingTime;

    [SerializeField] private List<UIExplorationReward> m_rewards;

    [SerializeField] private PurchaseButton m_completeNowButton;

    private ClientExploration m_exploration;

    public ClientExploration GetExploration()
    {
        return m_exploration;
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void SetExploration(ClientExploration exploration)
    {
        m_exploration = exploration;

        // The quest name is wrapped in white color tags and square brackets before it is inserted
        // into the localized description.
        setDescription(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_explorationcompletenowdescription"),
            string.Format("<color=white>[{0}]</color>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name))));
        setRewards(exploration.info.reward.rewardList, exploration.questData.character_exp);

        m_completeNowButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_donenow"));
    }

    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }

    /// <summary>
    /// A positive monsterCardExp occupies slot 0 and list rewards fill the following slots.
    /// Leftover slots are hidden.
    /// </summary>
    private void setRewards(List<RewardInfo> rewardList, int monsterCardExp)
    {
        int rewardIndex = 0;
        for (int i = 0; i < m_rewards.Count; ++i)
        {
            if(monsterCardExp > 0 && i == 0)
            {
                m_rewards[i].SetMonsterCardExpReward(monsterCardExp);
                m_rewards[i].Display(true);
            }
            else if (rewardIndex < rewardList.Count)
            {
                m_rewards[i].SetRewardInfo(rewardList[rewardIndex++]);
                m_rewards[i].Display(true);
            }
            else
            {
                m_rewards[i].Display(false);
            }
        }
    }

    void Update()
    {
        if (m_exploration != null)
        {
            // Splits the remaining seconds into hours, minutes and seconds. For example, 3725 s
            // gives 1 h, 125 % 60... more precisely (3725 % 3600) / 60 = 2 min and 3725 % 60 = 5
            // s, which prints as "01:02:05".
            double dt = (m_exploration.expireTime - DateTime.UtcNow).TotalSeconds;
            int hours = (int)(dt / 3600);
            int minutes = (int)((dt % 3600) / 60);
            int seconds = (int)(dt % 60);

            setRemainingTimeText(string.Format("({0}: {1:00}:{2:00}:{3:00})", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_timeleft"), hours, minutes, seconds));
            updateCompleteNowButton(m_exploration.expireTime);
        }
    }

    private void setRemainingTimeText(string remainingTimeText)
    {
        m_textRemainingTime.text = remainingTimeText;
    }

    /// <summary>
    /// Rounds the remaining time up to whole blocks of explore_complete_cost minutes. With a cost
    /// of 5, a block is 300 s, and 610 s left gives 2 full blocks plus 10 s, so the price is 3.
    /// </summary>
    private void updateCompleteNowButton(DateTime completeTime)
    {
        int second = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.explore_complete_cost * 60;
        double dt = (completeTime - DateTime.UtcNow).TotalSeconds;
        int price = (int)(dt / second);
        if (dt > 0 && dt % second > 0) price++;

        m_completeNowButton.SetPrice(price);
    }
}
