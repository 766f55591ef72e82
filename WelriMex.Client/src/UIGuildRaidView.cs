/*
 * Drives the guild raid screen. It fetches raid and member data through SocialManager, then
 * combines the server's GuildRaidInfo with static BattleGuildRaidData to fill the stage progress
 * bar, boss panel, energy counter, damage board and reward flags. m_currentLevel is a zero-based
 * chapter index, while GuildRaidInfo.chapter and the data dictionary keys are one-based, so most
 * lookups add or subtract one. Level buttons, left/right arrows and horizontal swipes all go
 * through OnClickLevelTypeButton into refresh, whose flag selects either live progress or a fully
 * cleared view of a chapter. Reward claims call the server, re-fetch raid data and refresh the
 * same way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// Implements the three drag interfaces so that a horizontal swipe across this panel switches
/// chapters like the arrow buttons.
/// </summary>
public class UIGuildRaidView : MonoBehaviour, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IEndDragHandler
{
	#region variables

	/// <summary>
	/// Every entry is reactivated at the start of each refresh.
	/// </summary>
	[SerializeField]
	private List<GameObject> m_disabledObjects;

	[SerializeField]
	private UnityEngine.UI.Text m_textStageName;

	[SerializeField]
	private UnityEngine.UI.Text m_textStageNameShadow;

	[SerializeField]
	private GameObject m_objectJoinButton;

	[SerializeField]
	private GameObject m_objectProgressBar;

	/// <summary>
	/// One-based stage number treated as the current stage. Only a live refresh sets it, and
	/// setBossInformation and isRewardAllEnable read it.
	/// </summary>
	private int m_currentStage;

	/// <summary>
	/// Static data of the chapter being displayed, looked up by one-based chapter key.
	/// </summary>
	private BattleGuildRaidData m_data;

	/// <summary>
	/// Pointer movement summed over one drag, from OnBeginDrag to OnEndDrag.
	/// </summary>
	private Vector2 m_swipeDelta;
	/// <summary>
	/// Minimum absolute horizontal drag distance, in pointer delta units, before a drag counts as a
	/// swipe.
	/// </summary>
	[SerializeField]
	private float m_swipeSensitivity = 120.0f;
	#region status
	[SerializeField]
	private UnityEngine.UI.Text m_textCurrentEnergy;

	[SerializeField]
	private UnityEngine.UI.Text m_textCurrentEnergyShadow;

	#endregion

	/// <summary>
	/// Its width is the span across which flag points and the arrow are placed proportionally.
	/// </summary>
	[Header("BossStageView")]
	[SerializeField]
	private RectTransform m_ractTrnasformFlagField;

	[SerializeField]
	private RectTransform m_rectTransformArrow;

	/// <summary>
	/// One point per stage gap. Points beyond the chapter's stage count are hidden.
	/// </summary>
	[SerializeField]
	private List<UIEnableDisableImage> m_imageListFlagPoint;

	[SerializeField]
	private List<UnityEngine.UI.Image> m_imageListFlag;

	/// <summary>
	/// End marker that lights up only when every stage of the chapter is cleared.
	/// </summary>
	[SerializeField]
	private UIEnableDisableImage m_imageBossPoint;

	/// <summary>
	/// Fill image whose fillAmount is the number of cleared stages divided by (stage count - 1).
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Image m_imageFilled;

	#region LevelSelection

	[SerializeField]
	private UIMonsterCardDeckSortingUI m_levelUI;

	[SerializeField]
	private GameObject m_objectLevelSelection;

	[SerializeField]
	private UnityEngine.UI.Text m_textCurrentLevelType;

	[SerializeField]
	private UnityEngine.UI.Text m_textCurrentLevelTypeShadow;

	/// <summary>
	/// Zero-based chapter index. changeLevelType writes it to PlayerPrefs.
	/// </summary>
	private int m_currentLevel;

	#endregion

	#region MonsterView
	/// <summary>
	/// Parent for bosses whose appear_effect is not 2.
	/// </summary>
	[SerializeField]
	private Transform m_transformBossParent;

	/// <summary>
	/// Parent for bosses with appear_effect 2, shown with the dragon background and the sprite
	/// mask.
	/// </summary>
	[SerializeField]
	private Transform m_transformDragonBossParent;

	[SerializeField]
	private SpriteMask m_spriteMaskDragonBoss;

	[SerializeField]
	private GameObject m_objectClear;

	[Header("Monster Information")]
	[SerializeField]
	private UnityEngine.UI.Text m_textBossMonsterName;

	[SerializeField]
	private UnityEngine.UI.Text m_textBossMonsterNameShadow;

	[SerializeField]
	private UnityEngine.UI.Text m_textBossAttackPower;

	[SerializeField]
	private UnityEngine.UI.Text m_textBossAttackPowerShadow;

	[SerializeField]
	private UnityEngine.UI.Text m_textBossHealth;

	[SerializeField]
	private UnityEngine.UI.Text m_textBossHealthShadow;

	[SerializeField]
	private UnityEngine.UI.Text m_textBossStageNum;

	[SerializeField]
	private UnityEngine.UI.Text m_textBossStageNumShadow;

	#region RaidMyPoint
	[SerializeField]
	private UnityEngine.UI.Text m_textOwnDamage;

	[SerializeField]
	private UnityEngine.UI.Text m_textOwnDamageShadow;
	#endregion

	#region TotalDamageView
	[SerializeField]
	private GameObject m_objectTotalDamageView;

	[SerializeField]
	private UnityEngine.UI.Text m_textTotalDamage;

	[SerializeField]
	private UnityEngine.UI.Text m_textTotalDamageShadow;

	[SerializeField]
	private UnityEngine.UI.Text m_textTotalDamageViewButton;

	[SerializeField]
	private UnityEngine.UI.Text m_textTotalDamageViewButtonShadow;

	[SerializeField]
	private UnityEngine.UI.Text m_textTotalDamageRanking;

	[SerializeField]
	private UnityEngine.UI.Text m_textTotalDamageRankingShadow;
	#endregion

	#region Background
	[SerializeField]
	private GameObject m_objectBossBackground;

	[SerializeField]
	private GameObject m_objectDragonBossBackground;

	[SerializeField]
	private UnityEngine.UI.Image m_imageDragonBossBackground;
	#endregion

	/// <summary>
	/// Boss instance currently on screen. It is kept and reused when the next request asks for the
	/// same prefab name under the same parent.
	/// </summary>
	[Header("BossMonster")]
	private GameObject m_objectBossMonster;
	#endregion

	[SerializeField]
	private UnityEngine.UI.ScrollRect m_rectTotalDamageScrollview;

	/// <summary>
	/// Prefab instantiated when the cell store has no spare cell.
	/// </summary>
	[SerializeField]
	private GameObject m_objectTotalDamageCell;

	/// <summary>
	/// Pool holder: idle ranking cells are parented here and handed out from its first child.
	/// </summary>
	[SerializeField]
	private GameObject m_objectCellStore;

	[SerializeField]
	private UnityEngine.UI.Image m_imageButtonLeft;

	[SerializeField]
	private UnityEngine.UI.Image m_imageButtonRight;

	[SerializeField]
	private Sprite m_spriteLeftButtonOn;

	[SerializeField]
	private Sprite m_spriteLeftButtonOff;

	[SerializeField]
	private Sprite m_spriteRightButtonOn;

	[SerializeField]
	private Sprite m_spriteRightButtonOff;

	[SerializeField]
	private UnityEngine.UI.Image m_buttonGetRewardAll;

	[SerializeField]
	private Sprite m_spriteEnableGetReward;

	[SerializeField]
	private Sprite m_spriteDiableGetReward;

	/// <summary>
	/// Cells currently lent to the ranking scroll view, returned to the store when it closes.
	/// </summary>
	private List<GameObject> m_objectListRankingCell= new List<GameObject>();

	/// <summary>
	/// Guild members sorted by raidDamage, highest first, rebuilt by setTotalDamageBoard.
	/// </summary>
	private List<GuildMemberInfo> m_damageRanking = new List<GuildMemberInfo>();
	#endregion

	#region methods
	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	public int GetCurrentClearedStage()
	{
		return m_currentStage;
	}

	public BattleGuildRaidData GetData()
	{
		return m_data;
	}

	public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
		// Starts a new sum from this event's delta, discarding any earlier drag.
		m_swipeDelta = eventData.delta;
	}

	public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
		m_swipeDelta += eventData.delta;
	}

	/// <summary>
	/// Completes the sum and acts only past the threshold. For example, deltas totalling x = -150
	/// with sensitivity 120 count as a left swipe and show the next chapter, while a total of +80
	/// does nothing.
	/// </summary>
	public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
		m_swipeDelta += eventData.delta;

		bool swipeLeft = m_swipeDelta.x < 0.0f;
		if (Mathf.Abs(m_swipeDelta.x) >= m_swipeSensitivity)
		{
			if (swipeLeft == true)
			{
				OnClickRightButton();
			}
			else
			{
				OnCLickLeftButton();
			}
		}
	}


	/// <summary>
	/// Issues the raid-data request first and the member-data request inside its callback. Success
	/// is judged by the raid-data request's error string only. On success refresh shows live
	/// progress, and taskDone runs only then. The progress bar stays hidden until refresh shows it
	/// again.
	/// </summary>
	public void Refresh(System.Action taskDone = null)
	{
		loadCurrentLevel();

		m_objectProgressBar.SetActive(false);
		SocialManager.Instance.RequestGuildRaidData((string error) =>
		{
			SocialManager.Instance.RequestGuildMemberData(SocialManager.Instance.MyGuildInfo.guildId, (string error1) =>
			{
				if (string.IsNullOrEmpty(error) == true)
				{
					refresh();
					if (taskDone != null)
						taskDone();
				}
			});
		});
	}

	/// <summary>
	/// With isBefore false it shows live progress: the chapter comes from the server and
	/// m_currentLevel follows it. With isBefore true it keeps the chapter already chosen in
	/// m_currentLevel and shows that chapter as fully cleared, with placeholder boss stats.
	/// </summary>
	private void refresh(bool isBefore = false)
	{
		// Caches this user's own member entry. Find yields null when the uid is not in the member
		// list.
		SocialManager.Instance.MyGuildMemberInfo = SocialManager.Instance.MyGuildMemberList.Find(info => info.uid == UserManager.Instance.UserProperty.uid);

		for (int i = 0; i < m_disabledObjects.Count; ++i)
		{
			if (m_disabledObjects[i].activeSelf == false)
			{
				m_disabledObjects[i].SetActive(true);
			}
		}

		int type;

		if (isBefore == false)
		{
			// Example: server chapter 3 gives type 3 and zero-based level 2.
			type = System.Convert.ToInt32(SocialManager.Instance.MyGuildRaidInfo.chapter);
			m_currentLevel = type - 1;
		}
		else
		{
			type = m_currentLevel + 1;
		}

		// Dictionary indexing throws KeyNotFoundException when no chapter data exists for type.
		m_data = LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[type];
		changeLevelType(m_currentLevel);

		if (isBefore == false)
		{
			int stage = System.Convert.ToInt32(SocialManager.Instance.MyGuildRaidInfo.stage);
			bool isClear = SocialManager.Instance.MyGuildRaidInfo.isClear;

			float bossAttackPower = SocialManager.Instance.MyGuildRaidInfo.boss.atk;
			float bossHealth = SocialManager.Instance.MyGuildRaidInfo.boss.life;
			// A cleared stage means the next stage is shown. With 5 stages, clearing stage 3 shows
			// stage 4. Clearing stage 5 of a non-final chapter shows stage 1 of the next chapter.
			// Clearing stage 5 of the final chapter keeps stage 5 and marks it cleared. Type keeps
			// the server chapter, so the arrow sprites below reflect that chapter.
			if (isClear == true)
			{
				isClear = false;
				if (stage == m_data.stage_num)
				{
					if (m_currentLevel == LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict.Count - 1)
					{
						isClear = true;
					}
					else
					{
						stage = 1;
						changeLevelType(++m_currentLevel);
						// m_currentLevel was just incremented, so the key m_currentLevel + 1 is
						// the next one-based chapter.
						m_data = LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[m_currentLevel + 1];
					}
				}
				else
				{
					stage++;
				}
			}

			m_currentStage = stage;
			// stageList is indexed by the one-based stage number here. The boss counts as on its
			// last wave when the server's clearWave equals wave_num - 1 for that stage.
			bool isLastWave = System.Convert.ToInt64(SocialManager.Instance.MyGuildRaidInfo.clearWave) == m_data.stageList[stage].wave_num - 1;
			float lastWaveDamage = (float)SocialManager.Instance.MyGuildRaidInfo.lastWaveDamage;

			Display(true);

			SetGuildRaidData(stage, isClear,
				bossAttackPower,
				bossHealth,
				isLastWave, lastWaveDamage, SocialManager.Instance.MyGuildMemberInfo.currentDamage
			);
		}
		else
 		{
			// The cleared view marks stage_num as cleared and always uses the dragon background,
			// the _UI prefab and the cleared animation, whatever the boss's appear_effect.
			int currentClearedStage = m_data.stage_num;
			int totalStage = m_data.stageList.Count;

			setStageName(LogicDataManager.Instance.StringBagStorage.GetString(m_data.stageList[currentClearedStage].stage_name));
			setStageProgress(currentClearedStage, totalStage);

			// 보스 정보가 정해지지 않은 상태
			MonsterData bossMonsterData = LogicDataManager.Instance.MonsterDataStorage.MonsterDataDict[m_data.stageList[currentClearedStage].view_boss];
			setBossBackground(false);
			m_imageDragonBossBackground.EnableSprite(Resources.Load<Sprite>(string.Format("Sprites/UIBossBackground/GuildRaid/{0}_background", bossMonsterData.texture)));
			// Guild level is derived from guild points and selects the raid entry cap shown next
			// to the current energy.
			int guildLevel = CommonDCUILogic.CalculateGuildLevel(SocialManager.Instance.MyGuildInfo.point);
			setCurrentEnergy(System.Convert.ToInt32(SocialManager.Instance.MyGuildMemberInfo.guildRaidEnergy), LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel].guild_raid_enter_count);

			setBossInformation(LogicDataManager.Instance.StringBagStorage.GetString(bossMonsterData.name),
				0, 0, true, 0, 0, true);

			StartCoroutine(generateBossMonster(bossMonsterData.assetname, string.Format("{0}_UI", bossMonsterData.texture), m_transformDragonBossParent, true));

			setTotalDamageBoard();
		}

		// Arrow sprites: chapter 1 greys the left arrow, the last chapter greys the right one, and
		// any chapter between lights both. With 4 chapters, type 4 gives left on and right off.
		if (type == 1)
		{
			m_imageButtonLeft.EnableSprite(m_spriteLeftButtonOff);
			m_imageButtonRight.EnableSprite(m_spriteRightButtonOn);
		}
		else if (type == LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict.Count)
		{
			m_imageButtonLeft.EnableSprite(m_spriteLeftButtonOn);
			m_imageButtonRight.EnableSprite(m_spriteRightButtonOff);
		}
		else
		{
			m_imageButtonLeft.EnableSprite(m_spriteLeftButtonOn);
			m_imageButtonRight.EnableSprite(m_spriteRightButtonOn);
		}

		m_objectProgressBar.SetActive(true);
		m_buttonGetRewardAll.EnableSprite(isRewardAllEnable() == true ? m_spriteEnableGetReward : m_spriteDiableGetReward);
	}

	/// <summary>
	/// Expects m_data to be set already for the chapter being shown. currentStage counts as cleared
	/// on the progress bar only when isCleared is set, so stage 3 not yet cleared draws 2 cleared
	/// stages.
	/// </summary>
	public void SetGuildRaidData(int currentStage, bool isCleared,
		float bossAttackPower, float bossHealth, bool isLastWave, float lastWaveDamage, float raidDamage)
	{
		// UI 표시용 Display

		int totalStage = m_data.stageList.Count;

		setStageName(LogicDataManager.Instance.StringBagStorage.GetString(m_data.stageList[currentStage].stage_name));
		setStageProgress(isCleared == true ? currentStage : currentStage - 1, totalStage);

		MonsterData bossMonsterData = LogicDataManager.Instance.MonsterDataStorage.MonsterDataDict[m_data.stageList[currentStage].view_boss];
		// appear_effect 2 selects the dragon presentation: its own background sprite, the masked
		// parent and a prefab name with the _UI suffix.
		bool isNormalBoss = 2 != bossMonsterData.appear_effect;
		setBossBackground(isNormalBoss);

		if (false == isNormalBoss)
		{
			m_imageDragonBossBackground.EnableSprite(Resources.Load<Sprite>(string.Format("Sprites/UIBossBackground/GuildRaid/{0}_background", bossMonsterData.texture)));
		}

		int guildLevel = CommonDCUILogic.CalculateGuildLevel(SocialManager.Instance.MyGuildInfo.point);
		setCurrentEnergy(System.Convert.ToInt32(SocialManager.Instance.MyGuildMemberInfo.guildRaidEnergy), LogicDataManager.Instance.GuildDataStorage.GuildLevelDataDict[guildLevel].guild_raid_enter_count);

		setBossInformation(LogicDataManager.Instance.StringBagStorage.GetString(bossMonsterData.name),
			(int)bossAttackPower, (int)bossHealth, isLastWave, lastWaveDamage, raidDamage, isCleared);

		StartCoroutine(generateBossMonster(bossMonsterData.assetname,
			isNormalBoss == true ? bossMonsterData.texture : string.Format("{0}_UI", bossMonsterData.texture),
			isNormalBoss == true ? m_transformBossParent : m_transformDragonBossParent,
			isCleared));

		// 전체 데미지 표시
		setTotalDamageBoard();
	}

	private void setStageName(string name)
	{
		m_textStageName.text = name;
		m_textStageNameShadow.text = name;
	}

	private void setCurrentEnergy(int current, int total)
	{
		// The main text colours the current value. The shadow text carries the same numbers
		// without markup.
		m_textCurrentEnergy.text = string.Format("<color=#08CCFF>{0}</color>/{1}", current, total);
		m_textCurrentEnergyShadow.text = string.Format("{0}/{1}", current, total);
	}

	/// <summary>
	/// maxStage is the number of gaps between stage points. With 5 stages maxStage is 4, so 2
	/// cleared stages give fill 0.5 and place the arrow at half the field width.
	/// </summary>
	private void setStageProgress(int currentClearedStage, int totalStage)
	{
		float maxStage = (float)(totalStage - 1);

		m_imageFilled.fillAmount = currentClearedStage < 1 ? 0 : (float)currentClearedStage / maxStage;

		var rewardinfos = SocialManager.Instance.GuildRaidRewardInfos;

		for (int i = 0; i < m_imageListFlagPoint.Count; ++i)
		{
			// Only maxStage points are laid out. Point i lights when i <= cleared and its flag
			// shows when i < cleared. Point i sits at width * i / maxStage, so point 0 is at the
			// left edge.
			if (i < maxStage)
			{
				bool isFlagOn = i < currentClearedStage;
				setUIEnableDisableImage(m_imageListFlagPoint[i], i <= currentClearedStage);
				m_imageListFlag[i].enabled = isFlagOn;
				var rectPoint = m_imageListFlagPoint[i].Image.rectTransform;
				rectPoint.anchoredPosition = new Vector2(i <= 0 ? 0 : m_ractTrnasformFlagField.sizeDelta.x * (i / maxStage), rectPoint.anchoredPosition.y);
				m_imageListFlagPoint[i].gameObject.SetActive(true);

				// Without any reward records, each reached flag shows a reward box. With records,
				// a box shows only if no claim exists for this chapter and stage i + 1.
				if (rewardinfos == null)
				{
					m_imageListFlagPoint[i].SetRewardBox(isFlagOn);
				}
				else if (rewardinfos != null && rewardinfos.Count != 0)
				{
					var findItem = rewardinfos.Find((info) => (m_currentLevel + 1) == System.Convert.ToInt64(info.chapter) && i + 1 == System.Convert.ToInt64(info.stage));
					m_imageListFlagPoint[i].SetRewardBox(findItem == null && isFlagOn);
				}
			}
			else
			{
				m_imageListFlagPoint[i].gameObject.SetActive(false);
			}

		}

		m_rectTransformArrow.anchoredPosition = new Vector2(currentClearedStage <= 0 ? 0 : m_ractTrnasformFlagField.sizeDelta.x * (currentClearedStage / maxStage), m_rectTransformArrow.anchoredPosition.y);

		// The arrow is shown only while the raid is not fully cleared and the viewed chapter is
		// not past the server's chapter.
		if (SocialManager.Instance.MyGuildRaidInfo.isClear == false && ((m_currentLevel + 1) <= System.Convert.ToInt64(SocialManager.Instance.MyGuildRaidInfo.chapter)))
		{
			m_rectTransformArrow.gameObject.SetActive(currentClearedStage + 1 <= totalStage);
		}
		else
		{
			m_rectTransformArrow.gameObject.SetActive(false);
		}

		setUIEnableDisableImage(m_imageBossPoint, currentClearedStage == totalStage);

		if (rewardinfos != null)
		{
			// Reward records for the boss point use stage number 5.
			var findItem = rewardinfos.Find((info) => (m_currentLevel + 1) == System.Convert.ToInt64(info.chapter) && 5 == (info.stage));

			m_imageBossPoint.SetRewardBox(findItem == null && currentClearedStage == totalStage);
		}
		else if (currentClearedStage == totalStage)
		{
			m_imageBossPoint.SetRewardBox(true);
		}
		else
		{
			m_imageBossPoint.SetRewardBox(false);
		}
	}

	private void setUIEnableDisableImage(UIEnableDisableImage image, bool enable)
	{
		if (enable == true)
		{
			image.Enable();
		}
		else
		{
			image.Disable();
		}
	}

	public int GetCurrentLevelType()
	{
		return m_currentLevel;
	}

	/// <summary>
	/// Example with server chapter 3: levels 0 and 1 count as cleared, and level 2 counts only when
	/// stage 5 of chapter 3 is recorded as cleared.
	/// </summary>
	public bool IsClearedChapter()
	{
		if (m_currentLevel < SocialManager.Instance.MyGuildRaidInfo.chapter - 1)
		{
			return true;
		}
		else if (SocialManager.Instance.MyGuildRaidInfo.chapter - 1 == m_currentLevel && SocialManager.Instance.MyGuildRaidInfo.stage == 5 && SocialManager.Instance.MyGuildRaidInfo.isClear == true)
		{
			return true;
		}
		return false;
	}
	#region LevelSelection
	public void OnClickChangeLevelButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_objectLevelSelection.SetActive(true);
	}

	/// <summary>
	/// levelTypeIndex is zero-based. With server chapter 3 (level 2), index 1 gives the cleared
	/// view and index 2 gives the live view, or the cleared view once the raid is clear. Index 3
	/// passes the gate only after chapter 3 is fully cleared, then takes the live view, where
	/// refresh advances to the next chapter. The selection panel closes either way.
	/// </summary>
	public void OnClickLevelTypeButton(int levelTypeIndex)
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		if (checkTargetLevelIsEnabled(levelTypeIndex, SocialManager.Instance.MyGuildRaidInfo) == true)
		{
			m_currentLevel = levelTypeIndex;
			if (SocialManager.Instance.MyGuildRaidInfo.chapter == levelTypeIndex)
			{
				refresh(!SocialManager.Instance.MyGuildRaidInfo.isClear);
			}
			else if (SocialManager.Instance.MyGuildRaidInfo.chapter - 1 == levelTypeIndex && SocialManager.Instance.MyGuildRaidInfo.isClear == true)
			{
				refresh(true);
			}
			else
			{
				refresh(SocialManager.Instance.MyGuildRaidInfo.chapter - 1 > levelTypeIndex);
			}
		}
		else
		{
			PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_clearbeforelevelfirst"));
		}
		m_objectLevelSelection.SetActive(false);
	}

	/// <summary>
	/// type is a zero-based index compared against the one-based server chapter. Every index below
	/// the chapter is enabled. Index equal to the chapter is enabled only once the chapter's final
	/// stage is cleared.
	/// </summary>
	private bool checkTargetLevelIsEnabled(int type, GuildRaidInfo raidInfo)
	{
		if (raidInfo.chapter > type)
		{
			return true;
		}

		BattleGuildRaidData data = LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[(int)raidInfo.chapter];
		if (raidInfo.chapter == type && raidInfo.stage == data.stage_num && raidInfo.isClear == true)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Keeps the index, the selection UI highlight, the saved preference and the label in step.
	/// </summary>
	private void changeLevelType(int type)
	{
		m_currentLevel = type;
		m_levelUI.SetButtonBackground(type);
		saveCurrentLevel();

		setCurrentLevelTypeText(type);
	}

	private void setCurrentLevelTypeText(int type)
	{
		// The label's string key is built from the zero-based index.
		var text = LogicDataManager.Instance.StringBagStorage.GetString(string.Format("static_guildraildlevel_{0}", type.ToString().ToLower()));
		m_textCurrentLevelType.text = text;
		m_textCurrentLevelTypeShadow.text = text;
	}

	public void OnClickDisableLevelSelectionButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		m_objectLevelSelection.SetActive(false);
	}

	private void loadCurrentLevel()
	{
	}

	private void saveCurrentLevel()
	{
		// Persists the zero-based chapter index under a fixed key.
		PlayerPrefs.SetInt("guildraidlevelselection", m_currentLevel);
	}
	#endregion

	#region MonsterView
	/// <summary>
	/// Contains no yield return, so the whole body runs inside the StartCoroutine call. An existing
	/// instance with the same name and parent is kept, and its animation restarts from time 0.
	/// Otherwise it is replaced by a fresh instance from the asset bundle.
	/// </summary>
	private IEnumerator generateBossMonster(string assetName, string prefabName, Transform parent, bool isCleared = false)
	{
		if (null != m_objectBossMonster)
		{
			if (m_objectBossMonster.name == prefabName && m_objectBossMonster.transform.parent == parent)
			{
				Animator animator = m_objectBossMonster.GetComponent<Animator>();
				if (null != animator)
				{
					if (true == isCleared)
					{
						// Cleared bosses play the UI death animation and others idle, both on
						// layer 0.
						animator.Play("kDie_UI", 0, 0f);
					}
					else
					{
						animator.Play("kIdle", 0, 0f);
					}
				}
				yield break;
			}

			// Reached only when the prefab or parent differs, so the old instance is destroyed
			// before its replacement is created.
			destroyCurrentBossMonster();
		}

		GameObject bossMonsterPrefab = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>(assetName, prefabName);
		m_objectBossMonster = InstantiationHelper.Instantiate(bossMonsterPrefab, parent, true);
		disableMonsterShadowObject(m_objectBossMonster);
		SortMonsterSprites(m_objectBossMonster);

		// The mask is refreshed after the new boss's sprites exist so that they are included.
		m_spriteMaskDragonBoss.updateSprites();

		Animator monsterAnimator = m_objectBossMonster.GetComponent<Animator>();
		if (null != monsterAnimator)
		{
			if (true == isCleared)
			{
				monsterAnimator.Play("kDie_UI", 0, 0f);
				yield break;
			}
			else
			{
				monsterAnimator.Play("kIdle", 0, 0f);
			}
		}
	}

	private void disableMonsterShadowObject(GameObject monsterObject)
	{
		// The shadow child is hidden when present, and monsters without one are left untouched.
		Transform shadow = monsterObject.transform.FindChild("cha_shadow");

		if (null != shadow)
		{
			shadow.gameObject.SetActive(false);
		}
	}

	private void SortMonsterSprites(GameObject monsterObject)
	{
		// Registers the boss for Z-based sorting, then re-initializes the sorting manager so the
		// new object is ordered.
		TMonoSingleton<SpriteSortingManager>.Instance.PushEnd(monsterObject, SpriteSortingManager.SortingType.kZ);
		TMonoSingleton<SpriteSortingManager>.Instance.Initialize();
	}

	private void destroyCurrentBossMonster()
	{
		DestroyImmediate(m_objectBossMonster);
	}

	private void setBossBackground(bool isNormalBoss)
	{
		m_objectBossBackground.SetActive(isNormalBoss);
		m_objectDragonBossBackground.SetActive(!isNormalBoss);
	}

	/// <summary>
	/// The stage counter uses the server chapter and m_currentStage rather than the arguments.
	/// Example: chapter 3, stage 2, 4 chapters of 5 stages gives "(12/20)".
	/// </summary>
	private void setBossInformation(string name, int attackPower, int health, bool isLastWave, float LastDamage, float raidDamage, bool isCleared = false)
	{
		m_objectClear.SetActive(isCleared);
		int totalStageAmount = System.Convert.ToInt32(SocialManager.Instance.MyGuildRaidInfo.chapter) - 1;
		int totalChaptperAmount = LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict.Count;
		int totalNum = totalChaptperAmount * LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[1].stageList.Count;

		m_textBossStageNum.text = string.Format("({0}/{1})", totalStageAmount * 5 + m_currentStage, totalNum);
		m_textBossStageNumShadow.text = string.Format("({0}/{1})", totalStageAmount * 5 + m_currentStage, totalNum);

		m_textBossMonsterName.text = name;
		m_textBossMonsterNameShadow.text = name;

		m_textBossAttackPower.text = attackPower.ToString();
		m_textBossAttackPowerShadow.text = attackPower.ToString();
		// On the last wave the remaining health and its share are shown. Health 1000 with 250
		// last-wave damage reads "750 (75.0%)". Otherwise full health is shown with 100%.
		string healthString = isLastWave ? string.Format("{0} <color=#6BC500>({1:F1}%)</color>", (int)(health - LastDamage), ((health - LastDamage) / health) * 100) : string.Format("{0} <color=#6BC500>(100%)</color>", health);
		string ShadowHealthString = isLastWave ? string.Format("{0} ({1:F1}%)", (int)(health - LastDamage), ((health - LastDamage) / health) * 100) : string.Format("{0} (100%)", health);
		m_textBossHealth.text = healthString;
		m_textBossHealthShadow.text = ShadowHealthString;

		// Own damage is a share of the boss's health on the last wave only. 100 damage against
		// 1000 health reads "100 (10.0%)". Otherwise it shows 0 (0%).
		string damageString = isLastWave ? 
			string.Format("{0} <color=#6BC500>({1:F1}%)</color>", (int)raidDamage, (raidDamage / health) * 100) : 
			string.Format("{0} <color=#6BC500>(0%)</color>", 0);

		m_textOwnDamage.text = damageString;
		m_textOwnDamageShadow.text = damageString;

	}
	#endregion

	#region TotalDamageView
	/// <summary>
	/// Rank is this user's one-based position in the descending damage order, or 0 if the uid is
	/// absent. Members with equal damage may appear in any order because List.Sort is not stable.
	/// </summary>
	private void setTotalDamageBoard()
	{
		m_damageRanking.Clear();
		m_textTotalDamage.text = SocialManager.Instance.MyGuildMemberInfo.raidDamage.ToString();
		m_textTotalDamageShadow.text = SocialManager.Instance.MyGuildMemberInfo.raidDamage.ToString();

		m_damageRanking.AddRange(SocialManager.Instance.MyGuildMemberList);
		m_damageRanking.Sort((member1, member2) =>
		{
			return member2.raidDamage.CompareTo(member1.raidDamage);
		});

		int ranking = 0;
		for (int i = 0; i < m_damageRanking.Count; ++i)
		{
			if (m_damageRanking[i].uid == UserManager.Instance.UserProperty.uid)
			{
				ranking = i + 1;
			}
		}

		string string2 = string.Format("{0}{1}", ranking, LogicDataManager.Instance.StringBagStorage.GetString("static_guildraidweekranking"));
		m_textTotalDamageRanking.text = string2;
		m_textTotalDamageRankingShadow.text = string2;
	}

	private void setTotalDamageRanking()
	{
		for (int i = 0; i < m_damageRanking.Count; ++i)
		{
			GameObject damageRankingCell;
			if (m_objectCellStore.transform.childCount == 0)
			{
				// Instantiated only when the pool is empty. Otherwise the first pooled child is
				// reused.
				damageRankingCell = InstantiationHelper.Instantiate(m_objectTotalDamageCell, m_rectTotalDamageScrollview.content, false);
			}
			else
			{
				damageRankingCell = m_objectCellStore.transform.GetChild(0).gameObject;
				// Assigning transform.parent keeps the cell's world position while moving it into
				// the scroll content.
				damageRankingCell.transform.parent = m_rectTotalDamageScrollview.content;
			}
			m_objectListRankingCell.Add(damageRankingCell);
			damageRankingCell.SetActive(true);
			// The level is read from the kDeck1 player dictionary by uid, which throws if that
			// member has no entry.
			damageRankingCell.GetComponent<UIGuildDamageRankingCell>().SetCell(
				UserManager.Instance.UserProperty.uid == m_damageRanking[i].uid, 
				i + 1, 
				m_damageRanking[i].raidDamage, 
				(GuildMemberType)m_damageRanking[i].memberType, 
				(int)SocialManager.Instance.PlayerDict[MonsterCardDeckType.kDeck1][m_damageRanking[i].uid].level,
				m_damageRanking[i].nickname);
				
		}
	}

	public void OnClickGuildraidViewTotalDamage()
	{
		m_objectTotalDamageView.SetActive(true);
		// Cells are filled from the order built by the last setTotalDamageBoard call.
		setTotalDamageRanking();
	}

	public bool GetTotalDamageRankingView()
	{
		if (m_objectTotalDamageView.activeSelf)
		{
			return true;
		}
		return false;
	}

	public void OnClickGuildRaidViewTotalDamageCloseButton()
	{
		for (int i = 0; i < m_objectListRankingCell.Count; ++i)
		{
			// Returning cells to the store lets the next opening reuse them instead of
			// instantiating new ones.
			m_objectListRankingCell[i].transform.parent = m_objectCellStore.transform;
		}
		m_objectTotalDamageView.SetActive(false);
	}
	#endregion

	public void OnClickRuleButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(string.Format("{0} {1}", LogicDataManager.Instance.StringBagStorage.GetString("guildview_tab4"), LogicDataManager.Instance.StringBagStorage.GetString("static_description")),
			LogicDataManager.Instance.StringBagStorage.GetString("static_guildraiddungeondescription"));
	}
	#region RewardBox
	/// <summary>
	/// index is the zero-based flag index, so the claim is sent for stage index + 1 of chapter
	/// m_currentLevel + 1. Raid data is re-fetched whatever the claim's result, and the view
	/// refreshes only if that re-fetch succeeds.
	/// </summary>
	public void OnClickRewardBox(int index)
	{
		SocialManager.Instance.RequestGuildRaidRewardData(
			System.Convert.ToUInt32(m_currentLevel + 1),
			System.Convert.ToUInt32(index + 1),
			(string error) =>
			{
				SocialManager.Instance.RequestGuildRaidData(
					(string error1) =>
					{
						if (string.IsNullOrEmpty(error1) == true)
						{
							if (m_currentLevel == SocialManager.Instance.MyGuildRaidInfo.chapter -1 && SocialManager.Instance.MyGuildRaidInfo.isClear == true)
							{
								refresh(true);
							}
							else if (SocialManager.Instance.MyGuildRaidInfo.chapter == m_currentLevel)
							{
								refresh(!SocialManager.Instance.MyGuildRaidInfo.isClear);
							}
							else
							{
								refresh(m_currentLevel < SocialManager.Instance.MyGuildRaidInfo.chapter - 1);
							}
						}
					}
				);
			}
		);
	}

	/// <summary>
	/// Chapter 1 stage 1 never allows a claim, and having no claim records allows one. Otherwise it
	/// scans stages 1 to 5 of chapters up to the server chapter and returns true at the first
	/// unclaimed stage that is reached. Example: chapter 2, m_currentStage 3, not cleared checks
	/// chapter 1 stages 1 to 5 and chapter 2 stages 1 to 2.
	/// </summary>
	private bool isRewardAllEnable()
	{
		List<GuildRaidRewardInfo> rewardinfos = SocialManager.Instance.GuildRaidRewardInfos;
		if (SocialManager.Instance.MyGuildRaidInfo.chapter == 1 && SocialManager.Instance.MyGuildRaidInfo.stage == 1)
		{
			return false;
		}
		else if (rewardinfos == null || rewardinfos.Count == 0)
		{
			return true;
		}
		else
		{
			for (int chapterIndex = 1; chapterIndex < SocialManager.Instance.MyGuildRaidInfo.chapter + 1; ++chapterIndex)
			{
				for (int stageIndex = 1; stageIndex < 6; ++stageIndex)
				{

					if (chapterIndex < SocialManager.Instance.MyGuildRaidInfo.chapter)
					{
						GuildRaidRewardInfo findItem = rewardinfos.Find((info) => chapterIndex == System.Convert.ToInt64(info.chapter) && stageIndex == System.Convert.ToInt64(info.stage));
						if (findItem == null)
							return true;
					}
					else if (stageIndex < m_currentStage)
					{
						GuildRaidRewardInfo findItem = rewardinfos.Find((info) => chapterIndex == System.Convert.ToInt64(info.chapter) && stageIndex == System.Convert.ToInt64(info.stage));
						if (findItem == null)
							return true;
					}
					else if (SocialManager.Instance.MyGuildRaidInfo.isClear == true)
					{
						GuildRaidRewardInfo findItem = rewardinfos.Find((info) => chapterIndex == System.Convert.ToInt64(info.chapter) && stageIndex == System.Convert.ToInt64(info.stage));
						if (findItem == null)
							return true;
					}
				}
			}
		}

		return false;
	}

	public void OnClickRewardAll()
	{
		// The local check runs first, so the server is asked only when some reached stage lacks a
		// claim record.
		if (isRewardAllEnable())
		{
			SocialManager.Instance.RequestGuildRaidAllRewardData(
				(string error) =>
				{
					// Refresh choice matches OnClickRewardBox.
					SocialManager.Instance.RequestGuildRaidData(
						(string error1) =>
						{
							if (string.IsNullOrEmpty(error1) == true)
							{
								if (m_currentLevel == SocialManager.Instance.MyGuildRaidInfo.chapter - 1 && SocialManager.Instance.MyGuildRaidInfo.isClear == true)
								{
									refresh(true);
								}
								else if (SocialManager.Instance.MyGuildRaidInfo.chapter == m_currentLevel)
								{
									refresh(!SocialManager.Instance.MyGuildRaidInfo.isClear);
								}
								else
								{
									refresh(m_currentLevel < SocialManager.Instance.MyGuildRaidInfo.chapter - 1);
								}
							}
						});
				});
		}
		else
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_get_reward_all_failed"));
		}
	}
	#endregion

	public void OnCLickLeftButton()
	{
		// Steps to the previous zero-based chapter. Index 0 has no previous chapter, so it does
		// nothing there.
		if (m_currentLevel > 0)
			OnClickLevelTypeButton(--m_currentLevel);
	}

	public void OnClickRightButton()
	{
		// The gate checks the next index. The bound then keeps the index below the number of
		// chapters.
		if (checkTargetLevelIsEnabled(m_currentLevel + 1, SocialManager.Instance.MyGuildRaidInfo) == true)
		{
			if (m_currentLevel < LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict.Count - 1)
				OnClickLevelTypeButton(++m_currentLevel);
		}
		else
		{
			PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_clearbeforelevelfirst"));
		}
	}
	#endregion
}
