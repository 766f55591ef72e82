/*
 * Handles the in-game pause overlay: pausing freezes time, sound and the slot machine wheel, and
 * resuming restores them. Quitting goes through an exit confirmation popup. It then asks
 * DungeonManager for the result of the current play type, passing false. Only in that request's
 * callback does it tear the dungeon down and return to the main scene. Once the main scene is
 * loaded, the view matching the play type just left is reopened, unless a main tutorial takes
 * over. Pause and Resume are paired through m_isPause, and Resume restores the time scale that
 * Pause saved.
 */
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIInGamePause : MonoBehaviour {
	// 퇴장 재확인 팝업
	[SerializeField]
	private GameObject m_exitPopup;

	/// <summary>
	/// Time scale in effect before Pause, put back by Resume.
	/// </summary>
	private float m_beforeTimeScale;

	private bool m_isPause;

	public bool IsPause {
		get {
			return m_isPause;
		}
	}

	public void Pause() {
		// The guard stops a second Pause from overwriting the saved time scale with 0, which would
		// leave the game frozen after Resume.
		if (!m_isPause) {
			m_beforeTimeScale = Time.timeScale;
			Time.timeScale = 0f;

			SoundManager.Instance.PauseBGM();
			SoundManager.Instance.PauseSFX();

			m_isPause = true;
			gameObject.SetActive(true);

			// 슬롯머신의 경우, 휠을 구를 때 Pause를 누르면 계속 회전하는 버그가 있으므로 멈춰준다.
			SlotMachinePlayer slotMachinePlayer = DungeonManager.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
			slotMachinePlayer.SlotMachine.GetSlotMachineRenderer().PauseWheel(true);
		}
	}

	public void ResumePopUp() {
		m_exitPopup.SetActive(false);
	}

	public void Resume() {
		// Acts only after a Pause, so a second Resume does not apply a stale time scale again.
		if (m_isPause) {
			gameObject.SetActive(false);
			Time.timeScale = m_beforeTimeScale;

			SoundManager.Instance.UnPauseBGM();
			SoundManager.Instance.UnPauseSFX();

			m_isPause = false;

			// 슬롯머신 휠의 정지를 해제한다.
			SlotMachinePlayer slotMachinePlayer = DungeonManager.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
			slotMachinePlayer.SlotMachine.GetSlotMachineRenderer().PauseWheel(false);
		}
	}

	public void OnClickQuit() {
		m_exitPopup.SetActive(true);
	}

	public void Quit() {
		m_exitPopup.SetActive(false);

		// Every branch ends in resumeProcess once the result request calls back; play types
		// without their own case use the normal dungeon request.
		switch (DungeonManager.Instance.playType) {
			case WelriMex.Logic.PlayType.kNormalDungeon:
			{
				DungeonManager.Instance.RequestDungeonResultData(false, () => {
					resumeProcess();
				});

				break;
			}
			case WelriMex.Logic.PlayType.kBattleInfinite:
			{
				DungeonManager.Instance.RequestInifiteDungeonResultData(false, () => {
					resumeProcess();
				});

				break;
			}
			case WelriMex.Logic.PlayType.kFieldRaid:
			{
				// For raids the accumulated damage is zeroed before the result request is sent;
				// guild raids also zero LastWaveDamage.
				DungeonManager.Instance.GetCurrentDungeon().AllDamage = 0f;

				DungeonManager.Instance.RequestRaidDungeonResultData(false, () => {
					resumeProcess();
				});

				break;
			}
			case WelriMex.Logic.PlayType.kGuildRaid:
			{
				DungeonManager.Instance.GetCurrentDungeon().AllDamage = 0f;
				DungeonManager.Instance.GetCurrentDungeon().LastWaveDamage = 0f;

				DungeonManager.Instance.RequestGuildRaidDungeonResultData(false, () => {
					resumeProcess();
				});

				break;
			}
			case WelriMex.Logic.PlayType.kDayOfWeek:
			{
				DungeonManager.Instance.RequestDayDungeonResultData(false, () => {
					resumeProcess();
				});

				break;
			}
			case WelriMex.Logic.PlayType.kWeek:
			{
				DungeonManager.Instance.RequestWeekDucgeonResultData(false, () => {
					resumeProcess();
				});

				break;
			}
			case WelriMex.Logic.PlayType.kPvP:
			{
				DungeonManager.Instance.RequestPvPResultData(false, () => {
					resumeProcess();
				});

				break;
			}
			default:
			{
				DungeonManager.Instance.RequestDungeonResultData(false, () => {
					resumeProcess();
				});

				break;
			}
		}
	}

	private void resumeProcess() {
		// Resume comes first so that time scale and sound are restored before the scene change.
		Resume();

		TutorialManager.Instance.TutorialReset();
		
		int chapter;
		int stage;
		// Chapter, stage and play type are read before ClearDungeon, and the lambda below uses
		// these copies after the scene has changed.
		DungeonManager.Instance.GetCurrentDungeonID(out chapter, out stage);
		var playType = DungeonManager.Instance.playType;
		DungeonManager.Instance.ClearDungeon();

		RendererManager.Instance.Clear();
		EffectManager.Instance.Clear();

		SceneManager.Instance.ChangeScene(SceneType.kMain, () => {
			TutorialType tutorialType = TutorialManager.Instance.CheckMainTutorial();
			TutorialManager.Instance.DoTutorial(tutorialType, true);

			// The previous view is reopened only when no main tutorial is playing; play types
			// without a case open nothing here.
			if (tutorialType == TutorialType.kNotPlaying) {
				switch (playType) {
					case WelriMex.Logic.PlayType.kNormalDungeon:
					{
						displayStoryDungeonMap(chapter, stage);

						break;
					}
					case WelriMex.Logic.PlayType.kBattleInfinite:
					{
						displayInfiniteDungeonView();

						break;
					}
					case WelriMex.Logic.PlayType.kDayOfWeek:
					{
						displayDayOfWeekDungeonView();

						break;
					}
					case WelriMex.Logic.PlayType.kGuildRaid:
					{
						displayGuildRaidView();

						break;
					}
					case WelriMex.Logic.PlayType.kFieldRaid:
					{
						displayFieldRaidView();

						break;
					}
					case WelriMex.Logic.PlayType.kWeek:
					{
						displayWeekDungeonView();

						break;
					}
					case WelriMex.Logic.PlayType.kPvP:
					{
						displayCompertitionView();

						break;
					}
				}
			}
		}, null, false, SceneTransitionAnimationType.kCharacterLoading);
	}

	private void displayStoryDungeonMap(int chapter, int stage) {
		// Reopens the tower view with argument 1 on the chapter that was left and selects the
		// stage.
		var ui = UIManager.Instance.Open(UIType.kTower, 1) as UITower;
		ui.SetChapterDataId(chapter);
		ui.Selected(stage);
	}

	private void displayGuildRaidView() {
		var ui = UIManager.Instance.Open(UIType.kGuild, 3);
	}

	private void displayInfiniteDungeonView() {
		if (CommonDCUILogic.CheckIsClosedInfiniteDungeon()) {
			UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_infinitedungeonclosed"));
		}else {
			UIManager.Instance.OpenCompertitionView(() =>
			{
				UIManager.Instance.OpenInfiniteDungeonView(true);
			});
		}
	}

	private void displayDayOfWeekDungeonView() {
		// These helpers reopen the adventure guild and, in its callback, call the matching button
		// handler on it, so the same checks and sound apply as for a real click.
		UIManager.Instance.OpenAdventureGuild(() => {
			var adventureGuildUI = UIManager.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild;
			adventureGuildUI.OnClickMainViewDayOfWeekDungeonButton();
		});
	}

	private void displayFieldRaidView() {
		UIManager.Instance.OpenAdventureGuild(() => {
			var adventureGuildUI = UIManager.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild;
			adventureGuildUI.OnClickMainViewFieldRaidButton();
		});
	}

	private void displayWeekDungeonView() {
		UIManager.Instance.OpenAdventureGuild(() => {
			var adventureGuildUI = UIManager.Instance.GetUI(UIType.kAdventureGuild) as UIAdventureGuild;
			adventureGuildUI.OnClickMainViewWeekDungeonButton();
		});
	}

	private void displayCompertitionView() {
		UIManager.Instance.OpenCompertitionView(() => {
			UIManager.Instance.OpenPvPMainView();
		});
	}

	private void againProcess() {
		// Clears the dungeon background before teardown and, unlike resumeProcess, does not call
		// Resume; a main tutorial, if one is due, takes precedence over reopening the tower or
		// day-of-week view.
		DungeonManager.Instance.GetCurrentDungeon().GetRenderer().ClearDungeonBackground(false);
		
		int chapter;
		int stage;
		DungeonManager.Instance.GetCurrentDungeonID(out chapter, out stage);
		var playType = DungeonManager.Instance.playType;
		DungeonManager.Instance.ClearDungeon();

		RendererManager.Instance.Clear();
		EffectManager.Instance.Clear();

		SceneManager.Instance.ChangeScene(SceneType.kMain, () => {
			TutorialType tutorialType = TutorialManager.Instance.CheckMainTutorial();
			if (tutorialType != TutorialType.kNotPlaying) {
				TutorialManager.Instance.DoTutorial(tutorialType, true);
			}else {
				if (playType == PlayType.kNormalDungeon) {
					var chapterDataDic = LogicDataManager.Instance.BattleStoryDataStorage.BattleStoryDataDict;

					var ui = UIManager.Instance.Open(UIType.kTower, 1) as UITower;
					ui.SetChapterDataId(chapter);
					ui.Selected(stage);
				}else if (playType == PlayType.kDayOfWeek) {
					displayDayOfWeekDungeonView();
				}else if (playType == PlayType.kBattleInfinite) {
				}
			}
		}, null, false, SceneTransitionAnimationType.kCharacterLoading);
	}
}
