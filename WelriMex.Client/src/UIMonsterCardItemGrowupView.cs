/*
 * Runs the equipment enhance flow on one screen with a setup panel and a result panel, which
 * setGrowupObjectView always sets to opposite states. SetEquipment fills the setup panel from the
 * enhance row for the item's level and must run before Open or Display. OnClickLevelUpButton
 * checks gold, then materials, then sends the request; its callback shows the result panel, where
 * ResultEffect swaps old values for new after a delay. The okay button fires the caller's
 * callback, then closes at level 10 or reloads the setup panel.
 */
using PelbeLor.Library;

public class UIMonsterCardItemGrowupView : UIBase
{
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_objectGrowup;

	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_objectResult;

	[UnityEngine.SerializeField]
	private UnityEngine.Animator m_effectLevelup;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textName;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textNameShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_imageItemIcon;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_imageItemGradeIcon;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UnityEngine.Sprite> m_spriteListGradeIcon;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UIMonsterCardEquipmentStat> m_stats;

	private DCClient.Data.EquipmentItem m_equipment;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UIMaterialItemSlot> m_materialItemSlots;

	[UnityEngine.SerializeField]
	private PurchaseButton m_growupButton;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textDescription;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textResultEquipmentName;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text m_textResultEquipmentNameShadow;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_imageResultEquipmentIcon;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Image m_imageResultEquipmentGradeIcon;

	[UnityEngine.SerializeField]
	private System.Collections.Generic.List<UIMonsterCardEquipmentStat> resultStatList;

	private int[] m_statCountArray = new int[]
	{
		1,
		2,
		3,
		6
	};

	/// <summary>
	/// Set by SetLevelUpEquipmentEvent and invoked on each okay press, before the close-or-reload
	/// choice.
	/// </summary>
	private System.Action m_levelUpDone;

	/// <summary>
	/// Filled by RequestLevelUpEquipment's callback; the result panel, ResultEffect and the okay
	/// button all read it, so they rely on a level-up having completed.
	/// </summary>
	private WelriMex.Logic.EquipmentInfo m_resultEquipmentInfo;

	public UIMonsterCardItemGrowupView() : base()
	{
	}

	public override void Initialize()
	{
		this.m_isInitialized = true;
	}

	public override void Dispose()
	{
	}

	public override void Open()
	{
		this.checkInitialize();
		// ResultEffect only hides the effect at its end, and Unity stops coroutines when the
		// object is deactivated, so a close during its wait would otherwise leave the effect
		// showing.
		this.m_effectLevelup.gameObject.SetActive(false);
		base.gameObject.SetActive(true);
		this.setGrowupObjectView(true);
	}

	public override void Close()
	{
		this.setGrowupObjectView(false);
		base.gameObject.SetActive(false);
		this.SendClosedEvent();
	}

	public override void Display(int type = 0)
	{
		base.Display(type);
		// Re-reads the material slots from the enhance row at the current level, so owned counts
		// match the bag now; enhance_ID must be a table key and Level a valid index into
		// levelList.
		WelriMex.Logic.EquipEnhanceData equipEnhanceData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipEnhanceDataStorage.EquipEnhanceDataDict[this.m_equipment.EquipmentData.enhance_ID];
		this.setMaterialItemsSlots(equipEnhanceData.levelList[this.m_equipment.Level].materialList);
	}

	public override UIType GetUIType()
	{
		return UIType.kEquipmentLevelUp;
	}

	public void OnClickCloseViewButton()
	{
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		this.Close();
	}

	private void setGrowupObjectView(bool display)
	{
		this.m_objectGrowup.SetActive(display);
		this.m_objectResult.SetActive(!display);
	}

	public void SetLevelUpEquipmentEvent(System.Action levelUpDone)
	{
		this.m_levelUpDone = levelUpDone;
	}

	public DCClient.Data.EquipmentItem GetEquipment()
	{
		return this.m_equipment;
	}

