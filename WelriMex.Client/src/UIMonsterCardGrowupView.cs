/// <summary>
/// Fills a monster-card growth preview panel with the target card's slot, name, experience bar,
/// current stats beside their change at a preview level, a description, and a row of material cards
/// with an exp-item list. SetTargetMonsterCard drives the top half from the card and a fractional
/// level gain, looking the preview level up in the status table. SetMaterialMonsterCards and
/// SetExpItems fill the material area, and UpdateBackgroundRectTransform resizes the background
/// from how many of those entries are showing. The stored material list also sets the level-up
/// button's gold price.
/// </summary>
public class UIMonsterCardGrowupView : UnityEngine.MonoBehaviour
{
	[UnityEngine.SerializeField]
	private UIMonsterCardSlot m_monsterCardSlot;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textName;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textNameShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Slider m_sliderExp;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textExp;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textExpShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textCurrentAttack;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textCurrentAttackShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textAdjustAttack;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textAdjustAttackShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textCurrentDefence;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textCurrentDefenceShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textAdjustDefence;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textAdjustDefenceShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textCurrentHealth;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textCurrentHealthShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textAdjustHealth;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textAdjustHealthShadow;

	private ClientMonsterCard m_targetMonsterCard;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UIMonsterCardSlot> m_materialMonsterCardSlots;

	/// <summary>
	/// Holds the caller's list reference itself, not a copy, and stays null until
	/// SetMaterialMonsterCards runs; UpdateBackgroundRectTransform and updateGrowupButton both read
	/// its Count.
	/// </summary>
	private System.Collections.Generic.List<ClientMonsterCard> m_materialMonsterCards;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UnityEngine.GameObject> m_objectListExpItems;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UnityEngine.UI.Text> m_textListexpItemCount;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UnityEngine.UI.Text> m_textListexpItemCountShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.RectTransform m_rectTransformBackground;

	[UnityEngine.SerializeField]
	private PurchaseButton m_growupButton;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textDescription;

