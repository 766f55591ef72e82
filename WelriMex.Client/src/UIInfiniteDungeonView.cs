/*
 * Drives the infinite dungeon lobby screen, which has two panels. The main panel shows the
 * player's energy, rank, cleared stage, used turns and a five-row ranking page; the join panel is
 * for the next stage. Initialize subscribes to the UserManager stamina-timer event, and Dispose
 * removes that subscription. Open refreshes everything through Reset, and Display picks the panel
 * through ChangeScreen. Paging handlers move the inclusive rank window in
 * m_currentRankStart/m_currentRankEnd and call tryRequestRankingData, which loads rankings and
 * then player data before updateCell fills rows from the RankingManager and SocialManager
 * dictionaries. Ticket purchase and weekly reward claims go through popups whose callbacks refresh
 * energy texts and button sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using System.Linq;
using WelriMex.Logic;


public class UIInfiniteDungeonView : UIBase
{
	/// <summary>
	/// The order of these values matters: OnBackPressed steps back by subtracting one from the
	/// current value, so JoinView must come right after Main.
	/// </summary>
	public enum ScreenType
	{
		Main = 0,
		JoinView,
		Count,
	}

	/// <summary>
	/// Written only by ChangeScreen; OnBackPressed reads it to decide whether Back stays inside
	/// this view.
	/// </summary>
	private ScreenType m_currentScreenType = ScreenType.Main;

	[SerializeField]
	private GameObject m_objectInfiniteDungeonView = null;

	[SerializeField]
	private Text m_textEnergy = null;

	/// <summary>
	/// Each shown value is written twice, once to a main Text and once to a matching shadow Text.
	/// For energy only the main text gets the colour tag.
	/// </summary>
	[SerializeField]
	private Text m_textEnergyShadow = null;

	[SerializeField]
	private Text m_textRemainingEnergyRefillTime = null;

	[SerializeField]
	private Text m_textMyRank = null;

	[SerializeField]
	private Text m_textMyRankShadow = null;

	[SerializeField]
	private Text m_textMyRankRate = null;

	[SerializeField]
	private Text m_textMyRankRateShadow = null;

	[SerializeField]
	private Text m_textClearedStage = null;

	[SerializeField]
	private Text m_textClearedStageShadow = null;

	[SerializeField]
	private Text m_textNumberOfUsedTurn = null;

	[SerializeField]
	private Text m_textNumberOfUsedTurnShadow = null;

	/// <summary>
	/// Row i of the page shows rank m_currentRankStart + i. updateCell toggles m_buttons[i] for
	/// every i below m_cells.Count, so m_buttons needs at least as many entries as m_cells.
	/// </summary>
	[SerializeField]
	private List<UIInfiniteDungeonRankCell> m_cells = null;

	[SerializeField]
	private List<GameObject> m_buttons = null;

	[SerializeField]
	private Text m_textCurrentPage = null;

	[SerializeField]
	private Image m_imageLeftArrowButton = null;

	[SerializeField]
	private Image m_imageRightArrowButton = null;

	[SerializeField]
	private GameObject m_objectBottomPageTools = null;

	[SerializeField]
	private Text m_textSubTitle = null;

	[SerializeField]
	private GameObject m_objectMyRankButton = null;

	[SerializeField]
	private GameObject m_objectTotalRankButton = null;

	private System.Action m_defaultRankerDataSettingDone = null;

	[SerializeField]
	private UIInfiniteDungeonRankDeckViewer m_deckViewer = null;

	[SerializeField]
	private GameObject m_objectPurchaseJoinTicketButton = null;

	[SerializeField]
	private UIJoinBattleInfiniteDungeonView m_joinInfiniteDungeon = null;

	[SerializeField]
	private Button m_buttonGetReward = null;

	/// <summary>
	/// setGetRewardButton swaps between these two sprites. The button stays clickable either way,
	/// because OnClickGetRewardButton checks availability again itself.
	/// </summary>
	[SerializeField]
	private Sprite m_spriteEnableGetRewardButton = null;

	[SerializeField]
	private Sprite m_spriteDisableGetRewardButton = null;

	/// <summary>
	/// Inclusive window of ranks on the current page. In total-rank mode setRankStartAndEnd keeps
	/// it inside 1..50, for example page 2 is 6..10. In my-rank mode the upper bounds are near
	/// Int32.MaxValue.
	/// </summary>
	private int m_currentRankStart = 1;

	private int m_currentRankEnd = 5;

	#region UIManager
	/// <summary>
	/// Checks that the singleton still exists before unsubscribing, so Dispose does not dereference
	/// a missing UserManager.
	/// </summary>
	public override void Dispose()
	{
		if (null != TMonoSingleton<UserManager>.Instance)
		{
			TMonoSingleton<UserManager>.Instance.UpdateNextAddBattleInfiniteStaminaRemainingTime -= updateNextAddBattleInfiniteStaminaRemainingTime;
		}
	}

	/// <summary>
	/// The stamina-timer subscription made here is the one Dispose removes. The deck viewer's slot
	/// callback is registered once here, not on every open.
	/// </summary>
	public override void Initialize()
	{
		TMonoSingleton<UserManager>.Instance.UpdateNextAddBattleInfiniteStaminaRemainingTime += updateNextAddBattleInfiniteStaminaRemainingTime;
		m_deckViewer.SetOnSelectedMonsterCardSlot(onSelectedDeckViewerMonsterCardSlot);

		m_isInitialized = true;
	}

	/// <summary>
	/// Reset fills every text and button before the object is activated, so the first visible frame
	/// does not show values from an earlier opening.
	/// </summary>
	public override void Open()
	{
		checkInitialize();

		Reset();

		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// The int is cast to ScreenType with no range check. Any value other than Main or JoinView
	/// hides both panels, because ChangeScreen activates each panel only on an exact match.
	/// </summary>
	public override void Display(int type = 0)
	{
		base.Display(type);
		ChangeScreen((ScreenType)type);
	}

	public override void Close()
	{
		this.gameObject.SetActive(false);

		SendClosedEvent();
	}

	public override UIType GetUIType()
	{
		return UIType.kInfiniteDungeon;
	}

	/// <summary>
	/// Back is handled in priority order: an open deck viewer is closed first, then JoinView steps
	/// back to Main, and only then does the base class handle it. Returning true marks the press as
	/// consumed.
	/// </summary>
	public override bool OnBackPressed()
	{
		if (m_deckViewer.IsEnabled())
		{
			m_deckViewer.Display(false);

			return true;
		}
		else if (m_currentScreenType != ScreenType.Main)
		{
			ChangeScreen(m_currentScreenType - 1);

			return true;
		}

		return base.OnBackPressed();
	}
	#endregion

	/// <summary>
	/// Records the type, reports it to UIManager as an int, and toggles both panels so that exactly
	/// one is active for Main or JoinView. The join panel is refreshed every time it is shown.
	/// </summary>
	public void ChangeScreen(ScreenType type)
	{
		m_currentScreenType = type;

		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType((int)type);

		displayInfiniteDungeonView(type == ScreenType.Main);
		displayJoinDungeonView(type == ScreenType.JoinView);

		if (type == ScreenType.JoinView)
		{
			m_joinInfiniteDungeon.Refresh();
		}
	}

	#region TMonoSingleton<UserManager>.Instance
	/// <summary>
	/// Receives the seconds left until the next stamina point from the UserManager event subscribed
	/// in Initialize.
	/// </summary>
	void updateNextAddBattleInfiniteStaminaRemainingTime(long seconds)
	{
		updateRemainingTime(seconds);
	}
	#endregion

	#region Initialize
	/// <summary>
	/// Refreshes the user texts, closes the deck viewer, sets the ticket button, returns the tabs
	/// to total-rank mode and sets the reward sprite. It does not touch the rank window or request
	/// rankings; RequestDefaultRankerData and the paging handlers do that.
	/// </summary>
	public void Reset()
	{
		UpdateUserInformation();
		OnClickDeckViewerCloseButton();
		setPurchaseJoinTicketButton();

		updateRankTabButtons(false);
		updateRankSubTitleText(false);

		setGetRewardButton();
	}

	private void displayInfiniteDungeonView(bool display)
	{
		m_objectInfiniteDungeonView.SetActive(display);
	}

	/// <summary>
	/// Stamina, cleared level and cumulative turns are cast to int before display. Rank and the
	/// total ranked-user count come from RankingManager.
	/// </summary>
	public void UpdateUserInformation()
	{
		var battleInfiniteInfo = TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo;

		setCurrentEnergy((int)battleInfiniteInfo.stamina, (int)TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);
		setMyRank(TMonoSingleton<RankingManager>.Instance.BattleInfiniteMyRanking, TMonoSingleton<RankingManager>.Instance.BattleInfinfiniteTotalRankUser);
		setClearedStage((int)battleInfiniteInfo.lastClearLevel);
		setNumberOfUsedTurn((int)battleInfiniteInfo.cumulativeUseTurn);
	}

	/// <summary>
	/// The refill-timer text is cleared only when current has reached the configured maximum; below
	/// it the text keeps what updateRemainingTime wrote. The check uses infinite_energy_max
	/// directly, not total, but every caller passes that same maximum as total.
	/// </summary>
	private void setCurrentEnergy(int current, int total)
	{
		if (current >= TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max)
		{
			m_textRemainingEnergyRefillTime.text = string.Empty;
		}

		m_textEnergy.text = string.Format("<color=#08CCFF>{0}</color>/{1}", current, total);
		m_textEnergyShadow.text = string.Format("{0}/{1}", current, total);
	}

	/// <summary>
	/// 0 seconds gives an empty string. Above 3600 the format is h:mm:ss, so 3725 gives "1:02:05".
	/// Otherwise it is m:ss, so 125 gives "2:05" and exactly 3600 gives "60:00".
	/// </summary>
	private void updateRemainingTime(long seconds)
	{
		string remainingEnergyRefillTime = (seconds == 0) ? string.Empty :
										   (seconds > 3600) ? string.Format("{0}:{1:00}:{2:00}", seconds / 3600, (seconds % 3600) / 60, seconds % 60) :
										   string.Format("{0}:{1:00}", seconds / 60, seconds % 60);

		// The timer text is blanked whenever stamina is at or above the maximum, even if the event
		// still reports seconds.
		m_textRemainingEnergyRefillTime.text = (TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.stamina >= TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max) ? string.Empty : remainingEnergyRefillTime;

		var battleInfiniteInfo = TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo;
		// Energy and the ticket button are redrawn on every timer tick, so they follow stamina
		// changes without needing another event.
		setCurrentEnergy((int)battleInfiniteInfo.stamina, (int)TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);

		setPurchaseJoinTicketButton();
	}

	/// <summary>
	/// All four texts are cleared first, so a rank of 0 or below leaves them empty. The rank uses
	/// thousands separators ("n0").
	/// </summary>
	private void setMyRank(long rank, double totalRanker)
	{
		m_textMyRank.text = string.Empty;
		m_textMyRankShadow.text = string.Empty;
		m_textMyRankRate.text = string.Empty;
		m_textMyRankRateShadow.text = string.Empty;

		if (rank > 0)
		{
			m_textMyRank.text = rank.ToString("n0");
			m_textMyRankShadow.text = rank.ToString("n0");

			// A percentage is added only for ranks beyond 50. totalRanker is a double, so the
			// division is floating point: rank 120 of 4000 gives 0.03, shown with one decimal as
			// about 3.0%.
			if (rank > 50)
			{
				string rate = string.Format("{0} {1:P1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_highrank"), rank / totalRanker);

				m_textMyRankRate.text = rate;
				m_textMyRankRateShadow.text = rate;
			}
		}
	}

	private void setClearedStage(int clearedStage)
	{
		m_textClearedStage.text = clearedStage.ToString();
		m_textClearedStageShadow.text = clearedStage.ToString();
	}

	private void setNumberOfUsedTurn(int usedTurn)
	{
		m_textNumberOfUsedTurn.text = usedTurn.ToString();
		m_textNumberOfUsedTurnShadow.text = usedTurn.ToString();
	}

	/// <summary>
	/// The two bounds are clamped independently, start to 1..46 and end to 5..50, which keeps the
	/// window inside the top 50. For example (-4, 0) becomes (1, 5).
	/// </summary>
	private void setRankStartAndEnd(int start, int end)
	{
		m_currentRankStart = Mathf.Clamp(start, 1, 46);
		m_currentRankEnd = Mathf.Clamp(end, 5, 50);
	}

	/// <summary>
	/// Keeps start at 1 or more and end at 5 or more. Capping start at Int32.MaxValue - 4 leaves
	/// room for a five-rank window inside an int.
	/// </summary>
	private void setMyRankStartAndEnd(int start, int end)
	{
		m_currentRankStart = Mathf.Clamp(start, 1, Int32.MaxValue - 4);
		m_currentRankEnd = Mathf.Clamp(end, 5, Int32.MaxValue);
	}
	#endregion

	#region Session
	/// <summary>
	/// Resets the window to ranks 1..5 and asks for rankings with the empty-data message turned
	/// off. Cells are updated only on success, but taskDone runs either way.
	/// </summary>
	public void RequestDefaultRankerData(System.Action taskDone)
	{
		m_defaultRankerDataSettingDone = taskDone;

		setRankStartAndEnd(1, 5);
		tryRequestRankingData((succeed) =>
		{
			if (succeed == true)
			{
				SetCurrentRankingNumberAndUpdateRankingData();
			}

			if (taskDone != null)
			{
				taskDone();
			}
		}, false);
	}

	/// <summary>
	/// Blocked when the window end has reached 50 or the total number of ranked users. With 12
	/// users, window 11..15 shows the last-page message, while 6..10 moves to 11..15.
	/// </summary>
	public void DisplayNextRank()
	{
		OnClickDeckViewerCloseButton();

		if (m_currentRankEnd >= 50 || m_currentRankEnd >= TMonoSingleton<RankingManager>.Instance.BattleInfinfiniteTotalRankUser)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_lastpage"));
		}
		else
		{
			setRankStartAndEnd(m_currentRankStart + 5, m_currentRankEnd + 5);

			requestGolbalRankDataList();
		}
	}

	/// <summary>
	/// Blocked at start 1; otherwise the window shifts back by five, for example 11..15 becomes
	/// 6..10.
	/// </summary>
	public void DisplayBeforeRank()
	{
		OnClickDeckViewerCloseButton();

		if (m_currentRankStart <= 1)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_firstpage"));
		}
		else
		{
			setRankStartAndEnd(m_currentRankStart - 5, m_currentRankEnd - 5);

			requestGolbalRankDataList();
		}
	}

	/// <summary>
	/// Uses the default displayingEmptyDataMessage of true, so paging into an empty range shows the
	/// message. Cells change only on success.
	/// </summary>
	private void requestGolbalRankDataList()
	{
		tryRequestRankingData((succeed) =>
		{
			if (succeed == true)
			{
				SetCurrentRankingNumberAndUpdateRankingData();
			}
		});
	}

	private void tryRequestRankingData(System.Action<bool> taskDone, bool displayingEmptyDataMessage = true)
	{
		// taskDone reports true only on success and false on any error, with the message shown
		// only for the exact error string "Empty data." Player data is fetched for the shown
		// ranks before success is reported, so cells can look up each uid in PlayerDict.
		TMonoSingleton<RankingManager>.Instance.RequestBattleInfiniteRanking(m_currentRankStart, m_currentRankEnd, (requestBattleInfiniteRankingError) =>
		{
			if (string.IsNullOrEmpty(requestBattleInfiniteRankingError))
			{
				// The returned list holds the uid of every ranked entry in the window, whether or
				// not it is already in PlayerDict.
				List<ulong> notExistPlayerInfoUid = findNotExistPlayerInfoUids(m_currentRankStart, m_currentRankEnd);

				if (notExistPlayerInfoUid.Count > 0)
				{
					// The player-data error is not checked and success is reported anyway.
					// updateCell hides any row whose uid is still absent from PlayerDict.
					TMonoSingleton<SocialManager>.Instance.RequestPlayerData(notExistPlayerInfoUid, (requestPlayerDataError) =>
					{
						taskDone(true);
					});
				}
				else
				{
					taskDone(true);
				}
			}
			else if (requestBattleInfiniteRankingError == "Empty data.")
			{
				// The empty-data message is skipped while a scene is loading or when the caller
				// turned it off.
				if (TMonoSingleton<SceneManager>.Instance.IsLoading == false && displayingEmptyDataMessage == true)
				{
					TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_lastrankingdata"));
				}

				taskDone(false);
			}
			else
			{
				taskDone(false);
			}
		});
	}

	/// <summary>
	/// Walks ranks start..end inclusive and skips ranks that have no entry. For window 6..10 with
	/// only ranks 6 to 8 present, it returns three uids. The RankingDict indexer needs an
	/// InfiniteBattle entry to exist.
	/// </summary>
	private List<ulong> findNotExistPlayerInfoUids(int start, int end)
	{
		Dictionary<long, RankingInfo> rankingDict = TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.InfiniteBattle];
		List<ulong> notExistPlayerInfoUid = new List<ulong>();
		for (long key = start; key <= end; ++key)
		{
			if (!rankingDict.ContainsKey(key))
				continue;

			notExistPlayerInfoUid.Add(rankingDict[key].uid);
		}

		return notExistPlayerInfoUid;

	}

	/// <summary>
	/// Only forwards to updateRankingData.
	/// </summary>
	private void SetCurrentRankingNumberAndUpdateRankingData()
	{
		updateRankingData();
	}
	#endregion

	#region MyRankButton
	public void OnClickMyRankButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		OnClickDeckViewerCloseButton();

		// 자신의 순위 검사
		if (TMonoSingleton<RankingManager>.Instance.BattleInfiniteMyRanking != 0)
		{
			// Centres the window on the player's own rank. Rank 10 gives 8..12, while rank 2 gives
			// start 0, clamped to 1, so the window is 1..5. The rank is cast from long to int
			// before clamping.
			int newStart = Mathf.Clamp((int)TMonoSingleton<RankingManager>.Instance.BattleInfiniteMyRanking - 2, 1, Int32.MaxValue - 5);
			setMyRankStartAndEnd(newStart, newStart + 4);

			requestGolbalRankDataList();
			updateRankTabButtons(true);
			updateRankSubTitleText(true);
		}
		else
		{
			// A rank of 0 means no rank data, so the window and tabs stay unchanged.
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_nomyrankdata"));
		}
	}

	private void updateRankSubTitleText(bool isMyRank)
	{
		m_textSubTitle.text = isMyRank ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_myrank") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_all");
	}

	/// <summary>
	/// The tab buttons are mutually exclusive. In my-rank mode the paging tools are hidden along
	/// with the my-rank button, so only the total-rank button can leave that mode.
	/// </summary>
	private void updateRankTabButtons(bool isMyRank)
	{
		m_objectMyRankButton.SetActive(!isMyRank);
		m_objectBottomPageTools.SetActive(!isMyRank);
		m_objectTotalRankButton.SetActive(isMyRank);
	}
	#endregion

	#region Total Rank Button
	/// <summary>
	/// Returns to the top five in total-rank mode, the same state Reset sets for the tabs.
	/// </summary>
	public void OnClickTotalRankButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		OnClickDeckViewerCloseButton();

		setRankStartAndEnd(1, 5);
		requestGolbalRankDataList();
		updateRankTabButtons(false);
		updateRankSubTitleText(false);
	}
	#endregion

	#region Ranking Data
	private void updateRankingData()
	{
		updateCell();

		// The arrows turn gray only at the fixed limits of start 1 and end 50; the total
		// ranked-user count is not considered here.
		m_imageLeftArrowButton.color = m_currentRankStart > 1 ? Color.white : Color.gray;
		m_imageRightArrowButton.color = m_currentRankEnd < 50 ? Color.white : Color.gray;

		// Page number is start / 5 + 1 with integer division: start 1 gives page 1 and start 46
		// gives page 10. In my-rank mode start 8 gives page 2.
		string textCurrentPage = string.Format("{0} {1}", (m_currentRankStart / 5) + 1, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_page"));
		m_textCurrentPage.text = textCurrentPage;
	}

	private void updateCell()
	{
		Dictionary<long, RankingInfo> rankingDict = TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.InfiniteBattle];
		for (int i = 0; i < m_cells.Count; ++i)
		{
			long displayingRank = m_currentRankStart + i;

			// 순위 및 유저 검사
			if (rankingDict.ContainsKey(displayingRank) == false || TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1].ContainsKey(rankingDict[displayingRank].uid) == false)
			{
				m_cells[i].gameObject.SetActive(false);
				m_buttons[i].gameObject.SetActive(false);
				continue;
			}

			m_cells[i].gameObject.SetActive(true);
			m_buttons[i].gameObject.SetActive(true);

			// The score is cast to int. The selection handler is registered again on every update.
			m_cells[i].SetRankData(displayingRank, (int)rankingDict[displayingRank].score, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][rankingDict[displayingRank].uid]);
			m_cells[i].SetSelectedEvent(onSelectedCell);
		}
	}
	#endregion

	#region Deck
	/// <summary>
	/// The clicked rank is turned back into a row index by subtracting the window start, so it must
	/// lie in the current window. The deck viewer is placed at that row's anchored y position.
	/// </summary>
	private void onSelectedCell(long ranking)
	{
		ulong uid = TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.InfiniteBattle][ranking].uid;
		var playerDeck = getPlayerDeck(uid);
		long index = ranking - m_currentRankStart;
		m_deckViewer.SetPositionY(m_cells[(int)index].GetRect().anchoredPosition.y);
		m_deckViewer.SetMonsterCardDeck(playerDeck, TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][uid].equipmentInfos);
		m_deckViewer.Display(true);
	}

	/// <summary>
	/// Builds one array slot per deck position and fills it from the current deck's entries. Each
	/// deck symbol is 1-based, so symbol 3 goes to index 2. Positions with no matching owned card
	/// stay null. If several owned cards match, the last one in monsterCardInfos wins.
	/// </summary>
	private List<MonsterCardInfo> getPlayerDeck(ulong uid)
	{
		var playerInfo = TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][uid];
		var currentMonsterCardDeckInfos = playerInfo.monsterCardDeckInfos.FindAll(deckInfo => playerInfo.currentDeckId == deckInfo.deckId);

		var rightMonsterCardInfos = new MonsterCardInfo[(int)MonsterCardDeckSlot.kConstCount];
		for(int i = 0; i < playerInfo.monsterCardInfos.Count; ++i)
		{
			for(int j =0; j < currentMonsterCardDeckInfos.Count; ++j)
			{
				if(currentMonsterCardDeckInfos[j].cardId == playerInfo.monsterCardInfos[i].cardId)
				{
					rightMonsterCardInfos[ (int)currentMonsterCardDeckInfos[j].symbol - 1 ] = playerInfo.monsterCardInfos[i];
				}
			}
		}

		return rightMonsterCardInfos.ToList();
	}

	/// <summary>
	/// Plays the sound and hides the viewer only when it is open. Many paths call this, so an
	/// already closed viewer stays silent.
	/// </summary>
	public void OnClickDeckViewerCloseButton()
	{
		if (m_deckViewer.IsEnabled())
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
			m_deckViewer.Display(false);
		}
	}

	/// <summary>
	/// Called from the deck viewer's slot callback registered in Initialize; opens the card
	/// information view for the tapped card.
	/// </summary>
	private void onSelectedDeckViewerMonsterCardSlot(int index, ClientMonsterCard monsterCard)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		TMonoSingleton<UIManager>.Instance.OpenOtherMonsterCardInformationView(monsterCard);
	}
	#endregion

	#region Purchase Join Ticket Button
	/// <summary>
	/// The ticket button is visible only while stamina is below the configured maximum.
	/// </summary>
	private void setPurchaseJoinTicketButton()
	{
		m_objectPurchaseJoinTicketButton.SetActive(TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.stamina < TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);
	}

	/// <summary>
	/// A purchase is offered only when the VIP benefit exists with a value above 0. Otherwise a
	/// popup explains that purchase is unavailable and gives the daily reset time.
	/// </summary>
	public void OnClickPurchaseJoinTicketButton()
	{
		VipBenefitInfo vipBenefitInfo = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitInfo(VipBenefitType.kInfiniteDungeon);
		if (vipBenefitInfo != null && vipBenefitInfo.value > 0)
		{
			PopupViewDelegate purchaseTicketPopupViewDelegate = new PopupViewDelegate();
			purchaseTicketPopupViewDelegate.ButtonClicked += (int index) =>
			{
				// Button index 1 confirms. The cost is read from the benefit data for the player's
				// current VIP level.
				if (index == 1)
				{
					if (TMonoSingleton<UserManager>.Instance.IsEnoughCash(TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[(int)VipBenefitType.kInfiniteDungeon].benefit_cost))
					{
						TMonoSingleton<UserManager>.Instance.VipBag.RequestUseVipBenefit(VipBenefitType.kInfiniteDungeon, (error) =>
						{
							if (string.IsNullOrEmpty(error) == true)
							{
								// After the server accepts, cash is reduced locally and
								// BattleInfiniteEnergy is raised by one. Energy is then read back
								// from BattleInfiniteInfo.stamina to refresh both the main and
								// join panels. On an error nothing here changes.
								TMonoSingleton<UserManager>.Instance.Cash -= TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[(int)VipBenefitType.kInfiniteDungeon].benefit_cost;
								TMonoSingleton<UserManager>.Instance.BattleInfiniteEnergy = TMonoSingleton<UserManager>.Instance.BattleInfiniteEnergy + 1;
								setCurrentEnergy((int)TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.stamina, (int)TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);
								setPurchaseJoinTicketButton();
								m_joinInfiniteDungeon.SetCurrentEnergy((int)TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.stamina, (int)TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);
							}
						});
					}
					else
					{
						PopupViewDelegate goShopPopupDelegate = new PopupViewDelegate();
						goShopPopupDelegate.ButtonClicked += (index2) =>
						{
							// Confirming the not-enough-cash alert opens the currency shop on tab
							// 2.
							if (index2 == 1)
							{
								UIShopCurrency shopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
								shopCurrency.OnTab(2);
							}
						};

						TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash"), true, goShopPopupDelegate);
					}
				}
			};

			// The popup body is filled with the dungeon title and the benefit's value.
			string message = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchaseinfinitedungeonticketbody"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_infinitedungeon"), vipBenefitInfo.value);
			string description = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchaseticketpopupdescription");
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchaseTicketPopup(message, description, CurrencyType.kCash, TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[(int)VipBenefitType.kInfiniteDungeon].benefit_cost, purchaseTicketPopupViewDelegate);
		}
		else
		{
			string message = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupbody"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_infinitedungeon"));
			string description = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupdescription"), TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.daily_reset_time);
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayDoNotPurchaseTicketPopup(message, description);
		}
	}
	#endregion

	#region Button Event
	public void OnClickRewardInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		TMonoSingleton<UIManager>.Instance.PopupController.DisplayRankingRewardPopup((int)RankingType.kBattleInfinite, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_infinitedungeonrankdescription"));
	}

	public void OnClickRuleButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// The popup title is the dungeon title and the word for description joined by a space.
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(string.Format("{0} {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_infinitedungeon"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_description")), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_infinitedungeondescription"));
	}

	public void OnClickInfiniteDungeonCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		Close();
	}

	public void OnClickInfiniteDungeonNextButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// The next stage is the last cleared level plus one, so a player who has cleared level 7
		// gets level 8 looked up.
		int currentLevel = (int)TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.lastClearLevel + 1;

		BattleInfiniteData battleInfiniteData;
		// Both setters receive the data before ChangeScreen, which refreshes the join panel when
		// it shows it. A missing level means every stage is cleared.
		if (TMonoSingleton<LogicDataManager>.Instance.BattleInfiniteDataStorage.BattleInfiniteDataDict.TryGetValue(currentLevel, out battleInfiniteData))
		{
			m_joinInfiniteDungeon.SetInfiniteBattleData(battleInfiniteData, currentLevel);
			m_joinInfiniteDungeon.SetStageData(battleInfiniteData, currentLevel);
			ChangeScreen(ScreenType.JoinView);
		}
		else
		{
			// 마지막 스테이지까지 클리어 했음
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_allclearedinfinitedungeondescription"));
		}
	}

	public void OnClickInfiniteDungeonEditDeckButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck);
	}

	public void OnClickInfiniteDungeonLeftButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		DisplayBeforeRank();
	}

	public void OnClickInfiniteDungeonRightButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		DisplayNextRank();
	}
	#endregion

	#region JoinDungeon
	private void displayJoinDungeonView(bool display)
	{
		m_joinInfiniteDungeon.gameObject.SetActive(display);
	}

	public void OnClickJoinInfiniteDungeonCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		ChangeScreen(ScreenType.Main);
	}

	public void OnClickJoinInfiniteDungeonNextButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// With no stamina left, the purchase flow runs instead of the join.
		if (TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.stamina <= 0)
		{
			OnClickPurchaseJoinTicketButton();
			return;
		}

		// Friend selection opens only when ProcessJoinDungeon returns true, and entering the
		// dungeon waits until that view calls enterInfiniteDungeon.
		if (m_joinInfiniteDungeon.ProcessJoinDungeon() == true)
		{
			TMonoSingleton<UIManager>.Instance.OpenSelectFriendView(PlayType.kBattleInfinite, enterInfiniteDungeon);
		}
	}

	private void enterInfiniteDungeon()
	{
		TMonoSingleton<DungeonManager>.Instance.EnterInifiniteDungeon();
	}
	#endregion

	#region Reward
	/// <summary>
	/// Shows the enabled sprite only when a result exists and is available; a missing result counts
	/// as disabled.
	/// </summary>
	private void setGetRewardButton()
	{
		RankingRewardCheckResult userBattleInfiniteRewardCheckResult; 
		if (TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict.TryGetValue(RankingType.kBattleInfinite, out userBattleInfiniteRewardCheckResult))
		{
			m_buttonGetReward.image.EnableSprite(userBattleInfiniteRewardCheckResult.isAvailable ? m_spriteEnableGetRewardButton : m_spriteDisableGetRewardButton);
		}
		else
		{
			m_buttonGetReward.image.EnableSprite(m_spriteDisableGetRewardButton);
		}
	}

	public void OnClickGetRewardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		RankingRewardCheckResult result;
		// TryGetValue leaves result null when there is no entry, which the null check below
		// covers.
		TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict.TryGetValue(RankingType.kBattleInfinite, out result);
		if (result != null && result.isAvailable)
		{
			TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RequestRankingReward(RankingType.kBattleInfinite, (error, rewardId) =>
			{
				// On an error the text is shown as-is and the sprite is refreshed, because
				// availability may have changed.
				if (string.IsNullOrEmpty(error) == false)
				{
					TMonoSingleton<UIDescriptionText>.Instance.AddMessage(error);
					setGetRewardButton();
					return;
				}
				// The returned reward id is looked up by indexer, so it must exist in the package
				// table. The popup shows the rank from the check result made before the request.
				PackageTableData rewardPackageTableData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayWeeklyRewardPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_weeklyrewarddescription1"), string.Format("{0} {1}", CommonDCUILogic.ConvertRankingString(result.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_rankingunit")), rewardPackageTableData);

				setGetRewardButton();
			});
		}
		else
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_weekly_reward_empty"));
		}
	}
	#endregion
}
