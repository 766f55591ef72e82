/*
 * Shows one reward row with three fixed icon and amount pairs, for gold, cash and stamina. Each
 * package target is matched by its type to its pair, and other types are ignored. A pair with no
 * matching target keeps whatever it showed before.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIInfiniteDungeonRewardLine : MonoBehaviour
{
	[SerializeField]
	private Image	m_imageReward1;

	[SerializeField]
	private Image	m_imageReward2;

	[SerializeField]
	private Image	m_imageReward3;

	[SerializeField]
	private Text	m_textReward1;

	[SerializeField]
	private Text	m_textReward1Shadow;

	[SerializeField]
	private Text	m_textReward2;

	[SerializeField]
	private Text	m_textReward2Shadow;

	[SerializeField]
	private Text	m_textReward3;

	[SerializeField]
	private Text	m_textReward3Shadow;

	private bool	m_isSettingDone;

	public void SetPackageTableDataList(List<PackageTableTargetData> packageTableTargetList)
	{
		for (int i = 0; i < packageTableTargetList.Count; i++)
		{
			// The numeric target is cast to RewardType to choose the pair.
			RewardType rewardType = (RewardType)packageTableTargetList[i].target;
			// If two targets have the same type, the later one overwrites the earlier.
			if (rewardType == RewardType.kGold)
			{
				m_imageReward1.EnableSprite(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/Currency/hud_icon_gold"), true, 0.7f, 1f);
				m_textReward1.text = packageTableTargetList[i].count.ToString();
				m_textReward1Shadow.text = packageTableTargetList[i].count.ToString();
			}
			else if (rewardType == RewardType.kCash)
			{
				m_imageReward2.EnableSprite(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/Currency/hud_icon_dia"), true, 0.7f, 1f);
				m_textReward2.text = packageTableTargetList[i].count.ToString();
				m_textReward2Shadow.text = packageTableTargetList[i].count.ToString();
			}
			else if (rewardType == RewardType.kStamina)
			{
				m_imageReward3.EnableSprite(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/Currency/hud_icon_token"), true, 0.7f, 1f);
				m_textReward3.text = packageTableTargetList[i].count.ToString();
				m_textReward3Shadow.text = packageTableTargetList[i].count.ToString();
			}
		}
	}
}
