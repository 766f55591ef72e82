/*
 * Drives the adventure guild screen, which shows an entry button for each dungeon mode the player
 * can reach and routes clicks on those buttons to the matching views. Refresh fills the weekly
 * dungeon, field raid and day-of-week sections. Display calls Refresh before handing over to the
 * base class, so the data is read again each time the screen is shown. Each section first checks
 * the user's level through CommonDCUILogic and hides its button when the mode is not available.
 * Labels come in pairs: a main text and a shadow text that receive the same numbers.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UI = UnityEngine.UI;
using UnityEngine;

public class UIAdventureGuild : UIBase {
	[SerializeField]
	private GameObject m_objectInfiniteDungeonButton;

	[SerializeField]
	private UI.Text m_textInfiniteDungeonNextStage;

	[SerializeField]
	private UI.Text m_textInfiniteDungeonNextStageShadow;

	[SerializeField]
	private UI.Text m_textInfiniteDungeonMyRank;

	[SerializeField]
	private UI.Text m_textInfiniteDungeonMyRankShadow;

	[SerializeField]
	private UI.Text m_textInfiniteDungeonEnergy;

	[SerializeField]
	private UI.Text m_textInfiniteDungeonEnergyShadow;

	[SerializeField]
	private GameObject m_objectDayOfWeekDungeonButton;

	/// <summary>
	/// Background images of the day-of-week symbols; image i stands for key i + 1 of the dictionary
	/// returned by DungeonManager.GetOpenedSymbolDict.
	/// </summary>
	[SerializeField]
	private List<UI.Image> m_imageListSymbolBackground;

	[SerializeField]
	private Sprite m_spriteEnableSymbolBackground;

	[SerializeField]
	private Sprite m_spriteDisableSymbolBackground;

	/// <summary>
	/// Icon images, paired index by index with the enable and disable sprite lists, so both sprite
	/// lists must be at least as long as this one.
	/// </summary>
	[SerializeField]
	private List<UI.Image> m_imageListSymbolIcon;

	[SerializeField]
	private List<Sprite> m_spriteListEnableSymbolIcon;

	[SerializeField]
	private List<Sprite> m_spriteListDisableSymbolIcon;

	[SerializeField]
	private UI.Text m_textNumberOfPossibleChallenges;

	[SerializeField]
	private UI.Text m_textNumberOfPossibleChallengesShadow;

	/// <summary>
	/// Keeps the raid info and state set by setFieldRaidButton, which
	/// OnClickMainViewFieldRaidButton reads back on click.
	/// </summary>
	[SerializeField]
	private UIAdventureGuildFieldRaidButton m_fieldRaidButton;

	[SerializeField]
	private GameObject m_objectWeekDungeonButton;

	[SerializeField]
	private UI.Text m_textWeekDungeonTimeRemaining;

	[SerializeField]
	private UI.Text m_textWeekDungeonTimeRemainingShadow;

	[SerializeField]
	private UI.Text m_textWeekDungeonTryChance;

	[SerializeField]
	private UI.Text m_textWeekDungeonTryChanceShadow;

	public override void Initialize() {
		m_isInitialized = true;
	}

	public override void Dispose() {}

	/// <summary>
	/// Open only runs checkInitialize and activates the object; the labels are filled later through
	/// Display and Refresh.
	/// </summary>
	public override void Open() {
		checkInitialize();

		gameObject.SetActive(true);
	}

	/// <summary>
	/// Refresh runs before base.Display so the values are current when the base class shows the
	/// view.
	/// </summary>
	public override void Display(int type = 0) {
		Refresh();

		base.Display(type);
	}

	public override void Close() {
		// The object is deactivated before SendClosedEvent, so listeners of the event find the
		// view already hidden.
		gameObject.SetActive(false);

		SendClosedEvent();
	}

	public void OnClickBackButton() {
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		OnBackPressed();
	}

	public void ForceCloseView() {
		Close();
	}

	public override UIType GetUIType() {
		return UIType.kAdventureGuild;
	}

	public void Refresh() {
		// Each section decides on its own whether its button is shown.
		setWeekDungeon();

		initializeFieldRaidButtons();

		SetDayOfWeekDungeon();
	}

	// 무한던전
	private void setInfiniteDungeon() {
		// The button stays hidden when there is no infinite dungeon data, the level is too low or
		// the mode is closed; only after all three checks pass are stage, rank and energy filled
		// in and the button shown.
		if (UserManager.Instance.BattleInfiniteInfo == null) {
			m_objectInfiniteDungeonButton.SetActive(false);
			return;
		}

		if (!CommonDCUILogic.CheckEnableInfiniteDungeon(UserManager.Instance.Level)) {
			m_objectInfiniteDungeonButton.SetActive(false);
			return;
		}

		if (CommonDCUILogic.CheckIsClosedInfiniteDungeon()) {
			m_objectInfiniteDungeonButton.SetActive(false);
			return;
		}

		// The next stage is one past the last cleared level, so lastClearLevel 0 shows stage 1.
		int nextStage = (int)UserManager.Instance.BattleInfiniteInfo.lastClearLevel + 1;
		setNextStage(nextStage);

		setMyRank(RankingManager.Instance.BattleInfiniteMyRanking);
		
		setEnergy((int)UserManager.Instance.BattleInfiniteInfo.stamina, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);

		m_objectInfiniteDungeonButton.SetActive(true);
	}

	private void setNextStage(int stage) {
		// The number is placed before the localized static_floor string; stage 12 becomes "12"
		// followed by that text.
		string nextStageString = stage + LogicDataManager.Instance.StringBagStorage.GetString("static_floor");

		m_textInfiniteDungeonNextStage.text = nextStageString;
		m_textInfiniteDungeonNextStageShadow.text = nextStageString;
	}

	private void setMyRank(long rank) {
		// A rank of 0 counts as having no ranking and shows the static_nothingrank string instead
		// of a number.
		string myRankString = rank == 0L ? LogicDataManager.Instance.StringBagStorage.GetString("static_nothingrank") : rank.ToString();

		m_textInfiniteDungeonMyRank.text = myRankString;
		m_textInfiniteDungeonMyRankShadow.text = myRankString;
	}

	private void setEnergy(int current, int total) {
		// Only the maximum is tinted through a rich-text color tag; the shadow label gets the same
		// numbers without markup.
		m_textInfiniteDungeonEnergy.text = string.Format("{0}/<color=#08CCFF>{1}</color>", current, total);
		m_textInfiniteDungeonEnergyShadow.text = string.Format("{0}/{1}", current, total);
	}

	public void OnClickMainViewCloseButton() {
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		Close();
	}

	public void OnClickMainViewInfiniteDungeonButton() {
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// Closure is checked again at click time, since the mode can close after the screen was
		// refreshed; when it is open, the competition view opens first and the infinite dungeon
		// view is opened from its callback.
		if (CommonDCUILogic.CheckIsClosedInfiniteDungeon()) {
			UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_infinitedungeonclosed"));
		}else {
			UIManager.Instance.OpenCompertitionView(() =>
			{
				UIManager.Instance.OpenInfiniteDungeonView(true);
			});
		}
	}

	// 요일 던전
	public void SetDayOfWeekDungeon() {
		if (!CommonDCUILogic.CheckEnableDayOfWeekDungeon(UserManager.Instance.Level)) {
			m_objectDayOfWeekDungeonButton.SetActive(false);
			return;
		}

		// The weekday comes from UTC shifted by time_offset hours, so the day changes at midnight
		// of that offset instead of at UTC midnight; with an offset of 9, Monday 20:00 UTC already
		// counts as Tuesday.
		var dayOfWeek = DateTime.UtcNow.AddHours(LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset).DayOfWeek;
		var openedSymbolDict = DungeonManager.Instance.GetOpenedSymbolDict(dayOfWeek);

		setOpenedSymbolMark(openedSymbolDict);

		setNumberOfPossibleChallenges(UserManager.Instance.UserProperty.dayOfWeekEnergy, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.dayofweek_energy_max);

		m_objectDayOfWeekDungeonButton.SetActive(true);
	}

	private void setOpenedSymbolMark(Dictionary<int, bool> openedSymbolDict) {
		for (int i = 0; i < m_imageListSymbolBackground.Count; ++i) {
			// Symbol keys start at 1 while image indices start at 0, so image i reads key i + 1; a
			// missing key makes the dictionary indexer throw KeyNotFoundException.
			m_imageListSymbolBackground[i].EnableSprite(openedSymbolDict[i + 1] ? m_spriteEnableSymbolBackground : m_spriteDisableSymbolBackground);
		}

		for (int i = 0; i < m_imageListSymbolIcon.Count; ++i) {
			m_imageListSymbolIcon[i].EnableSprite(openedSymbolDict[i + 1] ? m_spriteListEnableSymbolIcon[i] : m_spriteListDisableSymbolIcon[i], true);
		}
	}

	private void setNumberOfPossibleChallenges(int current, int total) {
		// Here the current count is tinted, whereas setEnergy tints the maximum.
		m_textNumberOfPossibleChallenges.text = string.Format("<color=#08CCFF>{0}</color>/{1}", current, total);
		m_textNumberOfPossibleChallengesShadow.text = string.Format("{0}/{1}", current, total);
	}

	public void OnClickMainViewDayOfWeekDungeonButton() {
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		UIManager.Instance.OpenDayOfWeekView();
	}

	// 필드레이드
	private void initializeFieldRaidButtons() {
		var battleFieldRaidInfos = UserManager.Instance.BattleFieldRaidInfos;
		if (battleFieldRaidInfos == null) {
			m_fieldRaidButton.Display(false);
			return;
		}

		if (!CommonDCUILogic.CheckEnableFieldRaid(UserManager.Instance.Level)) {
			m_fieldRaidButton.Display(false);
			return;
		}

		// One UTC snapshot is taken so that every raid is compared against the same instant.
		DateTime currentUtcTime = DateTime.UtcNow;

		int itemCount = battleFieldRaidInfos.Count;

		BattleFieldRaidInfo ingInfo = null;
		BattleFieldRaidInfo waitInfo = null;
		for (int i=0; i < itemCount; i++) {
			DateTime startTime = WelriMex.Data.TimeUtility.GetTimeFromTimestamp(battleFieldRaidInfos[i].startTimestamp);
			DateTime endTime = WelriMex.Data.TimeUtility.GetTimeFromTimestamp(battleFieldRaidInfos[i].endTimestamp);

			// Raids whose end time has passed, or that are already cleared, are never candidates.
			if (currentUtcTime >= endTime || battleFieldRaidInfos[i].isClear)
				continue;

			// Among raids not yet started, the one with the earliest endTimestamp is kept; waiting
			// raids ending at 200 and 150 leave the one ending at 150.
			if (currentUtcTime < startTime) {
				if (waitInfo != null) {
					if (battleFieldRaidInfos[i].endTimestamp < waitInfo.endTimestamp) {
						waitInfo = battleFieldRaidInfos[i];
					}
				}
				else {
					waitInfo = battleFieldRaidInfos[i];
				}
			}
			else {
				// A raid that has started and not ended is running; if several are running, the
				// last one in the list wins, and it is also stored as the user's
				// CurrentBattleFieldInfo.
				ingInfo = battleFieldRaidInfos[i];
				UserManager.Instance.CurrentBattleFieldInfo = battleFieldRaidInfos[i];
			}
		}

		setFieldRaidButton (ingInfo, waitInfo);
	}

	private void setFieldRaidButton (BattleFieldRaidInfo ing, BattleFieldRaidInfo wait) {
		// A running raid takes precedence over a waiting one; with neither, the button is hidden.
		BattleFieldRaidInfo info = ing == null ? wait : ing;
		if (info != null) {
			// The raidId must exist in BattleFieldRaidDataDict, or the dictionary indexer throws.
			BattleFieldRaidData data = LogicDataManager.Instance.BattleFieldRaidDataStorage.BattleFieldRaidDataDict [(int)info.raidId];

			m_fieldRaidButton.SetInfo (info, data);
			m_fieldRaidButton.Display (true);
		}
		else {
			m_fieldRaidButton.Display (false);
		}
	}

	public void OnClickMainViewFieldRaidButton() {
		SoundManager.Instance.PlaySFX (DCAudioClipBox.GetAudioClip (LobbyAudioClipType.bt_navigation));

		// The action follows the state the button kept from its last SetInfo, not a fresh time
		// check; states other than Ing and Wait do nothing.
		BattleFieldRaidInfo info = m_fieldRaidButton.GetCurrentInfo ();
		UIAdventureGuildFieldRaidButton.State state = m_fieldRaidButton.GetCurrentState ();

		if (state == UIAdventureGuildFieldRaidButton.State.Ing) {
			UIManager.Instance.OpenFieldRaidView (info);
		} else if (state == UIAdventureGuildFieldRaidButton.State.Wait) {
			UIDescriptionText.Instance.AddMessage (LogicDataManager.Instance.StringBagStorage.GetString ("message_waitforfieldraidopened"));
		}
	}

	// 주간던전
	private void setWeekDungeon() {
		if (!CommonDCUILogic.CheckEnableWeekDungeon(UserManager.Instance.Level)) {
			m_objectWeekDungeonButton.SetActive(false);
			return;
		}

		m_objectWeekDungeonButton.SetActive(true);

		// Both this time and the end time are shifted by the same time_offset, so their difference
		// equals the plain UTC difference and the offset does not change the countdown.
		DateTime currentTime = DateTime.UtcNow.AddHours(LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);

		DateTime remainTime = WelriMex.Data.TimeUtility.GetTimeFromTimestamp(UserManager.Instance.BattleWeekDataResult.endDate).AddHours(LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);

		double totalSeconds = (remainTime - currentTime).TotalSeconds;
		// The labels are written only while time remains; once the end is reached they keep the
		// text they already had.
		if (totalSeconds > 0) {
			string remainTimeString = CommonDCUILogic.GetRemainingTimeString(totalSeconds);
			m_textWeekDungeonTimeRemainingShadow.text = remainTimeString;
			m_textWeekDungeonTimeRemaining.text = remainTimeString;
		}

		setTryChance(UserManager.Instance.UserProperty.battleWeekEnergy, LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.battleweek_energy_max);
	}

	private void setTryChance(int cur, int max) {
		m_textWeekDungeonTryChance.text = string.Format("<color=#08CCFF>{0}</color>/{1}", cur, max);
		m_textWeekDungeonTryChanceShadow.text = string.Format("{0}/{1}", cur, max);
	}

	public void OnClickMainViewWeekDungeonButton() {
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		UIManager.Instance.Open(UIType.kWeekDungeon);
	}
}
