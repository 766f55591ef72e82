using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;
using WelriMex.Network;

/// <summary>
/// Story steps are numbered from 1 by position.
/// </summary>
public enum StoryType
{
	kNone = 0,
	kCommunication,									// 대화형
	kExplanation,										// 설명형
	kAction,												// 액션
	kFadeIn,												// Fade In
	kFadeOut,												// Fade Out
	kTutorial,											// 튜토리얼
}

public enum StoryObjectType
{
	kNone = 0,
	kCharacter,				// 캐릭터
	kMonster,					// 몬스터
}

public enum StoryActionType
{
	kNone = 0,
	kAppear,		// 등장
	kLeave,			// 퇴장
	kAction,		// 액션(반응)
}

// 튜토리얼 관련
public enum TutorialType
{
	kInvalid = 0,
	kNotPlaying = -1,                          // no main tutorial left to play (CheckMainTutorial)
	//인트로                                   // 튜토리얼 포인트
	kStageStart = 1,                           // 스테이지 시작

	//S4 끝                                    //S4_UI3 끝
	kStage1_end = 2,                           //스테이지 1 시작.
	/// <summary>
	/// This value is 3, between kStage1_end at 2 and kStage2_end at 4.
	/// </summary>
	kMonsterCardIGrow,                          // 몬스터카드 육성 튜토리얼
	//S4_U5 - 장비                              // S4_UI5-장비
	kStage2_end = 4,                           //스테이지 2 시작
	kEquipmentInchance,                        // 장비 강화 튜토리얼
	//S4_U8 - 메인퀘스트                        // S4_UI8 - 메인퀘스트
	kStage3_end = 6,                           //스테이지 3 시작
	/// <summary>
	/// kMainquest is 7, kMission is 8 and kMail is 9, so the explicit kStage4_end at 10 follows
	/// without a clash.
	/// </summary>
	kMainquest,                                // 메인퀘스트
	//S4_U11 - 미션, 메일                       // S4_UI11 - 미션, 메일
	kMission,                                  // 미션
	kMail,                                     // 메일
	//S5_U12 끝                                 // S5_UI12 끝
	kStage4_end = 10,                          //스테이지 4 시작
	kCharacterSpinboard,                        // 캐릭터 판
	//S5_13 끝                                 // S5_13 끝
	kStage5_end = 12,                          //스테이지 5
	kMonsterCardDeck,                          // 몬스터카드 덱
	kMonsterCardSummon,                        // 몬스터카드 소환
	//스테이지6 - 탐험                          // 스테이지6 - 탐험
	kExplore,                                  // 탐험
	kDungeonDayofweek,                          // 요일던전
	//스테이지8 - 레이드                        // 스테이지8 - 레이드
	kDungeonFieldRaid,                          // 레이드
	//스테이지9 - 인피니트                      // 스테이지9 - 인피니트
	kDungeonInfinite,                           // 인피니트
	//스테이지10 - 길드(길드가입, 길드보스, 길드인피니트)  // 스테이지10 - 길드(길드가입, 길드보스, 길드인피니트)
	kGuild,                                     // 길드가입
	kGuild1,                                    // 길드보스
	kGuild2, 		                            // 길드인피니트
	kGuild3,                                    // 길드인피니트
    // 스테이지10 - PVP
    kPvP,                                       // PVP
    kGzipRightTower,                            // tower (24): the tower screen opens after it (UIBettingView)

    kTutorial = 1001,       // 튜토리얼 카드 족보
    
	/// <summary>
	/// Story tutorials run from 1101 to 1106 in order.
	/// </summary>
	kStoryTutorial_1 = 1101,	// 튜토리얼 1
	kStoryTutorial_2,        // 튜토리얼 2 입사해(이렉에게)
	kStoryTutorial_3,        // 튜토리얼 3 (상하 이동)
	kStoryTutorial_4,		//튜토리얼 4 입사해(스칼렛에게)
	kStoryTutorial_5,        // 튜토리얼 5 (상하 이동)
	kStoryTutorial_6,        // 튜토리얼 6 입사해(실비아에게)
};

public enum TutorialTouchType
{
	kNone = 0,
	kButton,				// 컨트롤 버튼만 터치할 때
	kAll,				// 모든 터치에 반응해야 할 때(단순 이벤트 발생 용도)
}

// 튜토리얼 진행을 위한 대기 타입
public enum TutorialWaitType
{
	kNone = 0,					// 대기 하지 않고 다음으로 넘어감
	kSpin,						// 슬롯이 멈출 때
	kAttack,					// 몬스터카드 공격(gauge가 다 찼을 때)
	kSkill,						// 스킬카드 사용(gauge가 다 찼을 때)
	kSpinEnable,				// 스핀을 사용할 수 있도록 변경 될 때
	kFirstClick,
}

// 튜토리얼 완료 조건 타입
public enum TutorialCompleteConditionType
{
	kNone = 0,					// 완료 조건 없이 이 튜토리얼 이상이 진행 된 상태
	kCompleteDungeon,			// 특정 던전을 골드 이상의 성적으로 클리어한 경우
	kRecieveItem,				// 특정 아이템을 보유한 경우
	kStory,						// 등록된 스토리 튜토리얼을 수신한 경우
	kEnroute,					// 루트에 등정록된 튜토리얼이 진행되어 누적 조건이 만족할 때
}

// 튜토리얼 오픈 조건 타입
public enum TutorialOpenConditionType
{
	kNone = 0,					// 항상
	kOpen,						// 이전 튜토리얼이 종료되면 무조건 오픈.
}

