/*
 * Shows the result of a finished exploration or training: a completion message, the rewards, and
 * each participating card with its experience bar. SetExploration fills everything, and
 * IncreaseExp then animates experience on the visible cards. Hiding the view finishes any
 * animation still running.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITrainingClearRewardView : MonoBehaviour
{
	[SerializeField]
	private Text m_textDescription;

	[SerializeField]
	private List<UIExplorationReward> m_rewards;

	[SerializeField]
	private List<UITrainingMonsterCardResult> m_monsters;


	public void Display(bool display)
	{
		gameObject.SetActive(display);

		// Hiding while bars are still filling applies the remaining experience at once.
		if (false == display)
		{
			for (int i = 0; i < m_monsters.Count; i++)
			{
				if (m_monsters[i].IsIncreasing)
				{
					m_monsters[i].ForceIncreaseExp();
				}
			}
		}
	}

	public void SetExploration(ClientExploration exploration)
	{
		if (exploration.isTraining)
		{
			// The quest name is a string key, localized before it is placed into the localized
			// message.
			m_textDescription.text = string.Format(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_suppressioncompleted"),
			                                       PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name));
		}
		else
		{
			m_textDescription.text = string.Format(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_explorationcompleted"),
			                                       PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name));
		}

		setRewards(exploration.info.reward.rewardList, exploration.questData.character_exp);
		var clientMonsterCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindExploreMonsterCards(exploration.info.exploreId);
		setResultMonsterCard(clientMonsterCards);
	}

	private void setRewards(List<RewardInfo> rewardList, int monsterCardExp)
	{
		var rewardIndex = 0;

		for (int i = 0; i < m_rewards.Count; i++)
		{
			// View 0 is reserved for card experience when it is above zero; rewards fill the rest
			// in order, and spare views are hidden. With 4 views, 50 experience and 2 rewards,
			// view 0 shows experience, views 1 and 2 the rewards, and view 3 is hidden; with 0
			// experience, view 0 takes the first reward.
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

	private void setResultMonsterCard(List<ClientMonsterCard> monsterCards)
	{
		for (int i = 0; i < m_monsters.Count; i++)
		{
			if (i < monsterCards.Count)
			{
				m_monsters[i].SetMonsterCard(monsterCards[i]);
				m_monsters[i].gameObject.SetActive(true);
			}
			else
			{
				m_monsters[i].gameObject.SetActive(false);
			}
		}
	}

	public void IncreaseExp(int exp)
	{
		for (int i = 0; i < m_monsters.Count; i++)
		{
			// Only result views shown for a card are animated, each by the same amount.
			if (m_monsters[i].gameObject.activeSelf)
			{
				m_monsters[i].IncreaseExp(exp);
			}
		}
	}
}
