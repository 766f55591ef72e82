/*
 * Drives the story dungeon tower panel across three screens in ScreenType order: episode picker,
 * chapter map and stage join view. An episode button picks a chapter, the map's callback picks a
 * stage, and the join view starts either a normal entry through friend selection or a repeat entry
 * after a helper request. Chapter data ids keep the story number in their last two digits and the
 * difficulty in the hundreds digit, so the arrows step ids by 1 and the level buttons by 100.
 * Episode, chapter id and stage are saved per user in PlayerPrefs on entry and read back on
 * Initialize and on episode selection.
 */
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using WelriMex.Logic;
using UnityEngine;
using UnityEngine.UI;

public class UITower : UIBase
{
	/// <summary>
	/// Order matters because OnBackPressed steps back by subtracting one from the current value.
	/// Episode must stay first at 0, and each screen must follow the one it returns to. Count is
	/// not a screen.
	/// </summary>
	public enum ScreenType
	{
		episode,
		map,
		joinDungeon,
		Count,
	}
	private ScreenType	m_currentScreenType;

	[SerializeField]
	private GameObject							m_objectEpisodeView;
	[SerializeField]
	private UIStoryDungeonSeasonView			m_storyDungeonSeason1View;
	[SerializeField]
	private UIStoryDungeonSeasonView			m_storyDungeonSeason2View;

	[SerializeField]
	private UIStoryDungeonMap			m_dungeonMap;
	[SerializeField]
	private GameObject					m_objectLeftArrowButton;
	[SerializeField]
	private GameObject					m_objectRightArrowButton;

	/// <summary>
	/// Episode and story number start at 1; the story number is always the chapter id modulo 100.
	/// </summary>
	private int                         m_currentEpisode = 1;
    private int                         m_currentStoryNumber = 1;

	private int							m_currentChapterDataId = 1;
	private UIStoryDungeonMap.LevelType	m_currentChapterLevel;
	private UIStoryDungeonMap.LevelType	m_currentLevelType;
	private int							m_currentStageNumber;
	
	private BattleStoryData		m_currentChapterData;
	private StageData			m_currentStageData;
	
	[SerializeField]
	private UIJoinStoryDungeonView		m_joinView;

