/*
 * Shows the card-book detail page for one monster card at a chosen grade, always presented at that
 * grade's maximum level. SetMonsterCard is the entry point. It stores the card and grade, then
 * fills the title, portrait, symbol, grade badge, a full experience bar, three stats, the leader,
 * passive and active skill panels, the arrow buttons and the reward area, in that order. The arrow
 * handlers move the stored grade up or down by one and rerun SetMonsterCard, so the stored card
 * and grade are the state every helper reads. The reward area shows either a first-collect reward
 * or per-grade level rewards passed to up to three slot views.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using WelriMex.Logic;

using PelbeLor.Library;


public class UIMonsterCardBookDetailView : MonoBehaviour {
	
    /// <summary>
    /// Each Text here that has a Shadow partner is given the same string as that partner, so both
    /// copies always show identical text.
    /// </summary>
    [SerializeField]
    private Text m_textTitle;
    [SerializeField]
    private Text m_textTitleShadow;

    /// <summary>
    /// Stays null until the first SetMonsterCard call, so the arrow, portrait and reward handlers
    /// assume that call has already been made.
    /// </summary>
    private MonsterCardData m_currentMonsterCardData;
	private int m_currentGrade;

    [SerializeField]
	private GameObject m_leftArrowButton;
    [SerializeField]
    private Button m_buttonLeft;
    [SerializeField]
    private Image m_imageLeftArrowButton;

    [SerializeField]
	private GameObject m_rightArrowButton;
    [SerializeField]
    private Button m_buttonRight;
    [SerializeField]
    private Image m_imageRightArrowButton;

    [SerializeField]
    private Sprite m_spriteEnableRightArrow;
    [SerializeField]
    private Sprite m_spriteDisableRightArrow;

    [SerializeField]
    private Image m_imageMonsterCardPortrait;

	[SerializeField]
	private Image m_imageSymbolMark;
	/// <summary>
	/// Indexed by symbol - 1, so symbol values start at 1: symbol 1 uses element 0.
	/// </summary>
	[SerializeField]
    private List<Sprite> m_spriteListSymbol;

	[SerializeField]
	private Image m_imageCurrentGrade;
	/// <summary>
	/// Indexed by grade - 1, so grade 3 uses element 2.
	/// </summary>
	[SerializeField]
	private List<Sprite> m_spriteListGrade;

    [SerializeField]
	private Slider m_sliderExp;
    [SerializeField]
	private Text m_textCurrentExp;
    [SerializeField]
    private Text m_textCurrentExpShadow;

    /// <summary>
    /// SetMonsterCard writes element 0 for attack, 1 for defense and 2 for life, and the shadow
    /// list uses the same indices.
    /// </summary>
    [SerializeField]
	private List<Text> m_textListStatValue;
    [SerializeField]
	private List<Text> m_textListStatValueShadow;
    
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
	private Text m_textRewardTitle;

	[SerializeField]
	private GameObject m_objectGetReward;
	[SerializeField]
	private GameObject m_objectLevelReward;

	[SerializeField]
	private Text m_textGetRewardDia;
    [SerializeField]
    private Text m_textGetRewardDiaShadow;

	/// <summary>
	/// SetRewardInformation always touches indices 0 to 2, so the list needs at least three slots.
	/// </summary>
	[SerializeField]
	private List<UIMonsterCardBookDetailViewSlot> m_slotList;

    public MonsterCardData GetCurrentMonsterCardData()
    {
        return m_currentMonsterCardData;
    }

    public int GetCurrentGrade()
    {
        return m_currentGrade;
    }
    
    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public void OnClickLeftArrowButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        
        // This button only responds when setArrowButtons found a lower grade in gradeData above
        // base_grade, so the step stays on a defined grade.
        SetMonsterCard(m_currentMonsterCardData, m_currentGrade - 1);
        setArrowButtons();
    }

    public void OnClickRightArrowButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        SetMonsterCard(m_currentMonsterCardData, m_currentGrade + 1);
        setArrowButtons();
    }

    void setArrowButtons()
    {
        {
			// Enabled only when the current grade is above base_grade and the grade below has
			// data. For example, with base 2, current 3 and gradeData holding 2, the arrow is
			// enabled; at current 2 it is disabled. Turning off the Button component blocks
			// clicks, while the gray tint shows the state.
			bool isEnable = (m_currentMonsterCardData.base_grade < m_currentGrade)&&m_currentMonsterCardData.gradeData.ContainsKey(m_currentGrade - 1);
            m_imageLeftArrowButton.color = isEnable ? Color.white : Color.gray;
            m_buttonLeft.enabled = isEnable;
        }

        {
			// Mirror of the left check, bounded by max_grade and requiring data for the grade
			// above.
			bool isEnable = (m_currentMonsterCardData.max_grade > m_currentGrade)&&m_currentMonsterCardData.gradeData.ContainsKey(m_currentGrade + 1);
            m_imageRightArrowButton.color = isEnable ? Color.white : Color.gray;
            m_buttonRight.enabled = isEnable;
        }
    }

    public void SetMonsterCard(MonsterCardData monsterCardData, int grade)
    {
        m_currentMonsterCardData = monsterCardData;
        m_currentGrade = grade;

        // Every later step reads this grade's entry. The arrow checks keep button navigation on
        // grades present in gradeData.
        MonsterCardGradeData monsterCardGradeData = monsterCardData.gradeData[grade];

        // 몬스터 레벨과 이름, 고양력
        setMonsterLevelAndName(monsterCardGradeData.max_level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCardData.name), monsterCardData.gradeData[grade].cost);

        // 몬스터 포트레이트
        setMonsterCardPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCardData.portrait, monsterCardData.portraitassetname));

        // 속성
        setMonsterCardSymbol(monsterCardData.symbol);

        // 등급
        setMonsterCardGrade(grade, monsterCardData.max_grade);

        // 경험치(레벨이 최고 수치이므로 바로 max로 세팅)
        setMonsterCardExpForMaxLevel();

        // 스탯
        MonsterCardStatusData monsterCardStatusData = TMonoSingleton<LogicDataManager>.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[monsterCardData.gradeData[grade].max_level];
        // Stats come from the status-table row keyed by this grade's max_level. In that row's
        // value array, atk_table, def_table and life_table each select a column, and the result is
        // cast to int for display. For example, max_level 30 with atk_table 2 shows value[2] of
        // row 30.
        setMonsterCardStats(0, (int)monsterCardStatusData.value[(int)monsterCardData.gradeData[grade].atk_table]);
        setMonsterCardStats(1, (int)monsterCardStatusData.value[(int)monsterCardData.gradeData[grade].def_table]);
        setMonsterCardStats(2, (int)monsterCardStatusData.value[(int)monsterCardData.gradeData[grade].life_table]);

		// 리더 스킬
		setLeaderSkill(monsterCardData.gradeData[grade].leader_skill);

		// 패시브 스킬
		setPassiveSkill(monsterCardData.gradeData[grade].passive_skill);

		// 액티브 스킬
		setActiveSkill(monsterCardData.gradeData[grade].active_skill);

        // 버튼 설정
        setArrowButtons();

        // 보상
        SetRewardInformation();
    }

    void setMonsterLevelAndName(int level, string name, int cost)
    {
        // Uses rich-text color tags around the level and the cost. For example, level 30, cost 12
        // renders as "Lv.30 <name> (12)" with the level and cost colored.
        string text = string.Format("<color=#FFC002FF>Lv.{0}</color> {1} <color=#0083FFFF>({2})</color>", level, name, cost);
        m_textTitle.text = text;
        m_textTitleShadow.text = text;
    }

    void setMonsterCardPortrait(Sprite sprite)
    {
        m_imageMonsterCardPortrait.EnableSprite(sprite, false);
    }

	void setMonsterCardSymbol(int symbol)
	{
		m_imageSymbolMark.EnableSprite(m_spriteListSymbol[symbol - 1], true);
	}

	void setMonsterCardGrade(int grade, int maxGrade)
	{
		m_imageCurrentGrade.EnableSprite(m_spriteListGrade[grade - 1], true);
	}

    void setMonsterCardExpForMaxLevel()
    {
        // A value of 1.0 fills the bar when the slider keeps Unity's default 0 to 1 range. The
        // page always shows the grade's maximum level, so no real experience is read.
        m_sliderExp.value = 1.0f;
        m_textCurrentExp.text = "MAX";
        m_textCurrentExpShadow.text = "MAX";
    }

    void setMonsterCardStats(int index, int power)
    {
        m_textListStatValue[index].text = power.ToString();
        m_textListStatValueShadow[index].text = power.ToString();
    }

    struct FinalEquipmentData
    {
        public int statValue;
        public int maxLevel;
    }

    void setLeaderSkill(int skillId)
    {
		// An id of 0 and an id missing from the leader table are treated the same way: the panel
		// is cleared rather than the lookup being attempted.
		if(skillId == 0 || TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.ContainsKey(skillId) == false)
		{
			disableLeaderSkill();
			return;
		}

		m_objectLeaderSkillIcon.SetActive(true);
		m_objectLeaderSkillBorder.SetActive(true);
			
		SkillLeaderData skillLeaderData = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[skillId];
		// The icon is loaded from the "skillicon" asset bundle, using the name stored in the skill
		// data.
		m_imageLeaderSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skillLeaderData.icon), false);

        string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillName);
        m_textLeaderSkillName.text   = text;
        m_textLeaderSkillNameShadow.text = text;

        // The localized description is a format string, and the skill's value fills {0}.
        m_textLeaderSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillDesc), skillLeaderData.value);
    }

    void disableLeaderSkill()
    {
        m_objectLeaderSkillIcon.SetActive(false);
        m_objectLeaderSkillBorder.SetActive(false);
        m_imageLeaderSkillIcon.DisableSprite();

        // "static_nothing" is the localized key shown as the skill name whenever a panel has no
        // skill.
        string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
        m_textLeaderSkillName.text   = text; 
        m_textLeaderSkillNameShadow.text = text;

        m_textLeaderSkillDescription.text = string.Empty;
    }
    
    void setPassiveSkill(int skillId)
    {
		// Same zero-or-missing rule as the leader skill, checked against the passive table.
		if(skillId == 0 || TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict.ContainsKey(skillId) == false)
        {
            disablePassiveSkill();
			return;
        }

		m_objectPassiveSkillIcon.SetActive(true);
		m_objectPassiveSkillBorder.SetActive(true);
			
		SkillPassiveData skillPassiveData = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[skillId];
	    m_imagePassiveSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skillPassiveData.icon), false);

        string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillPassiveData.skillName);
	    m_textPassiveSkillName.text = text;
        m_textPassiveSkillNameShadow.text = text;
            
        // {0} receives value and {1} receives condition_value.
        m_textPassiveSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillPassiveData.skillDesc)
                                                               , skillPassiveData.value, skillPassiveData.condition_value);
    }

    void disablePassiveSkill()
    {
        m_objectPassiveSkillIcon.SetActive(false);
        m_objectPassiveSkillBorder.SetActive(false);
        m_imagePassiveSkillIcon.DisableSprite();

        string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
        m_textPassiveSkillName.text = text;
        m_textPassiveSkillNameShadow.text = text;

        m_textPassiveSkillDescription.text = string.Empty;
    }
    
    void setActiveSkill(int skillId)
    {
		// Same zero-or-missing rule, checked against the active table.
		if(skillId == 0 || TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict.ContainsKey(skillId) == false)
        {
            disableActiveSkill();
			return;
        }

		m_objectActiveSkillIcon.SetActive(true);
		m_objectActiveSkillBorder.SetActive(true);

		SkillActiveData skillActiveData = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId];
			
        // Active skills are shown at their highest defined level, and that level is the key used
        // below for the description and cooldown entries.
        int maxLevel = getActiveSkillMaxLevel(skillActiveData.levelData);
		m_imageActiveSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skillActiveData.icon), false);
			
        string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillActiveData.name);
        m_textActiveSkillName.text = text;
        m_textActiveSkillNameShadow.text = text;

        text = string.Format("Lv.{0}", maxLevel);
        m_textActiveSkillLevel.text = text;
        m_textActiveSkillLevelShadow.text = text;

        // Five format arguments are passed: {0} is value, {1} is duration and {3} is value2, while
        // {2} and {4} receive empty strings.
        m_textActiveSkillDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillActiveData.desc),
																skillActiveData.levelData[maxLevel].value, skillActiveData.levelData[maxLevel].duration, "", skillActiveData.levelData[maxLevel].value2, "");

        // The localized "message_cooltimeturn" format receives the cooldown of the highest level.
        text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cooltimeturn"), skillActiveData.levelData[maxLevel].cooldown);
        m_textActiveSkillCooltime.text = text;
        m_textActiveSkillCooltimeShadow.text = text;
            
    }

    void disableActiveSkill()
    {
        m_objectActiveSkillIcon.SetActive(false);
        m_objectActiveSkillBorder.SetActive(false);
        m_imageActiveSkillIcon.DisableSprite();

        string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
        m_textActiveSkillName.text = text;
        m_textActiveSkillNameShadow.text = text;

        // Unlike the other two panels, the active panel also clears its level and cooldown texts,
        // since setActiveSkill fills them.
        m_textActiveSkillLevel.text = string.Empty;
        m_textActiveSkillLevelShadow.text = string.Empty;

        m_textActiveSkillDescription.text = string.Empty;

        m_textActiveSkillCooltime.text = string.Empty;
        m_textActiveSkillCooltimeShadow.text = string.Empty;
    }

    /// <summary>
    /// Returns the largest key, so keys 1, 2 and 5 give 5. Because the search starts at 0, an empty
    /// dictionary returns 0.
    /// </summary>
    int getActiveSkillMaxLevel(Dictionary<int, SkillActiveLevelData> levelData)
    {
        int levelMax = 0;
        foreach( KeyValuePair<int, SkillActiveLevelData> pair in levelData)
        {
            if(levelMax < pair.Key)
                levelMax = pair.Key;
        }

        return levelMax;
    }

	public void OnClickPortrait()
	{
		// Opens the popup with the current card's assetname and texture, which requires
		// SetMonsterCard to have run first.
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayMonsterObjectPopup(m_currentMonsterCardData.assetname, m_currentMonsterCardData.texture);
	}

	public void SetRewardInformation()
	{
		// A card not yet in the user's collection shows the first-collect reward; a collected card
		// shows the per-grade level rewards instead.
		if(false == TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCollection((uint)m_currentMonsterCardData.monster_id))
		{
			m_textRewardTitle.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_monstergetreward");

			m_objectGetReward.SetActive(true);
			m_objectLevelReward.SetActive(false);	

			// The diamond amount is the global card_first_collect value, the same for every card.
			m_textGetRewardDia.text = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.card_first_collect.ToString();
            m_textGetRewardDiaShadow.text = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.card_first_collect.ToString();
		}
		else
		{
			m_textRewardTitle.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_monsterlevelreward");

			m_objectGetReward.SetActive(false);
			m_objectLevelReward.SetActive(true);

			// Counts grades from base to max inclusive, so base 2 and max 4 gives 3.
			int gradeCount = m_currentMonsterCardData.max_grade - m_currentMonsterCardData.base_grade + 1;
			// Exactly three slots are processed. Slot i represents grade base_grade + i and
			// receives the FindMonsterCollectionLevel result for that grade and this card's
			// monster_id. Slots at or past gradeCount are cleared. For example, base 3 and max 4
			// fills slots 0 and 1 with grades 3 and 4 and empties slot 2.
			for(int i = 0;i < 3;++i)
			{
				if(i < gradeCount)
				{
					m_slotList[i].SetLevelRewardSlot(i + m_currentMonsterCardData.base_grade, TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCollectionLevel((uint)(i + m_currentMonsterCardData.base_grade), (uint)m_currentMonsterCardData.monster_id));	
				}
				else
				{
					m_slotList[i].SetEmpty();
				}
			}
		}
	}
}
