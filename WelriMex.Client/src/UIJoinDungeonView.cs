/*
 * Fills the panel shown before joining a dungeon. It shows the stage title, stamina cost, boss and
 * normal monster portraits, and drop item icons. It also shows the player's current character,
 * spinboard and monster card deck, and a difficulty bar row. Subclasses call the protected setters
 * with their own stage data, then call RefreshUserInformation, which redraws the player-side
 * parts. The pointer handlers drive the two description popups. The fields they read,
 * m_dropItemIds and m_currentStageEnemiesAttackPower, are filled by setItemIcons and
 * setDungeonLevel, so those setters must run first. ProcessJoinDungeon checks the deck and
 * inventory before a join is allowed.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using DCClient.Data;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIJoinDungeonView : MonoBehaviour
{
	[SerializeField]
	protected Text m_textTitle;

	[SerializeField]
	protected Text m_textStamina;

	[SerializeField]
	protected Text m_textStaminaShadow;

	[SerializeField]
	protected Image m_imageBossMonsterPortrait;

	/// <summary>
	/// Normal monster portraits; slot i shows ids[i] from setNormalMonsterSlots.
	/// </summary>
	[SerializeField]
	protected List<Image> m_imageListNormalMonsterPortrait;

	/// <summary>
	/// Anchors for the monster description popup; subclasses treat index 0 as the boss slot and
	/// index n as normal monster n-1.
	/// </summary>
	[SerializeField]
	protected List<RectTransform> m_imageListMonsterSlotRect;

	[SerializeField]
	protected UIJoinDungeonViewMonsterDescription m_monsterDescription;

	[SerializeField]
	protected List<Image> m_imageListItemIcon;

	[SerializeField]
	protected UIJoinDungeonViewItemDescription m_description;

	/// <summary>
	/// Stays null until setItemIcons runs; the item pointer handlers index into it.
	/// </summary>
	protected List<int> m_dropItemIds;

	[SerializeField]
	protected Image m_imageCharacterBackground;

	/// <summary>
	/// Indexed by character DataId minus one, so it needs an entry for every character id in use.
	/// </summary>
	[SerializeField]
	protected List<Sprite> m_spriteListCharacterBackground;

	[SerializeField]
	protected Image m_imageCharacterPortrait;

	[SerializeField]
	protected Text m_textCharacterName;

	[SerializeField]
	protected Text m_textCharacterNameShadow;

	[SerializeField]
	protected Image m_imageSpinboardIcon;

	[SerializeField]
	protected Text m_textSpinboardName;

	[SerializeField]
	protected Text m_textSpinboardNameShadow;

	[SerializeField]
	protected List<UIMonsterCardSlot> m_monsterCardSlots;

	[SerializeField]
	private List<Image> m_imageListDungeonLevelBar;

	/// <summary>
	/// Upper limits for each difficulty bar, from easiest to hardest. The last value is
	/// float.MaxValue, so the bar it controls is lit for any finite level.
	/// </summary>
	private float[] m_dungeonLevelReferenceValues = new float[]
	{
		0.5f,
		1f,
		1.5f,
		2f,
		3.40282347E+38f
	};

	/// <summary>
	/// Remembered so RefreshUserInformation can redraw the bars after the deck changes, without the
	/// stage's attack value being passed again.
	/// </summary>
	protected int m_currentStageEnemiesAttackPower;

	/// <summary>
	/// Redraws only the player-dependent parts. The bars are recomputed last because they depend on
	/// the deck's total health.
	/// </summary>
	public void RefreshUserInformation()
	{
		this.setCharacter();
		this.setSpinboard();
		this.setMonsterCards();
		this.setDungeonLevel(this.m_currentStageEnemiesAttackPower);
	}

	protected void setTitle(string title)
	{
		this.m_textTitle.text = title;
	}

	protected void setRequireStamina(int stamina)
	{
		this.m_textStamina.text = stamina.ToString();
		this.m_textStaminaShadow.text = stamina.ToString();
	}

	protected void setBossMonster(int id)
	{
		// Indexes the dictionary directly, so the boss id must exist in the monster data.
		MonsterData data = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[id];
		this.m_imageBossMonsterPortrait.EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(data.portrait, data.portraitassetname), false, 1f, 1f);
	}

	protected void setNormalMonsterSlots(List<int> ids)
	{
		// Loops over the UI slots, not over ids. Extra ids are ignored, and slots past the list's
		// end or with id 0 are hidden.
		for (int i = 0; i < this.m_imageListNormalMonsterPortrait.Count; i++)
		{
			if (i < ids.Count && ids[i] != 0)
			{
				MonsterData data = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[ids[i]];
				this.m_imageListNormalMonsterPortrait[i].EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(data.portrait, data.portraitassetname), false, 1f, 1f);
			}
			else
			{
				this.m_imageListNormalMonsterPortrait[i].DisableSprite();
			}
		}
	}

	public virtual void PointerDownMonster(int index)
	{
	}

	public virtual void PointerEnterMonster(int index)
	{
	}

	/// <summary>
	/// Only closes the monster popup; opening it is left to the overridable PointerDownMonster.
	/// </summary>
	public void PointUpMonster(int index)
	{
		if (this.m_monsterDescription.IsEnable)
		{
			this.m_monsterDescription.Display(false);
		}
	}

	protected void setItemIcons(List<int> ids)
	{
		this.m_dropItemIds = ids;
		// Item ids missing from the item data, and slots beyond the list, are hidden instead of
		// throwing.
		for (int i = 0; i < this.m_imageListItemIcon.Count; i++)
		{
			if (i < ids.Count)
			{
				if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(ids[i]))
				{
					ItemData itemData = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[ids[i]];
					this.m_imageListItemIcon[i].EnableSprite(CommonDCUILogic.GetItemResourcePath(itemData.resource), true, 1f, 1f);
				}
				else
				{
					this.m_imageListItemIcon[i].DisableSprite();
				}
			}
			else
			{
				this.m_imageListItemIcon[i].DisableSprite();
			}
		}
	}

	public void PointerDownItem(int index)
	{
		// A slot with no drop item still opens the popup, using id 0. The popup shows empty texts
		// for any id it cannot find in the item data.
		if (index < this.m_dropItemIds.Count)
		{
			this.SetItemDescription(this.m_dropItemIds[index], this.m_imageListItemIcon[index].rectTransform);
		}
		else
		{
			this.SetItemDescription(0, this.m_imageListItemIcon[index].rectTransform);
		}
	}

	protected virtual void SetItemDescription(int itemId, RectTransform rect)
	{
		this.m_description.SetDescription(itemId, rect, 0f, 0f);
	}

	/// <summary>
	/// Lets a press slide across icons. While the popup is open, entering another icon retargets
	/// it; otherwise entering does nothing.
	/// </summary>
	public void PointerEnterItem(int index)
	{
		if (this.m_description.IsEnable)
		{
			if (index < this.m_dropItemIds.Count)
			{
				this.SetItemDescription(this.m_dropItemIds[index], this.m_imageListItemIcon[index].rectTransform);
			}
			else
			{
				this.SetItemDescription(0, this.m_imageListItemIcon[index].rectTransform);
			}
		}
	}

	public void PointUpItem(int index)
	{
		if (this.m_description.IsEnable)
		{
			this.m_description.Display(false);
		}
	}

	protected void setCharacter()
	{
		ClientCharacter character = TMonoSingleton<UserManager>.Instance.CharacterBag.FindCharacter(TMonoSingleton<UserManager>.Instance.UserProperty.gameCharacter);
		// Background index is DataId - 1, e.g. DataId 1 uses element 0.
		this.setCharacterBackground(this.m_spriteListCharacterBackground[(int)(character.DataId - 1L)]);
		// The "00" format pads the id to two digits, e.g. DataId 3 loads
		// "Sprites/Characters/char_03".
		this.setCharacterPortrait(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/Characters/char_{0:00}", character.DataId)));
		this.setCharacterName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(character.CharacterData.name));
	}

	private void setCharacterBackground(Sprite sprite)
	{
		this.m_imageCharacterBackground.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setCharacterPortrait(Sprite sprite)
	{
		this.m_imageCharacterPortrait.EnableSprite(sprite, true, 1f, 1f);
	}

	private void setCharacterName(string name)
	{
		this.m_textCharacterName.text = name;
		this.m_textCharacterNameShadow.text = name;
	}

	public void OnClickChangeCharacterButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		// The number passed with kUserInformation selects which part of that screen opens; it is 5
		// here and 6 for the spinboard button.
		TMonoSingleton<UIManager>.Instance.Open(UIType.kUserInformation, 5, false);
	}

	protected void setSpinboard()
	{
		// Looks up the equipped spinboard. Its level then picks the level data that supplies the
		// icon and name.
		SpinboardInfo spinboardInfo = TMonoSingleton<UserManager>.Instance.UserSpinboardBag.FindSpinboardInfo(TMonoSingleton<UserManager>.Instance.UserProperty.spinboard);
		int level = (int)spinboardInfo.level;
		SpinboardLevelData levelData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[(int)spinboardInfo.dataId].spinboardLevelDataDict[level];
		this.setSpinboardIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", levelData.icon)));
		this.setSpinboardName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(levelData.name));
	}

	private void setSpinboardIcon(Sprite sprite)
	{
		this.m_imageSpinboardIcon.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setSpinboardName(string name)
	{
		this.m_textSpinboardName.text = name;
		this.m_textSpinboardNameShadow.text = name;
	}

	public void OnClickChangeSpinboardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kUserInformation, 6, false);
	}

	protected virtual void setMonsterCards()
	{
		// Stores the user's deck number in the static selection field before the current deck's
		// cards are read.
		UserMonsterCardBag.m_currentSelectedDeckNumber = UserMonsterCardBag.GetUserDeckNumber();
		List<ClientMonsterCard> currentDeckCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		for (int i = 0; i < this.m_monsterCardSlots.Count; i++)
		{
			// Reads currentDeckCards[i] for every slot, so the deck list must hold at least as
			// many entries as there are slots. Only the first slot gets true as its second
			// argument.
			this.m_monsterCardSlots[i].SetMonsterCard(currentDeckCards[i], i == 0);
			this.m_monsterCardSlots[i].SetSelectSlotEvent(i, null);
		}
	}

	public void OnClickChangeMonsterCardDeckButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 0, false);
	}

	protected void setDungeonLevel(int stageEnemiesAttackPower)
	{
		this.m_currentStageEnemiesAttackPower = stageEnemiesAttackPower;
		float dungeonLevel = CommonDCUILogic.GetDungeonLevel(this.currentMonsterCardTotalHealthPoint(), stageEnemiesAttackPower);
		for (int i = 0; i < this.m_dungeonLevelReferenceValues.Length; i++)
		{
			// Threshold i controls the bar counted from the end of the list, and the list needs at
			// least five entries. For example, at level 1.2 the thresholds 0.5 and 1 fail, so the
			// last two bars are off and the three before them are lit; a lower level lights more
			// bars.
			this.m_imageListDungeonLevelBar[this.m_imageListDungeonLevelBar.Count - (i + 1)].enabled = (dungeonLevel <= this.m_dungeonLevelReferenceValues[i]);
		}
	}

	protected virtual float currentMonsterCardTotalHealthPoint()
	{
		List<ClientMonsterCard> currentDeckCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		float userMonsterCardTotalHealthPoint = 0f;
		// Empty deck slots are skipped, so a deck with no cards sums to 0.
		currentDeckCards.ForEach(delegate(ClientMonsterCard card)
		{
			if (card != null)
			{
				userMonsterCardTotalHealthPoint += card.Health;
			}
		});
		return userMonsterCardTotalHealthPoint;
	}

	/// <summary>
	/// Runs checks in order and stops at the first failure: an empty deck slot, then total card
	/// cost above the account level's limit, then monster card inventory space, then equipment
	/// space. It returns true only when all pass. For example, costs 3 + 4 + 5 = 12 against a limit
	/// of 10 show the over-cost popup.
	/// </summary>
	public virtual bool ProcessJoinDungeon()
	{
		List<ClientMonsterCard> currentDeckCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		int totalCardCost = 0;
		for (int i = 0; i < currentDeckCards.Count; i++)
		{
			if (currentDeckCards[i] == null)
			{
				TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_currentdeckexistemptyslot"));
				return false;
			}
			totalCardCost += currentDeckCards[i].CardCost;
		}
		int maximum_card_cost = TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].card_cost;
		if (totalCardCost > maximum_card_cost)
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			// Button index 1 on the alert opens the deck editor so the player can fix the cost.
			popupViewDelegate.ButtonClicked += delegate(int index)
			{
				if (index == 1)
				{
					TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 0, false);
				}
			};
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_yourdeckovermaxcardcostforjoindungeon"), true, popupViewDelegate, null, false);
		}
		else if (!TMonoSingleton<UserManager>.Instance.EnoughSpaceForNewMonsterCard(1))
		{
			PopupViewDelegate popupViewDelegate2 = new PopupViewDelegate();
			popupViewDelegate2.ButtonClicked += delegate(int index)
			{
				if (index == 1)
				{
					TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 0, false);
				}
			};
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmonstercardinventoryslot"), true, popupViewDelegate2, null, false);
		}
		else
		{
			// Reaching this point means the cost and monster card space checks passed, so
			// equipment space is the last thing that can block the join.
			if (TMonoSingleton<UserManager>.Instance.EnoughSpaceForNewEquipments(1))
			{
				return true;
			}
			PopupViewDelegate popupViewDelegate3 = new PopupViewDelegate();
			popupViewDelegate3.ButtonClicked += delegate(int index)
			{
				if (index == 1)
				{
					TMonoSingleton<UIManager>.Instance.Open(UIType.kInventory, 0, false);
				}
			};
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughequipmentinventoryslot"), true, popupViewDelegate3, null, false);
		}
		return false;
	}
}