	public override void Initialize()
	{
		// The map reports a picked stage through Selected, and its chapter buttons call the same
		// handlers as the panel's own arrow buttons.
		m_dungeonMap.Initialize(Selected);
		m_dungeonMap.SetBeforeChapterButtonEvent(OnClickLeftArrowButton);
		m_dungeonMap.SetNextChapterButtonEvent(OnClickRightArrowButton);

		m_joinView.GetRepeatJoinView().Initialize();

        // Keys are prefixed by the user's uid, and the chapter and stage keys are suffixed by the
        // episode, matching the writes made on dungeon entry. When no stage is saved, the stage
        // number keeps the field's current value.
        m_currentEpisode = PlayerPrefs.GetInt(string.Format("{0}_lastselectedepisodenumber", TMonoSingleton<UserManager>.Instance.UserProperty.uid), 1);
        m_currentChapterDataId = PlayerPrefs.GetInt(string.Format("{0}_lastselectedchapternumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), 1);
        m_currentStageNumber = PlayerPrefs.GetInt(string.Format("{0}_lastselectedstagenumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), m_currentStageNumber);

		m_isInitialized = true;
	}
	
	public override void Dispose()
	{
	}
	
	public override void Open()
	{
		checkInitialize ();
		
		gameObject.SetActive (true);
	}
	
	public override void Close()
	{
        // Resets the dungeon manager's first-clear normal dungeon data; displayJoinView does the
        // same whenever the join screen opens.
        TMonoSingleton<DungeonManager>.Instance.ResetClearFirstNormalDungeonData();

		gameObject.SetActive (false);
		SendClosedEvent ();
	}
	
	public override void Display(int type)
	{
		// base.Display runs first, then type is cast to ScreenType, so callers pass the screen's
		// enum value.
		base.Display(type);
		changeScreen((ScreenType)type);
	}
	
	public void OnClickBackButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		OnBackPressed ();
	}
	
	public void ForceCloseView()
	{
		Close ();
	}
	
	public override bool OnBackPressed()
	{
		// Child views get the first chance to consume back. Otherwise a non-episode screen steps
		// back one ScreenType with refresh, for example joinDungeon to map. Only on the episode
		// screen does back reach the base handler.
		if (m_currentScreenType == ScreenType.map && m_dungeonMap.OnBackPressed())
			return true;
		
		if (m_currentScreenType == ScreenType.joinDungeon && m_joinView.OnBackPressed())
			return true;

        if (m_currentScreenType != 0)
        {
            changeScreen(m_currentScreenType - 1, true);
            return true;
        }

		return base.OnBackPressed ();
	}

	public override UIType GetUIType()
	{
		return UIType.kTower;
	}

	private void changeScreen(ScreenType type, bool refresh = false)
	{
		// Every screen change plays the page sound and reports the new type to the UI manager. The
		// refresh flag only matters for the map, which then reloads before animating.
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));

		m_currentScreenType = type;

		DisplayEpisodeView(type == ScreenType.episode);
		displayJoinView(type == ScreenType.joinDungeon);
		
		m_dungeonMap.Display(type == ScreenType.map);

		if (type == ScreenType.episode)
		{			
			UpdateStoryDungeonSeasonViews();
		}
		else if (type == ScreenType.map)
		{
			if (refresh)
				m_dungeonMap.Refresh();
			
			m_dungeonMap.PlayAnimations();
		}

		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType((int)type);
	}
	
	public void DisplayEpisodeView(bool display)
	{
		m_objectEpisodeView.SetActive (display);
	}
	
	public void UpdateStoryDungeonSeasonViews()
	{
		// Only episode keys 1 and 2 have season views; any other keys in the dictionary are
		// ignored.
		foreach (var iter in TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict)
		{
			if (iter.Key == 1)
			{
				m_storyDungeonSeason1View.SetBattleEpisodeData (iter.Key, iter.Value);
			}
			else if (iter.Key == 2)
			{
				m_storyDungeonSeason2View.SetBattleEpisodeData (iter.Key, iter.Value);
			}
		}
	}

	public void OnClickEpisodeButton(int episode)
	{
		// Play type 1 marks normal story clears. Episode 2 opens only after chapter 10 stage 10 of
		// that type is cleared.
		int normalDungeonPlayType = 1;

		// 시즌2 진입 가능여부 체크
		if (episode == 2)
		{
		    var episodeOpenCondition = TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos.Find(
		        info => info.playType == normalDungeonPlayType && info.chapter == 10 && info.stage == 10
		    );

		    if (episodeOpenCondition == null)
			{
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotjoinepisode2"));
				return;
			}
		}
		m_currentEpisode = episode;

	    // The smallest chapter id in the episode is the fallback when no chapter was saved or the
	    // saved one is not in this episode's list.
	    var minChapterDataId = Int32.MaxValue;
	    foreach (var battleData in TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[episode].chapterList.Keys)
	    {
	        if (battleData < minChapterDataId)
	        {
	            minChapterDataId = battleData;
	        }
	    }


        m_currentChapterDataId = PlayerPrefs.GetInt(string.Format("{0}_lastselectedchapternumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), minChapterDataId);
        // The stage falls back to the current field value, so the previously chosen stage carries
        // over when nothing is saved for this episode.
        m_currentStageNumber = PlayerPrefs.GetInt(string.Format("{0}_lastselectedstagenumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), m_currentStageNumber);

        if (TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[episode].chapterList.ContainsKey(m_currentChapterDataId))
        {
            SetChapterDataId(m_currentChapterDataId);
        }
        else
        {
            SetChapterDataId(minChapterDataId);
        }
			
		changeScreen(ScreenType.map);
	}
	
	public UIStoryDungeonMap GetDungeonMap()
	{
		return m_dungeonMap;
	}

	public void SetChapterDataId(int chapterDataId)
	{
        // For chapter id 1103 the story number is 3. The right arrow shows while the story number
        // is below the episode's chapter_num, and the left arrow while it is above 1.
        m_currentStoryNumber = chapterDataId % 100;
        m_currentChapterDataId = chapterDataId;

        int maxChapterProgress = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[m_currentEpisode].chapter_num;

        m_objectRightArrowButton.SetActive(m_currentStoryNumber < maxChapterProgress);
        m_objectLeftArrowButton.SetActive(m_currentStoryNumber > 1);

        // SetView must come after these assignments because it reads the fields set above, not
        // only its argument.
        m_currentChapterData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[m_currentChapterDataId];
		
        SetView(m_currentChapterDataId);
	}

	public void SetView(int chapterDataId)
	{
		bool isEnableStage1 		= false;
		int	storyPlayTypeIndex = 1;
		// Only clears with play type 1 are considered; the final FindAll passes just this
		// chapter's clears to the map.
		List<DungeonClearInfo> clearInfoList = TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos.FindAll(clearInfo => clearInfo.playType == storyPlayTypeIndex);
		
		m_currentLevelType = UIStoryDungeonMap.LevelType.Easy;

        // Ids whose value modulo 1000 is at most 100 are easy, so 1005 gives 5. In episode 1,
        // stage 1 opens for story 1, or when stage 10 of the previous id is cleared. Episode 2
        // needs chapter 10 stage 10 cleared and, when the previous id is in this episode, that
        // chapter's stage 10 as well.
        if (m_currentChapterDataId % 1000 <= 100)
        {
            if (m_currentEpisode == 1)
            {
                isEnableStage1 = m_currentStoryNumber == 1 || null != clearInfoList.Find(info => info.chapter == m_currentChapterDataId - 1 && info.stage == 10);
            }
            else if (m_currentEpisode == 2)
            {
                isEnableStage1 = clearInfoList.Find(info => info.chapter == 10 && info.stage == 10) != null;

                if (isEnableStage1 && TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[m_currentEpisode].chapterList.ContainsKey(m_currentChapterDataId - 1) == true)
                {
                    int beforeChapterDataId = m_currentChapterDataId - 1;
                    isEnableStage1 = clearInfoList.Find(info => info.chapter == beforeChapterDataId && info.stage == 10) != null;
                }
            }
			
			m_currentLevelType = UIStoryDungeonMap.LevelType.Easy;
		}
		else
		{
			// A hard id unlocks stage 1 by clearing stage 10 of the easy id 100 below it, so 1105
			// needs stage 10 of 1005.
			isEnableStage1 = null != clearInfoList.Find(info => info.chapter == m_currentChapterDataId - 100 && info.stage == 10);
			
			m_currentLevelType = UIStoryDungeonMap.LevelType.Hard;
		}

		m_dungeonMap.SetData(m_currentEpisode, m_currentChapterDataId, m_currentChapterData, m_currentLevelType, isEnableStage1, clearInfoList.FindAll(info => info.chapter == m_currentChapterDataId));
	}

	public void Selected(int number)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_towertheme));

		setCurrentStageNumber (number);

		changeScreen(ScreenType.joinDungeon);
	}

	private void setCurrentStageNumber(int number)
	{
		m_currentStageNumber = number;
		// Stage data comes from the current chapter's stageList, so SetChapterDataId must have run
		// before a stage can be selected.
		m_currentStageData = m_currentChapterData.stageList[number];

		m_joinView.SetStage (m_currentChapterDataId, m_currentStageNumber, m_currentStageData);
	}

	public void OnClickLevelTypeButton(int levelTypeIndex)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		LevelTypeButtonChanged (levelTypeIndex);
	}

	public void LevelTypeButtonChanged(int levelTypeIndex)
	{
		m_currentLevelType = (UIStoryDungeonMap.LevelType)levelTypeIndex;
		
		m_dungeonMap.ChangeLevelType (m_currentLevelType, true);

		// The hundreds digit of the id modulo 1000 gives the chapter's own level: 1105 gives 1 and
		// 1005 gives 0. When it differs from the chosen level, the id moves by 100 to the other
		// difficulty's chapter with the same story number.
		UIStoryDungeonMap.LevelType levelTypeIndexOnCurrentChapterData = (UIStoryDungeonMap.LevelType)(m_currentChapterDataId % 1000 / 100);

		if (levelTypeIndexOnCurrentChapterData == UIStoryDungeonMap.LevelType.Hard && m_currentLevelType == UIStoryDungeonMap.LevelType.Easy)
		{
			SetChapterDataId (m_currentChapterDataId - 100);
		}
		else if (levelTypeIndexOnCurrentChapterData == UIStoryDungeonMap.LevelType.Easy && m_currentLevelType == UIStoryDungeonMap.LevelType.Hard)
		{
			SetChapterDataId (m_currentChapterDataId + 100);
		}
	}

    public void OnClickLeftArrowButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_towerFloor));

        // The previous id is used only if it exists in the story data dictionary; otherwise the
        // click just plays the sound.
        int beforeChapterNumber = m_currentChapterDataId - 1;
		
        if (TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict.ContainsKey(beforeChapterNumber))
        {
            SetChapterDataId(beforeChapterNumber);
        }
	}

	public void OnClickRightArrowButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_towerFloor));

		int nextChapterNumber = m_currentChapterDataId + 1;

        int maxChapterProgress = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[m_currentEpisode].chapter_num;

        // Only the story number of the next id is checked against chapter_num. With 10 chapters,
        // 1009 moves to 1010, but 1010 stays because 11 exceeds 10.
        if (nextChapterNumber % 100 <= maxChapterProgress)
        {
            SetChapterDataId(nextChapterNumber);
        }
	}
	
	public void OnClickMapViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		changeScreen (ScreenType.episode, true);
	}
	
	// joinDungeon

	private void displayJoinView(bool display)
	{
		m_joinView.gameObject.SetActive (display);

		if (display)
		{
            // Each time the join screen shows, the first-clear data is reset and the stage is
            // pushed again, so the view reflects the stage set by Selected.
            TMonoSingleton<DungeonManager>.Instance.ResetClearFirstNormalDungeonData();
			m_joinView.SetStage (m_currentChapterDataId, m_currentStageNumber, m_currentStageData);
		}
	}

	public void OnClickJoinViewBackButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		changeScreen (ScreenType.map, true);
	}

	public void OnClickJoinViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		changeScreen (ScreenType.map, true);
	}

	public void OnClickJoinViewNextButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// The join view decides whether entry can proceed; only then does friend selection open,
		// with friendCardViewJoinButtonClicked as the follow-up.
		if (m_joinView.ProcessJoinDungeon())
		{
			TMonoSingleton<UIManager>.Instance.OpenSelectFriendView(PlayType.kNormalDungeon, friendCardViewJoinButtonClicked);
		}
	}

	public void OnClickJoinViewRepeatJoinButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		//// 반복참여를 하려는 스테이지를 클리어했는지
		if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(m_currentChapterDataId, m_currentStageNumber) == null)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_useclearticketfailed1"));
		}
		else if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 3) == null)
		//// 시즌1의 1-3번째 스테이지를 클리어했는지
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_repeatdungeonplaycondition"));
		}
		else
		{
			m_joinView.GetRepeatJoinView().Display(true);
		}
	}

	public void OnClickRepeatJoinViewDoneButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		if (m_joinView.ProcessJoinDungeon())
		{
			// The join goes ahead from the callback only when the helper request succeeded.
			TMonoSingleton<DungeonManager>.Instance.RequestDungeonHelper(false, PlayType.kNormalDungeon, error =>
			{
			    if (!string.IsNullOrEmpty(error))
			        return;
			    joinRepeatStoryDungeon();
			});
		}
	}

	private void joinRepeatStoryDungeon()
	{
		// Play is called on the repeat data before entry. The first helper in the list becomes the
		// friend card, so the list must hold at least one entry after the helper request.
		m_joinView.GetRepeatJoinView ().RepeatStoryDungeonData.Play ();

		var helperList = TMonoSingleton<DungeonManager>.Instance.DungeonHelperList;

		TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.SetFriendMonsterCard(
			TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, helperList[0].profileMonster), helperList[0].uid);
		
		TMonoSingleton<DungeonManager>.Instance.EnterNormalDungeon (m_currentChapterDataId, m_currentStageNumber, m_joinView.GetRepeatJoinView().RepeatStoryDungeonData);

        // These writes match the keys read in Initialize and OnClickEpisodeButton, so the next
        // opening returns to this episode, chapter and stage.
        PlayerPrefs.SetInt(string.Format("{0}_lastselectedepisodenumber", TMonoSingleton<UserManager>.Instance.UserProperty.uid), m_currentEpisode);
        PlayerPrefs.SetInt(string.Format("{0}_lastselectedchapternumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), m_currentChapterDataId);
        PlayerPrefs.SetInt(string.Format("{0}_lastselectedstagenumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), m_currentStageNumber);
	}

	// change view
	public void OnClickChangeSpinboardButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		TMonoSingleton<UIManager>.Instance.Open(UIType.kUserInformation, 6);
	}

	public void OnClickChangeMonsterCardDeckButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck);
	}
	
	private void friendCardViewJoinButtonClicked()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		
		// Stamina is reduced by the stage's energy cost on the client before the dungeon is
		// entered.
		TMonoSingleton<UserManager>.Instance.Stamina -= m_currentStageData.energy;
		
		TMonoSingleton<DungeonManager>.Instance.EnterNormalDungeon (m_currentChapterDataId, m_currentStageNumber);

	    PlayerPrefs.SetInt(string.Format("{0}_lastselectedepisodenumber", TMonoSingleton<UserManager>.Instance.UserProperty.uid), m_currentEpisode);
        PlayerPrefs.SetInt(string.Format("{0}_lastselectedchapternumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), m_currentChapterDataId);
        PlayerPrefs.SetInt(string.Format("{0}_lastselectedstagenumber_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, m_currentEpisode), m_currentStageNumber);
	}
}
