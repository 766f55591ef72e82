/*
 * Renders one result row in the clear-ticket reward list. SetReward toggles the empty and cleared
 * markers on whether the result is null and labels the row with its 1-based number. It then clears
 * three slots of each kind and fills them in a fixed order: cash, gold, stamina, items, monster
 * cards, equipment. One slotIndex runs across all kinds, so after cash and gold a first monster
 * card lands in card slot 2, and rewards past the end of a slot list are dropped.
 */
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStoryDungeonClearTicketRewardCell : MonoBehaviour
{
	[SerializeField]
	private Text m_textNumber;

	[SerializeField]
	private List<Image> m_imageListRewardIcon;

	[SerializeField]
	private List<Text> m_imageListRewardAmount;

	[SerializeField]
	private List<Text> m_imageListRewardAmountShadow;

	[SerializeField]
	private List<UIMonsterCardSlot> m_monsterCardSlots;

	[SerializeField]
	private List<UIEquipmentItemSlot> m_equipmentItemSlots;

	[SerializeField]
	private GameObject m_objectEmpty;

	[SerializeField]
	private GameObject m_objectCleared;

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	public void SetReward(int rewardIndex, WelriMex.Logic.RewardResultInfo rewardResultInfo)
	{
		// A null result leaves only the row number and the empty marker visible.
		bool hasReward = null != rewardResultInfo;
		if (null != this.m_objectEmpty)
		{
			this.m_objectEmpty.SetActive(!hasReward);
		}
		if (null != this.m_objectCleared)
		{
			this.m_objectCleared.SetActive(hasReward);
		}
		this.m_textNumber.text = string.Format("{0} {1}", rewardIndex + 1, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_raidcounting"));
		// Exactly three slots of each kind are reset, so each serialized list needs at least three
		// entries; this also clears what a reused cell showed before.
		for (int i = 0; i < 3; i++)
		{
			this.disableMonsterCardIndex(i);
			this.disableEquipmentItemIndex(i);
			this.disableRewardIndex(i);
		}
		if (hasReward)
		{
			int slotIndex = 0;
			// Currency icons are drawn at scale 1.5 and item icons at 0.7.
			if (rewardResultInfo.cash > 0 && slotIndex < this.m_imageListRewardIcon.Count)
			{
				this.setRewardIcon(slotIndex, CommonDCUILogic.GetItemResourcePath("cash"), 1.5f);
				this.setRewardAmount(slotIndex, rewardResultInfo.cash);
				slotIndex++;
			}
			if (rewardResultInfo.gold > 0 && slotIndex < this.m_imageListRewardIcon.Count)
			{
				this.setRewardIcon(slotIndex, CommonDCUILogic.GetItemResourcePath("gold"), 1.5f);
				this.setRewardAmount(slotIndex, rewardResultInfo.gold);
				slotIndex++;
			}
			if (rewardResultInfo.stamina > 0 && slotIndex < this.m_imageListRewardIcon.Count)
			{
				this.setRewardIcon(slotIndex, CommonDCUILogic.GetItemResourcePath("store_energy1"), 1.5f);
				this.setRewardAmount(slotIndex, rewardResultInfo.stamina);
				slotIndex++;
			}
			if (rewardResultInfo.itemList != null && rewardResultInfo.itemList.Count > 0)
			{
				for (int j = 0; j < rewardResultInfo.itemList.Count; j++)
				{
					if (slotIndex < this.m_imageListRewardIcon.Count)
					{
						int key = (int)rewardResultInfo.itemList[j].dataId;
						// An item id missing from ItemDataDict gets a null sprite but still takes
						// a slot and shows its count.
						Sprite iconSprite = (!TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(key)) ? null : CommonDCUILogic.GetItemResourcePath(TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[key].resource);
						this.setRewardIcon(slotIndex, iconSprite, 0.7f);
						this.setRewardAmount(slotIndex, (int)rewardResultInfo.itemList[j].count);
						slotIndex++;
					}
				}
			}
			if (rewardResultInfo.monsterCardList != null && rewardResultInfo.monsterCardList.Count > 0)
			{
				for (int k = 0; k < rewardResultInfo.monsterCardList.Count; k++)
				{
					// Monster cards and equipment are bounded by their own slot lists, yet they
					// keep using the shared slotIndex counted from the currency and item entries
					// before them.
					if (slotIndex < this.m_monsterCardSlots.Count)
					{
						this.setMonsterCard(slotIndex, rewardResultInfo.monsterCardList[k]);
						slotIndex++;
					}
				}
			}
			if (rewardResultInfo.equipmentList != null && rewardResultInfo.equipmentList.Count > 0)
			{
				for (int l = 0; l < rewardResultInfo.equipmentList.Count; l++)
				{
					if (slotIndex < this.m_equipmentItemSlots.Count)
					{
						this.setEquipmentItem(slotIndex, rewardResultInfo.equipmentList[l]);
						slotIndex++;
					}
				}
			}
		}
	}

	private void setRewardIcon(int index, Sprite sprite, float size)
	{
		this.m_imageListRewardIcon[index].EnableSprite(sprite, true, size, 1f);
	}

	private void setMonsterCard(int index, WelriMex.Logic.MonsterCardInfo cardInfo)
	{
		this.m_monsterCardSlots[index].SetMonsterCard(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, cardInfo), false);
		this.m_monsterCardSlots[index].SetSelectSlotEvent(0, null);
		this.m_monsterCardSlots[index].gameObject.SetActive(true);
	}

	private void setEquipmentItem(int index, WelriMex.Logic.EquipmentInfo equipmentInfo)
	{
		this.m_equipmentItemSlots[index].SetEquipment(new DCClient.Data.EquipmentItem(0, equipmentInfo), 0);
		this.m_equipmentItemSlots[index].SetSelectedEvent(null);
		this.m_equipmentItemSlots[index].gameObject.SetActive(true);
	}

	private void disableRewardIndex(int index)
	{
		this.m_imageListRewardIcon[index].DisableSprite();
		this.m_imageListRewardAmount[index].text = string.Empty;
		this.m_imageListRewardAmountShadow[index].text = string.Empty;
	}

	private void disableMonsterCardIndex(int index)
	{
		this.m_monsterCardSlots[index].gameObject.SetActive(false);
	}

	private void disableEquipmentItemIndex(int index)
	{
		this.m_equipmentItemSlots[index].gameObject.SetActive(false);
	}

	private void setRewardAmount(int index, int amount)
	{
		// A zero or negative amount leaves both labels blank instead of showing "0".
		if (amount > 0)
		{
			this.m_imageListRewardAmount[index].text = amount.ToString();
			this.m_imageListRewardAmountShadow[index].text = amount.ToString();
		}
		else
		{
			this.m_imageListRewardAmount[index].text = string.Empty;
			this.m_imageListRewardAmountShadow[index].text = string.Empty;
		}
	}
}
