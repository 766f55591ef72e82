/*
 * Shows one reward as an icon and an amount. SetRewardInfo picks the icon by reward type and looks
 * items and random gifts up in the game data. SetMonsterCardExpReward and
 * SetPackageTableTargetData feed the same icon and amount path from other inputs. m_isBigIcon
 * chooses between full-size icons and the serialized smaller rates.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIExplorationReward : MonoBehaviour
{
	[SerializeField]
	private bool m_isClearReward;

	[SerializeField]
	private Image m_imageIcon;

	[SerializeField]
	private Text m_textAmount;

	[SerializeField]
	private Text m_textAmountShadow;

	[SerializeField]
	private bool m_isBigIcon = true;

	[SerializeField]
	private float m_smallIconRate = 0.8f;

	[SerializeField]
	private float m_smallItemIconRate = 0.5f;


	public void SetMonsterCardExpReward(int monsterCardExp)
	{
		setIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/Currency_Big/reward_exp"), m_isBigIcon ? 1f : m_smallIconRate);
		setAmount(monsterCardExp);
	}


	public void SetRewardInfo(RewardInfo rewardInfo)
	{
		var rewardType = (RewardType)rewardInfo.rewardType;
		// Currency icons use scale 1 when big and m_smallIconRate otherwise; item and gift icons
		// use 0.7 or m_smallItemIconRate. An id missing from the data, or an unlisted type, leaves
		// the previous icon but still writes the amount.
		switch (rewardType)
		{
			case RewardType.kItem:
			{
				var itemId = (int)rewardInfo.typeId;
				if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(itemId))
				{
					var item = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[itemId];
					setIcon(CommonDCUILogic.GetItemResourcePath(item.resource), m_isBigIcon ? 0.7f : m_smallItemIconRate);
				}
				break;
			}
			case RewardType.kRandomGift:
			{
				var randomGiftId = (int)rewardInfo.typeId;
				if (TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict.ContainsKey(randomGiftId))
				{
					var randomGiftData = TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict[randomGiftId];
					setIcon(CommonDCUILogic.GetItemResourcePath(randomGiftData.icon), m_isBigIcon ? 0.7f : m_smallItemIconRate);
				}
				break;
			}
			case RewardType.kCash:
			{
				setIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/Currency_Big/hud_icon_dia"), m_isBigIcon ? 1f : m_smallIconRate);
				break;
			}
			case RewardType.kGold:
			{
				setIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/Currency_Big/hud_icon_gold"), m_isBigIcon ? 1f : m_smallIconRate);
				break;
			}
			case RewardType.kStamina:
			{
				setIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/Currency_Big/hud_icon_token"), m_isBigIcon ? 1f : m_smallIconRate);
				break;
			}
		}

		setAmount(rewardInfo.amount);
	}

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	private void setIcon(Sprite sprite, float size)
	{
		m_imageIcon.EnableSprite(sprite, true, size, 1f);
	}

	private void setDescription(string itemName, int amount)
	{
		// With m_isClearReward, name and count share one line, and the count appears only above 1:
		// name A with amount 3 gives "Ax3", and amount 1 gives "A". Otherwise only the number is
		// shown.
		if (m_isClearReward)
		{
			setDescription(string.Format("{0}{1}", itemName, amount > 1 ? string.Format("x{0}", amount) : string.Empty));
		}
		else
		{
			setAmount(amount);
		}
	}

	private void setAmount(int amount)
	{
		m_textAmount.text = amount.ToString();
		m_textAmountShadow.text = amount.ToString();
	}

	private void setDescription(string description)
	{
		// Writes only the main text; the shadow text keeps its previous value.
		m_textAmount.text = description;
	}

	public void SetPackageTableTargetData(PackageTableTargetData data)
	{
		RewardInfo reward = new RewardInfo();
		reward.rewardType = data.target;
		ulong typeid;
		// When option does not parse as an unsigned number, typeId keeps the value a new
		// RewardInfo starts with.
		if (ulong.TryParse(data.option, out typeid))
		{
			reward.typeId = typeid;
		}
		reward.amount = data.count;
		reward.parameter = null;

		SetRewardInfo(reward);
	}
}