	public UIMonsterCardGrowupView() : base()
	{
	}

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}

	public ClientMonsterCard GetTargetMonsterCard()
	{
		return this.m_targetMonsterCard;
	}

	/// <summary>
	/// addLevel is a fractional gain: its whole part, truncated by the int cast, is added to the
	/// level, and its fraction fills the bar. For Level 5 and addLevel 2.35, previewLevel is 7 and
	/// the bar shows 0.35, or 35%.
	/// </summary>
	public void SetTargetMonsterCard(ClientMonsterCard monsterCard, float addLevel)
	{
		this.m_targetMonsterCard = monsterCard;
		this.m_monsterCardSlot.SetMonsterCard(monsterCard, false);
		this.m_monsterCardSlot.SetSelectSlotEvent(0, null);
		int previewLevel = monsterCard.Level + (int)addLevel;
		this.m_monsterCardSlot.SetLevel(previewLevel);
		this.setNameText(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name));
		int max_level = monsterCard.GradeData.max_level;
		// previewLevel must be a key of the status table, or the dictionary indexer throws.
		WelriMex.Logic.MonsterCardStatusData monsterCardStatusData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[previewLevel];
		// At the grade's max_level the bar is pinned full instead of showing the leftover
		// fraction.
		if (previewLevel == max_level)
		{
			this.setExp(1f);
		}
		else
		{
			this.setExp(addLevel % 1f);
		}
		// Each stat shows the card's Ori value beside its difference to the status row's entry,
		// whose index comes from the grade's atk_table, def_table or life_table.
		this.setAttackStat((float)monsterCard.OriAttack, monsterCardStatusData.value[monsterCard.GradeData.atk_table]);
		this.setDefenceStat((float)monsterCard.OriDefence, monsterCardStatusData.value[monsterCard.GradeData.def_table]);
		this.setHealthStat((float)monsterCard.OriHealth, monsterCardStatusData.value[monsterCard.GradeData.life_table]);
		// The string-bag template receives the card's name as {0} and the preview level as {1}.
		this.setDescription(string.Format(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_monstercardgrowupdescription"), PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name), previewLevel));
	}

	private void setNameText(string name)
	{
		this.m_textName.text = name;
		this.m_textNameShadow.text = name;
	}

	private void setExp(float per)
	{
		this.m_sliderExp.value = per;
		string text = string.Format("{0}%", (int)(per * 100f));
		this.m_textExp.text = text;
		this.m_textExpShadow.text = text;
	}

	/// <summary>
	/// Shows the current value with grouped digits and no decimals, then the difference. A positive
	/// difference gets a plus sign and the second colour; zero or negative uses the first colour
	/// with no sign added. For 120 and 150 the adjust text is +30; for 150 and 150 it is 0.
	/// </summary>
	private void setAttackStat(float stat, float resultStat)
	{
		this.m_textCurrentAttack.text = stat.ToString("n0");
		this.m_textCurrentAttackShadow.text = stat.ToString("n0");
		float difference = resultStat - stat;
		string text = (difference <= 0f) ? string.Format("<color=#FF1C10FF>{0:n0}</color>", difference) : string.Format("<color=#0FAEFCFF>+{0:n0}</color>", difference);
		this.m_textAdjustAttack.text = text;
		this.m_textAdjustAttackShadow.text = text;
	}

	private void setDefenceStat(float stat, float resultStat)
	{
		this.m_textCurrentDefence.text = stat.ToString("n0");
		this.m_textCurrentDefenceShadow.text = stat.ToString("n0");
		float difference = resultStat - stat;
		string text = (difference <= 0f) ? string.Format("<color=#FF1C10FF>{0:n0}</color>", difference) : string.Format("<color=#0FAEFCFF>+{0:n0}</color>", difference);
		this.m_textAdjustDefence.text = text;
		this.m_textAdjustDefenceShadow.text = text;
	}

	private void setHealthStat(float stat, float resultStat)
	{
		this.m_textCurrentHealth.text = stat.ToString("n0");
		this.m_textCurrentHealthShadow.text = stat.ToString("n0");
		float difference = resultStat - stat;
		string text = (difference <= 0f) ? string.Format("<color=#FF1C10FF>{0:n0}</color>", difference) : string.Format("<color=#0FAEFCFF>+{0:n0}</color>", difference);
		this.m_textAdjustHealth.text = text;
		this.m_textAdjustHealthShadow.text = text;
	}

	public System.Collections.Generic.List<ClientMonsterCard> GetMaterialMonsterCards()
	{
		return this.m_materialMonsterCards;
	}

	/// <summary>
	/// Shows one slot per material card, tags it with its index, and hides the rest. With 3 cards
	/// and 5 slots, slots 0-2 show and 3-4 hide; cards past the last slot are not shown but still
	/// add to the price.
	/// </summary>
	public void SetMaterialMonsterCards(System.Collections.Generic.List<ClientMonsterCard> materialMonsterCards)
	{
		this.m_materialMonsterCards = materialMonsterCards;
		for (int i = 0; i < this.m_materialMonsterCardSlots.Count; i++)
		{
			if (i < materialMonsterCards.Count)
			{
				this.m_materialMonsterCardSlots[i].gameObject.SetActive(true);
				this.m_materialMonsterCardSlots[i].SetMonsterCard(materialMonsterCards[i], false);
				this.m_materialMonsterCardSlots[i].SetSelectSlotEvent(i, null);
			}
			else
			{
				this.m_materialMonsterCardSlots[i].gameObject.SetActive(false);
			}
		}
		this.updateGrowupButton();
	}

	/// <summary>
	/// Entries past the exp-item objects are ignored. A count of zero or less hides its entry and
	/// leaves its old text in place.
	/// </summary>
	public void SetExpItems(int[] itemCountArray)
	{
		for (int i = 0; i < itemCountArray.Length; i++)
		{
			if (i < this.m_objectListExpItems.Count)
			{
				if (itemCountArray[i] > 0)
				{
					this.m_textListexpItemCount[i].text = itemCountArray[i].ToString();
					this.m_textListexpItemCountShadow[i].text = itemCountArray[i].ToString();
					this.m_objectListExpItems[i].SetActive(true);
				}
				else
				{
					this.m_objectListExpItems[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Call after SetExpItems and SetMaterialMonsterCards, since it counts active exp items plus
	/// material cards. Above 10 entries uses the tallest height, 6 to 10 the middle, and up to 5
	/// the smallest; 4 active items and 3 cards make 7, the middle size. Only height and y position
	/// change.
	/// </summary>
	public void UpdateBackgroundRectTransform()
	{
		int entryCount = 0;
		for (int i = 0; i < this.m_objectListExpItems.Count; i++)
		{
			if (this.m_objectListExpItems[i].activeSelf)
			{
				entryCount++;
			}
		}
		entryCount += this.m_materialMonsterCards.Count;
		if (entryCount > 10)
		{
			this.m_rectTransformBackground.sizeDelta = new UnityEngine.Vector2(this.m_rectTransformBackground.sizeDelta.x, 836.5f);
			this.m_rectTransformBackground.anchoredPosition = new UnityEngine.Vector2(this.m_rectTransformBackground.anchoredPosition.x, -110f);
		}
		else if (entryCount > 5)
		{
			this.m_rectTransformBackground.sizeDelta = new UnityEngine.Vector2(this.m_rectTransformBackground.sizeDelta.x, 725.5f);
			this.m_rectTransformBackground.anchoredPosition = new UnityEngine.Vector2(this.m_rectTransformBackground.anchoredPosition.x, -60f);
		}
		else
		{
			this.m_rectTransformBackground.sizeDelta = new UnityEngine.Vector2(this.m_rectTransformBackground.sizeDelta.x, 624.4f);
			this.m_rectTransformBackground.anchoredPosition = new UnityEngine.Vector2(this.m_rectTransformBackground.anchoredPosition.x, -10.3f);
		}
	}

	/// <summary>
	/// The price is the sum of feed_gold over every material card's grade; an empty list gives 0.
	/// </summary>
	private void updateGrowupButton()
	{
		int price = 0;
		for (int i = 0; i < this.m_materialMonsterCards.Count; i++)
		{
			price += this.m_materialMonsterCards[i].GradeData.feed_gold;
		}
		this.m_growupButton.SetPrice(price);
		this.m_growupButton.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_levelup"));
	}

	private void setDescription(string description)
	{
		this.m_textDescription.text = description;
	}
}
