/*
 * Drives the monster card detail screen. SetMonsterCard reads one ClientMonsterCard and lookup
 * tables from LogicDataManager, then writes every label, icon, stat and button sprite. The click
 * handlers check the same conditions again before they open the grow-up, grade-up, synthesis,
 * equipment or active-skill screens through UIManager. The card is held in m_currentMonsterCard,
 * so it must be stored before Display, Refresh or any handler runs. UserManager calls report back
 * through callbacks that redraw with SetMonsterCard on success, and m_currentScreenType tracks
 * whether the main view or one of its two active-skill sub-views is shown.
 */
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every text has a shadow twin that receives the same string, so a change to any label must be
/// written to both fields.
/// </summary>
public class UIMonsterCardDetailInformationView : UIBase
{
	/// <summary>
	/// Screens selected through ChangeScreen. The main view stays active underneath, and the two
	/// active-skill sub-views are toggled so that at most one of them is visible.
	/// </summary>
	public enum ScreenType
	{
		Main,
		ActiveSkillGrowup,
		ActiveSkillInformation,
		Count
	}

	/// <summary>
	/// When false, SetMonsterCard leaves the card cost untouched. The lock, unlock, card growup,
	/// card gradeup and active-skill growup buttons are then hidden instead of restyled.
	/// </summary>
	[SerializeField]
	private bool isMine = true;

	[SerializeField]
	private Text m_textTitle;

	[SerializeField]
	private Text m_textTitleShadow;

	[SerializeField]
	private Animator m_expEffect;

	[SerializeField]
	private Animator m_portraitEffect;

	[SerializeField]
	private Animator m_equipmentLevelUpEffect;

	[SerializeField]
	private Animator m_equipmentGradeUpEffect;

	/// <summary>
	/// Card being shown, set by SetCurrentMonsterCard or SetMonsterCard. Refresh and the handlers
	/// that read its data dereference it directly, and only RefershMaterial checks it for null.
	/// </summary>
	private ClientMonsterCard m_currentMonsterCard;

	[SerializeField]
	private Image m_imageMonsterCardPortrait;

	[SerializeField]
	private Image m_imageSymbolMark;

	/// <summary>
	/// Indexed by symbol minus one, so the list order must match the 1-based symbol values in the
	/// card data.
	/// </summary>
	[SerializeField]
	private List<Sprite> m_spriteListSymbol;

	[SerializeField]
	private Image m_imageGradeIcon;

	/// <summary>
	/// Shared by the card grade icon and the equipment grade icon, and both index it by grade minus
	/// one.
	/// </summary>
	[SerializeField]
	private List<Sprite> m_spriteListGrade;

	[SerializeField]
	private Text m_textCardCost;

	[SerializeField]
	private Text m_textCardCostShadow;

	[SerializeField]
	private Slider m_sliderExp;

	[SerializeField]
	private Text m_textCurrentExp;

	[SerializeField]
	private Text m_textCurrentExpShadow;

	/// <summary>
	/// Slots 0, 1 and 2 hold attack, defence and health in that order, and the shadow list follows
	/// the same order.
	/// </summary>
	[SerializeField]
	private List<Text> m_textListStatValue;

	[SerializeField]
	private List<Text> m_textListStatValueShadow;

	[SerializeField]
	private GameObject m_objectLockButton;

	[SerializeField]
	private GameObject m_objectUnlockButton;

	[SerializeField]
	private Text m_textEquipmentName;

	[SerializeField]
	private Text m_textEquipmentNameShadow;

	[SerializeField]
	private Image m_imageEquipmentIcon;

	[SerializeField]
	private Image m_imageEquipmentGradeIcon;

	/// <summary>
	/// One slot per equipment ability, matched to AbilityInfos by index. Slots with no matching
	/// ability are hidden.
	/// </summary>
	[SerializeField]
	private List<UIMonsterCardEquipmentStat> m_stats;

	[SerializeField]
	private Image m_imageLeaderSkillIcon;

	[SerializeField]
	private GameObject m_objectLeaderSkillIcon;

	[SerializeField]
	private GameObject m_objectLeaderSkillBorder;

	[SerializeField]
	private Text m_textLeaderSkillName;

	[SerializeField]
	private Text m_textLeaderSkillNameShadow;

	[SerializeField]
	private Text m_textLeaderSkillDescription;

	[SerializeField]
	private Image m_imagePassiveSkillIcon;

	[SerializeField]
	private GameObject m_objectPassiveSkillIcon;

	[SerializeField]
	private GameObject m_objectPassiveSkillBorder;

	[SerializeField]
	private Text m_textPassiveSkillName;

	[SerializeField]
	private Text m_textPassiveSkillNameShadow;

	[SerializeField]
	private Text m_textPassiveSkillDescription;

	[SerializeField]
	private Image m_imageActiveSkillIcon;

	[SerializeField]
	private GameObject m_objectActiveSkillIcon;

	[SerializeField]
	private GameObject m_objectActiveSkillBorder;

	[SerializeField]
	private Text m_textActiveSkillName;

	[SerializeField]
	private Text m_textActiveSkillNameShadow;

	[SerializeField]
	private Text m_textActiveSkillDescription;

	[SerializeField]
	private Text m_textActiveSkillLevel;

	[SerializeField]
	private Text m_textActiveSkillLevelShadow;