/// <summary>
/// Runs the tutorials on the TutorialCanvas (made from "Prefabs/TutorialCanvas" on first use) and
/// keeps the user's tutorial records in step with the server: a tutorial is recorded as started
/// when it begins and as cleared (state 2) when its result is sent. The main tutorials are the
/// table's ids below kTutorial, played in id order once the user's level allows.
/// </summary>
public class TutorialManager : TMonoSingleton<TutorialManager>
{
	const uint m_kClearedState = 2;

	public bool isPlayingTutorial;
	public bool isWait;

	TutorialCanvas m_tutorialCanvas;
	TutorialType m_currentTutorial;

	public override void Initialize()
	{
		isPlayingTutorial = false;
		isWait = false;
		m_currentTutorial = TutorialType.kInvalid;
	}

	public override void Destroy()
	{
	}

	public TutorialCanvas GetTutorialCanvas()
	{
		return m_tutorialCanvas;
	}

	public TutorialType GetCurrentTutorial()
	{
		return m_currentTutorial;
	}

	public bool IsTutorial()
	{
		return isPlayingTutorial;
	}

	/// <summary>
	/// The first main tutorial not yet cleared, or kNotPlaying when none is left or the next one
	/// needs a higher level.
	/// </summary>
	public TutorialType CheckMainTutorial()
	{
		var tutorialDataDict = TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict;
		var ids = new List<int>(tutorialDataDict.Keys);
		ids.Sort();

		foreach (int id in ids)
		{
			if (id >= (int)TutorialType.kTutorial || isCleared(id))
			{
				continue;
			}

			if (tutorialDataDict[id].player_level > TMonoSingleton<UserManager>.Instance.Level)
			{
				break;
			}

			return (TutorialType)id;
		}

		return TutorialType.kNotPlaying;
	}

	/// <summary>
	/// Plays a main tutorial found by CheckMainTutorial; with waitForLoading it starts once the
	/// scene change in progress has finished.
	/// </summary>
	public void DoTutorial(TutorialType tutorialType, bool waitForLoading = false)
	{
		if (TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict.ContainsKey((int)tutorialType) == false)
		{
			return;
		}

		if (waitForLoading)
		{
			StartCoroutine(startTutorialAfterLoading(tutorialType));
		}
		else
		{
			StartTutorial(tutorialType);
		}
	}

	public void StartTutorial(TutorialType tutorialType)
	{
		m_currentTutorial = tutorialType;
		isPlayingTutorial = true;
		isWait = false;
		TMonoSingleton<SystemManager>.Instance.UseESCKey = false;

		var request = new TutorialStartRequest();
		request.tutorialId = (uint)tutorialType;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<TutorialStartRequest, TutorialStartResult>(request, (TutorialStartResult result) =>
		{
			if (result.tutorial != null)
			{
				setTutorialInfo(result.tutorial.tutorialId, result.tutorial.state);
			}
		}, (RequestErrorType error) => { });

		if (m_tutorialCanvas == null)
		{
			m_tutorialCanvas = InstantiationHelper.Instantiate(TMonoSingleton<ResourceManager>.Instance.Load<GameObject>("Prefabs/TutorialCanvas")).GetComponent<TutorialCanvas>();
		}
		m_tutorialCanvas.DoTutorial(tutorialType);
	}

	/// <summary>
	/// A dungeon cleared during a tutorial completes that tutorial.
	/// </summary>
	public void CheckDungeonCompleteTutorial()
	{
		if (isPlayingTutorial)
		{
			RequestTutorialResult();
		}
	}

	/// <summary>
	/// Tells the server the current tutorial is cleared and records it so.
	/// </summary>
	public void RequestTutorialResult()
	{
		uint tutorialId = (uint)m_currentTutorial;

		var request = new TutorialClearRequest();
		request.tutorialId = tutorialId;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<TutorialClearRequest>(request, () =>
		{
			setTutorialInfo(tutorialId, m_kClearedState);
		}, (RequestErrorType error) => { });
	}

	/// <summary>
	/// Stops the tutorial being played, as when leaving a dungeon.
	/// </summary>
	public void TutorialReset()
	{
		isPlayingTutorial = false;
		isWait = false;
		m_currentTutorial = TutorialType.kInvalid;
		TMonoSingleton<SystemManager>.Instance.UseESCKey = true;

		if (m_tutorialCanvas != null)
		{
			m_tutorialCanvas.gameObject.SetActive(false);
		}
	}

	IEnumerator startTutorialAfterLoading(TutorialType tutorialType)
	{
		while (TMonoSingleton<SceneManager>.Instance.IsLoading)
		{
			yield return null;
		}

		StartTutorial(tutorialType);
	}

	bool isCleared(int tutorialId)
	{
		return null != TMonoSingleton<UserManager>.Instance.TutorialInfos.Find((TutorialInfo info) =>
		{
			return info.tutorialId == tutorialId && info.state == m_kClearedState;
		});
	}

	void setTutorialInfo(uint tutorialId, uint state)
	{
		var infos = TMonoSingleton<UserManager>.Instance.TutorialInfos;
		TutorialInfo info = infos.Find((TutorialInfo item) => item.tutorialId == tutorialId);
		if (info == null)
		{
			info = new TutorialInfo();
			info.tutorialId = tutorialId;
			infos.Add(info);
		}

		// A cleared record stays cleared.
		if (info.state != m_kClearedState)
		{
			info.state = state;
		}
	}
}
