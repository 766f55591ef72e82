/*
 * Shows one story dungeon chapter as a map page. SetData stores the episode, chapter id, chapter
 * data, level type and open flag, then applies the level type, title, icon layout, background
 * sprite, per-stage icon states and page counter. Refresh replays SetData from those stored values
 * with freshly filtered clear records. Horizontal drags add up into one delta and, past
 * m_swipeSensitivity, call the chapter callbacks the owner registers, while icon clicks go through
 * Selected to the callback given to Initialize. The chosen level type is written to PlayerPrefs
 * under a key built from the user uid and episode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelriMex;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIStoryDungeonMap : MonoBehaviour,
	IBeginDragHandler,
	IDragHandler,
	IEndDragHandler
{
	#region Members

	[SerializeField]
	private GameObject m_objectInformationView;
	[SerializeField]
	private Text m_textTitle;
	[SerializeField]
	private List<UIDungeonIcon> m_dungeonIcons;
	[SerializeField]
	private Image m_mapBackgroundImage;
	[SerializeField]
	private Text m_textPageNumber;
	[SerializeField]
	private Text m_textPageNumberShadow;
	[SerializeField]
	private UIMonsterCardDeckSortingUI m_levelUI;
	[SerializeField]
	private GameObject m_objectLevelSelection;
	[SerializeField]
	private Text m_textCurrentLevelType;
	[SerializeField]
	private Text m_textCurrentLevelTypeShadow;
	/// <summary>
	/// OnEndDrag invokes both chapter callbacks without a null check, so they must be registered
	/// before the first drag ends.
	/// </summary>
	private System.Action m_beforeChapterButton;
	private System.Action m_nextChapterButton;
	private System.Action<int> m_refreshStoryNumber;

	[SerializeField]
	private float m_swipeSensitivity = 120f;
	/// <summary>
	/// Total drag movement since OnBeginDrag; only its x part decides a swipe.
	/// </summary>
	private Vector2 m_swipeDelta;
	private Dictionary<string, Sprite> m_backgroundSpriteDict;

	private bool m_isChapterOpened;
	private System.Action<int> m_iconSelected;

	private BattleStoryData m_data;
	private int m_episode;
	private int m_currentChapterDataId;

	private LevelType m_currentLevelType;

	/// <summary>
	/// Values are cast to int for the level button background and the level text key, and stored as
	/// an int in PlayerPrefs.
	/// </summary>
	public enum LevelType
	{
		Easy = 0,
		Hard,
		Count,
	}

	#endregion Members

	#region Delegates

	public void SetBeforeChapterButtonEvent(System.Action beforeChapterButton)
	{
		m_beforeChapterButton = beforeChapterButton;
	}

	public void SetNextChapterButtonEvent(System.Action nextChapterButton)
	{
		m_nextChapterButton = nextChapterButton;
	}

	public void SetRefreshStoryNumber(System.Action<int> refreshStoryNumber)
	{
		m_refreshStoryNumber = refreshStoryNumber;
	}
	#endregion Delegates


	#region Override IEventSystemHandler

	public void OnBeginDrag(PointerEventData eventData)
	{
		// Assigning rather than adding starts a new total and drops whatever the previous swipe
		// left behind.
		m_swipeDelta = eventData.delta;
	}

	public void OnDrag(PointerEventData eventData)
	{
		m_swipeDelta += eventData.delta;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		m_swipeDelta += eventData.delta;
		// Left drags (negative x) go to the next chapter and right drags to the previous one. For
		// example, deltas summing to x = -150 with sensitivity 120 call the next chapter callback,
		// while x = 80 does nothing.
		bool nextChapterSwipe = m_swipeDelta.x < 0f;
		if (Mathf.Abs(m_swipeDelta.x) >= m_swipeSensitivity)
		{
			if (nextChapterSwipe)
			{
				m_nextChapterButton();
			}
			else
			{
				m_beforeChapterButton();
			}
		}
	}
	#endregion

	#region Functions

	/// <summary>
	/// 뒤로 가기 버튼이 눌렸을 경우
	/// </summary>
	/// <returns>뒤로 가기 성공 여부</returns>
	public bool OnBackPressed()
	{
		// Returns true only when the press was used up by closing the open information view;
		// otherwise false, leaving the press unhandled here.
		if (this.m_objectInformationView.activeSelf)
		{
			displayInformationView(false);
			return true;
		}

		return false;
	}

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	public void Initialize(System.Action<int> selected)
	{
		m_iconSelected = selected;
		for (int i = 0; i < m_dungeonIcons.Count; ++i)
		{
			// Each icon gets its list index, so icon i stands for stage i + 1 in setDungeonIcons
			// and Selected.
			m_dungeonIcons[i].Initialize(i);
		}
	}

	/// <summary>
	/// 변경된 Levle을 맵에 반영 합니다.
	/// </summary>
	public void Refresh()
	{
		// Keeps only clear records whose playType is 1 and whose chapter equals the stored chapter
		// id. SetData must already have run once, since the stored data is dereferenced again.
		int storyPlayTypeIndex = 1;
		SetData(m_episode, m_currentChapterDataId, m_data, m_currentLevelType, m_isChapterOpened, TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos
			.FindAll(clearInfo => (int)clearInfo.playType == storyPlayTypeIndex && (int)clearInfo.chapter == m_currentChapterDataId));
	}

	/// <summary>
	/// 해당 챕터 데이터를 유저가 입력한 값등을 통해 설정 해줍니다.
	/// </summary>
	/// <param name="episode">시즌번호</param>
	/// <param name="chapterDataId">챕터번호</param>
	/// <param name="data">챕터 데이터</param>
	/// <param name="levelType">검색이 시작 될 기준 Level Type</param>
	/// <param name="isChapterOpened">챕터 오픈 여부</param>
	public void SetData(int episode, int chapterDataId, BattleStoryData data, LevelType levelType, bool isChapterOpened, List<DungeonClearInfo> clearInfos)
	{
		// The level selection popup is closed whenever a chapter is shown.
		m_objectLevelSelection.SetActive(false);

		m_episode = episode;
		m_currentChapterDataId = chapterDataId;
		m_isChapterOpened = isChapterOpened;
		m_data = data;

		m_currentLevelType = levelType;
		// m_episode is assigned above first because ChangeLevelType saves the level to PlayerPrefs
		// under that episode's key.
		ChangeLevelType(m_currentLevelType, false);

		// 제목 설정
		setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.chapter_name));

		// 던전 아이콘의 위치를 설정
		ChapterPositionData chapterPositionData = TMonoSingleton<LogicDataManager>.Instance.ChapterPositionDataStorage.ChapterPositionDataDict[data.chapter_background];
		// The layout is looked up by the chapter's background id, the same id that names the
		// background sprite below. A background id with no entry in ChapterPositionDataDict makes
		// the dictionary indexer throw.
		setDungeonIconPosition(chapterPositionData);

		// 챕터 배경 설정
		m_mapBackgroundImage.sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("chapterbackground", data.chapter_background.ToString());

		// 던전 아이콘 설정
		setDungeonIcons(data, chapterDataId, isChapterOpened, clearInfos);

		// 하단 Dot 설정
		setPageDots(episode, chapterDataId % 100);
	}

	/// <summary>
	/// 던전 아이콘 위치 설정
	/// </summary>
	/// <param name="chapterPositionData"></param>
	private void setDungeonIconPosition(WelriMex.Logic.ChapterPositionData chapterPositionData)
	{
		// 스테이지 번호는 1부터 시작하므로, 컬렉션의 인덱스는 1을 뺀 값을 사용해야 함
		foreach (var pair in chapterPositionData.stagePositionDataDic)
		{
			// Positions for stages beyond the icon list are ignored: with ten icons, key 12 gives
			// index 11 and is skipped.
			int numberToIndex = pair.Key - 1;
			if (numberToIndex < m_dungeonIcons.Count)
			{
				m_dungeonIcons[numberToIndex].SetPosition(pair.Value);
			}
		}
	}

	public void OnClickInformationButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		displayInformationView(true);
	}

	public void OnClickInformationViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		displayInformationView(false);
	}


	#region Internal Functions

	private void displayInformationView(bool display)
	{
		m_objectInformationView.gameObject.SetActive(display);
	}

	private void setTitle(string title)
	{
		m_textTitle.text = title;
	}

	/// <summary>
	/// 던전 아이콘 설정
	/// </summary>
	private void setDungeonIcons(BattleStoryData data, int chapterNumber, bool isChapterOpened, List<DungeonClearInfo> clearInfos)
	{
		for (int i = 0; i < m_dungeonIcons.Count; ++i)
		{
			int number = i + 1;
			bool isTenthStage = 10 == number;
			bool isFifthStage = 5 == number;

			// In an opened chapter, an existing stage shows its cleared flag and stays enabled
			// only if it is stage 1 or the stage before it is cleared. In a closed chapter, every
			// existing stage is shown uncleared and disabled. Icons with no matching stage in
			// stageList are cleared in both cases.
			if (isChapterOpened)
			{
				// 이전 단계(이전스테이지)를 클리어하지 않았다면 비활성화
				if (data.stageList.ContainsKey(number))
				{
					m_dungeonIcons[i].SetView(data.stageList[number], chapterNumber, number, isTenthStage, isFifthStage,
						null != clearInfos.Find(info => (int)info.chapter == chapterNumber && (int)info.stage == number));

					// Because number is i + 1, matching stage i checks the previous stage: icon
					// index 3 (stage 4) is disabled unless a clear record exists for stage 3 of
					// this chapter.
					if (number != 1 && clearInfos.Find(info => (int)info.chapter == chapterNumber && (int)info.stage == i) == null)
					{
						m_dungeonIcons[i].DisableView();
					}
				}
				else
				{
					m_dungeonIcons[i].ClearView();
				}
			}
			else
			{
				// 현재 챕터 설정
				if (data.stageList.ContainsKey(number))
				{
					m_dungeonIcons[i].SetView(data.stageList[number], chapterNumber, number, isTenthStage, isFifthStage, false);
					m_dungeonIcons[i].DisableView();
				}
				else
				{
					m_dungeonIcons[i].ClearView();
				}
			}
		}
	}

	public void Selected(int roomNumber)
	{
		// Until Initialize has supplied a callback, clicks are ignored entirely and no notice is
		// shown.
		if (m_iconSelected == null)
		{
			return;
		}

		// roomNumber is 1-based. The ContainsKey test runs first, so the icon at roomNumber - 1 is
		// read only for stages in the chapter data. Missing or disabled stages get a notice
		// instead of the callback.
		if (m_data.stageList.ContainsKey(roomNumber) && m_dungeonIcons[roomNumber - 1].IsEnable)
		{
			m_iconSelected(roomNumber);
		}
		else
		{
			TMonoSingleton<UIDescriptionText>.Instance
			.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_storybattledisablestageselected"));
		}
	}

	public void PlayAnimations()
	{
		// Both animations are started on every icon, whatever state setDungeonIcons left it in.
		for (int i = 0; i < this.m_dungeonIcons.Count; i++)
		{
			m_dungeonIcons[i].PlayFlagAnimation();
			m_dungeonIcons[i].PlayOpenStageAnimation();
		}
	}

	/// <summary>
	/// 하단 Dot 설정
	/// </summary>
	private void setPageDots(int episode, int number)
	{
		int totalNumber = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[episode].chapter_num;
		string pageNumber = string.Format("{0} / {1}", number, totalNumber);
		m_textPageNumber.text = pageNumber;
		m_textPageNumberShadow.text = pageNumber;
	}

	public LevelType GetCurrentLevelType()
	{
		return m_currentLevelType;
	}


	public void OnClickChangeLevelButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		this.m_objectLevelSelection.SetActive(true);
	}

	private void setCurrentLevelTypeText(LevelType type)
	{
		// The text key uses the level value plus one: Easy reads static_storydungeonlevel_1 and
		// Hard reads static_storydungeonlevel_2.
		string message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format("static_storydungeonlevel_{0}", (int)type + 1));

		this.m_textCurrentLevelType.text = message;
		this.m_textCurrentLevelTypeShadow.text = message;
	}

	public void OnClickDisableLevelSelectionButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		this.m_objectLevelSelection.SetActive(false);
	}

	public void ChangeLevelType(LevelType type, bool sendEvent = true)
	{
		// The type argument drives the button and text, and is stored in m_currentLevelType before
		// it is saved.
		m_currentLevelType = type;
		m_levelUI.SetButtonBackground(((int)type));
		saveCurrentLevel(m_episode);

		setCurrentLevelTypeText(type);
	}

	/// <summary>
	/// 현재 선택중인 레벨 불러오기
	/// </summary>
	private void loadCurrentLevel(int episode)
	{
		// Episode 1 uses a key with only the uid, and other episodes append the episode number. An
		// absent key reads as 0, which is Easy.
		if (episode != 1)
		{
			this.m_currentLevelType = (LevelType)PlayerPrefs.GetInt(string.Format("storydungeonlevelselection_{0}_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, episode));
		}
		else
		{
			this.m_currentLevelType = (LevelType)PlayerPrefs.GetInt(string.Format("storydungeonlevelselection_{0}", TMonoSingleton<UserManager>.Instance.UserProperty.uid));
		}
	}

	private void saveCurrentLevel(int episode)
	{
		// Uses the same key scheme as loadCurrentLevel, so the two methods must change together.
		if (episode != 1)
		{
			PlayerPrefs.SetInt(string.Format("storydungeonlevelselection_{0}_{1}", TMonoSingleton<UserManager>.Instance.UserProperty.uid, episode), (int)this.m_currentLevelType);
		}
		else
		{
			PlayerPrefs.SetInt(string.Format("storydungeonlevelselection_{0}", TMonoSingleton<UserManager>.Instance.UserProperty.uid), (int)this.m_currentLevelType);
		}
	}
	#endregion Internal Functions
	#endregion Functions
}
