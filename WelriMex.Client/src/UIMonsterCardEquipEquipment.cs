/*
 * Shows a monster card's portrait, grade, cost, experience and base stats next to its equipped
 * item, and lists the user's inventory equipment in a recycled scroll view where one item can be
 * selected and equipped. SetMonsterCard must run before ResetInventoryView, Refresh or the click
 * handlers, because they all read m_currentMonsterCard. Inventory data moves from
 * refreshInventory, which fetches and sorts the equipment list and sizes the scroll view, to
 * UpdateCell, which the scroll view calls for each cell it shows. A tapped cell then reports back
 * through onSelectedInventoryEquipmentSlot. The chosen sort type is stored in PlayerPrefs and
 * reloaded on Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DCClient.Data;
using PelbeLor.Library;

public class UIMonsterCardEquipEquipment : UIBase
{
	/// <summary>
	/// The values also serve as the button indexes in OnClickSortingTypeButton and as the integer
	/// saved in PlayerPrefs, so reordering them changes which sort a saved setting or a button maps
	/// to. Count has no branch in ApplySortType, so it leaves the list in its fetched order.
	/// </summary>
	public enum SortingType
	{
		Grade,
		Level,
		Date,
		Attack,
		Defence,
		Health,
		SpecialStat,
		Count,
	}

	/// <summary>
	/// Set only by SetMonsterCard, and read by the inventory view, the equip request and the
	/// popups.
	/// </summary>
	private ClientMonsterCard m_currentMonsterCard;

	//UI-Title
	[SerializeField] private Text m_textTitle;
	[SerializeField] private Text m_textTitleShadow;


	//UI-Left
	[SerializeField] private Image m_imageMonsterCardPortrait;

	[SerializeField] private Image m_imageSymbolMark;
	/// <summary>
	/// Indexed by symbol minus one, so symbol 1 uses element 0.
	/// </summary>
	[SerializeField] private List<Sprite> m_spriteListSymbol;
	[SerializeField] private Image m_imageGradeIcon;
	/// <summary>
	/// Indexed by grade minus one, so grade 1 uses element 0.
	/// </summary>
	[SerializeField] private List<Sprite> m_spriteListGrade;
	[SerializeField] private Text m_textCardCost;
	[SerializeField] private Text m_textCardCostShadow;

	[SerializeField] private Slider m_sliderExp;
	[SerializeField] private Text m_textCurrentExp;
	[SerializeField] private Text m_textCurrentExpShadow;

	//UI-Right
	[SerializeField] private List<Text> m_textListStatValue;
	/// <summary>
	/// Pairs index by index with the stat value list, as setMonsterCardStats writes them: 0 attack,
	/// 1 defence, 2 health.
	/// </summary>
	[SerializeField] private List<Text> m_textListStatValueShadow;

	[SerializeField] private UIEquipmentSimpleInformation m_monsterCardEquipmentInformationView;
	[SerializeField] private GameObject m_objectMonsterCardEquipmentStat;
	[SerializeField] private GameObject m_objectMonsterCardEquipmentEmpty;

	[SerializeField] private UIEquipmentSimpleInformation m_inventoryEquipmentInformationView;
	[SerializeField] private GameObject m_objectInventoryEquipmentStat;
	[SerializeField] private GameObject m_objectInventoryEquipmentEmpty;

	/// <summary>
	/// Its sprite switches between the enable and disable sprites according to whichever equipment
	/// view setter ran last. Clicks go to OnClickEquipEquipmentButton whichever sprite is shown.
	/// </summary>
	[SerializeField] private Button m_buttonEquipEquipment;
	[SerializeField] private Sprite m_spriteEnableButton;
	[SerializeField] private Sprite m_spriteDisableButton;
	[SerializeField] private Text m_textEquipEquipmentButton;
	[SerializeField] private Text m_textEquipEquipmentButtonShadow;
	[SerializeField] private LoopVerticalScrollRect m_scrollRect;

	/// <summary>
	/// The inventory item currently selected, or null when nothing is selected. refreshInventory
	/// clears it and restores it through the selection handler.
	/// </summary>
	private EquipmentItem m_currentEquipment;
	private List<EquipmentItem> m_inventoryEquipments;
	/// <summary>
	/// -1 means no selection. UpdateCell compares each cell index with this value to decide which
	/// cell gets the selection border.
	/// </summary>
	private int m_currentSelectedCellIndex;

	[SerializeField] private GameObject m_sortingListObject;
	[SerializeField] private Text m_textCurrentSortingType;
	[SerializeField] private Text m_textCurrentSortingTypeShadow;
	[SerializeField] private UIMonsterCardDeckSortingUI m_sortingUI;
	private SortingType m_currentSortingType;

	/// <summary>
	/// Registers UpdateCell before any refill so the scroll view can fill its cells. It then loads
	/// the saved sort type and passes it through changeSortingType, which sets the label and button
	/// background and saves it again.
	/// </summary>
	public override void	Initialize()
	{
		m_isInitialized = true;

		m_scrollRect.SetUpdateCellEvent(UpdateCell);
		
		loadCurrentSortingType();
		changeSortingType(m_currentSortingType);
	}
	public override void Open()
	{
		checkInitialize();
		gameObject.SetActive(true);
	}
	public override void Dispose()
	{
	}
	public override void Close()
	{
		gameObject.SetActive(false);
		SendClosedEvent();
	}
	
	public override void Display(int type = 0)
	{
		base.Display(type);
	}
	public override UIType GetUIType()
	{
		return UIType.kEquipEquipment;
	}
	public override bool OnBackPressed()
	{
		return base.OnBackPressed();
	}

	/// <summary>
	/// Reads the stored card again so that data changed by an equip request is shown.
	/// SetMonsterCard must have run first.
	/// </summary>
	public void Refresh()
	{
		SetMonsterCard(m_currentMonsterCard);
	}

	public void SetMonsterCard(ClientMonsterCard monsterCard)
	{
		m_currentMonsterCard = monsterCard;

		// Example: level 12 gives a highlighted "Lv.12" prefix followed by the localized name, and
		// the shadow text gets the same string.
		setMonsterLevelAndName(monsterCard.Level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name));

		setMonsterCardPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCard.Data.portrait, monsterCard.Data.portraitassetname));

		setMonsterCardSymbol(monsterCard.Data.symbol);
		setMonsterCardGrade(monsterCard.Grade);
		setMonsterCardCost(monsterCard.CardCost);

		// A max-level card shows a full bar at 100% instead of a ratio.
		if (monsterCard.IsMaxLevel())
		{
			setMonsterCardExpForMaxLevel();
		}
		else
		{
			setMonsterCardExp(monsterCard.Exp, monsterCard.RequireExpForNextLevel);
		}

		setMonsterCardStats(monsterCard);

		// The equipped view also switches the equip button to the disabled sprite, and it stays
		// that way until an inventory view setter overrides it.
		if (null == monsterCard.Equipment)
		{
			setEquipmentViewEmpty();
		}
		else
		{
			setEquipmentView(monsterCard.Equipment);
		}
	}
	/// <summary>
	/// Clears the selection, hides the inventory detail view (which sets the disabled button
	/// sprite) and refills the scroll view. m_currentEquipment is nulled first, so refreshInventory
	/// has no earlier selection to restore.
	/// </summary>
	public void ResetInventoryView()
	{
		m_currentEquipment = null;
		m_currentSelectedCellIndex = -1;
		setInventoryEquipmentViewEmpty();
		setInventoryEquipmentEquipButton(null == m_currentMonsterCard.Equipment);
		refreshInventory(false, true);
	}

	private void setMonsterLevelAndName(int level, string name)
	{
		string text = string.Format("<color=#FFC002FF>Lv.{0}</color> {1}", level, name);
		m_textTitle.text = text;
		m_textTitleShadow.text = text;
	}

	private void setMonsterCardPortrait(Sprite sprite)
	{
		m_imageMonsterCardPortrait.EnableSprite(sprite, false, 1.0f, 1.0f);
	}
	private void setMonsterCardSymbol(int symbol)
	{
		m_imageSymbolMark.EnableSprite(m_spriteListSymbol[symbol - 1], true, 1.0f, 1.0f);
	}
	private void setMonsterCardGrade(int grade)
	{
		m_imageGradeIcon.EnableSprite(m_spriteListGrade[grade - 1], true, 1.0f, 1.0f);
	}
	private void setMonsterCardCost(int cost)
	{
		m_textCardCost.text = cost.ToString();
		m_textCardCostShadow.text = cost.ToString();
	}
	/// <summary>
	/// Example: 30 of 120 exp gives progress 0.25 and shows "25%". The int cast truncates, so 0.999
	/// shows "99%".
	/// </summary>
	private void setMonsterCardExp(float currentExp, float requireExp)
	{
		float progress = currentExp / requireExp;
		m_sliderExp.value = progress;

		string text = string.Format("{0}%", (int)(progress * 100f));
		m_textCurrentExp.text = text;
		m_textCurrentExpShadow.text = text;
	}
	/// <summary>
	/// Treats the slider value as a 0 to 1 ratio and adds to it. Passing 1 as the requirement makes
	/// the sum the progress directly.
	/// </summary>
	private void addMonsterCardExpSliderValue(float value)
	{
		setMonsterCardExp(value + m_sliderExp.value, 1f);
	}
	
	private void setMonsterCardExpForMaxLevel()
	{
		m_sliderExp.value = 1.0f;
		m_textCurrentExp.text = "100%";
		m_textCurrentExpShadow.text = "100%";
	}
	
	/// <summary>
	/// Writes attack, defence and health to slots 0, 1 and 2 of both text lists, truncating each
	/// float stat toward zero.
	/// </summary>
	private void setMonsterCardStats(ClientMonsterCard MonsterCard)
	{
		int attack = (int)MonsterCard.OriAttack;
		m_textListStatValue[0].text = attack.ToString();
		m_textListStatValueShadow[0].text = attack.ToString();

		int defence = (int)MonsterCard.OriDefence;
		m_textListStatValue[1].text = defence.ToString();
		m_textListStatValueShadow[1].text = defence.ToString();

		int health = (int)MonsterCard.OriHealth;
		m_textListStatValue[2].text = health.ToString();
		m_textListStatValueShadow[2].text = health.ToString();
	}
	
	private void setEquipmentViewEmpty()
	{
		m_objectMonsterCardEquipmentStat.SetActive(false);
		m_objectMonsterCardEquipmentEmpty.SetActive(true);
		m_buttonEquipEquipment.image.EnableSprite(m_spriteEnableButton, false, 1.0f, 1.0f);
	}

	private void setEquipmentView(EquipmentItem equipment)
	{
		m_objectMonsterCardEquipmentEmpty.SetActive(false);
		m_objectMonsterCardEquipmentStat.SetActive(true);
		m_buttonEquipEquipment.image.EnableSprite(m_spriteDisableButton, false, 1.0f, 1.0f);

		m_monsterCardEquipmentInformationView.SetEquipment(equipment);
	}

	private void setInventoryEquipmentViewEmpty()
	{
		m_objectInventoryEquipmentStat.SetActive(false);
		m_objectInventoryEquipmentEmpty.SetActive(true);
		m_buttonEquipEquipment.image.EnableSprite(m_spriteDisableButton, false, 1.0f, 1.0f);
	}

	/// <summary>
	/// Besides showing the selected item, it compares that item with the card's current equipment,
	/// which may be null.
	/// </summary>
	private void setInventoryEquipmentView(EquipmentItem equipment)
	{
		m_objectInventoryEquipmentEmpty.SetActive(false);
		m_objectInventoryEquipmentStat.SetActive(true);
		m_buttonEquipEquipment.image.EnableSprite(m_spriteEnableButton, false, 1.0f, 1.0f);

		m_inventoryEquipmentInformationView.SetEquipment(equipment);
		m_inventoryEquipmentInformationView.CurrentEquipmentCompareTo(m_currentMonsterCard.Equipment);
	}

	private void setInventoryEquipmentEquipButton(bool empty)
	{
		string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_equip");
		m_textEquipEquipmentButton.text = text;
		m_textEquipEquipmentButtonShadow.text = text;
	}

	/// <summary>
	/// Rebuilds cells from the scroll view's start index. This is used when the item count may have
	/// changed.
	/// </summary>
	private void refillScrollView()
	{
		m_scrollRect.RefillCells(m_scrollRect.itemTypeStart);
	}

	/// <summary>
	/// Redraws the existing cells without rebuilding them, which is enough after a selection
	/// change.
	/// </summary>
	private void refreshScrollView()
	{
		m_scrollRect.RefreshCells();
	}

	/// <summary>
	/// Saves and clears the current selection, fetches the inventory equipment, sorts it by the
	/// current type and sets the scroll view's item count before refilling or refreshing cells.
	/// When resetSelected is false and an item had been selected, it is selected again at the
	/// stored cell index so its detail view and border come back.
	/// </summary>
	private void refreshInventory(bool resetSelected = false, bool checkRefillRquired = true)
	{
		EquipmentItem currentEquipment = m_currentEquipment;
		m_currentEquipment = null;

		m_inventoryEquipments = TMonoSingleton<UserManager>.Instance.ItemBag.InventoryEquipments;

		m_inventoryEquipments = ApplySortType(m_inventoryEquipments);

		m_scrollRect.totalCount = m_inventoryEquipments.Count;

		if (checkRefillRquired)
		{
			refillScrollView();
		}
		else
		{
			refreshScrollView();
		}

		if (!resetSelected && null != currentEquipment)
		{
			onSelectedInventoryEquipmentSlot(currentEquipment, m_currentSelectedCellIndex);
		}
	}

	/// <summary>
	/// The scroll view calls this for each cell it shows. Cells past the end of the list are hidden
	/// and lose their selection callback, so a recycled cell cannot report a stale item. Each cell
	/// is renamed with its index, for example UIEquipmentList3.
	/// </summary>
	private void UpdateCell(GameObject cellObject, int index)
	{
		UIEquipmentItemSlot item = cellObject.GetComponent<UIEquipmentItemSlot>();

		if (index < m_inventoryEquipments.Count)
		{
			item.SetEquipment(m_inventoryEquipments[index], index);
			item.SetSelectedEvent(onSelectedInventoryEquipmentSlot);
			item.gameObject.SetActive(true);
			item.DisplaySelectBorder(index == m_currentSelectedCellIndex);
		}
		else
		{
			item.SetEquipment(null, index);
			item.SetSelectedEvent(null);
			item.gameObject.SetActive(false);
			item.DisplaySelectBorder(false);
		}

		item.gameObject.name = string.Format("UIEquipmentList{0}", index);
	}

	/// <summary>
	/// Stores the item and its index, fills the inventory detail view (which sets the enabled
	/// button sprite) and refreshes the cells so the border moves to the new index.
	/// </summary>
	private void onSelectedInventoryEquipmentSlot(EquipmentItem equipment, int index)
	{
		m_currentEquipment = equipment;

		m_currentSelectedCellIndex = index;

		setInventoryEquipmentView(equipment);

		refreshScrollView();
	}

	/// <summary>
	/// Sorts the given list in place with the EquipmentItem comparer for the current type and
	/// returns that same list object. Any value without a case leaves the order unchanged,
	/// including Count and any out-of-range integer loaded from PlayerPrefs.
	/// </summary>
	private List<EquipmentItem> ApplySortType(List<EquipmentItem> equipments)
	{
		switch (m_currentSortingType)
		{
			case SortingType.Grade:
				equipments.Sort(EquipmentItem.SortByGrade);
				break;
			case SortingType.Level:
				equipments.Sort(EquipmentItem.SortByLevel);
				break;
			case SortingType.Date:
				equipments.Sort(EquipmentItem.SortByDate);
				break;
			case SortingType.Attack:
				equipments.Sort(EquipmentItem.SortByAttack);
				break;
			case SortingType.Defence:
				equipments.Sort(EquipmentItem.SortByDefence);
				break;
			case SortingType.Health:
				equipments.Sort(EquipmentItem.SortByHealth);
				break;
			case SortingType.SpecialStat:
				equipments.Sort(EquipmentItem.SortBySpecialStat);
				break;
		}

		return equipments;
	}

	/// <summary>
	/// Saves to PlayerPrefs on every change, so the last chosen sort survives a restart. It does
	/// not re-sort the list; callers do that through ResetInventoryView.
	/// </summary>
	private void changeSortingType(SortingType type)
	{
		m_currentSortingType = type;
		setCurrentSortingTypeText(type);
		saveCurrentSortingType();
		m_sortingUI.SetButtonBackground((int)type);
	}
	private void setCurrentSortingTypeText(SortingType type)
	{
		// The key is built from the lower-cased enum name, for example SpecialStat gives
		// "static_sorting_specialstat".
		string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("static_sorting_{0}", type.ToString().ToLower()));
		m_textCurrentSortingType.text = text;
		m_textCurrentSortingTypeShadow.text = text;
	}

	public void OnClickSortingButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_sortingListObject.SetActive(true);
	}

	/// <summary>
	/// The index is cast straight to SortingType, so buttons must follow the enum order (0 Grade up
	/// to 6 SpecialStat). The inventory is then reset so the new order applies and the old
	/// selection is cleared.
	/// </summary>
	public void OnClickSortingTypeButton(int sortTypeIndex)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		changeSortingType((SortingType)sortTypeIndex);
		ResetInventoryView();
		m_sortingListObject.SetActive(false);
	}

	public void OnClickDisableSortingModeButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_sortingListObject.SetActive(false);
	}

	private const string PREF_SORT_TYPE = "equipequipmentiteminventorysorttype";
	private void saveCurrentSortingType()
	{
		PlayerPrefs.SetInt(PREF_SORT_TYPE, (int)m_currentSortingType);
	}
	private void loadCurrentSortingType()
	{
		// Defaults to 0, which is Grade, when nothing has been saved.
		m_currentSortingType = (SortingType)PlayerPrefs.GetInt(PREF_SORT_TYPE, 0);
	}

	public void OnClickPortrait()
	{
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayMonsterObjectPopup(m_currentMonsterCard.Data.assetname, m_currentMonsterCard.Data.texture);
	}

	public void OnClickInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_description"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_monstercardinventorydescription"));
	}

	public void OnClickCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		Close();
	}
	
	public void OnClickMonsterCardEquipmentInformationButton()
	{
		// The info view is fetched and given the equipped item before it is opened, so it opens
		// showing that item.
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kEquipInfo) as UIEquipmentInformationView).SetEquipmentInfo(m_currentMonsterCard.Equipment);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kEquipInfo, 0, true);
	}

	public void OnClickInventoryEquipmentInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kEquipInfo) as UIEquipmentInformationView).SetEquipmentInfo(m_currentEquipment);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kEquipInfo, 0, true);
	}

	/// <summary>
	/// With no selection, only a navigation sound and a hint message play. With a selection, a card
	/// that already has equipment first shows a confirmation popup and sends the request only when
	/// button index 1 is clicked. A card with no equipment sends the request at once.
	/// </summary>
	public void OnClickEquipEquipmentButton()
	{
		if (null != m_currentEquipment)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

			if (null != m_currentMonsterCard.Equipment)
			{
				PopupViewDelegate viewDelegate = new PopupViewDelegate();

				viewDelegate.ButtonClicked += (int buttonIndex) =>
				{
					if (1 == buttonIndex)
					{
						TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ReqeustEquipEquipment(m_currentMonsterCard, m_currentEquipment, (string error) =>
						{
							// The callback rebuilds the card view and resets the inventory, so the
							// newly equipped item and the changed inventory are shown with nothing
							// selected.
							Refresh();
							ResetInventoryView();
						});
					}						
				};

				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_destroyedbeforeequipmentpopup"), true, viewDelegate);
			}
			else
			{
				TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ReqeustEquipEquipment(m_currentMonsterCard, m_currentEquipment, (string error) =>
				{
					Refresh();
					ResetInventoryView();
				});
			}
		}
		else
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_descriptionselectinventoryequipmentfirst2"));
		}
	}
}
