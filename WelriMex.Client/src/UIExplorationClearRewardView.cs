/*
 * Fills the completion popup for a finished exploration or training run. It puts the quest name
 * into a message template, which differs for training and exploration, and lays out the rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIExplorationClearRewardView : MonoBehaviour
{
    [SerializeField] private Text m_textDescription;

    [SerializeField] private List<UIExplorationReward> m_rewards;

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void SetExploration(ClientExploration exploration)
    {
        if(exploration.isTraining)
            m_textDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_suppressioncompleted"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name));
        else
            m_textDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_explorationcompleted"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name));
        setRewards(exploration.info.reward.rewardList, exploration.questData.character_exp);
    }

    /// <summary>
    /// Same layout as the other reward views: a positive monsterCardExp takes slot 0 and list
    /// rewards follow in order. Unused slots are hidden.
    /// </summary>
    private void setRewards(List<RewardInfo> rewardList, int monsterCardExp)
    {
        int rewardIndex = 0;
        for (int i = 0; i < m_rewards.Count; ++i)
        {
            if (monsterCardExp > 0 && i == 0)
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
}