	[SerializeField]
	private Text m_textActiveSkillCooltime;

	[SerializeField]
	private Text m_textActiveSkillCooltimeShadow;

	[SerializeField]
	private Image m_imageMonsterCardGrowupButton;

	[SerializeField]
	private Image m_imageMonsterCardGradeupButton;

	[SerializeField]
	private Image m_imageMonsterCardSyntesisButton;

	[SerializeField]
	private Image m_imageEquipmentChangeButton;

	[SerializeField]
	private Image m_imageEquipmentGrowupButton;

	[SerializeField]
	private Image m_imageEquipmentGradeupButton;

	[SerializeField]
	private Image m_imageActiveSkillGrowupButton;

	/// <summary>
	/// The three button sprites are shared by every button. IsActiveSkillGrowupButtonEnabled
	/// compares sprites, so the growup button's enabled state is read back from the sprite it
	/// carries.
	/// </summary>
	[SerializeField]
	private Sprite m_spriteEnableGrowupButton;

	[SerializeField]
	private Sprite m_spriteEnableGradeupButton;

	[SerializeField]
	private Sprite m_spriteDisableButton;

	[SerializeField]
	private GameObject m_objectEquipmentEmpty;

	/// <summary>
	/// Starts as Main and is written only by ChangeScreen.
	/// </summary>
	private ScreenType m_currentScreenType;

	[SerializeField]
	private UIMonsterCardActiveSkillInformationView m_activeSkillInformationView;

	[SerializeField]
	private UIMonsterCardActiveSkillGrowupView m_activeSkillGrowupView;

	/// <summary>
	/// Overlay shown after a successful active-skill level-up. While it is active, back closes it
	/// before any screen change happens.
	/// </summary>
	[SerializeField]
	private GameObject m_objectResultView;

	[SerializeField]
	private Animator m_effectLevelUp;

	[SerializeField]
	private Image m_imageResultViewIcon;

	[SerializeField]
	private Text m_textResultViewName;

	[SerializeField]
	private Text m_textResultViewNameShadow;

	[SerializeField]
	private Text m_textResultViewCooltime;

	[SerializeField]
	private Text m_textResultViewCooltimeShadow;

	[SerializeField]
	private Text m_textResultViewDescription;

	public override void Initialize()
	{
		base.m_isInitialized = true;
		// The handler is removed in Dispose. Using -= with a new delegate works because delegates
		// with the same target and method compare equal.
		UIManager.materialRefresh += new Action(RefershMaterial);
	}

	public override void Open()
	{
		checkInitialize();
	}

	public override void Dispose()
	{
		UIManager.materialRefresh -= new Action(RefershMaterial);
	}