	public void SetEquipment(DCClient.Data.EquipmentItem equipment)
	{
		this.m_equipment = equipment;
		this.setEquipmentName(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name), equipment.Level);
		this.setEqiupmentIcon(CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource));
		this.setEquipmentGradeIcon(equipment.EquipmentData.grade);
		this.setDescription(string.Format(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_equipmentupgrade"), PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name)));
		WelriMex.Logic.EquipEnhanceData equipEnhanceData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipEnhanceDataStorage.EquipEnhanceDataDict[equipment.EquipmentData.enhance_ID];
		// levelList is indexed directly by Level, and that one row gives both the materials and
		// the gold cost.
		this.setMaterialItemsSlots(equipEnhanceData.levelList[equipment.Level].materialList);
		this.setGrowupButton(equipEnhanceData.levelList[equipment.Level].gold_cost);
		this.setEquipmentStat(equipment.AbilityInfos);
	}

	private void setEquipmentName(string name, int level)
	{
		string text = string.Format("<color=#FFC002FF>Lv.{0}</color> {1}", level, name);
		this.m_textName.text = text;
		this.m_textNameShadow.text = text;
	}

	private void setEqiupmentIcon(UnityEngine.Sprite sprite)
	{
		this.m_imageItemIcon.EnableSprite(sprite, true, 0.9f, 1f);
	}

	private void setEquipmentGradeIcon(int grade)
	{
		this.m_imageItemGradeIcon.EnableSprite(this.m_spriteListGradeIcon[grade - 1], true, 1f, 1f);
	}

	/// <summary>
	/// Each stat row shows the ability type, the level_up_value_min and max pair, and the current
	/// value; a zero ability id or an index past the list hides the row. The value passes through
	/// int, so any fraction is dropped, and 12.7 shows as 12.
	/// </summary>
	private void setEquipmentStat(System.Collections.Generic.List<WelriMex.Logic.EquipmentAbilityInfo> abilityInfos)
	{
		for (int i = 0; i < this.m_stats.Count; i++)
		{
			if (i < abilityInfos.Count && abilityInfos[i].abilityId != 0u)
			{
				WelriMex.Logic.EquipAbilityData equipAbilityData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)abilityInfos[i].abilityId];
				this.m_stats[i].SetStatTypeString(CommonDCUILogic.GetStatString((DCClient.Data.EquipmentItem.AbilityType)equipAbilityData.ability_type));
				this.m_stats[i].SetAdjustStatValue(equipAbilityData.value_type, equipAbilityData.level_up_value_min, equipAbilityData.level_up_value_max);
				this.m_stats[i].SetStatValue(equipAbilityData.value_type, (float)((int)abilityInfos[i].stat));
				this.m_stats[i].gameObject.SetActive(true);
			}
			else
			{
				this.m_stats[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Tuples are item id and needed count; owned counts come from the item bag at call time, and a
	/// zero id or a missing entry hides its slot.
	/// </summary>
	private void setMaterialItemsSlots(System.Collections.Generic.List<System.Tuple<int, int>> materialItems)
	{
		for (int i = 0; i < this.m_materialItemSlots.Count; i++)
		{
			if (i < materialItems.Count && materialItems[i].Item1 != 0)
			{
				this.m_materialItemSlots[i].SetItemId(materialItems[i].Item1);
				this.m_materialItemSlots[i].SetItemCount(PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(materialItems[i].Item1), materialItems[i].Item2);
				this.m_materialItemSlots[i].gameObject.SetActive(true);
			}
			else
			{
				this.m_materialItemSlots[i].gameObject.SetActive(false);
			}
		}
	}

	private void setGrowupButton(int price)
	{
		this.m_growupButton.SetPrice(price);
		this.m_growupButton.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_enhance"));
	}

	private void setDescription(string text)
	{
		this.m_textDescription.text = text;
	}

	public void OnClickLevelUpButton()
	{
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		System.Collections.Generic.List<System.Tuple<int, int>> materials;
		int cost;
		this.m_equipment.GetEnhanceMaterials(out materials, out cost);
		bool isEnoughMaterials = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.IsEnoughMaterials(materials, 1);
		bool isEnoughGold = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.IsEnoughGold(cost);
		// Gold is checked first, so when both gold and materials are short only the gold popup
		// appears.
		if (!isEnoughGold)
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += delegate(int index)
			{
				// Button index 1 opens the currency shop and switches it to tab 3; other indexes
				// do nothing here.
				if (index == 1)
				{
					UIShopCurrency uIShopCurrency = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
					uIShopCurrency.OnTab(3);
				}
			};
			PelbeLor.Library.TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate, null, false);
		}
		else if (!isEnoughMaterials)
		{
			PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmaterials"));
		}
		else
		{
			// Only this branch sends the level-up request; its callback stores the result and
			// switches to the result panel before filling it.
			PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.RequestLevelUpEquipment(this.m_equipment, delegate(WelriMex.Logic.EquipmentInfo info)
			{
				PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_weaponLevelUp), null, 1f, -1f, false, 0f);
				this.m_resultEquipmentInfo = info;
				this.setGrowupObjectView(false);
				this.setResultData();
			});
		}
	}

	public void OnClickResultViewOkayButton()
	{
		if (this.m_levelUpDone != null)
		{
			this.m_levelUpDone.Invoke();
		}
		// At result level 10 the screen closes; otherwise the item is fetched again by equipId so
		// the setup panel shows its new level, materials and stats.
		if (this.m_resultEquipmentInfo.level == 10u)
		{
			this.Close();
		}
		else
		{
			this.SetEquipment(PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.FindEquipment(this.m_resultEquipmentInfo.equipId));
			this.setGrowupObjectView(true);
		}
	}

	/// <summary>
	/// The result panel is first filled from m_equipment: the name uses its Level, and stats
	/// compare its AbilityInfos against the result abilities. ResultEffect then replaces both.
	/// </summary>
	private void setResultData()
	{
		this.setResultEqiupmentIcon(CommonDCUILogic.GetItemResourcePath(this.m_equipment.EquipmentData.resource));
		this.setResultEquipmentGradeIcon();
		this.updateLevel(this.m_equipment.Level, PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(this.m_equipment.EquipmentData.name));
		this.setEquipmentResultStat(this.m_equipment.AbilityInfos);
		base.StartCoroutine(this.ResultEffect());
	}

	private void setEquipmentResultStat(System.Collections.Generic.List<WelriMex.Logic.EquipmentAbilityInfo> abilityInfos)
	{
		for (int i = 0; i < this.resultStatList.Count; i++)
		{
			// The row test uses abilityInfos, but the type lookup indexes
			// m_resultEquipmentInfo.ability by the same i, so the result list needs an entry at
			// every shown index.
			if (i < abilityInfos.Count && abilityInfos[i].abilityId != 0u)
			{
				WelriMex.Logic.EquipAbilityData equipAbilityData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)this.m_resultEquipmentInfo.ability[i].abilityId];
				this.resultStatList[i].SetStatTypeString(CommonDCUILogic.GetStatString((DCClient.Data.EquipmentItem.AbilityType)equipAbilityData.ability_type));
				// The adjust value is the change from abilityInfos' stat to the result stat; when
				// called from ResultEffect both sides are the result list, so the change is zero
				// until deleted.
				this.resultStatList[i].SetResultAdjustStatValue(equipAbilityData.value_type, (float)abilityInfos[i].stat, (float)this.m_resultEquipmentInfo.ability[i].stat);
				this.resultStatList[i].SetStatValue(equipAbilityData.value_type, (float)((int)abilityInfos[i].stat));
				this.resultStatList[i].gameObject.SetActive(true);
			}
			else
			{
				this.resultStatList[i].gameObject.SetActive(false);
			}
		}
	}

	private void setResultEqiupmentIcon(UnityEngine.Sprite sprite)
	{
		this.m_imageResultEquipmentIcon.EnableSprite(sprite, true, 0.9f, 1f);
	}

	private void setResultEquipmentGradeIcon()
	{
		this.m_imageResultEquipmentGradeIcon.EnableSprite(this.m_spriteListGradeIcon[this.m_equipment.EquipmentData.grade - 1], true, 1f, 1f);
	}

	private void updateLevel(int level, string name)
	{
		string text = string.Format("<color=#FFC002FF>Lv.{0}</color> {1}", level, name);
		this.m_textResultEquipmentName.text = text;
		this.m_textResultEquipmentNameShadow.text = text;
	}

	/// <summary>
	/// Plays the effect and shows the new level at once. After 1.4 seconds it rebuilds the stat
	/// rows from the result abilities, removes their adjust values so only new values remain, and
	/// hides the effect.
	/// </summary>
	private System.Collections.IEnumerator ResultEffect()
	{
		this.m_effectLevelup.gameObject.SetActive(true);
		this.m_effectLevelup.Play("UI_LevelEffect", 0, 0f);
		this.updateLevel((int)this.m_resultEquipmentInfo.level, PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(this.m_equipment.EquipmentData.name));
		yield return new UnityEngine.WaitForSeconds(1.4f);
		this.setEquipmentResultStat(this.m_resultEquipmentInfo.ability);
		for (int i = 0; i < this.resultStatList.Count; i++)
		{
			this.resultStatList[i].DeleteAdjustStatValue();
		}
		this.m_effectLevelup.gameObject.SetActive(false);
	}
}
