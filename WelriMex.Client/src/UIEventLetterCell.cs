/*
 * Shows one word of a letter-collection event: the letters it needs, how many of each the player
 * owns, the reward package and a claim button. SetCollectWordData must run after Initialize. It
 * first counts required and owned letters, and both the letter icons and the button state come
 * from those counts. A tap on the button passes the event id and word number to the callback given
 * to Initialize.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIEventLetterCell : MonoBehaviour
{
	public UIEventLetterCell()
	{
	}

	public void Initialize(Action<int, int> getReward)
	{
		this.m_currentLetterCountData = new List<Tuple<int, Tuple<int, int>>>();
		this.m_getReward = getReward;
	}

	public void SetCollectWordData(int eventId, int wordNumber, EventWordCollectWordData collectWordData, Dictionary<int, string> letterList)
	{
		this.m_eventId = eventId;
		this.m_wordNumber = wordNumber;
		this.setCurrentData(collectWordData.letterList);
		this.setLetterUI(letterList);
		this.setRewardUI(collectWordData.reward);
		this.setGetRewardButton(collectWordData.reward_count);
	}

	private void setCurrentData(List<int> letters)
	{
		// Each entry holds the letter id, then how many times that id appears in the word, then
		// how many the bag holds. Zero ids are skipped, and a repeated id gets one entry per
		// occurrence: [5,7,5,0] gives entries for 5, 7 and 5, with 5 needing 2.
		this.m_currentLetterCountData = new List<Tuple<int, Tuple<int, int>>>();
		for (int i = 0; i < letters.Count; i++)
		{
			int letterId = letters[i];
			if (letterId != 0)
			{
				this.m_currentLetterCountData.Add(new Tuple<int, Tuple<int, int>>(letters[i], new Tuple<int, int>(letters.FindAll((int letter) => letter == letterId).Count, TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(letters[i]))));
			}
		}
	}

	private void setLetterUI(Dictionary<int, string> letterList)
	{
		for (int i = 0; i < this.m_objects.Count; i++)
		{
			// Letter slots past the entry count are hidden, and entries past the slot count are
			// not shown.
			if (i < this.m_currentLetterCountData.Count)
			{
				this.m_objects[i].SetLetterId(this.m_currentLetterCountData[i].Item1, this.m_currentLetterCountData[i].Item2.Item1, this.m_currentLetterCountData[i].Item2.Item2, letterList);
				this.m_objects[i].gameObject.SetActive(true);
			}
			else
			{
				this.m_objects[i].gameObject.SetActive(false);
			}
		}
	}

	private void setRewardUI(int reward)
	{
		PackageTableData packageTableData;
		// An unknown package id hides every reward slot.
		if (TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict.TryGetValue(reward, out packageTableData))
		{
			for (int i = 0; i < this.m_rewards.Count; i++)
			{
				if (i < packageTableData.packageTableTargetList.Count)
				{
					this.m_rewards[i].SetPackageTableTargetData(packageTableData.packageTableTargetList[i]);
					this.m_rewards[i].gameObject.SetActive(true);
				}
				else
				{
					this.m_rewards[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			for (int j = 0; j < this.m_rewards.Count; j++)
			{
				this.m_rewards[j].gameObject.SetActive(false);
			}
		}
	}

	private void setGetRewardButton(int rewardCount)
	{
		// All letters count as collected only when every entry needs no more than the bag holds.
		this.m_isCollectingAll = true;
		for (int i = 0; i < this.m_currentLetterCountData.Count; i++)
		{
			if (this.m_currentLetterCountData[i].Item2.Item1 > this.m_currentLetterCountData[i].Item2.Item2)
			{
				this.m_isCollectingAll = false;
				break;
			}
		}
		EventWordCollectRewardInfo eventWordCollectRewardInfo = TMonoSingleton<UserManager>.Instance.eventWordCollectRewardInfos.Find((EventWordCollectRewardInfo info) => info.eventId == this.m_eventId && info.word == this.m_wordNumber);
		if (eventWordCollectRewardInfo != null)
		{
			// Remaining claims are the word's reward count minus the claims already recorded for
			// this event and word. For example, 3 allowed and 1 claimed leaves 2; at 0 or below,
			// the completed marker replaces the button.
			this.m_usableGetRewardCount = rewardCount - eventWordCollectRewardInfo.count;
		}
		else
		{
			this.m_usableGetRewardCount = rewardCount;
		}
		this.setGetRewardButtonSprite((!this.m_isCollectingAll) ? this.m_spriteDisableGetRewardButton : this.m_spriteEnableGetRewardButton);
		this.setGetRewardButtonText(string.Format("{0}\n<size=18>{1}</size>", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_getreward"), string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_event_rewardcount"), this.m_usableGetRewardCount)));
		this.m_objectCompleted.SetActive(this.m_usableGetRewardCount <= 0);
		this.m_objectNotCompleted.SetActive(this.m_usableGetRewardCount > 0);
	}

	private void setGetRewardButtonSprite(Sprite sprite)
	{
		this.m_imageGetRewardButton.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setGetRewardButtonText(string text)
	{
		this.m_textGetRewardButton.text = text;
		this.m_textGetRewardButtonShadow.text = text;
	}

	public void OnClickGetRewardButton()
	{
		// A tap without enough letters only shows a message and does not call the callback.
		if (!this.m_isCollectingAll)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_event_notenoughletter"));
			return;
		}
		if (this.m_getReward != null)
		{
			this.m_getReward(this.m_eventId, this.m_wordNumber);
		}
	}

	[SerializeField]
	private List<UIEventLetterObject> m_objects;

	[SerializeField]
	private List<UIExplorationReward> m_rewards;

	[SerializeField]
	private Text m_textGetRewardButton;

	[SerializeField]
	private Text m_textGetRewardButtonShadow;

	[SerializeField]
	private Image m_imageGetRewardButton;

	[SerializeField]
	private Sprite m_spriteEnableGetRewardButton;

	[SerializeField]
	private Sprite m_spriteDisableGetRewardButton;

	[SerializeField]
	private GameObject m_objectCompleted;

	[SerializeField]
	private GameObject m_objectNotCompleted;

	private List<Tuple<int, Tuple<int, int>>> m_currentLetterCountData;

	private int m_eventId;

	private int m_wordNumber;

	private bool m_isCollectingAll;

	private int m_usableGetRewardCount;

	private Action<int, int> m_getReward;
}
