/*
 * Shows the clear-ticket results as a scrolling list of reward cells, with the user's level and
 * exp bar. SetRewards grows the cell pool to the result count, fills and shows one cell per
 * result, and hides the rest. For each result it compares the result's user level and exp with
 * those held when the call began, writes newer values into UserManager, then redraws the bar. At
 * max level it shows MAX instead.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStoryDungeonClearTicketRewardView : MonoBehaviour
{
	[SerializeField]
	private GameObject m_objectCellPrefab;

	[SerializeField]
	private ScrollRect m_scrollRect;

	[SerializeField]
	private Text m_textUserLevel;

	[SerializeField]
	private Text m_textUserLevelShadow;

	[SerializeField]
	private Slider m_sliderUserExp;

	[SerializeField]
	private Text m_textUserExp;

	[SerializeField]
	private Text m_textUserExpShadow;

	/// <summary>
	/// Cells are instantiated once and reused by later calls; the pool never shrinks, so extra
	/// cells are hidden instead.
	/// </summary>
	private List<UIStoryDungeonClearTicketRewardCell> m_cells = new List<UIStoryDungeonClearTicketRewardCell>();

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}

	public void SetRewards(List<RewardResultInfo> rewardResults)
	{
		this.generateCells(rewardResults.Count);
		// Read once before the loop, so every result is compared against these starting values,
		// not against values written during the loop.
		int level = TMonoSingleton<UserManager>.Instance.Level;
		int exp = TMonoSingleton<UserManager>.Instance.EXP;
		for (int i = 0; i < this.m_cells.Count; i++)
		{
			if (i < rewardResults.Count)
			{
				this.m_cells[i].SetReward(i, rewardResults[i]);
				this.m_cells[i].Show();
				if (level < rewardResults[i].userInfo.level || (level == rewardResults[i].userInfo.level && exp < rewardResults[i].userInfo.exp))
				{
					TMonoSingleton<UserManager>.Instance.Level = (int)rewardResults[i].userInfo.level;
					TMonoSingleton<UserManager>.Instance.EXP = (int)rewardResults[i].userInfo.exp;
					this.updateUserInformation();
				}
				else if (level == TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.MaxLevel)
				{
					this.setMaxLevelUserInformation();
				}
				else
				{
					this.updateUserInformation();
				}
			}
			else
			{
				this.m_cells[i].Hide();
			}
		}
	}

	private void generateCells(int requireCount)
	{
		// Only the shortfall is created: 5 results with 3 pooled cells adds 2, while 2 results
		// with 3 cells gives a negative count and adds none.
		requireCount -= this.m_cells.Count;
		for (int i = 0; i < requireCount; i++)
		{
			this.m_cells.Add(InstantiationHelper.Instantiate<UIStoryDungeonClearTicketRewardCell>(this.m_objectCellPrefab, this.m_scrollRect.content, false));
		}
	}

	private void updateUserInformation()
	{
		int level = TMonoSingleton<UserManager>.Instance.Level;
		int exp = TMonoSingleton<UserManager>.Instance.EXP;
		string text = string.Format("Lv.{0}", level);
		this.m_textUserLevel.text = text;
		this.m_textUserLevelShadow.text = text;
		// The bar fills as exp over the exp entry for the current level in AccountDataDict, for
		// example 30 of 120 gives 0.25, shown as "25%"; the percent is truncated, not rounded.
		this.m_sliderUserExp.value = (float)exp / (float)TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[level].exp;
		string text2 = string.Format("{0}%", (int)(this.m_sliderUserExp.value * 100f));
		this.m_textUserExp.text = text2;
		this.m_textUserExpShadow.text = text2;
	}

	private void setMaxLevelUserInformation()
	{
		int level = TMonoSingleton<UserManager>.Instance.Level;
		string text = string.Format("Lv.{0}", level);
		this.m_textUserLevel.text = text;
		this.m_textUserLevelShadow.text = text;
		this.m_sliderUserExp.value = 1f;
		string str = "MAX";
		this.m_textUserExp.text = str;
		this.m_textUserExpShadow.text = str;
	}
}
