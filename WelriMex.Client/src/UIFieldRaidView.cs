/*
 * Drives a two-screen field raid panel: a main view with the next stage's energy cost and the
 * boss's name, attack, remaining health and spawned sprite, and a join view held by a child
 * component. A caller first passes raid info, static raid data and the last cleared stage to
 * SetFieldRaidData, then calls DrawBossMonsterUIs; both read the stage list at cleared stage plus
 * one. ChangeScreen stores the screen, reports it to the UI manager and toggles the two views, and
 * back navigation steps down one screen. Entering runs through the join view's check, a
 * friend-select view, a local stamina deduction and the dungeon manager's enter call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIFieldRaidView : UIBase
{
	/// <summary>
	/// The values are in order so that OnBackPressed can step back by subtracting one. ChangeScreen
	/// shows a view only for Main or JoinView, so any other value, Count included, hides both.
	/// </summary>
	public enum ScreenType
	{
		//---------------------------------------------------------------------
		Main,
		JoinView,
		Count
	}

	/// <summary>
	/// Holds the last value passed to ChangeScreen. Until Display or ChangeScreen runs it is Main,
	/// the enum's default.
	/// </summary>
	private ScreenType m_currentScreenType;

	[SerializeField]
	private GameObject		m_objectMainView;

	private BattleFieldRaidInfo	m_fieldRaidInfo;
	/// <summary>
	/// Index of the last cleared stage. Every stage lookup adds one to reach the stage played next,
	/// e.g. cleared 4 reads stage 5.
	/// </summary>
	private int					m_currentClearedStage;
	private BattleFieldRaidData	m_fieldRaidData;

	//---------------------------------------------------------------------
	[SerializeField]
	private Text m_textCurrentEnergy;

	[SerializeField]
	private Text m_textCurrentEnergyShadow;

	//---------------------------------------------------------------------
	[SerializeField]
	private Image	m_imageProgressBar;

	[SerializeField]
	private Text	m_textBossProgress;

	[SerializeField]
	private Text	m_textBossProgressShadow;

	//---------------------------------------------------------------------
	[SerializeField]
	private Transform	m_transformBossParent;

	[SerializeField]
	private Text	m_textBossMonsterName;

	[SerializeField]
	private Text	m_textBossMonsterNameShadow;

	[SerializeField]
	private Text	m_textBossAttackPower;

	[SerializeField]
	private Text	m_textBossAttackPowerShadow;

	[SerializeField]
	private Text	m_textBossHealth;

	[SerializeField]
	private Text	m_textBossHealthShadow;

	[SerializeField]
	private List<Image>	m_imageListMonsterPortrait;

	[SerializeField]
	private Image		m_imageBossBackground;

	/// <summary>
	/// The spawned boss under m_transformBossParent. Its name is compared with the requested prefab
	/// name so the same boss is not spawned twice.
	/// </summary>
	private GameObject	m_objectBossMonster;

	//---------------------------------------------------------------------
	[SerializeField]
	private UIJoinFieldRaidDungeonView	m_joinFieldRaidView;

	//---------------------------------------------------------------------
	public override void Initialize()
	{
		// Only sets the initialized flag. No views are built here.
		m_isInitialized = true;
	}

	//---------------------------------------------------------------------
	public override void Dispose()
	{
	}

	//---------------------------------------------------------------------
	public override void Open()
	{
		checkInitialize();

		gameObject.SetActive(true);
	}

	//---------------------------------------------------------------------
	public override void Close()
	{
		gameObject.SetActive(false);

		// The object is hidden before the closed event goes out.
		SendClosedEvent();
	}

	//---------------------------------------------------------------------
	public override void Display(int type = 0)
	{
		base.Display(type);

		// The int is cast straight to ScreenType: 0 opens on Main and 1 opens on JoinView.
		ChangeScreen((ScreenType)type);
	}

	//---------------------------------------------------------------------
	public override bool OnBackPressed()
	{
		// From JoinView this goes to Main (1 - 1 = 0) and consumes the press. On Main the base
		// class handles it.
		if (m_currentScreenType != ScreenType.Main)
		{
			ChangeScreen(m_currentScreenType - 1);

			return true;
		}

		return base.OnBackPressed();
	}

	//---------------------------------------------------------------------
	public override UIType GetUIType()
	{
		return UIType.kFieldRaid;
	}

	//---------------------------------------------------------------------
	public void Display(bool display)
	{
		// Unlike Display(int), this overload only toggles the GameObject and leaves the current
		// screen unchanged.
		gameObject.SetActive(display);
	}

	//---------------------------------------------------------------------
	public void ChangeScreen(ScreenType type)
	{
		m_currentScreenType = type;

		// The UI manager gets the screen as an int before the views are toggled.
		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType((int)type);

		// Each view is active only when its value matches, so at most one view shows at a time.
		displayFieldRaidMainView(m_currentScreenType == ScreenType.Main);
		displayJoinFieldRaidDungeonView(m_currentScreenType == ScreenType.JoinView);
	}

	//---------------------------------------------------------------------
	private void displayFieldRaidMainView(bool display)
	{
		m_objectMainView.SetActive(display);
	}

	//---------------------------------------------------------------------
	public void SetFieldRaidData(BattleFieldRaidInfo info, BattleFieldRaidData data, int currentClearedStage)
	{
		m_fieldRaidInfo			= info;
		m_fieldRaidData			= data;
		m_currentClearedStage	= currentClearedStage;

		// The entry is read by index, not through TryGetValue, so the data needs an entry for the
		// stage after currentClearedStage.
		setCurrentEnergy(data.stageList[m_currentClearedStage+1].energy);
	}

	//---------------------------------------------------------------------
	public void DrawBossMonsterUIs()
	{
		// The boss comes from the next stage, e.g. cleared stage 2 gives stage 3.
		int startStage = m_currentClearedStage + 1;

		// The stage's view_boss id picks the monster whose name, texture and asset name are used
		// below.
		MonsterData monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[m_fieldRaidData.stageList[startStage].view_boss];
		// Only the name comes from static monster data. Attack and life come from the raid info,
		// and life is cast to int.
		setBossInformation(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterData.name), m_fieldRaidInfo.boss.atk, (int)m_fieldRaidInfo.boss.life);
		m_imageBossBackground.EnableSprite(Resources.Load<Sprite>(string.Format("Sprites/UIBossBackground/FieldRaid/{0}_background", monsterData.texture)));

		// The prefab name "<texture>_UI" is also the name generateBossMonster compares with the
		// current instance.
		StartCoroutine(generateBossMonster(monsterData.assetname, string.Format("{0}_UI", monsterData.texture)));
	}

	//---------------------------------------------------------------------
	private void setCurrentEnergy(int energy)
	{
		m_textCurrentEnergy.text = energy.ToString();
		m_textCurrentEnergyShadow.text = energy.ToString();
	}

	//---------------------------------------------------------------------
	private IEnumerator generateBossMonster(string assetName, string prefabName)
	{
		// If a boss is already shown, the coroutine either stops because the name matches or
		// replaces that boss.
		if (null != m_objectBossMonster)
		{
			if (m_objectBossMonster.name == prefabName)
				yield break;
			
			// The old boss is removed first so only one boss sits under the parent.
			destroyCurrentBossMonster();
		}

		// Nothing before this yields a value, so StartCoroutine runs the whole body at once, in
		// the same frame as DrawBossMonsterUIs.
		GameObject bossMonsterPrefab	= TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>(assetName, prefabName);
		m_objectBossMonster				= InstantiationHelper.Instantiate(bossMonsterPrefab, m_transformBossParent, true);
		// A fixed local offset inside the boss parent.
		m_objectBossMonster.transform.localPosition = new Vector3(-1.14f, -2.05f, 0f);

		disableMonsterShadowObject(m_objectBossMonster);
		SortMonsterSprites(m_objectBossMonster);

		// The parent's mask is refreshed last, after the new boss is parented, its shadow is
		// hidden and its sprites are sorted.
		m_transformBossParent.gameObject.GetComponent<SpriteMask>().updateSprites();
	}

	//---------------------------------------------------------------------
	private void disableMonsterShadowObject(GameObject monsterObject)
	{
		// The name has no slash, so only a direct child named cha_shadow is found. A missing
		// shadow is skipped.
		Transform shadowTransform = monsterObject.transform.FindChild("cha_shadow");

		if (null != shadowTransform)
		{
			shadowTransform.gameObject.SetActive(false);
		}
	}

	//---------------------------------------------------------------------
	private void SortMonsterSprites(GameObject monsterObject)
	{
		// The object is queued for Z sorting before the manager is initialized.
		TMonoSingleton<SpriteSortingManager>.Instance.PushEnd(monsterObject, SpriteSortingManager.SortingType.kZ);
		TMonoSingleton<SpriteSortingManager>.Instance.Initialize();
	}

	//---------------------------------------------------------------------
	private void destroyCurrentBossMonster()
	{
		DestroyImmediate(m_objectBossMonster);
	}

	//---------------------------------------------------------------------
	private void setBossInformation(string name, int attackPower, int health)
	{
		m_textBossMonsterName.text		= name;
		m_textBossMonsterNameShadow.text	= name;

		m_textBossAttackPower.text			= attackPower.ToString();
		m_textBossAttackPowerShadow.text	= attackPower.ToString();

		// Remaining health is life minus the damage stored in UserManager's current battle field
		// info, e.g. life 1000 and damage 250 give 750.
		int remainB = health - (int)TMonoSingleton<UserManager>.Instance.CurrentBattleFieldInfo.damage;

		m_textBossHealth.text				= remainB.ToString();
		m_textBossHealthShadow.text			= remainB.ToString();

		// With the example above the bar fills to 750 / 1000 = 0.75. Both divisions are float, so
		// a health of 0 raises no exception.
		m_imageProgressBar.fillAmount = (float)remainB / (float)health;

		// The cast truncates, e.g. 0.999 gives 99%, and 0.75 gives 75%.
		int percentage = (int)(((float)remainB / (float)health) * 100);

		m_textBossProgress.text			= string.Format("{0}%", percentage);
		m_textBossProgressShadow.text		= string.Format("{0}%", percentage);
	}

	//---------------------------------------------------------------------
	public void OnClickRuleButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// The popup title is two string bag entries joined by a space, and the body is a third
		// entry.
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(
			string.Format("{0} {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_fieldraid"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_description")),
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_fieldraiddungeondescription"));
	}

	//---------------------------------------------------------------------
	public void OnClickFieldRaidViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		Close();
	}

	//---------------------------------------------------------------------
	public void OnClickFieldRaidViewNextButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Static data is looked up again here by raidId rather than taken from m_fieldRaidData.
		BattleFieldRaidData staticData = TMonoSingleton<LogicDataManager>.Instance.BattleFieldRaidDataStorage.BattleFieldRaidDataDict[(int)m_fieldRaidInfo.raidId];

		FieldRaidStageData	stageData;

		// If a stage after the last cleared one exists, the join view opens. If not, the raid
		// counts as cleared and a message is shown.
		if (staticData.stageList.TryGetValue(m_currentClearedStage+1, out stageData))
		{
			// Stage data must be set before ChangeScreen, because showing the join view calls its
			// Refresh.
			m_joinFieldRaidView.SetStageData(m_fieldRaidData, m_fieldRaidInfo);

			ChangeScreen(ScreenType.JoinView);
		}
		else
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_fieldraidcleared"));
		}
	}

	//---------------------------------------------------------------------
	private void displayJoinFieldRaidDungeonView(bool display)
	{
		m_joinFieldRaidView.gameObject.SetActive(display);

		// Refresh runs only when the view is shown, never when it is hidden.
		if (display)
			m_joinFieldRaidView.Refresh();
	}

	//---------------------------------------------------------------------
	public void OnClickJoinFieldRaidViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		ChangeScreen(ScreenType.Main);
	}

	//---------------------------------------------------------------------
	public void OnClickJoinFieldRaidViewNextButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// The friend-select view opens only if the join view's check passes, and it gets
		// enterFieldRaidDungeon as its callback.
		if (m_joinFieldRaidView.ProcessJoinDungeon())
		{
			TMonoSingleton<UIManager>.Instance.OpenSelectFriendView(PlayType.kFieldRaid, enterFieldRaidDungeon);
		}
	}

	//---------------------------------------------------------------------
	private void enterFieldRaidDungeon()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		int startStage = m_currentClearedStage + 1;

		// This reads the same next-stage energy that SetFieldRaidData displayed.
		int energy = m_fieldRaidData.stageList[startStage].energy;

		// Stamina is lowered locally before the dungeon manager's enter call.
		TMonoSingleton<UserManager>.Instance.Stamina -= energy;


		TMonoSingleton<DungeonManager>.Instance.EnterFieldRaid(m_fieldRaidInfo.scheduleId, (int)m_fieldRaidInfo.raidId, startStage);
	}
}
