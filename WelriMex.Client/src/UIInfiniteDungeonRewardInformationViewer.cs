/*
 * Fills a reward table for one ranking content type from rankReward groups 1 and 2. Group 1 rows
 * use their value as the grade label, and group 2 rows are labelled with the high-rank string plus
 * a percent. Each row's reward line gets its package's target list. A single index runs across
 * both groups, so the rows are filled in order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PelbeLor.Library;

public class UIInfiniteDungeonRewardInformationViewer : MonoBehaviour
{
	[SerializeField]
	private List<Text>	m_textListGradeLine;

	[SerializeField]
	private List<UIInfiniteDungeonRewardLine> m_rewardLineList;

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	public bool IsEnabled()
	{
		return gameObject.activeSelf;
	}

	public void SetRewardInformation(int rankingContentsTypeId)
	{
		// rankReward must hold keys 1 and 2. Each entry is a list of pairs: a grade value in Item1
		// and a package id in Item2.
		var dataDict = TMonoSingleton<LogicDataManager>.Instance.ContentsRankDataStorage.ContentsRankDataDict[rankingContentsTypeId].rankReward;

		int index = 0;

		// j stays at 1, and only lineIndex advances through group 1.
		for (int j = 1, lineIndex = 0; lineIndex < dataDict[j].Count; lineIndex++)
		{
			m_textListGradeLine[index].text = string.Format("{0}", dataDict[j][lineIndex].Item1);
			var packageTableData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[dataDict[j][lineIndex].Item2];
			m_rewardLineList[index].SetPackageTableDataList(packageTableData.packageTableTargetList);

			index++;
		}

		// index carries on from the first loop. e.g. 3 entries in group 1 and 2 in group 2 fill
		// rows 0 to 4, so both UI lists need at least that many items, and later rows stay
		// untouched.
		for (int j = 2, lineIndex = 0; lineIndex < dataDict[j].Count; lineIndex++)
		{
			m_textListGradeLine[index].text = string.Format("{0} {1}%", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_highrank"), dataDict[j][lineIndex].Item1);
			var packageTableData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[dataDict[j][lineIndex].Item2];
			m_rewardLineList[index].SetPackageTableDataList(packageTableData.packageTableTargetList);

			index++;
		}
	}
}
