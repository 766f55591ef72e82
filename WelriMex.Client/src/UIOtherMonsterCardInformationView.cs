/*
 * Shows a read-only view of one ClientMonsterCard: its title, portrait, symbol and grade icons,
 * cost, experience bar, three base stats, equipped item with its ability rows, and its leader,
 * passive and active skills. SetMonsterCard stores the card and writes every part into the
 * serialized UI fields. It reads static tables and localized strings from LogicDataManager and
 * skill icons from the asset bundle loader. Refresh repeats this for the stored card. Open and
 * Close only toggle the GameObject, and Close also sends the closed event. A portrait click opens
 * a model popup for the stored card.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DCClient;
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIOtherMonsterCardInformationView : UIBase
{
	#region Title

	[SerializeField]
	private Text m_textTitle;
	[SerializeField]
	private Text m_textTitleShadow;

	#endregion

	#region MonsterCardInformation

	/// <summary>
	/// The last card given to SetMonsterCard; Refresh, GetCurrentMonsterCard and OnClickPortrait
	/// all read it, so it must be set before they are used.
	/// </summary>
	private ClientMonsterCard m_currentMonsterCard;

	[SerializeField]
	private Image m_imageMonsterCardPortrait;
	[SerializeField]
	private Image m_imageSymbolMark;
	/// <summary>
	/// Indexed by symbol minus one, so symbol 1 uses element 0; a symbol of 0 or above the list
	/// count would be out of range.
	/// </summary>
	[SerializeField]
	private List<Sprite> m_spriteListSymbol;
	[SerializeField]
	private Image m_imageGradeIcon;
	/// <summary>
	/// Indexed by grade minus one and shared by the card grade and the equipment grade icons.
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
	/// Element 0 holds attack, 1 defence and 2 health, as written by setMonsterCardStats; each list
	/// needs at least three entries.
	/// </summary>
	[SerializeField]
	private List<Text> m_textListStatValue;
	[SerializeField]
	private List<Text> m_textListStatValueShadow;

	#endregion

	#region EquipmentInformation

	[SerializeField]
	private Text m_textEquipmentName;
	[SerializeField]
	private Text m_textEquipmentNameShadow;
	[SerializeField]
	private Image m_imageEquipmentIcon;
	[SerializeField]
	private Image m_imageEquipmentGradeIcon;
	[SerializeField]
	private List<UIMonsterCardEquipmentStat> m_stats;
	[SerializeField]
	private GameObject m_objectEquipmentUI;
	[SerializeField]
	private GameObject m_objectEmptyEquipmentUI;

	#endregion

	#region SkillInformation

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

	#endregion

	/// <summary>
	/// Only sets the flag; this method builds no UI.
	/// </summary>
	public override void Initialize ()
	{
		m_isInitialized = true;
	}

	public override void Dispose ()
	{}

	public override void Open ()
	{
		checkInitialize ();

		gameObject.SetActive (true);
	}

	public override void Close ()
	{
		gameObject.SetActive (false);
		SendClosedEvent ();
	}

	public override UIType GetUIType ()
	{
		return UIType.kOtherMonsterCardInformation;
	}

	public void Refresh()
	{
		SetMonsterCard (m_currentMonsterCard);
	}

	public ClientMonsterCard GetCurrentMonsterCard()
	{
		return m_currentMonsterCard;
	}

	/// <summary>
	/// Every section is rewritten on each call, and sections the card lacks are hidden or cleared,
	/// so nothing from a previously shown card remains. A missing skill is passed as id 0, which
	/// each skill setter treats as none; the active skill level is then 0 as well.
	/// </summary>
	public void SetMonsterCard(ClientMonsterCard monsterCard)
	{
		m_currentMonsterCard = monsterCard;

		setMonsterLevelAndName (monsterCard.Level, PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString (monsterCard.Data.name));
		setMonsterCardPortrait (CommonDCUILogic.GetMonsterCardPortrait (monsterCard.Data.portrait, monsterCard.Data.portraitassetname));
		setMonsterCardSymbol (monsterCard.Data.symbol);
		setMonsterCardGrade (monsterCard.Grade);
		setMonsterCardCost (monsterCard.CardCost);
		// At max level, a full bar is shown instead of dividing by the next-level requirement.
		if (monsterCard.IsMaxLevel ()) {
			setMonsterCardExpForMaxLevel ();
		} else {
			setMonsterCardExp (monsterCard.Exp, monsterCard.RequireExpForNextLevel);
		}
		setMonsterCardStats (monsterCard);

		if (monsterCard.Equipment != null) {
			setEquipmentView (monsterCard.Equipment);
		} else {
			setEmptyEquipment ();
		}

		setLeaderSkill (monsterCard.skillLeader == null ? 0 : monsterCard.skillLeader.GetSkillId());
		setPassiveSkill (monsterCard.skillPassive == null ? 0 : monsterCard.skillPassive.GetSkillId ());
		setActiveSkill (monsterCard.skillActive == null ? 0 : monsterCard.skillActive.GetSkillId (), monsterCard.skillActive == null ? 0 : monsterCard.skillActive.level);
	}

	private void setMonsterLevelAndName(int level, string name)
	{
		// A Unity rich-text color tag tints only the level part, e.g. level 12 shows "Lv.12" in
		// color, followed by the plain name.
		string combinedText = string.Format ("<color=#FFC002FF>Lv.{0}</color> {1}", level, name);

		m_textTitle.text = combinedText;
		m_textTitleShadow.text = combinedText;
	}

	private void setMonsterCardPortrait(Sprite sprite)
	{
		m_imageMonsterCardPortrait.EnableSprite (sprite, false);
	}

	private void setMonsterCardSymbol(int symbol)
	{
		m_imageSymbolMark.EnableSprite (m_spriteListSymbol[symbol - 1], true);
	}

	private void setMonsterCardGrade(int grade)
	{
		m_imageGradeIcon.EnableSprite (m_spriteListGrade[grade - 1], true);
	}

	private void setMonsterCardCost(int cost)
	{
		m_textCardCost.text = cost.ToString ();
		m_textCardCostShadow.text = cost.ToString ();
	}

	private void setMonsterCardExp(float currentExp, float requireExp)
	{
		// The fraction of the next level reached: e.g. 150 of 400 gives 0.375 on the slider and
		// "37%" as text, because the int cast truncates.
		float expPercent = currentExp / requireExp;
		string expPercentText = string.Format ("{0}%", (int)(expPercent * 100));

		m_sliderExp.value = expPercent;
		m_textCurrentExp.text = expPercentText;
		m_textCurrentExpShadow.text = expPercentText;
	}

	/// <summary>
	/// Passing 1 as the requirement shows the sum directly as a fraction; e.g. a slider at 0.25
	/// plus 0.5 gives "75%".
	/// </summary>
	private void addMonsterCardExpSliderValue(float value)
	{
		setMonsterCardExp (value + m_sliderExp.value, 1);
	}

	private void setMonsterCardExpForMaxLevel()
	{
		m_sliderExp.value = 1;
		m_textCurrentExp.text = "100%";
		m_textCurrentExpShadow.text = "100%";
	}

	private void setMonsterCardStats(ClientMonsterCard MonsterCard)
	{
		int statValue = (int)MonsterCard.OriAttack;
		m_textListStatValue [0].text = statValue.ToString ();
		m_textListStatValueShadow [0].text = statValue.ToString ();

		statValue = (int)MonsterCard.OriDefence;
		m_textListStatValue [1].text = statValue.ToString ();
		m_textListStatValueShadow [1].text = statValue.ToString ();

		statValue = (int)MonsterCard.OriHealth;
		m_textListStatValue [2].text = statValue.ToString ();
		m_textListStatValueShadow [2].text = statValue.ToString ();
	}

	private void setEmptyEquipment()
	{
		m_objectEquipmentUI.SetActive (false);
		m_objectEmptyEquipmentUI.SetActive (true);
	}

	/// <summary>
	/// Fills the name, icon, grade and ability rows first, then swaps the empty placeholder for the
	/// equipment panel.
	/// </summary>
	private void setEquipmentView(DCClient.Data.EquipmentItem equipment)
	{
		setEquipmentName (PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString (equipment.EquipmentData.name), equipment.Level);
		setEquipmentIcon (CommonDCUILogic.GetItemResourcePath (equipment.EquipmentData.resource));
		setEquipmentGrade (equipment.EquipmentData.grade);
		setEquipmentStat (equipment.AbilityInfos);

		m_objectEmptyEquipmentUI.SetActive (false);
		m_objectEquipmentUI.SetActive (true);
	}

	private void setEquipmentName(string name, int level)
	{
		string combinedName = string.Format ("Lv.{0} {1}", level, name);

		m_textEquipmentName.text = combinedName;
		m_textEquipmentNameShadow.text = combinedName;
	}

	private void setEquipmentIcon(Sprite spirte)
	{
		m_imageEquipmentIcon.EnableSprite (spirte, true, 0.7f);
	}

	private void setEquipmentGrade(int grade)
	{
		m_imageEquipmentGradeIcon.EnableSprite (m_spriteListGrade [grade - 1], true);
	}

	private void setEquipmentStat(List<EquipmentAbilityInfo> abilityInfos)
	{
		// The loop runs over the UI rows, not the abilities. A row is shown only when an ability
		// with a non-zero id sits at that index. E.g. 3 rows with abilities of ids 5 and 0 show
		// row 0 and hide rows 1 and 2.
		for (int count = 0; count < m_stats.Count; ++count) {
			if (count < abilityInfos.Count) {
				if (abilityInfos[count].abilityId != 0) {
					// The ability id must exist in the table. Its ability_type picks the label,
					// and its value_type is handed to the row together with the stat value, cast
					// to int.
					WelriMex.Logic.EquipAbilityData abilityData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict [(int)abilityInfos [count].abilityId];
					EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)abilityData.ability_type;

					m_stats [count].SetStatTypeString (CommonDCUILogic.GetStatString (abilityType));
					m_stats [count].SetStatValue (abilityData.value_type, (int)abilityInfos [count].stat);
					m_stats [count].gameObject.SetActive (true);
				} else {
					m_stats [count].gameObject.SetActive (false);
				}
			} else {
				m_stats[count].gameObject.SetActive (false);
			}
		}
	}

	private void setLeaderSkill(int skillId)
	{
		// Id 0 means no leader skill; any other id shows the icon and border and must be a key in
		// the leader skill table.
		if (skillId != 0) {
			m_objectLeaderSkillIcon.SetActive (true);
			m_objectLeaderSkillBorder.SetActive (true);

			var skillleaderData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict [skillId];
			m_imageLeaderSkillIcon.EnableSprite (TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset <Sprite>("skillicon", skillleaderData.icon), false);

			string title = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillleaderData.skillName);
			m_textLeaderSkillName.text = title;
			m_textLeaderSkillNameShadow.text = title;

			// The localized description is a format string, and the skill's value fills {0}.
			m_textLeaderSkillDescription.text = string.Format (PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillleaderData.skillDesc), skillleaderData.value);
		} else {
			disableLeaderSkill ();
		}
	}

	private void disableLeaderSkill()
	{
		m_objectLeaderSkillIcon.SetActive (false);
		m_objectLeaderSkillBorder.SetActive (false);

		m_imageLeaderSkillIcon.DisableSprite ();

		// The localized nothing label replaces the skill name, and the description is emptied.
		string notingText = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
		m_textLeaderSkillName.text = notingText;
		m_textLeaderSkillNameShadow.text = notingText;

		m_textLeaderSkillDescription.text = string.Empty;
	}

	private void setPassiveSkill(int skillId)
	{
		if (skillId != 0) {
			m_objectPassiveSkillIcon.SetActive (true);
			m_objectPassiveSkillBorder.SetActive (true);

			var skillPassiveData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict [skillId];
			m_imagePassiveSkillIcon.EnableSprite (TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset <Sprite>("skillicon", skillPassiveData.icon), false);

			string title = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillPassiveData.skillName);
			m_textPassiveSkillName.text = title;
			m_textPassiveSkillNameShadow.text = title;

			// The passive description fills {0} with value and {1} with condition_value.
			m_textPassiveSkillDescription.text = string.Format (PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillPassiveData.skillDesc), skillPassiveData.value, skillPassiveData.condition_value);
		} else {
			disablePassiveSkill ();
		}
	}

	private void disablePassiveSkill()
	{
		m_objectPassiveSkillIcon.SetActive (false);
		m_objectPassiveSkillBorder.SetActive (false);

		m_imagePassiveSkillIcon.DisableSprite ();

		string notingText = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
		m_textPassiveSkillName.text = notingText;
		m_textPassiveSkillNameShadow.text = notingText;

		m_textPassiveSkillDescription.text = string.Empty;
	}

	private void setActiveSkill(int skillId, int level)
	{
		// Like the leader and passive branches, this one reactivates the icon and border objects
		// that disableActiveSkill hides.
		if (skillId != 0) {
			m_objectActiveSkillIcon.SetActive (true);
			m_objectActiveSkillBorder.SetActive (true);

			// The active skill id must be a key in the table, and the level must be a key in its
			// levelData, or the lookups below throw.
			var skillactiveData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict [skillId];
			m_imageActiveSkillIcon.EnableSprite (TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset <Sprite>("skillicon", skillactiveData.icon), false);

			string title = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillactiveData.name);
			m_textActiveSkillName.text = title;
			m_textActiveSkillNameShadow.text = title;

			string levelText = string.Format ("Lv.{0}", level);
			m_textActiveSkillLevel.text = levelText;
			m_textActiveSkillLevelShadow.text = levelText;

			// The placeholders are filled in this order: {0} value, {1} duration, {2} empty, {3}
			// value2, {4} empty, all taken from this level's data.
			m_textActiveSkillDescription.text = string.Format (PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillactiveData.desc), skillactiveData.levelData[level].value, skillactiveData.levelData[level].duration, string.Empty, skillactiveData.levelData[level].value2, string.Empty);

			// The localized cooldown text fills {0} with this level's cooldown.
			string cooltimeText = string.Format (PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cooltimeturn"), skillactiveData.levelData [level].cooldown);
			m_textActiveSkillCooltime.text = cooltimeText;
			m_textActiveSkillCooltimeShadow.text = cooltimeText;
		} else {
			disableActiveSkill ();
		}
	}

	/// <summary>
	/// Returns the largest key in levelData, or 0 when it is empty or has no positive key; e.g.
	/// keys 1, 2 and 5 give 5.
	/// </summary>
	private int getActiveSkillMaxLevel(Dictionary<int, SkillActiveLevelData> levelData)
	{
		int maxLevel = 0;
		foreach (var data in levelData) {
			if (maxLevel < data.Key) {
				maxLevel = data.Key;
			}
		}

		return maxLevel;
	}

	/// <summary>
	/// Hides the icon and border and clears the level, description and cooldown texts, so only the
	/// nothing label remains for a card with no active skill.
	/// </summary>
	private void disableActiveSkill()
	{
		m_objectActiveSkillIcon.SetActive (false);
		m_objectActiveSkillBorder.SetActive (false);

		m_imageActiveSkillIcon.DisableSprite ();

		string notingText = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
		m_textActiveSkillName.text = notingText;
		m_textActiveSkillNameShadow.text = notingText;

		m_textActiveSkillLevel.text = string.Empty;
		m_textActiveSkillLevelShadow.text = string.Empty;

		m_textActiveSkillDescription.text = string.Empty;

		m_textActiveSkillCooltime.text = string.Empty;
		m_textActiveSkillCooltimeShadow.text = string.Empty;
	}

	public void OnClickPortrait()
	{
		// Passes the stored card's asset name and texture to the popup, so SetMonsterCard must
		// have run first.
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayMonsterObjectPopup (m_currentMonsterCard.Data.assetname, m_currentMonsterCard.Data.texture);
	}

	public void OnClickCloseButton()
	{
		// Plays the small button sound, then closes, which also sends the closed event.
		TMonoSingleton<SoundManager>.Instance.PlaySFX (DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		Close ();
	}
}