	public override void Close()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		base.gameObject.SetActive(false);
		SendClosedEvent();
	}

	public override void Display(int type = 0)
	{
		// Effects are turned off first, so animator objects left active by an earlier grow-up or
		// level-up are hidden.
		ResetEffects();
		base.Display(type);
		// Refresh redraws from m_currentMonsterCard, so a card must be stored, for example with
		// SetCurrentMonsterCard, before this Display is called.
		Refresh();
	}

	public override UIType GetUIType()
	{
		return UIType.kMonsterCardDetail;
	}

	/// <summary>
	/// Only toggles the object. Unlike Display(int), it neither calls the base display nor redraws,
	/// so ChangeScreen can switch screens without rebuilding the content.
	/// </summary>
	public void Display(bool display)
	{
		if (display)
		{
			ResetEffects();
		}
		base.gameObject.SetActive(display);
	}

	public override bool OnBackPressed()
	{
		// On a sub-screen, back is consumed in up to two steps. It first closes the result overlay
		// if that is shown, and a later press returns to Main. Only on Main does the base class
		// handle back.
		if (m_currentScreenType != ScreenType.Main)
		{
			if (m_objectResultView.activeSelf)
			{
				OnClickResultViewCloseButton();
			}
			else
			{
				ChangeScreen(ScreenType.Main);
			}
			return true;
		}
		return base.OnBackPressed();
	}

	public void Refresh()
	{
		SetMonsterCard(m_currentMonsterCard);
	}

	public void ResetEffects()
	{
		m_expEffect.gameObject.SetActive(false);
		m_portraitEffect.gameObject.SetActive(false);
		m_equipmentLevelUpEffect.gameObject.SetActive(false);
		m_equipmentGradeUpEffect.gameObject.SetActive(false);
		m_effectLevelUp.gameObject.SetActive(false);
	}

	public void PlayEquipmentLevelUpEffect()
	{
		m_equipmentLevelUpEffect.gameObject.SetActive(true);
		m_equipmentLevelUpEffect.Play("UI_LevelEffect", 0, 0f);
	}

	public void PlayEquipmentGradeUpEffect()
	{
		m_equipmentGradeUpEffect.gameObject.SetActive(true);
		m_equipmentGradeUpEffect.Play("UI_EvolveEffect", 0, 0f);
	}

	public void PlayActiveSkillLevelUpEffect()
	{
		m_effectLevelUp.gameObject.SetActive(true);
		m_effectLevelUp.Play("UI_LevelEffect", 0, 0f);
	}

	public ClientMonsterCard GetCurrentMonsterCard()
	{
		return m_currentMonsterCard;
	}

	public void SetCurrentMonsterCard(ClientMonsterCard monsterCard)
	{
		m_currentMonsterCard = monsterCard;
	}

	public void SetMonsterCard(ClientMonsterCard monsterCard)
	{
		m_currentMonsterCard = monsterCard;
		setMonsterLevelAndName(monsterCard.Level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name));
		setMonsterCardPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCard.Data.portrait, monsterCard.Data.portraitassetname));
		setMonsterCardSymbol(monsterCard.Data.symbol);
		setMonsterCardGrade(monsterCard.Grade);
		if (isMine)
		{
			setMonsterCardCost(monsterCard.CardCost);
		}
		// Button sprites mirror the checks the click handlers repeat. Growup needs a level below
		// max. Grade-up needs max level, a grade below the card's max_grade and a non-PvP deck.
		enableMonsterCardGrowupButton(!monsterCard.IsMaxLevel());
		enableMonsterCardGradeupButton(monsterCard.IsMaxLevel() && monsterCard.Grade < monsterCard.Data.max_grade && !isPvPDeck());
		List<ClientMonsterCard> monsterCardsInAllDecks = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardsInAllDecks();
		string text = string.Empty;
		Color message_disable_guideline_color = default(Color);
		// Synthesis needs max level, a grade no higher than the global synthesis limit, a card
		// that IsDisableMaterialCard does not reject against the cards in all decks, and a non-PvP
		// deck. The message and colour it returns are not used here.
		enableMonsterCardSyntesisButton(monsterCard.IsMaxLevel() && monsterCard.Grade <= TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.monster_card_synthesis_grade_max && !CommonDCUILogic.IsDisableMaterialCard(monsterCardsInAllDecks, monsterCard, out text, out message_disable_guideline_color) && !isPvPDeck());
		enableEquipmentButton(null != monsterCard.Equipment);
		// Without equipment the growup sprite is set to disabled, although enableEquipmentButton
		// has just hidden that button.
		enableEquipmentGrowupButton((monsterCard.Equipment == null) ? false : (!monsterCard.Equipment.IsMaxLevel()));
		// At max level the bar is pinned full instead of dividing by a next-level requirement.
		if (monsterCard.IsMaxLevel())
		{
			setMonsterCardExpForMaxLevel();
		}
		else
		{
			setMonsterCardExp(monsterCard.Exp, monsterCard.RequireExpForNextLevel);
		}
		setMonsterCardStats(monsterCard);
		if (monsterCard.Equipment == null)
		{
			setEquipmentViewEmpty();
		}
		else
		{
			setEquipmentView(monsterCard.Equipment);
		}
		// In each skill setter, an id of 0 selects the empty display that shows the localized
		// nothing text.
		setLeaderSkill((monsterCard.skillLeader != null) ? monsterCard.skillLeader.GetSkillId() : 0);
		setPassiveSkill((monsterCard.skillPassive != null) ? monsterCard.skillPassive.GetSkillId() : 0);
		// Like the leader and passive skills, a card without an active skill passes 0.
		setActiveSkill((monsterCard.skillActive != null) ? monsterCard.skillActive.GetSkillId() : 0, (monsterCard.skillActive != null) ? monsterCard.skillActive.level : 0);
		setLockAndUnlockButton(monsterCard.IsLocked);
	}

	private bool isPvPDeck()
	{
		// Reads the deck selection held statically on UserMonsterCardBag. The result therefore
		// depends on the currently selected deck, not on the card being shown.
		MonsterCardDeckType currentSelectedDeckNumber = (MonsterCardDeckType)UserMonsterCardBag.m_currentSelectedDeckNumber;
		return currentSelectedDeckNumber == MonsterCardDeckType.kPVPAttack || currentSelectedDeckNumber == MonsterCardDeckType.kPVPDefence;
	}

	private void setMonsterLevelAndName(int level, string name)
	{
		string text = $"<color=#FFC002FF>Lv.{level}</color> {name}";
		m_textTitle.text = text;
		m_textTitleShadow.text = text;
	}

	private void setMonsterCardPortrait(Sprite sprite)
	{
		m_imageMonsterCardPortrait.EnableSprite(sprite);
	}

	private void setMonsterCardSymbol(int symbol)
	{
		// symbol is 1-based, so symbol 1 uses the first sprite. A value of 0, or one past the list
		// count, makes the List indexer throw.
		m_imageSymbolMark.EnableSprite(m_spriteListSymbol[symbol - 1], true);
	}

	private void setMonsterCardGrade(int grade)
	{
		// Same 1-based rule as the symbol: grade 1 picks the first grade sprite.
		m_imageGradeIcon.EnableSprite(m_spriteListGrade[grade - 1], true);
	}

	private void setMonsterCardCost(int cost)
	{
		m_textCardCost.text = cost.ToString();
		m_textCardCostShadow.text = cost.ToString();
	}

	private void setMonsterCardExp(float currentExp, float requireExp)
	{
		// Example: 300 of 1200 exp gives a rate of 0.25, so the slider shows 0.25 and the text
		// 25%. The int cast truncates, so a rate of 0.999 shows 99%.
		float expRate = currentExp / requireExp;
		m_sliderExp.value = expRate;
		string text = $"{(int)(expRate * 100f)}%";
		m_textCurrentExp.text = text;
		m_textCurrentExpShadow.text = text;
	}

	private void addMonsterCardExpSliderValue(float value)
	{
		// Passing 1 as the requirement makes the sum itself the rate, so the slider advances by
		// value in slider units.
		setMonsterCardExp(value + m_sliderExp.value, 1f);
	}

	private void setMonsterCardExpForMaxLevel()
	{
		m_sliderExp.value = 1f;
		m_textCurrentExp.text = "100%";
		m_textCurrentExpShadow.text = "100%";
	}

	private void setMonsterCardStats(ClientMonsterCard MonsterCard)
	{
		// The Ori values are cast to int, which truncates, so 152.9 shows as 152.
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

	private void setLockAndUnlockButton(bool isLocked)
	{
		if (isMine)
		{
			// The lock button is offered while the card is unlocked and the unlock button while it
			// is locked, so for your own cards exactly one of them shows.
			m_objectLockButton.SetActive(!isLocked);
			m_objectUnlockButton.SetActive(isLocked);
		}
		else
		{
			m_objectLockButton.SetActive(false);
			m_objectUnlockButton.SetActive(false);
		}
	}

	private void setEquipmentViewEmpty()
	{
		m_textEquipmentName.text = string.Empty;
		m_textEquipmentNameShadow.text = string.Empty;
		m_imageEquipmentIcon.EnableSprite(null);
		m_imageEquipmentGradeIcon.EnableSprite(null);
		// Every stat slot is hidden because there are no abilities to list.
		for (int i = 0; i < m_stats.Count; i++)
		{
			m_stats[i].gameObject.SetActive(false);
		}
	}

	private void setEquipmentView(EquipmentItem equipment)
	{
		setEquipmentName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(equipment.EquipmentData.name), equipment.Level);
		setEquipmentIcon(CommonDCUILogic.GetItemResourcePath(equipment.EquipmentData.resource));
		setEquipmentGrade(equipment.EquipmentData.grade);
		setEquipmentStat(equipment.AbilityInfos);
	}

	private void setEquipmentName(string name, int level)
	{
		string text = $"Lv.{level} {name}";
		m_textEquipmentName.text = text;
		m_textEquipmentNameShadow.text = text;
	}

	private void setEquipmentIcon(Sprite sprite)
	{
		m_imageEquipmentIcon.EnableSprite(sprite, true, 0.7f);
	}

	private void setEquipmentGrade(int grade)
	{
		m_imageEquipmentGradeIcon.EnableSprite(m_spriteListGrade[grade - 1], true);
	}

	private void setEquipmentStat(List<EquipmentAbilityInfo> abilityInfos)
	{
		for (int i = 0; i < m_stats.Count; i++)
		{
			// A slot shows only when an ability exists at the same index with a non-zero id. For
			// example, three slots and two abilities leave slot 2 hidden.
			if (i < abilityInfos.Count && abilityInfos[i].abilityId != 0)
			{
				// The Dictionary indexer throws KeyNotFoundException if the ability id is missing
				// from the table.
				EquipAbilityData equipAbilityData = TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)abilityInfos[i].abilityId];
				EquipmentItem.AbilityType ability_type = (EquipmentItem.AbilityType)equipAbilityData.ability_type;
				m_stats[i].SetStatTypeString(CommonDCUILogic.GetStatString(ability_type));
				m_stats[i].SetStatValue(equipAbilityData.value_type, (int)abilityInfos[i].stat);
				m_stats[i].gameObject.SetActive(true);
			}
			else
			{
				m_stats[i].gameObject.SetActive(false);
			}
		}
	}

	private void setLeaderSkill(int skillId)
	{
		if (skillId != 0)
		{
			m_objectLeaderSkillIcon.SetActive(true);
			m_objectLeaderSkillBorder.SetActive(true);
			SkillLeaderData skillLeaderData = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skillId];
			m_imageLeaderSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skillLeaderData.icon));
			string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillName);
			m_textLeaderSkillName.text = text;
			m_textLeaderSkillNameShadow.text = text;
			// The localized description is a format string, and the skill's value fills {0}.
			m_textLeaderSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillDesc), skillLeaderData.value);
		}
		else
		{
			disableLeaderSkill();
		}
	}

	private void disableLeaderSkill()
	{
		m_objectLeaderSkillIcon.SetActive(false);
		m_objectLeaderSkillBorder.SetActive(false);
		m_imageLeaderSkillIcon.DisableSprite();
		string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
		m_textLeaderSkillName.text = text;
		m_textLeaderSkillNameShadow.text = text;
		m_textLeaderSkillDescription.text = string.Empty;
	}

	private void setPassiveSkill(int skillId)
	{
		if (skillId != 0)
		{
			m_objectPassiveSkillIcon.SetActive(true);
			m_objectPassiveSkillBorder.SetActive(true);
			SkillPassiveData skillPassiveData = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[skillId];
			m_imagePassiveSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skillPassiveData.icon));
			string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillPassiveData.skillName);
			m_textPassiveSkillName.text = text;
			m_textPassiveSkillNameShadow.text = text;
			// value fills {0} and condition_value fills {1} in the localized description.
			m_textPassiveSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillPassiveData.skillDesc), skillPassiveData.value, skillPassiveData.condition_value);
		}
		else
		{
			disablePassiveSkill();
		}
	}

	private void disablePassiveSkill()
	{
		m_objectPassiveSkillIcon.SetActive(false);
		m_objectPassiveSkillBorder.SetActive(false);
		m_imagePassiveSkillIcon.DisableSprite();
		string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
		m_textPassiveSkillName.text = text;
		m_textPassiveSkillNameShadow.text = text;
		m_textPassiveSkillDescription.text = string.Empty;
	}

	private void setActiveSkill(int skillId, int level)
	{
		if (skillId != 0)
		{
			m_objectActiveSkillIcon.SetActive(true);
			m_objectActiveSkillBorder.SetActive(true);
			SkillActiveData skillActiveData = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId];
			m_imageActiveSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skillActiveData.icon));
			string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillActiveData.name);
			m_textActiveSkillName.text = text;
			m_textActiveSkillNameShadow.text = text;
			string text2 = $"Lv.{level}";
			m_textActiveSkillLevel.text = text2;
			m_textActiveSkillLevelShadow.text = text2;
			// levelData is keyed by skill level, and the lookup throws if the card's level has no
			// entry. The description receives value, duration, an empty string, value2 and another
			// empty string as {0} to {4}.
			m_textActiveSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillActiveData.desc), skillActiveData.levelData[level].value, skillActiveData.levelData[level].duration, string.Empty, skillActiveData.levelData[level].value2, string.Empty);
			// The cooldown for the current level fills the localized cooltime message.
			string text3 = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cooltimeturn"), skillActiveData.levelData[level].cooldown);
			m_textActiveSkillCooltime.text = text3;
			m_textActiveSkillCooltimeShadow.text = text3;
			// Growup stays enabled while the level is below the highest key in levelData. With
			// keys 1 to 5, level 4 enables it and level 5 disables it.
			enableActiveSkillGrowupButton(level < getActiveSkillMaxLevel(skillActiveData.levelData));
		}
		else
		{
			disableActiveSkill();
		}
	}

	private int getActiveSkillMaxLevel(Dictionary<int, SkillActiveLevelData> levelData)
	{
		// Returns the largest key, so keys 1, 2 and 3 give 3. An empty dictionary gives 0.
		int maxLevel = 0;
		foreach (KeyValuePair<int, SkillActiveLevelData> item in levelData)
		{
			if (maxLevel < item.Key)
			{
				maxLevel = item.Key;
			}
		}
		return maxLevel;
	}

	private void disableActiveSkill()
	{
		m_objectActiveSkillIcon.SetActive(false);
		m_objectActiveSkillBorder.SetActive(false);
		m_imageActiveSkillIcon.DisableSprite();
		string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
		m_textActiveSkillName.text = text;
		m_textActiveSkillNameShadow.text = text;
		// Level and cooltime texts are cleared, since there is no skill level to describe.
		m_textActiveSkillLevel.text = string.Empty;
		m_textActiveSkillLevelShadow.text = string.Empty;
		m_textActiveSkillDescription.text = string.Empty;
		m_textActiveSkillCooltime.text = string.Empty;
		m_textActiveSkillCooltimeShadow.text = string.Empty;
	}

	private void enableMonsterCardGrowupButton(bool enable)
	{
		// For someone else's card the button is hidden rather than given the disabled sprite.
		if (!isMine)
		{
			m_imageMonsterCardGrowupButton.gameObject.SetActive(false);
			return;
		}
		m_imageMonsterCardGrowupButton.EnableSprite(enable ? m_spriteEnableGrowupButton : m_spriteDisableButton);
	}

	private void enableMonsterCardGradeupButton(bool enable)
	{
		if (!isMine)
		{
			m_imageMonsterCardGradeupButton.gameObject.SetActive(false);
			return;
		}
		m_imageMonsterCardGradeupButton.EnableSprite(enable ? m_spriteEnableGradeupButton : m_spriteDisableButton);
	}

	private void enableMonsterCardSyntesisButton(bool enable)
	{
		// Unlike the growup and grade-up buttons, this one is restyled even when isMine is false,
		// and it reuses the grade-up enabled sprite.
		m_imageMonsterCardSyntesisButton.EnableSprite(enable ? m_spriteEnableGradeupButton : m_spriteDisableButton);
	}

	private void enableEquipmentButton(bool enable)
	{
		// The equipment buttons and the empty placeholder are mutually exclusive.
		m_imageEquipmentGrowupButton.gameObject.SetActive(enable);
		m_imageEquipmentGradeupButton.gameObject.SetActive(enable);
		m_objectEquipmentEmpty.SetActive(!enable);
	}

	private void enableEquipmentGrowupButton(bool enable)
	{
		m_imageEquipmentGrowupButton.EnableSprite(enable ? m_spriteEnableGrowupButton : m_spriteDisableButton);
	}

	private void enableEquipmentGradeupButton(bool enable)
	{
		if (!isMine)
		{
			m_imageEquipmentGradeupButton.gameObject.SetActive(false);
			return;
		}
		m_imageEquipmentGradeupButton.EnableSprite(enable ? m_spriteEnableGradeupButton : m_spriteDisableButton);
	}

	private void enableActiveSkillGrowupButton(bool enable)
	{
		if (!isMine)
		{
			m_imageActiveSkillGrowupButton.gameObject.SetActive(false);
			return;
		}
		m_imageActiveSkillGrowupButton.EnableSprite(enable ? m_spriteEnableGrowupButton : m_spriteDisableButton);
	}

	public bool IsActiveSkillGrowupButtonEnabled()
	{
		// The enabled state is not stored separately. It is derived from the sprite last set by
		// enableActiveSkillGrowupButton.
		return m_imageActiveSkillGrowupButton.sprite == m_spriteEnableGrowupButton;
	}

	public void SetMonsterCardForGradeupAnimation(ClientMonsterCard monsterCard)
	{
		SetMonsterCard(monsterCard);
	}

	private IEnumerator gradeupAnimation(ClientMonsterCard resultMonsterCard)
	{
		yield return null;
	}

	public void SetMonsterCardForGrowupAnimation(ClientMonsterCard monsterCard, float addLevelValue)
	{
		// addLevelValue is the end point in level units, counted from the start of the current
		// level, as traced in growupAnimation.
		StartCoroutine(growupAnimation(monsterCard, addLevelValue));
	}

	private IEnumerator growupAnimation(ClientMonsterCard resultMonsterCard, float addLevelValue)
	{
		m_expEffect.gameObject.SetActive(true);
		m_expEffect.Play("UI_ExpEffect", 0, 0f);
		float adjustValue = 1f;
		// Total distance to travel. With the bar at 0.4 and addLevelValue 1.5, the bar moves 1.1:
		// 0.6 to fill the current level, then 0.5 into the next.
		float addLevelTotalValue = addLevelValue - m_sliderExp.value;
		do
		{
			// A full bar is wrapped on the frame after it fills. setMonsterCardExp(1, 1000) sets
			// the rate to 0.001, which shows as 0%, and the portrait level effect plays.
			if (m_sliderExp.value >= 1f)
			{
				setMonsterCardExp(1f, 1000f);
				m_portraitEffect.gameObject.SetActive(true);
				m_portraitEffect.Play("UI_LevelEffect", 0, 0f);
			}
			// The speed scales with addLevelValue, so larger gains do not take proportionally
			// longer. At 60 fps with addLevelValue 1.5, a step is about 0.1.
			adjustValue = Time.deltaTime * 4f * addLevelValue;
			float remainingSliderValue = 1f - m_sliderExp.value;
			// The step is clamped to the smaller of two amounts: the room left before the bar is
			// full, or the distance still owed. It therefore never passes 1 within a frame or
			// overshoots the final target.
			adjustValue = Mathf.Clamp(adjustValue, 0f, (!(remainingSliderValue < addLevelTotalValue)) ? addLevelTotalValue : remainingSliderValue);
			addLevelTotalValue -= adjustValue;
			addMonsterCardExpSliderValue(adjustValue);
			yield return null;
		}
		while (addLevelTotalValue + adjustValue > 0f);
		// Once the movement finishes, the real card values replace the animated bar.
		SetMonsterCard(resultMonsterCard);
		m_expEffect.gameObject.SetActive(false);
		// The portrait effect is left visible for 1.4 seconds and then hidden.
		yield return new WaitForSeconds(1.4f);
		m_portraitEffect.gameObject.SetActive(false);
		yield return null;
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

	public void ChangeScreen(ScreenType type)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));
		m_currentScreenType = type;
		// This comparison holds for every defined ScreenType, so the detail view stays active and
		// at most one sub-view is shown over it.
		Display(type >= ScreenType.Main);
		m_activeSkillGrowupView.Display(type == ScreenType.ActiveSkillGrowup);
		m_activeSkillInformationView.Display(type == ScreenType.ActiveSkillInformation);
	}

	/// <summary>
	/// Called through UIManager.materialRefresh. It updates the growup sub-view only when the skill
	/// has a next level. For example, at level 3 with keys 1 to 5 it passes the skill id and 3.
	/// </summary>
	public void RefershMaterial()
	{
		if (GetCurrentMonsterCard() != null && GetCurrentMonsterCard().skillActive != null)
		{
			SkillActiveData skillActiveData = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[GetCurrentMonsterCard().skillActive.m_skillId];
			if (skillActiveData.levelData.ContainsKey(GetCurrentMonsterCard().skillActive.level + 1))
			{
				m_activeSkillGrowupView.SetActiveSkill(GetCurrentMonsterCard().skillActive.GetSkillId(), GetCurrentMonsterCard().skillActive.level);
			}
		}
	}

	public void OnClickDetailInformationViewLockMonsterCardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		// On success the callback redraws the same card, so the lock and unlock buttons swap. On
		// error an alert shows the error text.
		TMonoSingleton<UserManager>.Instance.LockMonsterCard(GetCurrentMonsterCard(), isLock: true, delegate(string error)
		{
			if (string.IsNullOrEmpty(error))
			{
				SetMonsterCard(GetCurrentMonsterCard());
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup($"Lock monstercard failed...\n(Type: {error})");
			}
		});
	}

	public void OnClickDetailInformationViewUnlockMonsterCardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		TMonoSingleton<UserManager>.Instance.LockMonsterCard(GetCurrentMonsterCard(), isLock: false, delegate(string error)
		{
			if (string.IsNullOrEmpty(error))
			{
				SetMonsterCard(GetCurrentMonsterCard());
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup($"Unlock monstercard failed...\n(Type: {error})");
			}
		});
	}

	public void OnClickEquipEquipmentButton()
	{
		// The equip screen opens only if the inventory holds at least one equipment item.
		// Otherwise a message is queued.
		if (TMonoSingleton<UserManager>.Instance.ItemBag.InventoryEquipments.Count > 0)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
			// The target card is set and the inventory view reset before Open is called.
			UIMonsterCardEquipEquipment uIMonsterCardEquipEquipment = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kEquipEquipment) as UIMonsterCardEquipEquipment;
			uIMonsterCardEquipEquipment.SetMonsterCard(m_currentMonsterCard);
			uIMonsterCardEquipEquipment.ResetInventoryView();
			TMonoSingleton<UIManager>.Instance.Open(UIType.kEquipEquipment);
		}
		else
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_nothaveequipmenininventory"));
		}
	}

	public void OnClickDetailInformationViewEquipmentLevelupButton()
	{
		EquipmentItem equipment = GetCurrentMonsterCard().Equipment;
		if (equipment != null)
		{
			if (equipment.IsMaxLevel())
			{
				TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
				TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_equipmentismaxlevel"));
			}
			else
			{
				TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
				UIMonsterCardItemGrowupView uIMonsterCardItemGrowupView = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kEquipmentLevelUp) as UIMonsterCardItemGrowupView;
				uIMonsterCardItemGrowupView.SetEquipment(equipment);
				// After a level-up, the card's equipment is replaced with the copy found in the
				// item bag by EquipmentId, and Refresh then redraws from it.
				uIMonsterCardItemGrowupView.SetLevelUpEquipmentEvent(delegate
				{
					m_currentMonsterCard.UpdateEquipment(TMonoSingleton<UserManager>.Instance.ItemBag.FindEquipment(m_currentMonsterCard.Equipment.EquipmentId));
					Refresh();
				});
				TMonoSingleton<UIManager>.Instance.Open(UIType.kEquipmentLevelUp, 0, hidden: true);
			}
		}
	}

	public void OnClickEquipmentDetailInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		UIEquipmentInformationView equipmentInformationView = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kEquipInfo) as UIEquipmentInformationView;
		equipmentInformationView.SetEquipmentInfo(m_currentMonsterCard.Equipment);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kEquipInfo, 0, hidden: true);
	}

	public void OnClickDetailInformationViewActiveSkillButton()
	{
		// The gate uses the button's sprite, so it follows whatever SetMonsterCard last drew.
		if (IsActiveSkillGrowupButtonEnabled())
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
			ClientMonsterCard currentMonsterCard = GetCurrentMonsterCard();
			m_activeSkillGrowupView.SetActiveSkill(currentMonsterCard.skillActive.GetSkillId(), currentMonsterCard.skillActive.level);
			ChangeScreen(ScreenType.ActiveSkillGrowup);
		}
		else
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_activeskillmaxlevel"));
		}
	}

	public void OnClickDetailInformationViewSynthesisButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));
		ClientMonsterCard currentMonsterCard = GetCurrentMonsterCard();
		List<ClientMonsterCard> monsterCardsInAllDecks = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardsInAllDecks();
		// Checks run in the same order as the button conditions in SetMonsterCard. The first one
		// that fails shows its message and stops the handler.
		if (isPvPDeck())
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_pvpdeckupgradetooltip"));
			return;
		}
		if (!currentMonsterCard.IsMaxLevel())
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_requiremaxlevel"));
			return;
		}
		if (currentMonsterCard.Grade > TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.monster_card_synthesis_grade_max)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_overgradeforsynthesis"));
			return;
		}
		string text = string.Empty;
		if (CommonDCUILogic.IsDisableMaterialCard(monsterCardsInAllDecks, currentMonsterCard, out text, out Color _))
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_usedcardcannotsynthesis"));
			return;
		}
		// Open returns the view, which is cast and then given the target card.
		UIMonsterCardSynthesisSelectMaterialCardView uIMonsterCardSynthesisSelectMaterialCardView = TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardSynthesis, 0, hidden: false) as UIMonsterCardSynthesisSelectMaterialCardView;
		uIMonsterCardSynthesisSelectMaterialCardView.SetTargetMonsterCard(currentMonsterCard);
	}

	public void OnClickActiveInformationViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		ChangeScreen(ScreenType.Main);
	}

	public void OnClickDetailInformationViewActiveSkillInformationButton()
	{
		ClientMonsterCard currentMonsterCard = GetCurrentMonsterCard();
		// Requires the card to have an active skill, since skillActive is dereferenced directly.
		m_activeSkillInformationView.SetSkillInformation(currentMonsterCard.skillActive.GetSkillId(), currentMonsterCard.skillActive.level);
		ChangeScreen(ScreenType.ActiveSkillInformation);
	}

	public void OnClickActiveSkillRuleButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_description"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_skillinfodescription"));
	}

	public void OnClickActiveSkillGrowupViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		ChangeScreen(ScreenType.Main);
	}

	public void OnClickActiveSkillGrowupViewGrowupButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		ClientMonsterCard monsterCard = GetCurrentMonsterCard();
		SkillActiveData activeSkillData = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[monsterCard.skillActive.GetSkillId()];
		SkillActiveLevelData skillActiveLevelData = activeSkillData.levelData[monsterCard.skillActive.level];
		// The material check is computed up front, but gold is tested first. A player short on
		// both therefore sees only the gold alert.
		bool isEnoughMaterials = TMonoSingleton<UserManager>.Instance.ItemBag.IsEnoughMaterials(skillActiveLevelData.materialList, 1);
		bool isEnoughGold = TMonoSingleton<UserManager>.Instance.IsEnoughGold(skillActiveLevelData.level_up_gold);
		if (!isEnoughGold)
		{
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += delegate(int index)
			{
				// Button index 1 of the alert opens the currency shop and switches it to tab 3.
				if (index == 1)
				{
					UIShopCurrency uIShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					uIShopCurrency.OnTab(3);
				}
			};
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate);
		}
		else if (!isEnoughMaterials)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmaterials"));
		}
		else
		{
			// The callback runs when the request answers. monsterCard and activeSkillData are
			// captured from before the call.
			TMonoSingleton<UserManager>.Instance.GrowupMonsterCardActiveSkill(monsterCard, delegate(string error)
			{
				if (string.IsNullOrEmpty(error))
				{
					TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_weaponLevelUp));
					SetMonsterCard(monsterCard);
					// When levels are keyed 1 to N, a level equal to Count is the top level. In
					// that case the growup view is not refreshed for a next level.
					if (monsterCard.skillActive.level != activeSkillData.levelData.Count)
					{
						m_activeSkillGrowupView.SetActiveSkill(GetCurrentMonsterCard().skillActive.GetSkillId(), GetCurrentMonsterCard().skillActive.level);
					}
					// The result overlay is filled from m_currentMonsterCard, which SetMonsterCard
					// has just set to monsterCard.
					SetResultView();
					m_objectResultView.SetActive(true);
					PlayActiveSkillLevelUpEffect();
				}
			});
		}
	}

	public void OnClickDetailInformationViewMonsterCardGradeUpButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));
		ClientMonsterCard currentMonsterCard = GetCurrentMonsterCard();
		if (isPvPDeck())
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_pvpdeckupgradetooltip"));
		}
		else if (!currentMonsterCard.IsMaxLevel())
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_requiremaxlevel"));
		}
		else if (currentMonsterCard.Grade >= currentMonsterCard.Data.max_grade)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_navigation));
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_upgrademonstercardfailmaxgrade"));
		}
		else
		{
			UIMonsterCardSelectMaterialCardViewForGradeup uIMonsterCardSelectMaterialCardViewForGradeup = TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardGradeUp, 0, hidden: false) as UIMonsterCardSelectMaterialCardViewForGradeup;
			// The grade-up picker receives the target card before its material list is built.
			uIMonsterCardSelectMaterialCardViewForGradeup.SetTargetMonsterCard(GetCurrentMonsterCard());
			uIMonsterCardSelectMaterialCardViewForGradeup.SetMaterialCardList();
		}
	}

	public void OnClickDetailInformationViewMonsterCardGrowupButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		if (GetCurrentMonsterCard().IsMaxLevel())
		{
			// No growup screen opens at max level; only a message is queued.
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_maxlevel"));
		}
		else
		{
			UIMonsterCardSelectMaterialCardView uIMonsterCardSelectMaterialCardView = TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardGrowUp, 0, hidden: true) as UIMonsterCardSelectMaterialCardView;
			// The target card is set before Display resets the picker's view.
			uIMonsterCardSelectMaterialCardView.SetTargetMonsterCard(GetCurrentMonsterCard());
			uIMonsterCardSelectMaterialCardView.Display(display: true, resetView: true);
		}
	}

	public void SetResultView()
	{
		// Reads the level currently on the card, so calling it after the level-up shows the new
		// level's icon, cooldown and description.
		SkillActiveData skillActiveData = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_currentMonsterCard.skillActive.GetSkillId()];
		m_imageResultViewIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skillActiveData.icon));
		string text = $"<color=#FFC307FF>Lv.{m_currentMonsterCard.skillActive.level}</color> {TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillActiveData.name)}";
		m_textResultViewName.text = text;
		m_textResultViewNameShadow.text = text;
		string text2 = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cooltimeturn"), skillActiveData.levelData[m_currentMonsterCard.skillActive.level].cooldown);
		m_textResultViewCooltime.text = text2;
		m_textResultViewCooltimeShadow.text = text2;
		// Uses the same format arguments as setActiveSkill, with value, duration, empty, value2
		// and empty filling {0} to {4}.
		m_textResultViewDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillActiveData.desc), skillActiveData.levelData[m_currentMonsterCard.skillActive.level].value, skillActiveData.levelData[m_currentMonsterCard.skillActive.level].duration, string.Empty, skillActiveData.levelData[m_currentMonsterCard.skillActive.level].value2, string.Empty);
	}

	public void OnClickResultViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		SkillActiveData skillActiveData = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_currentMonsterCard.skillActive.GetSkillId()];
		m_effectLevelUp.gameObject.SetActive(false);
		m_objectResultView.SetActive(false);
		// At the top level, where the level equals the number of level entries, there is no
		// further growup, so closing the overlay also returns to Main.
		if (m_currentMonsterCard.skillActive.level == skillActiveData.levelData.Count)
		{
			ChangeScreen(ScreenType.Main);
		}
	}
}
