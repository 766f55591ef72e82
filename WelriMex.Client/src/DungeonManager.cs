/*
 * Runs one play session from server entry to result for seven play types. An Enter method records
 * chapter, stage and mode in fields. RequestDungeonData then sends the entry request that matches
 * playType. Each entry success handler stores the server's dungeon info (or clears it for PvP) and
 * switches scene, passing initializeDungeon as the callback that starts the battle. At the end of
 * a run, the mode's result request keeps its callback and success flag in shared fields; the
 * matching handler rebuilds m_rewardInfoList, applies rewards to UserManager, updates clear
 * records and progress, and only then invokes that callback. Clear records in DungeonClearInfos
 * drive story unlock checks and the stop rules for repeated story runs, and ClearDungeon resets
 * per-run state between sessions.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using UnityEngine;

/// <summary>
/// This manager enters each dungeon mode through the server, applies clear rewards, tracks clear
/// records and stops repeated story runs.
/// </summary>
public class DungeonManager : TMonoSingleton<DungeonManager>
{
    /// <summary>
    /// Callback for the result request in flight. Every result request method overwrites it and the
    /// failure popups pass it back on retry, so a second result request sent before the first
    /// answers replaces the first one's callback.
    /// </summary>
    private Action RequestDungeonResultDatataskDone;
    private Action RequestDungeonClaimTresureBoxRewardTaskDone;
	private Action RequestDungeonRewardBuyTaskDone;
	/// <summary>
	/// Callback for the continue request, kept so the failure popup can pass the same one back when
	/// it retries.
	/// </summary>
	private Action RequestDungeonContinueDatataskDone;

    private Action m_endAction;

    /// <summary>
    /// The live battle object. MakeNormalDungeon and MakeDungeon create it and ClearDungeon
    /// disposes it. initializeDungeon and every result request dereference it, so one of the Make
    /// methods must have run before those are reached.
    /// </summary>
    private Dungeon m_dungeon;
    /// <summary>
    /// Dungeon info from the latest entry result, read through GetDungeonInfo. It is null before
    /// any entry and again after a PvP entry.
    /// </summary>
    DungeonInfo m_dungeonInfo;

    private Dictionary<int, RewardInfo> m_rewardBoxDic;

    /// <summary>
    /// Rewards shaped for the result UI. makeRewardInfoFromRewardResult rebuilds it and
    /// ClearDungeon empties it; Initialize must have created it before ClearDungeon runs.
    /// </summary>
    private List<RewardInfo> m_rewardInfoList;

    /// <summary>
    /// Last reward result stored by a result handler, applied by AddDungeonResultData. ClearDungeon
    /// does not reset it, so it holds the previous run's reward until a result with a non-null
    /// reward replaces it.
    /// </summary>
    private RewardResultInfo m_dungeonReward;

	/// <summary>
	/// Non-null only while story runs are being repeated. EnterNormalDungeon sets it from its
	/// argument, the other server-backed Enter methods set it to null, and EnterTutorial leaves it
	/// as it is.
	/// </summary>
	public RepeatStoryDungeonData repeatStoryDungeonData = null;

	/// <summary>
	/// Events applied to the latest story result. Only the story result handler writes it, so
	/// results from other modes leave it unchanged.
	/// </summary>
	private List<TimeEventInfo> m_timeEventInfoList;

	/// <summary>
	/// Week id sent with a week entry request and written into the index of week clear records.
	/// </summary>
	private uint m_weekId = 0;
	/// <summary>
	/// Field raid id sent with a field raid entry request and used as the chapter of field raid
	/// clear records.
	/// </summary>
	private uint m_fieldRaidId = 0;
	/// <summary>
	/// Chapter and stage that the next entry or result refers to. Each Enter method except
	/// EnterInifiniteDungeon sets them, and ClearDungeon sets both to 0.
	/// </summary>
	private int m_currentChapterNumber = 0;
	private int m_currentStageNumber = 0;

	/// <summary>
	/// Per-run play flags. Initialize resets all five, ClearDungeon resets only IsOneMoreSpin, and
	/// EnterNormalDungeon turns AutoPlay on for repeated runs.
	/// </summary>
	public bool AutoPlay;
	public bool IsFever;
	public bool IsRespin;
	public bool IsTurnSkip;
	public bool IsOneMoreSpin;

	/// <summary>
	/// Chooses which entry request RequestDungeonData sends and which result UI ClearDungeon hides.
	/// It is kInvalid when no session is active and after a popup's Cancel.
	/// </summary>
	public PlayType playType;

	/// <summary>
	/// Success flag of the latest result request. The result handlers read it, and the retry
	/// buttons resend it.
	/// </summary>
	private bool m_isSuccess = false;
	/// <summary>
	/// VIP flag of the latest continue request, reused when that request is retried.
	/// </summary>
	private bool m_isContinueVip = false;

    /// <summary>
    /// Number of reward picks. initializeDungeon sets it to 3 at the start of every dungeon.
    /// </summary>
    public int RewardCount;
    private int m_scatterBonus;
    public int ScatterBonus
    {
        get
        {
            return m_scatterBonus;
        }

        set
        {
			// Values below 1, including negatives, are stored as 0.
			if (value < 1)
			{
				value = 0;
			}
            m_scatterBonus = value;
        }
    }

    /// <summary>
    /// Reset to 0 by ClearDungeon.
    /// </summary>
    private int m_rewardGetCount;
    public int RewardGetCount
    {
        get
        {
            return m_rewardGetCount;
        }

        set
        {
			// Negative values are stored as 0. Unlike the scatter counts, it has no upper bound.
			if (value < 0)
			{
				value = 0;
			}
            m_rewardGetCount = value;
        }
    }

    private int m_freeRespin;
    public int UseableFreeRespin
    {
        get
        {
            return m_freeRespin;
        }

        // Negative values are stored as 0, and each set also refreshes the in-game respin counter,
        // so the in-game UI must exist.
        set
        {
			if (value < 0)
			{
				value = 0;
			}
            m_freeRespin = value;
            ((TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame)).GetBottomMenuView().GetGameItemView().GetItemRespin().SetCount(m_freeRespin);
        }
    }

	/// <summary>
	/// Sent as freeRespin by every result request except the guild raid one. Nothing in this class
	/// resets it between runs.
	/// </summary>
	public int NumberOfFreeRespinUsed
	{
		get;
		set;
	}

    /// <summary>
    /// ClearDungeon resets this through the setter below, and 0 passes unchanged.
    /// </summary>
    private int m_scatterBonusCount;
    public int ScatterBonusCount
    {
        get
        {
            return m_scatterBonusCount;
        }

        // The value is clamped to 0..5. For example, 7 is stored as 5.
        set
        {
			if (value < 0)
			{
				value = 0;
			}
            m_scatterBonusCount = value;
			if (m_scatterBonusCount > 5)
			{
				m_scatterBonusCount = 5;
			}
        }
    }

    private int m_scatterBettingCount;
    public int ScatterBettingCount
    {
        get
        {
            return m_scatterBettingCount;
        }

        // The value is clamped to 0..5 like ScatterBonusCount.
        set
        {
			if (value < 0)
			{
				value = 0;
			}

            m_scatterBettingCount = value;
			if (m_scatterBettingCount > 5)
			{
				m_scatterBettingCount = 5;
			}
        }
    }

    /// <summary>
    /// Exp from the latest story, day, infinite or week result. PvP, field raid and guild raid
    /// handlers do not write it, so it keeps its earlier value after those modes.
    /// </summary>
    public int earnedExp;
	/// <summary>
	/// Set only by the story result handler when a first clear of stage 10 in a normal chapter
	/// arrives.
	/// </summary>
	public bool ShouldOpenNewChapter = false;
	/// <summary>
	/// Points from the latest PvP result, read through GetPvPEarnedPoint.
	/// </summary>
	private int m_pvpEarnedPoint;

	/// <summary>
	/// Chapter and stage of the most recent first clear of a story stage other than 10. It stays
	/// null until such a clear arrives, and again after ResetClearFirstNormalDungeonData.
	/// </summary>
	public Tuple<int, int> ClearFirstNormalDungeon = null;
	/// <summary>
	/// Backing list for DungeonClearInfos. It starts null and only the property setter fills it, so
	/// that setter must run before any lookup or AddDungeonClearInfos call.
	/// </summary>
	private List<DungeonClearInfo> m_dungeonClearInfos;

	/// <summary>
	/// Resets the play flags and creates the reward list that ClearDungeon later empties. Chapter,
	/// stage and clear records are left untouched.
	/// </summary>
	public override void Initialize()
	{
		m_dungeon = null;
		AutoPlay = false;
		m_rewardInfoList = new List<RewardInfo>();
		IsFever = false;
		IsRespin = false;
		IsTurnSkip = false;
		IsOneMoreSpin = false;
		playType = PlayType.kInvalid;
	}

	public override void Destroy()
	{
	}

    /// <summary>
    /// Returns the entry result's info. It is null before the first entry and after a PvP entry.
    /// </summary>
    public DungeonInfo GetDungeonInfo()
    {
        return m_dungeonInfo;
    }

    /// <summary>
    /// playType selects the request to send. The helper and deck are read at send time, so a retry
    /// uses the current selection.
    /// </summary>
    private void RequestDungeonData()
    {
        // The indicator shown here is hidden by whichever success or failure handler answers. A
        // playType that matches no branch sends no request.
        UIIndicator.Display(true, true);
		// Owner uid of the selected friend card. The story, infinite, day, field raid and guild
		// raid requests send it; week and PvP requests do not.
		ulong helper = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid;
        if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
        {
            DungeonEnterRequest request = new DungeonEnterRequest();
			int chapter;
			int stage;
			// GetCurrentDungeonID returns the fields set by EnterNormalDungeon unless one of them
			// is 0 while a dungeon object exists.
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			request.chapter = (uint)chapter;
			request.stage = (uint)stage;
            // The deck comes from the static selected-deck number on the card bag, cast to uint.
            request.deckId = (uint)UserMonsterCardBag.m_currentSelectedDeckNumber;
			request.helper = helper;
			TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonEnterRequest, DungeonEnterResult>(request, receiveDungeonEnterDataSucceed, receiveDungeonEnterDataFailed);
        }
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite)
		{
			BattleInfiniteEnterRequest request = new BattleInfiniteEnterRequest();
			request.deckId = (uint)UserMonsterCardBag.m_currentSelectedDeckNumber;
			request.helper = helper;
			TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteEnterRequest, BattleInfiniteEnterResult>(request, receiveInfiniteDungeonEnterDataSucceed, receiveInfiniteDungeonEnterDataFaield);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kDayOfWeek)
		{
			BattleDayOfWeekEnterRequest request = new BattleDayOfWeekEnterRequest();
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			request.chapter = (uint)chapter;
			request.stage = (uint)stage;
			request.deckId = (uint)UserMonsterCardBag.m_currentSelectedDeckNumber;
			request.helper = helper;
			TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleDayOfWeekEnterRequest, BattleDayOfWeekEnterResult>(request, receiveDayDungeonEnterDataSucceed, receiveDayDungeonEnterDataFailed);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kFieldRaid)
		{
			BattleFieldRaidEnterRequest request = new BattleFieldRaidEnterRequest();
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			// Field raid entry is keyed by the raid id stored by EnterFieldRaid plus the stage.
			// The chapter value is not sent.
			request.fieldRaidId = TMonoSingleton<DungeonManager>.Instance.GetCurrentFieldRaidID();
			request.stage = (uint)stage;
			request.deckId = (uint)UserMonsterCardBag.m_currentSelectedDeckNumber;
			request.helper = helper;
			TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleFieldRaidEnterRequest, BattleFieldRaidEnterResult>(request, receiveRaidDungeonEnterDataSucceed, receiveRaidDungeonEnterDataFailed);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kGuildRaid)
		{
			GuildRaidEnterRequest request = new GuildRaidEnterRequest();
			int chapter;
			int stage;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
			request.chapter = (uint)chapter;
			request.stage = (uint)stage;
			request.deckId = (uint)UserMonsterCardBag.m_currentSelectedDeckNumber;
			request.helper = helper;
			TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRaidEnterRequest, GuildRaidEnterResult>(request, receiveGuildRaidDungeonEnterDataSucceed, receiveGuildRaidDungeonEnterDataFailed);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kWeek)
		{
			BattleWeekEnterRequest request = new BattleWeekEnterRequest();
			// Week entry reads the stored fields directly instead of going through
			// GetCurrentDungeonID, and sends no deck or helper.
			request.weekId = m_weekId;
			request.chapter = (uint)m_currentChapterNumber;
			request.stage = (uint)m_currentStageNumber;
			TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleWeekEnterRequest, BattleWeekEnterResult>(request, receiveWeekDungeonEnterDateSucceed, receiveWeekDungeonEnterDataFailed);
		}
		else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
		{
			PVPEnterRequest request = new PVPEnterRequest();
			// PvP entry is keyed only by the current match id. ClearDungeon removes the match
			// data, so a match must be set again before each PvP entry.
			request.matchId = TMonoSingleton<UserManager>.Instance.CurrentMatchData.matchInfo.matchId;
			TMonoSingleton<NetworkManager>.Instance.RequestMessage<PVPEnterRequest, PVPEnterResult>(request, receivePvPEnterDataSucceed, receivePvPEnterDataFailed);
		}
	}

	/// <summary>
	/// Spends one PvP energy only after the server accepts, then switches to the PvP scene with the
	/// same two scene callbacks the other modes use.
	/// </summary>
	private void receivePvPEnterDataSucceed(PVPEnterResult data)
	{
		UIIndicator.Display(false, true);
		// PvP has no dungeon info, so the previous one is cleared so stale data is not shown.
		m_dungeonInfo = null;
		--TMonoSingleton<UserManager>.Instance.PVPEnergy;
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kPvP, playGameSceneUIStartAnimation, initializeDungeon);
	}

	private void receivePvPEnterDataFailed(RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		// In these popups button 1 retries the same entry request. Any other button abandons play
		// and returns to login.
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDungeonData();
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.playType = PlayType.kInvalid;
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};

		// Retry is the second button label, which matches the index 1 check above.
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("receiveDungeonEnterDataFailed...\n({0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
	
	/// <summary>
	/// Spends one week energy, which is held on UserProperty rather than on UserManager itself as
	/// PvP and infinite energy are.
	/// </summary>
	private void receiveWeekDungeonEnterDateSucceed(BattleWeekEnterResult data)
	{
		UIIndicator.Display(false, true);
		m_dungeonInfo = data.dungeonInfo;
		--TMonoSingleton<UserManager>.Instance.UserProperty.battleWeekEnergy;
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kGame, playGameSceneUIStartAnimation, initializeDungeon);
	}
	
	private void receiveWeekDungeonEnterDataFailed(RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDungeonData();
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.playType = PlayType.kInvalid;
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("receiveWeekDungeonEnterDataFailed...\n({0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
	
	/// <summary>
	/// Logs an analytics event, spends one guild raid energy on the member info, and credits
	/// gp_guild_raid guild points from the guild value table, all before switching scene.
	/// </summary>
	private void receiveGuildRaidDungeonEnterDataSucceed(GuildRaidEnterResult data)
	{
		UIIndicator.Display(false, true);
		GoogleAnalyticsLS.LogEvent("Action", "Dungeon", "ActionDungeonGuild");
		m_dungeonInfo = data.dungeonInfo;
		--TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo.guildRaidEnergy;
		
		// The table value is cast to int before it is passed to AddGuildPoints.
		TMonoSingleton<SocialManager>.Instance.AddGuildPoints((int)(TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.gp_guild_raid));
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kGame, playGameSceneUIStartAnimation, initializeDungeon);
	}
	
	private void receiveGuildRaidDungeonEnterDataFailed(RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDungeonData();
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.playType = PlayType.kInvalid;
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("receiveDayDungeonEnterDataFailed...\n({0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
	
	/// <summary>
	/// Logs an analytics event and spends one day-of-week energy from UserProperty before switching
	/// scene.
	/// </summary>
	private void receiveDayDungeonEnterDataSucceed(BattleDayOfWeekEnterResult data)
	{
		UIIndicator.Display(false, true);
		GoogleAnalyticsLS.LogEvent("Action", "Dungeon", "ActionDungeonWeekday");
		m_dungeonInfo = data.dungeonInfo;
		--TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy;
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kGame, playGameSceneUIStartAnimation, initializeDungeon);
	}
	
	private void receiveDayDungeonEnterDataFailed(RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDungeonData();
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.playType = PlayType.kInvalid;
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("receiveDayDungeonEnterDataFailed...\n({0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
	
	
	private void receiveInfiniteDungeonEnterDataSucceed(BattleInfiniteEnterResult data)
	{
		// Energy is spent only after the server accepts entry. Failure leaves it untouched.
		--TMonoSingleton<UserManager>.Instance.BattleInfiniteEnergy;
		UIIndicator.Display(false, true);
		GoogleAnalyticsLS.LogEvent("Action", "Dungeon", "ActionDungeonInfinite");
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kGame, playGameSceneUIStartAnimation, initializeDungeon);
		m_dungeonInfo = data.dungeonInfo;
		// Infinite entry credits gp_infinity_dungeon guild points after the scene switch is
		// requested.
		TMonoSingleton<SocialManager>.Instance.AddGuildPoints((int)(TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.gp_infinity_dungeon));
	}
	
	private void receiveInfiniteDungeonEnterDataFaield(RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDungeonData();
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.playType = PlayType.kInvalid;
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("receiveDungeonEnterDataFailed...\n({0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
    
    /// <summary>
    /// Story entry changes no energy counter here. It only stores the dungeon info and credits
    /// gp_story_battle guild points.
    /// </summary>
    private void receiveDungeonEnterDataSucceed(DungeonEnterResult data)
    {
        UIIndicator.Display(false, true);
        TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kGame, playGameSceneUIStartAnimation, initializeDungeon);
        m_dungeonInfo = data.dungeonInfo;
		TMonoSingleton<SocialManager>.Instance.AddGuildPoints((int)(TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.gp_story_battle));
    }

    private void receiveDungeonEnterDataFailed(RequestErrorType error)
    {
        UIIndicator.Display(false, true);
        PopupViewDelegate viewDelegate = new PopupViewDelegate();
        viewDelegate.ButtonClicked += (int index) =>
        {
			if (index == 1)
			{
				RequestDungeonData();
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.playType = PlayType.kInvalid;
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
        };

        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("receiveDungeonEnterDataFailed...\n({0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
    }

	/// <summary>
	/// Field raid entry logs an analytics event and credits gp_field_raid guild points. No energy
	/// is spent locally.
	/// </summary>
	private void receiveRaidDungeonEnterDataSucceed(BattleFieldRaidEnterResult data)
	{
		UIIndicator.Display(false, true);
        GoogleAnalyticsLS.LogEvent("Action", "Dungeon", "ActionDungeonInvasion");
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kGame, playGameSceneUIStartAnimation, initializeDungeon);
		m_dungeonInfo = data.dungeonInfo;
		TMonoSingleton<SocialManager>.Instance.AddGuildPoints((int)(TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.gp_field_raid));
	}

	private void receiveRaidDungeonEnterDataFailed(RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDungeonData();
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.playType = PlayType.kInvalid;
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("receiveDungeonEnterDataFailed...\n({0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}

    /// <summary>
    /// Builds a fresh kNormal battle object through DungeonFactory. The new reference replaces any
    /// earlier one; only ClearDungeon calls Dispose.
    /// </summary>
    public void MakeNormalDungeon()
    {
        m_dungeon = DungeonFactory.CreateDungeon(DungeonType.kNormal);
    }

    /// <summary>
    /// Same as MakeNormalDungeon for any dungeon type the factory accepts.
    /// </summary>
    public void MakeDungeon(DungeonType type)
    {
        m_dungeon = DungeonFactory.CreateDungeon(type);
    }

	/// <summary>
	/// Stores the week id, chapter and stage, ends any repeat sequence, then sends the week entry
	/// request.
	/// </summary>
	public void EnterWeekDungeon(uint weekId, uint chapter, uint stage)
	{
		playType = PlayType.kWeek;
		m_weekId = weekId;
		m_currentChapterNumber = (int)chapter;
		m_currentStageNumber = (int)stage;
		repeatStoryDungeonData = null;
		RequestDungeonData();
	}

	/// <summary>
	/// Stores chapter and stage, ends any repeat sequence, then sends the day-of-week entry
	/// request.
	/// </summary>
	public void EnterDayDungeon(int chapter, int stage)
	{
		playType = PlayType.kDayOfWeek;
		m_currentChapterNumber = chapter;
		m_currentStageNumber = stage;
		repeatStoryDungeonData = null;
		RequestDungeonData();
	}

	/// <summary>
	/// dataId is stored as the chapter number. The entry request uses fieldRaidId and stage, and a
	/// clear record later uses fieldRaidId as its chapter.
	/// </summary>
	public void EnterFieldRaid(uint fieldRaidId, int dataId, int stage)
	{
		playType = PlayType.kFieldRaid;
		m_fieldRaidId = fieldRaidId;
		m_currentChapterNumber = dataId;
		m_currentStageNumber = stage;
		repeatStoryDungeonData = null;
		RequestDungeonData();
	}

	/// <summary>
	/// Chapter and stage keep their previous values, since the infinite entry request sends
	/// neither.
	/// </summary>
	public void EnterInifiniteDungeon()
	{
		playType = PlayType.kBattleInfinite;
		repeatStoryDungeonData = null;
		RequestDungeonData();
	}

	/// <summary>
	/// Chapter and stage are stored before playType changes. The order does not matter here,
	/// because RequestDungeonData runs last.
	/// </summary>
	public void EnterGuildRaidDungeon(int chapter, int stage)
	{
		m_currentChapterNumber = chapter;
		m_currentStageNumber = stage;
		playType = PlayType.kGuildRaid;
		repeatStoryDungeonData = null;
		RequestDungeonData();
	}

	/// <summary>
	/// A non-null repeatStoryDungeonData continues a repeat sequence. Passing null starts a single
	/// run and ends any sequence held before.
	/// </summary>
	public void EnterNormalDungeon(int chapter, int stage, RepeatStoryDungeonData repeatStoryDungeonData = null)
	{
        playType = PlayType.kNormalDungeon;
		m_currentChapterNumber = chapter;
		m_currentStageNumber = stage;
		
		this.repeatStoryDungeonData = repeatStoryDungeonData;
		// Each entry in a repeat sequence bumps its counter and forces auto-play on both the
		// manager and the bottom menu, so the next run plays unattended.
		if (this.repeatStoryDungeonData != null) {
			this.repeatStoryDungeonData.RepeatCount += 1;
			AutoPlay = true;
			BottomMenuView.autoPlay = true;
		}

		RequestDungeonData();
	}

	/// <summary>
	/// PvP entry stores chapter 1 stage 1, so GetCurrentDungeonID returns those values during a PvP
	/// session.
	/// </summary>
	public void EnterPvPDungeon()
	{
		playType = PlayType.kPvP;
		m_currentChapterNumber = 1;
		m_currentStageNumber = 1;
		repeatStoryDungeonData = null;
		RequestDungeonData();
	}

	public void EnterTutorial()
    {
		// The tutorial skips server entry and runs chapter 1001 stage 1 locally, with speed and
		// auto reset first.
		m_currentChapterNumber = 1001;
		m_currentStageNumber = 1;

        // playType is not set here, so it keeps whatever the previous session left, which is
        // kInvalid after ClearDungeon. The bottom menu resets and the tutorial start run inside
        // the scene callback, after initializeDungeon has prepared the in-game UI.
        TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kGame, playGameSceneUIStartAnimation, () =>
        {
            initializeDungeon();
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().ResetFast();
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().ResetAuto();
            TMonoSingleton<TutorialManager>.Instance.StartTutorial(TutorialType.kTutorial);
		});
	}

    /// <summary>
    /// Passed to ChangeScene by every entry path. It plays the start animation of the in-game UI.
    /// </summary>
    private void playGameSceneUIStartAnimation()
    {
        (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).PlayUIStartAnimation();
    }

    /// <summary>
    /// Scene callback that starts the battle. It puts m_dungeon into the intro state, chooses PvP
    /// or normal character display from the dungeon's own type rather than playType, initializes
    /// the bottom menu, and starts the update loop. m_dungeon must be non-null by this point.
    /// </summary>
    private void initializeDungeon()
    {
        // Every dungeon starts with three reward picks.
        RewardCount = 3;
        m_dungeon.ChangeState(DungeonState.kIntro);
		UIInGame inGameUI = (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame);
		if (GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP)
		{
			inGameUI.GetCreatureInfoView().DisplayPvPCharacters();
		}
		else
		{
			inGameUI.GetCreatureInfoView().DisplayCharacters();
		}
        inGameUI.GetBottomMenuView().Initialize();
        // The update manager starts last, after state and UI are prepared.
        TMonoSingleton<PelbeLor.Library.UpdateManager>.Instance.Start();
    }

	public void GetCurrentDungeonID(out int chapter, out int stage)
	{
		// The stored chapter/stage values win unless either is 0. ClearDungeon zeroes them, after
		// which the live dungeon's info is used if one exists.
		if (m_dungeon != null && (m_currentChapterNumber == 0 || m_currentStageNumber == 0))
		{
			// For example, stored values chapter 3 and stage 0 with a live dungeon whose info is
			// chapter 3 stage 7 give 3 and 7. With no dungeon, the result is 3 and 0.
			chapter = (int)m_dungeon.GetDungeonInfo().chapter;
			stage = (int)m_dungeon.GetDungeonInfo().stage;
		}
		else
		{
			chapter = m_currentChapterNumber;
			stage = m_currentStageNumber;
		}
	}

	public uint GetCurrentFieldRaidID()
	{
		return m_fieldRaidId;
	}

    public Dungeon GetCurrentDungeon()
    {
        return m_dungeon;
    }

	public void ClearDungeon()
	{
		// Dispose runs before the reference is dropped. After this, playType is kInvalid and both
		// chapter and stage are 0, so the next GetCurrentDungeonID falls back unless it is set
		// again.
		if (m_dungeon != null)
		{
			m_dungeon.Dispose();
		}
		m_dungeon = null;
		// playType still holds the ending session's value here, and it chooses which result UI to
		// hide. It has to be read before the reset below.
		if (playType != PlayType.kPvP)
		{
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).gameObject.SetActive(false);
		}
		else
		{
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kPvPResult) as UIPvPResult).gameObject.SetActive(false);
		}
		playType = PlayType.kInvalid;
		IsOneMoreSpin = false;
		// Both scatter counts go through their clamping setters, so 0 is stored unchanged.
		ScatterBonusCount = 0;
		ScatterBettingCount = 0;
        RewardGetCount = 0;
        m_currentChapterNumber = 0;
        m_currentStageNumber = 0;
        
        // This needs the list created by Initialize.
        m_rewardInfoList.Clear();

        TMonoSingleton<PelbeLor.Library.SpriteSortingManager>.Instance.Destroy();
        TMonoSingleton<PelbeLor.Library.LayerSortingManager>.Instance.Destroy();
        TMonoSingleton<RendererManager>.Instance.DestoryResultLine();

        (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().ResetFast();
        (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().ResetAuto();

		// Battle buffs on deck cards do not survive between dungeons.
		foreach (var card in TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards())
		{
			card.ClearBuff();
		}

		// The helper card and match data are dropped, so the next entry must select them again.
		// PvP entry and PvP result both read CurrentMatchData.
		TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.RemoveCurrentFriendMonsterCard();
		TMonoSingleton<UserManager>.Instance.RemoveCurrentMatchData();

		if (TMonoSingleton<SoundManager>.Instance.BGMMute)
		{
			TMonoSingleton<SoundManager>.Instance.BGMMute = false;
		}
	}

    /// <summary>
    /// Turns fast mode off, plays the clear-start event camera, and opens the result UI.
    /// </summary>
    public void ResultUIOpen()
    {
        (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().ResetFast();
		TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2f);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kResult, 0, false);
    }


	//Networking
	public void RequestDungeonContinueData(bool _isVip, Action taskDone)
	{
		// Asks the server to continue the live instance. The VIP flag and callback are stored so
		// the failure popup can resend them unchanged; m_dungeon must exist for the instance id.
		UIIndicator.Display(true, true);
		RequestDungeonContinueDatataskDone = taskDone;
		DungeonContinueRequest request = new DungeonContinueRequest();
		request.isVip = _isVip;
		m_isContinueVip = _isVip;
		request.instanceId = m_dungeon.GetDungeonInfo().instanceId;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonContinueRequest, DungeonContinueResult>(request, receiveDungeonContinueDataSucceed, receiveDungeonContinueDataFailed);

	}

	/// <summary>
	/// The body of the continue result is not read. Only the stored callback runs.
	/// </summary>
	private void receiveDungeonContinueDataSucceed(WelriMex.Logic.DungeonContinueResult data)
	{
		UIIndicator.Display(false, true);
		RequestDungeonContinueDatataskDone();
	}


	/// <summary>
	/// Cancel tears the session down in this order: ClearDungeon, renderer and effect clears, then
	/// the login scene. Every result failure popup below uses the same sequence.
	/// </summary>
	private void receiveDungeonContinueDataFailed(RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
            if (index == 1)
            {
                RequestDungeonContinueData(m_isContinueVip, RequestDungeonContinueDatataskDone);
            }
            else
            {
                TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
                TMonoSingleton<RendererManager>.Instance.Clear();
                TMonoSingleton<EffectManager>.Instance.Clear();
                TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
            }
        };

		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
    
    /// <summary>
    /// Sends the story clear report for the live instance with a fixed treasure box key and the
    /// free respin count. The success flag is kept in m_isSuccess for the handler and for retry.
    /// </summary>
    public void RequestDungeonResultData(bool isSuccess, Action taskDone)
    {
        UIIndicator.Display(true, true);
		// The new-chapter flag is reset before each request so a result from an earlier stage
		// cannot leave it set.
		ShouldOpenNewChapter = false;

        RequestDungeonResultDatataskDone = taskDone;

        DungeonClearRequest request = new DungeonClearRequest();
        request.instanceId = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().instanceId;
        request.isSuccess = isSuccess;
        m_isSuccess = isSuccess;
		// The server is always sent a treasure box key of 3.
		request.treasureBoxKey = 3;
		request.freeRespin = (uint)NumberOfFreeRespinUsed;
        TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonClearRequest, DungeonClearResult>(request, receiveDungeonResultDataSucceed, receiveDungeonResultDataFailed);
    }

    /// <summary>
    /// Handles steps in this order: exp, first-clear record and new-chapter flag, reward list and
    /// reward, event reward, repeat history and stop checks, applied events, and finally the stored
    /// callback.
    /// </summary>
    private void receiveDungeonResultDataSucceed(WelriMex.Logic.DungeonClearResult data)
    {
        UIIndicator.Display(false, true);

		// The story table is looked up on every result. A chapter or stage number missing from the
		// table throws here before any reward is applied.
		StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[m_currentChapterNumber].stageList[m_currentStageNumber];

        earnedExp = 0;
		earnedExp = data.earnedExp;

		if (m_isSuccess)
		{
			// A stage already in the records is left as it is, so its clearCount is not
			// incremented by this handler and the new-chapter check is skipped.
			DungeonClearInfo clearInfo = FindStoryDungeonClearInfo(m_currentChapterNumber, m_currentStageNumber);
			if (clearInfo == null)
			{
				// A new chapter opens only on the first clear of stage 10 of a normal chapter,
				// where the chapter id modulo 1000 is below 100. For example, 1005 opens one and
				// 1105 does not.
				if (m_currentChapterNumber % 1000 < 100 && m_currentStageNumber == 10)
				{
					ShouldOpenNewChapter = true;
				}
				DungeonClearInfo clearData = new DungeonClearInfo();
				clearData.clearCount = 1;
				clearData.chapter = (uint)m_currentChapterNumber;
				clearData.stage = (uint)m_currentStageNumber;
				clearData.playType = 1; // Story
				AddDungeonClearInfos(clearData);
			}
			TMonoSingleton<TutorialManager>.Instance.CheckDungeonCompleteTutorial();
		}

		// Emptied before the null check, so a result without rewardResult leaves the result UI
		// with an empty list.
		m_rewardInfoList.Clear();
        if (data.rewardResult != null)
        {
            // Update local data
            m_dungeonReward = data.rewardResult;
            makeRewardInfoFromRewardResult(data.rewardResult);

            // Rewards are applied locally only after the reward list for the result UI is built
            // from the same result.
            TMonoSingleton<DungeonManager>.Instance.AddDungeonResultData();
        }

		if (data.eventRewardResult != null)
		{
			TMonoSingleton<UserManager>.Instance.AddReward(data.eventRewardResult);
		}
		
		// In repeat mode the event reward popup is not shown, so unattended runs are not
		// interrupted. The event reward is still added above.
		if (repeatStoryDungeonData != null) {
			// The run's reward is recorded in the repeat history before the stop checks run.
			repeatStoryDungeonData.AddRewardData(data.rewardResult);
			checkStoryDungeonRepeatConditions(m_isSuccess);
		}
		else {
			if (data.eventRewardResult != null)
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayEventRewardPopup(data.eventRewardResult);
			}
        }
        
		// Replaced on every story result, and a missing list becomes null, so
		// GetCurrentDungeonTimeEvent reflects only the latest story result.
		if (data.appliedEventInfos != null)
		{
			m_timeEventInfoList = data.appliedEventInfos;
		}
		else
		{
			m_timeEventInfoList = null;
		}

        // The callback runs last, after all local state has been updated.
        RequestDungeonResultDatataskDone();
    }

	public List<TimeEventInfo> GetCurrentDungeonTimeEvent()
	{
		return m_timeEventInfoList;
	}

	/// <summary>
	/// This runs after each repeated story clear. Every check below can stop the repeat and open
	/// the history popup, so several popups can stack if more than one condition fails at once.
	/// </summary>
	private void checkStoryDungeonRepeatConditions(bool isSucceed) {
		StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[m_currentChapterNumber].stageList[m_currentStageNumber];
	
		// Energy is checked against this stage's cost so the next repeat does not start without
		// enough stamina.
		CheckRepeatStoryDungeonEnergyCondition(TMonoSingleton<UserManager>.Instance.Stamina >= stageData.energy);

		// Cards already at max level are only counted. The other cards go through the exp
		// simulation below.
		List<ClientMonsterCard> deckCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		int numberOfMaxLevelMonsters = 0;
		int numberOfWillMaxLevelMonsters = 0;

		for (int i = 0; i < deckCards.Count; i++) {
			ClientMonsterCard card = deckCards[i];
			if (card.IsMaxLevel())
			{
				numberOfMaxLevelMonsters++;
			}
			else
			{
				int maxLevel = card.GradeData.max_level;
				int level = card.Level;
				int expLeft = card.Exp;

				int expGained = stageData.character_exp;

				// This simulates the stage's character exp across level-ups to predict whether the
				// card reaches max level. For example, at level 5 with 20 exp, a step needing 100
				// and 90 exp gained, it stops at level 5 with 10 short. With 80 more exp gained,
				// 10 exp carries into level 6.
				for (int j = level; j <= maxLevel; j++)
				{
					if (expGained <= 0)
					{
						break;
					}
					
					// Reaching max level with exp still left means this run will cap the card. The
					// card is counted once and the loop ends.
					if (j == maxLevel)
					{
						numberOfWillMaxLevelMonsters++;
						break;
					}

					// The status table is indexed by level j, so a level missing from it throws.
					MonsterCardStatusData statusData = TMonoSingleton<LogicDataManager>.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[j];
					// The per-level table row is chosen by the card grade's exp_table column.
					// Current exp is subtracted only for the first level, because it is reset to 0
					// after each level-up.
					int expLackToLevelUp = (int)statusData.value[card.GradeData.exp_table] - expLeft;
					if (expLackToLevelUp <= expGained)
					{
						expGained -= expLackToLevelUp;
						expLeft = 0;
					}
					else
					{
						expGained = 0;
					}
				}
			}
		}

		checkRepeatStoryDungeonMaxLevelCondition(deckCards.Count, numberOfMaxLevelMonsters, numberOfWillMaxLevelMonsters);
		checkRepeatStoryDungeonMonsterCardInventorySlot();
		checkRepeatStoryDungeonEquipmentInventorySlot();
	}

	private void receiveDungeonResultDataFailed(WelriMex.Network.RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		// Retrying re-sends with the stored success flag and callback, so the result is reported
		// exactly as the first attempt.
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDungeonResultData(m_isSuccess, RequestDungeonResultDatataskDone);
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};

		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}

	//주간 클리어
	public void RequestDayDungeonResultData(bool isSuccess, Action taskDone)
	{
		// Reports a day-of-week clear with the slot turn index reached. It shares the callback
		// field with the other result requests.
		UIIndicator.Display(true, true);

		RequestDungeonResultDatataskDone = taskDone;
        
		BattleDayOfWeekClearRequest request = new BattleDayOfWeekClearRequest();
		request.instanceId = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().instanceId;
		request.clearTurn = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex;
		request.isSuccess = isSuccess;
		request.freeRespin = (uint)NumberOfFreeRespinUsed;
		m_isSuccess = isSuccess;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleDayOfWeekClearRequest, BattleDayOfWeekClearResult>(request, receiveDayDungeonResultDataSucceed, receiveDayDungeonResultDataFailed);
		
	}

	/// <summary>
	/// Every successful clear goes through AddDungeonClearInfos with playType 3, so repeat clears
	/// raise clearCount. The event popup is shown before the event reward is applied.
	/// </summary>
	private void receiveDayDungeonResultDataSucceed(BattleDayOfWeekClearResult data)
	{
		UIIndicator.Display(false, true);

		m_rewardInfoList.Clear();

        earnedExp = 0;
		earnedExp = data.earnedExp;
        if (data.rewardResult != null)
        {
            // Update local data
            m_dungeonReward = data.rewardResult;
            makeRewardInfoFromRewardResult(data.rewardResult);

            TMonoSingleton<DungeonManager>.Instance.AddDungeonResultData();
        }

		if (data.eventRewardResult != null)
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayEventRewardPopup(data.eventRewardResult);
			TMonoSingleton<UserManager>.Instance.AddReward(data.eventRewardResult);
		}

		if (m_isSuccess)
		{
			DungeonClearInfo clearData = new DungeonClearInfo();
			clearData.clearCount = 1;
			clearData.chapter = (uint)m_currentChapterNumber;
			clearData.stage = (uint)m_currentStageNumber;
			// Play type 3 marks day-of-week records. Story records use 1, field raid 4 and week 5.
			clearData.playType = 3;
			AddDungeonClearInfos(clearData);
			TMonoSingleton<TutorialManager>.Instance.CheckDungeonCompleteTutorial();
		}
        RequestDungeonResultDatataskDone();
	}

	private void receiveDayDungeonResultDataFailed(WelriMex.Network.RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestDayDungeonResultData(m_isSuccess, RequestDungeonResultDatataskDone);
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};

		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}

    //무한 클리어 (여기서부터)
	public void RequestInifiteDungeonResultData(bool isSuccess, Action taskDone)
	{
		// Reports an infinite run with the slot turn index. The handler uses the same index to
		// update progress.
		UIIndicator.Display(true, true);

		RequestDungeonResultDatataskDone = taskDone;
        
		BattleInfiniteClearRequest request = new BattleInfiniteClearRequest();
		request.instanceId = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().instanceId;
		request.clearTurn = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex;
		request.isSuccess = isSuccess;
		request.freeRespin = (uint)NumberOfFreeRespinUsed;
		m_isSuccess = isSuccess;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteClearRequest, BattleInfiniteClearResult>(request, receiveInfiniteDungeonResultDataSucceed, receiveInfiniteDungeonResultDataFailed);
		
	}

	/// <summary>
	/// Progress changes only on success. The ranking is updated on every result.
	/// </summary>
	private void receiveInfiniteDungeonResultDataSucceed(BattleInfiniteClearResult data)
	{
		UIIndicator.Display(false, true);

        earnedExp = 0;
		earnedExp = data.earnedExp;

		// lastClearLevel advances by exactly one on success. The turns used are added to the
		// cumulative total.
		int clearLevel = (int)(TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.lastClearLevel) + 1;
		if (m_isSuccess)
		{
			TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.lastClearLevel = (uint)clearLevel;
			// The turn index is both stored as the last clear turn and added to the total. For
			// example, 12 turns on top of a total of 40 gives 52.
			TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.lastClearTurn = (uint)GetCurrentDungeon().CurrentSlotTurnIndex;
			TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.cumulativeUseTurn += (uint)GetCurrentDungeon().CurrentSlotTurnIndex;
			TMonoSingleton<TutorialManager>.Instance.CheckDungeonCompleteTutorial();
		}
		// The ranking is taken from the result whether or not the run succeeded.
		TMonoSingleton<RankingManager>.Instance.BattleInfiniteMyRanking = data.ranking;

        if (data.rewardResult != null)
        {
            // Update local data
            m_dungeonReward = data.rewardResult;
            makeRewardInfoFromRewardResult(data.rewardResult);

            TMonoSingleton<DungeonManager>.Instance.AddDungeonResultData();
        }

		if (data.eventRewardResult != null)
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayEventRewardPopup(data.eventRewardResult);
			TMonoSingleton<UserManager>.Instance.AddReward(data.eventRewardResult);
		}

        RequestDungeonResultDatataskDone();
	}

	private void receiveInfiniteDungeonResultDataFailed(WelriMex.Network.RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestInifiteDungeonResultData(m_isSuccess, RequestDungeonResultDatataskDone);
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
    //무한 클리어 (여기까지)

	//필드 레이드 클리어
	public void RequestRaidDungeonResultData(bool isSuccess, Action taskDone)
	{
		// Also reports the live dungeon's MagSum and AllDamage alongside the turn index.
		UIIndicator.Display(true, true);

		RequestDungeonResultDatataskDone = taskDone;
        
		BattleFieldRaidClearRequest request = new BattleFieldRaidClearRequest();
		request.instanceId = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().instanceId;
		request.clearTurn = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex;
		request.isSuccess = isSuccess;
		request.magSum = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().MagSum;
		request.damage = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AllDamage;
		request.freeRespin = (uint)NumberOfFreeRespinUsed;
		m_isSuccess = isSuccess;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleFieldRaidClearRequest, BattleFieldRaidClearResult>(request, receiveRaidDungeonResultDataSucceed, receiveRaidDungeonResultDataFailed);
		
	}

	/// <summary>
	/// The clear record uses the raid id as its chapter with playType 4. earnedExp is not touched
	/// here, so it keeps its last value.
	/// </summary>
	private void receiveRaidDungeonResultDataSucceed(BattleFieldRaidClearResult data)
	{
		UIIndicator.Display(false, true);

		if (m_isSuccess)
		{
			DungeonClearInfo clearData = new DungeonClearInfo();
			clearData.clearCount = 1;
			clearData.chapter = m_fieldRaidId;
			clearData.stage = (uint)m_currentStageNumber;
			clearData.playType = 4;
			AddDungeonClearInfos(clearData);
			TMonoSingleton<TutorialManager>.Instance.CheckDungeonCompleteTutorial();
		}

        if (data.rewardResult != null)
        {
            // Update local data
            m_dungeonReward = data.rewardResult;
            makeRewardInfoFromRewardResult(data.rewardResult);

            TMonoSingleton<DungeonManager>.Instance.AddDungeonResultData();
        }

		if (data.eventRewardResult != null)
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayEventRewardPopup(data.eventRewardResult);
			TMonoSingleton<UserManager>.Instance.AddReward(data.eventRewardResult);
		}

        RequestDungeonResultDatataskDone();
	}

	private void receiveRaidDungeonResultDataFailed(WelriMex.Network.RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestRaidDungeonResultData(m_isSuccess, RequestDungeonResultDatataskDone);
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};

		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}
    //필드 레이드 클리어 (여기까지)
	public void RequestGuildRaidDungeonResultData(bool isSuccess, Action taskDone)
	{
		// Reports the wave reached, total damage and last-wave damage. No free respin count is
		// sent for guild raids.
		UIIndicator.Display(true, true);
		
		RequestDungeonResultDatataskDone = taskDone;
		
		GuildRaidClearRequest request = new GuildRaidClearRequest();
		request.instanceId = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().instanceId;
		request.clearWave = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().Wave;
		request.allDamage = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AllDamage;
		request.lastWaveDamage = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().LastWaveDamage;
		request.isSucess = isSuccess;
		m_isSuccess = isSuccess;

		TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRaidClearRequest, GuildRaidClearResult>(request, receiveGuildRaidDungeonResultDataSucceed, receiveGuildRaidDungeonResultDataFailed);
		
	}
	
	/// <summary>
	/// Rewards depend on the guild point value rather than on the success flag. Guild raid progress
	/// is then updated on both success and failure.
	/// </summary>
	private void receiveGuildRaidDungeonResultDataSucceed(GuildRaidClearResult data)
	{
		UIIndicator.Display(false, true);

		// Guild raid rewards are applied only when the guild point is non-zero. rewardResult is
		// read without a null check.
		if (data.rewardResult.guildPoint != 0)
		{
			// Update local data
			m_dungeonReward = data.rewardResult;
			makeRewardInfoFromRewardResult(data.rewardResult);
			
			TMonoSingleton<DungeonManager>.Instance.AddDungeonResultData();
		}
		
		if (data.eventRewardResult != null)
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayEventRewardPopup(data.eventRewardResult);
			TMonoSingleton<UserManager>.Instance.AddReward(data.eventRewardResult);
		}

		if (m_isSuccess)
		{
			TMonoSingleton<TutorialManager>.Instance.CheckDungeonCompleteTutorial();

		}
		// Progress is updated after rewards and before the callback, using the live dungeon's wave
		// and damage on failure.
		updateMyGuildRaidInfo(m_isSuccess);
		
		RequestDungeonResultDatataskDone();
	}
	
	private void receiveGuildRaidDungeonResultDataFailed(WelriMex.Network.RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestGuildRaidDungeonResultData(m_isSuccess, RequestDungeonResultDatataskDone);
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}


	/// <summary>
	/// Sends the week clear for the live instance. The failure popup calls this same method again
	/// with the stored flag and callback.
	/// </summary>
	public void RequestWeekDucgeonResultData(bool isSuccess, Action taskDone)
	{
		UIIndicator.Display(true, true);

		RequestDungeonResultDatataskDone = taskDone;
        
		BattleWeekClearRequest request = new BattleWeekClearRequest();
		request.instanceId = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().instanceId;
		// The week request reports the wave as clearTurn, while other modes report the slot turn
		// index.
		request.clearTurn = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().Wave;
		request.isSuccess = isSuccess;
		request.freeRespin = (uint)NumberOfFreeRespinUsed;
		m_isSuccess = isSuccess;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleWeekClearRequest, BattleWeekClearResult>(request, receiveWeekDungeonResultDataSucceed, receiveWeekDungeonResultDataFailed);
		
	}

	//주간던전 boss전
	private void receiveWeekDungeonResultDataSucceed(BattleWeekClearResult data)
	{
		// Week records carry m_weekId in index, which AddDungeonClearInfos uses to keep different
		// weeks apart.
		UIIndicator.Display(false, true);

        earnedExp = 0;
		earnedExp = data.earnedExp;
		if (m_isSuccess)
		{
			DungeonClearInfo clearData = new DungeonClearInfo();
			clearData.clearCount = 1;
			clearData.index = m_weekId;
			clearData.chapter = (uint)m_currentChapterNumber;
			clearData.stage = (uint)m_currentStageNumber;
			clearData.playType = 5;
			AddDungeonClearInfos(clearData);
			TMonoSingleton<TutorialManager>.Instance.CheckDungeonCompleteTutorial();
		}
		
        if (data.rewardResult != null)
        {
            // Update local data
            m_dungeonReward = data.rewardResult;
            makeRewardInfoFromRewardResult(data.rewardResult);

            TMonoSingleton<DungeonManager>.Instance.AddDungeonResultData();
        }
		
		if (data.eventRewardResult != null)
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayEventRewardPopup(data.eventRewardResult);
			TMonoSingleton<UserManager>.Instance.AddReward(data.eventRewardResult);
		}

        RequestDungeonResultDatataskDone();
	}

	private void receiveWeekDungeonResultDataFailed(WelriMex.Network.RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestWeekDucgeonResultData(m_isSuccess, RequestDungeonResultDatataskDone);
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}

	/// <summary>
	/// PvP results are keyed by match id instead of an instance id, with the turn index and free
	/// respin count.
	/// </summary>
	public void RequestPvPResultData(bool isSuccess, Action taskDone)
	{
		UIIndicator.Display(true, true);
		
		RequestDungeonResultDatataskDone = taskDone;
		
		PVPClearRequest request = new PVPClearRequest();
		request.matchId = TMonoSingleton<UserManager>.Instance.CurrentMatchData.matchInfo.matchId;
		request.clearTurn = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex;
		request.isSuccess = isSuccess;
		request.freeRespin = (uint)NumberOfFreeRespinUsed;
		m_isSuccess = isSuccess;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<PVPClearRequest, PVPClearResult>(request, receivePvPResultDataSucceed, receivePvPResultDataFailed);
	}

	//pvp 결과 '승' or 패배 보상 둘중하나
	private void receivePvPResultDataSucceed(PVPClearResult data)
	{
		// earnedPoint is stored for GetPvPEarnedPoint before the rewards. The ranking, rank count
		// and local point total follow.
		UIIndicator.Display(false, true);

		m_pvpEarnedPoint = data.earnedPoint;
		if (data.rewardResult != null)
		{
			// Update local data
			m_dungeonReward = data.rewardResult;
			makeRewardInfoFromRewardResult(data.rewardResult);
			
			TMonoSingleton<DungeonManager>.Instance.AddDungeonResultData();
		}
		
		if (data.eventRewardResult != null)
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayEventRewardPopup(data.eventRewardResult);
			TMonoSingleton<UserManager>.Instance.AddReward(data.eventRewardResult);
		}

		TMonoSingleton<RankingManager>.Instance.PvPMyRanking = data.ranking;
		TMonoSingleton<RankingManager>.Instance.PvPTotalRankUser = data.rankLength;
		// The earned PvP point is added to the local total as uint. A negative earnedPoint wraps
		// around instead of subtracting.
		TMonoSingleton<UserManager>.Instance.PVPInfo.point += (uint)data.earnedPoint;

		RequestDungeonResultDatataskDone();
	}
	
	private void receivePvPResultDataFailed(WelriMex.Network.RequestErrorType error)
	{
		UIIndicator.Display(false, true);
		PopupViewDelegate viewDelegate = new PopupViewDelegate();
		viewDelegate.ButtonClicked += (int index) =>
		{
			if (index == 1)
			{
				RequestPvPResultData(m_isSuccess, RequestDungeonResultDatataskDone);
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
				TMonoSingleton<RendererManager>.Instance.Clear();
				TMonoSingleton<EffectManager>.Instance.Clear();
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
			}
		};
		
		TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("전송 실패...\n(타입: {0})", error.ToString()), true, viewDelegate, new string[] { "Cancel", "Retry" });
	}

	private void updateMyGuildRaidInfo(bool succeed)
	{
		if (succeed)
		{
			// For example, chapter 2 stage 5, where chapter 2 has no stage 6 and chapter 3 exists,
			// moves to chapter 3 stage 1. The current chapter must be in the table, or the lookup
			// throws.
			int stageNumber = (int)TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.stage;
			int chapterNumber = (int)TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.chapter;
			// On success the player advances to the next stage. Past the chapter's last stage,
			// play moves to stage 1 of the next chapter. Past the last chapter, the raid is marked
			// clear. Wave progress resets to 0.
			if (TMonoSingleton<LogicDataManager>.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[chapterNumber].stageList.ContainsKey(stageNumber + 1))
			{
				TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.stage += 1;
			}
			else if (TMonoSingleton<LogicDataManager>.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict.ContainsKey(chapterNumber + 1))
			{
				TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.chapter += 1;
				TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.stage = 1;
			}
			else
			{
				TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.isClear = true;
			}
			TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.clearWave = 0u;
			TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.lastWaveDamage = 0u;
		}
		else
		{
			// On failure the reached wave and its damage are kept, so the next attempt can resume.
			TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.clearWave = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().Wave;
			TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.lastWaveDamage = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().LastWaveDamage;
		}
	}

    /// <summary>
    /// Applies the stored reward to the user and skips a null one. It does not clear
    /// m_dungeonReward afterwards.
    /// </summary>
    public void AddDungeonResultData()
    {
        if (m_dungeonReward != null)
        {
            TMonoSingleton<UserManager>.Instance.AddReward(m_dungeonReward);
        }
    }

    /// <summary>
    /// Turns a reward result into one RewardInfo per entry of GetRewardTypes, in that order.
    /// Currencies carry only an amount; list rewards carry a dataId and an amount. For example,
    /// types gold, item, item, equipment read gold, itemList[0], itemList[1] and equipmentList[0].
    /// </summary>
    private void makeRewardInfoFromRewardResult(RewardResultInfo resultInfo)
    {
        List<RewardInfo> rewardInfoList = new List<RewardInfo>();
		var rewardTypes = resultInfo.GetRewardTypes();

        int itemIndex = 0;
        int equipmentIndex = 0;
        int monsterCardIndex = 0;

        // Each list-typed reward consumes the next entry of its own list in order. The type
        // sequence must match the list lengths, or indexing throws.
        foreach (RewardType type in rewardTypes)
        {
            RewardInfo rewardInfo = new RewardInfo();

            switch (type)
            {
                case RewardType.kGold:
                    rewardInfo.amount = resultInfo.gold;
                    break;
                case RewardType.kCash:
                    rewardInfo.amount = resultInfo.cash;
                    break;
                case RewardType.kStamina:
                    rewardInfo.amount = resultInfo.stamina;
                    break;
				case RewardType.kFriendPoint:
					rewardInfo.amount = resultInfo.friendPoint;
					break;
				case RewardType.kGuildPoint:
					rewardInfo.amount = resultInfo.guildPoint;
					break;
                case RewardType.kMonsterCard:
                    rewardInfo.typeId = resultInfo.monsterCardList[monsterCardIndex].dataId;
                    rewardInfo.amount = 1;
                    monsterCardIndex++;
                    break;
                // Consumables and items share itemList and its index.
                case RewardType.kConsumable:
                case RewardType.kItem:
                    rewardInfo.typeId = resultInfo.itemList[itemIndex].dataId;
                    rewardInfo.amount = (int)resultInfo.itemList[itemIndex].count;
                    itemIndex++;
                    break;
                case RewardType.kEquipment:
                    rewardInfo.typeId = resultInfo.equipmentList[equipmentIndex].dataId;
                    rewardInfo.amount = 1;
                    equipmentIndex++;
                    break;
                // Types not listed still get an entry, with only rewardType set.
                default:
                    break;
            }

            rewardInfo.rewardType = (int)type;
            rewardInfoList.Add(rewardInfo);
        }

        // The list is swapped only after it is fully built, so a failure partway leaves the
        // previous list in place.
        m_rewardInfoList = rewardInfoList;
    }

    public List<RewardInfo> GetRewardInfoList()
    {
        return m_rewardInfoList;
    }

    public RewardResultInfo GetRewardResultInfo()
    {
        return m_dungeonReward;
    }
	
	public int GetPvPEarnedPoint()
	{
		return m_pvpEarnedPoint;
	}

	/// <summary>
	/// Both conditions must hold. The data object stays set after a sequence stops, until another
	/// Enter method replaces it.
	/// </summary>
	public bool IsRepeatMode()
	{
		return repeatStoryDungeonData != null && repeatStoryDungeonData.IsPlaying;
	}

	public void CheckRepeatStoryDungeonDefeatCondition(bool defeat) {
		// This is called from outside with repeat mode active; repeatStoryDungeonData must be
		// non-null here.
		if (defeat && repeatStoryDungeonData.DefeatCondition == RepeatStoryDungeonCondition_Defeat.End) {
			repeatStoryDungeonData.Stop();
			// The defeat check uses the result UI's defeat button handler as the popup callback,
			// while the other stop checks use the done button handler.
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup(false, () => (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).OnClickDoneDefeatButton());
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_repeatdefeatoption2"), false, null, null);
		}
	}

	/// <summary>
	/// Only the End option stops the sequence. Other energy options let it continue when stamina
	/// runs short.
	/// </summary>
	public void CheckRepeatStoryDungeonEnergyCondition(bool enough)
	{
		if (!enough && repeatStoryDungeonData.EnergyCondition == RepeatStoryDungeonCondition_Energy.End)
		{
			repeatStoryDungeonData.Stop();
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup(false, () => (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).OnClickDoneButton());
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_repeatenergyoption2"), false, null, null);
		}
	}

	private void checkRepeatStoryDungeonMaxLevelCondition(int numberOfDeckMonsters, int numberOfMaxLevelMonsters, int numberOfWillMaxLevelMonsters)
	{
		// "Anyone" takes priority: at least one card about to cap stops the repeat before the
		// "All" rule is checked.
		if (numberOfWillMaxLevelMonsters > 0 && repeatStoryDungeonData.MaxLevelCondition == RepeatStoryDungeonCondition_MaxLevel.Anyone)
		{
			repeatStoryDungeonData.Stop();
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup(false, () => (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).OnClickDoneButton());
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_repeatleveloption3"), false, null, null);
		}
		else if ((numberOfDeckMonsters - numberOfMaxLevelMonsters) == numberOfWillMaxLevelMonsters && repeatStoryDungeonData.MaxLevelCondition == RepeatStoryDungeonCondition_MaxLevel.All)
		{
			// For example, a deck of 5 with 2 cards already capped and 3 about to cap meets All.
			// With only 2 about to cap it does not. When every card is already capped, 5 - 5
			// equals 0 and All stops too.
			repeatStoryDungeonData.Stop();
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup(false, () => (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).OnClickDoneButton());
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_repeatleveloption2"), false, null, null);
		}
	}
	
	private void checkRepeatStoryDungeonMonsterCardInventorySlot()
	{
		// Room for one new card or item is required, since any repeat may drop one.
		if (!TMonoSingleton<UserManager>.Instance.EnoughSpaceForNewMonsterCard(1))
		{
			repeatStoryDungeonData.Stop();
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup(false, () => (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).OnClickDoneButton());
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_repeatstorydescription_monstercardinventoryslot"), false, null, null);
		}
	}
	
	/// <summary>
	/// Same single-slot rule as the monster card check, applied to equipment.
	/// </summary>
	private void checkRepeatStoryDungeonEquipmentInventorySlot()
	{
		if (!TMonoSingleton<UserManager>.Instance.EnoughSpaceForNewEquipments(1))
		{
			repeatStoryDungeonData.Stop();
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonHistoriesPopup(false, () => (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult).OnClickDoneButton());
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_repeatstorydescription_equipmentinventoryslot"), false, null, null);
		}
	}

	/// <summary>
	/// Spends count clear tickets on a story stage without playing it. The callback is captured in
	/// the closure rather than in the shared result callback field.
	/// </summary>
	public void RequestUseClearTicket(int chapter, int stage, int count, Action<string, List<RewardResultInfo>> taskDone)
	{
		UIIndicator.Display(true, true);
		
		DungeonUseClearTicketRequest request = new DungeonUseClearTicketRequest();
		request.chapter = (uint)chapter;
		request.stage = (uint)stage;
		request.count = (uint)count;
		
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonUseClearTicketRequest, DungeonUseClearTicketResult>(
			request,
			(DungeonUseClearTicketResult dungeonUseClearTicketResult) =>
			{
				// Every ticket result is applied before taskDone is called. On error taskDone
				// receives the error text and a null list.
				for (int i = 0; i < dungeonUseClearTicketResult.rewardResults.Count; ++i)
				{
					TMonoSingleton<UserManager>.Instance.AddReward(dungeonUseClearTicketResult.rewardResults[i]);
				}
				taskDone(string.Empty, dungeonUseClearTicketResult.rewardResults);
				UIIndicator.Display(false, true);
			},
			(RequestErrorType error) =>
			{
				taskDone(error.ToString(), null);
				UIIndicator.Display(false, true);
			});
	}

	//======================= 전투하기 페이지 ========================
	public bool CheckAllowJoinStoryDungeon(int episode, int chapter, int stage)
	{
		// Chapter ids carry the difficulty in the hundreds digit of the id modulo 1000. For
		// example, 1105 % 1000 / 100 = 1 marks hard mode, while 1005 gives 0 and is normal.
		bool isHard = chapter % 1000 / 100 >= 1;
		// The episode must exist in the episode table, or the lookup throws. The lock decision
		// itself is made from story clear records alone.
		int lastChapterNumber;
		if (isHard)
		{
			lastChapterNumber = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[episode].hard_last_chapter;
		}
		else
		{
			lastChapterNumber = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleEpisodeDataDict[episode].normal_last_chapter;
		}

		// Story records are playType 1, hard chapters sit 100 above their normal twin, and a
		// chapter has 10 stages.
		int playTypeIndex = 1;
		int chapterOffset = 100;
		int maxStage = 10;

		List<DungeonClearInfo> storyDungeonClearInfos = DungeonClearInfos.FindAll((DungeonClearInfo clearInfo) =>
		{
			return playTypeIndex == clearInfo.playType;
		});
		if (isHard)
		{
			// A hard chapter unlocks only once its normal twin, 100 below it, has stage 10
			// cleared. For example, hard 1105 needs normal 1005.
			int normalChapterId = chapter - chapterOffset;
			bool isNormalChapterCleared = null != storyDungeonClearInfos.Find((DungeonClearInfo info) =>
			{
				return info.chapter == normalChapterId && info.stage == maxStage;
			});

			int beforeStage = stage - 1;
			// Inside the hard chapter, stage n needs stage n-1 of the same hard chapter. For
			// example, hard 1105 stage 3 needs normal 1005 stage 10 and hard 1105 stage 2.
			bool allowInNormalChapterHardMode = isNormalChapterCleared && (stage == 1 || (null != storyDungeonClearInfos.Find((DungeonClearInfo info) =>
		                                                                                           {
				return info.chapter == chapter && info.stage == beforeStage;
			})));
			return allowInNormalChapterHardMode;
		}
		else
		{
			// Chapter 1 has no predecessor, so it is always treated as unlocked. Any other normal
			// chapter needs stage 10 of chapter - 1 cleared.
			bool isPreviousChapterCleared = (chapter == 1 || null != storyDungeonClearInfos.Find((DungeonClearInfo info) =>
			                                                                                    {
				return info.chapter == chapter - 1 && info.stage == maxStage;
			}));
			if (episode == 2 && !isPreviousChapterCleared)
			{
				isPreviousChapterCleared = (null != storyDungeonClearInfos.Find((DungeonClearInfo info) => {
					// Episode 2 has a second way in: if chapter 10 stage 10 is cleared, the
					// previous-chapter requirement counts as met. Chapter 10 is checked literally,
					// not episode-relative.
					return info.chapter == 10 && info.stage == 10;
				}));
			}
			// Inside an unlocked chapter, stage 1 is always open. Stage n needs stage n-1 of the
			// same chapter in the story clear list.
			bool allowInChapter = isPreviousChapterCleared && (stage == 1 || (null != storyDungeonClearInfos.Find((DungeonClearInfo info) =>
		                                                                             {
				return info.chapter == chapter && info.stage == stage - 1;
			})));
			return allowInChapter;
		}
	}
	
	public List<DungeonClearInfo> DungeonClearInfos {
		get {
			return m_dungeonClearInfos;
		}

		// A null assignment becomes an empty list, so lookups never see null after a set.
		set {
			if (value == null)
			{
				m_dungeonClearInfos = new List<DungeonClearInfo>();
			}
			else
			{
				m_dungeonClearInfos = value;
			}
		}
	}
	
	public void FindStoryDungeonLastClearedChapterAndStage(int episode, out int chapter_easy, out int stage_easy, out int hardClearedStageCount)
	{
		chapter_easy = 1;
		stage_easy = 0;
		hardClearedStageCount = 0;
		// The episode range is exclusive on both ends. For episode 2 that is chapters 1001..1999.
		// Easy chapters are those with an offset below 100 (1001..1099); everything else in the
		// range counts as hard.
		int episodeMinimumNumber = (episode - 1) * 1000;
		int episodeMaxiumNumber = episode * 1000;
		int storyDungeonPlayType = 1;
		
		List<DungeonClearInfo> easyClearInfos = DungeonClearInfos.FindAll((DungeonClearInfo clearInfo) =>
		{
			return clearInfo.chapter > episodeMinimumNumber &&
				clearInfo.chapter < episodeMaxiumNumber &&
				storyDungeonPlayType == clearInfo.playType &&
				clearInfo.chapter - episodeMinimumNumber < 100;
		});
		if (easyClearInfos.Count > 0)
		{
			// The list is sorted by chapter descending, then stage descending, so index 0 is the
			// furthest easy stage cleared. If nothing is cleared, the result defaults to chapter 1
			// stage 0.
			easyClearInfos.Sort((DungeonClearInfo info1, DungeonClearInfo info2) => {
				if (info1.chapter == info2.chapter) {
					return info2.stage.CompareTo(info1.stage);
				}
				else
				{
					return info2.chapter.CompareTo(info1.chapter);
				}
			});
			// For example, story records 1003/4, 1003/7 and 1002/10 for episode 2 give
			// chapter_easy 1003 and stage_easy 7.
			chapter_easy = (int)(easyClearInfos[0].chapter);
			stage_easy = (int)(easyClearInfos[0].stage);
		}
		
		List<DungeonClearInfo> hardClearInfos = DungeonClearInfos.FindAll((DungeonClearInfo clearInfo) =>
		{
			return clearInfo.chapter > episodeMinimumNumber &&
				clearInfo.chapter < episodeMaxiumNumber &&
				storyDungeonPlayType == clearInfo.playType &&
				!((clearInfo.chapter - episodeMinimumNumber) < 100);
		});
		// This is a count of hard entries, not the furthest hard stage reached.
		hardClearedStageCount = hardClearInfos.Count;
	}
	
	/// <summary>
	/// Returns the story record for exactly this chapter and stage, or null when there is none.
	/// </summary>
	public DungeonClearInfo FindStoryDungeonClearInfo(int chapter, int stage)
	{
		int storyDungeonPlayType = 1;
		return DungeonClearInfos.Find((DungeonClearInfo clearInfo) =>
		{
			return chapter == clearInfo.chapter &&
				stage == clearInfo.stage &&
				storyDungeonPlayType == clearInfo.playType;
		});
	}
	
	public void AddDungeonClearInfos(DungeonClearInfo info)
	{
		// Records match on playType, chapter and stage. For play types other than 5, each stage
		// therefore keeps a single record whose count grows.
		DungeonClearInfo data = DungeonClearInfos.Find((DungeonClearInfo clearInfo) =>
		{
            return clearInfo.playType == info.playType && info.chapter == clearInfo.chapter && info.stage == clearInfo.stage;
		});
        // Week clears (playType 5) are also keyed by week index. A matching chapter/stage from a
        // different week is added as a separate entry instead of bumping the old count.
        if (data != null && data.playType != 5)
		{
			data.clearCount ++;
		} else if (data != null && data.playType == 5) {
			if(data.index == info.index)
			{
				data.clearCount ++;
			}else
			{
				// Adds directly to the backing list, which is the same list the property returns.
				m_dungeonClearInfos.Add(info);
			}
		}
		else
		{
            // ClearFirstNormalDungeon is set only when a story stage other than 10 is cleared for
            // the first time. Stage 10 is left to ShouldOpenNewChapter. The value stays until
            // ResetClearFirstNormalDungeonData.
            if (info.playType == 1 && info.stage != 10)
            {
                ClearFirstNormalDungeon = new Tuple<int, int>((int)info.chapter, (int)info.stage);
            }
            m_dungeonClearInfos.Add(info);
		}
	}
	
	/// <summary>
	/// Returns the highest stage number in the given list regardless of chapter. For example,
	/// stages 3, 9 and 5 give 9.
	/// </summary>
	public int GetLastClearedStageNumber(List<DungeonClearInfo> clearInfos)
	{
		int maxStageNumber = 0;
		// A null list or an empty list gives 0.
		if (clearInfos != null)
		{
			for (int i = 0; i < clearInfos.Count; i++)
			{
                if (clearInfos[i].stage > maxStageNumber)
				{
                    maxStageNumber = (int)clearInfos[i].stage;
				}
			}
		}
		
		return maxStageNumber;
	}
	
	public void ResetClearFirstNormalDungeonData()
	{
		ClearFirstNormalDungeon = null;
	}

	/// <summary>
	/// Maps day-data keys to whether they open on the given weekday. For example, if only key 2
	/// opens that day, the result is 1 false, 2 true, 3 false, 4 false.
	/// </summary>
	public Dictionary<int, bool> GetOpenedSymbolDict(DayOfWeek dayOfWeek)
	{
		Dictionary<int, bool> openedSymbolDict = new Dictionary<int, bool>();
		openedSymbolDict.Add(1, false);
		openedSymbolDict.Add(2, false);
		openedSymbolDict.Add(3, false);
		openedSymbolDict.Add(4, false);

		Dictionary<int, BattleDayOfWeekData> dayDict = TMonoSingleton<LogicDataManager>.Instance.BattleDayOfWeekDataStorage.BattleDayOfWeekDataDict;
		foreach (var dayData in dayDict)
		{
			// Keys 1-4 are always present. Any day-data key marked open for this weekday is set
			// true, and keys outside 1-4 are added.
			if (dayData.Value.open[dayOfWeek])
			{
				openedSymbolDict[dayData.Key] = true;
			}
		}
		return openedSymbolDict;
	}

	//친구도우미 목록 받기.
	public List<HelperInfo> DungeonHelperList { 
		// Null until a helper request succeeds, and again after ResetHelperList.
		get {
			return m_dungeonHelperList;
		}
	}
	
	private List<HelperInfo> m_dungeonHelperList;

	public void ResetHelperList()
	{
		m_dungeonHelperList = null;
	}

	/// <summary>
	/// Fetches helper candidates for a play type. isRefresh asks for a new set, and its gold cost
	/// is charged only on success.
	/// </summary>
	public void RequestDungeonHelper(bool isRefresh, WelriMex.Logic.PlayType playType, Action<string> taskDone)
	{
		UIIndicator.Display(true, true);
		DungeonHelperRequest request = new DungeonHelperRequest();
		request.isRefresh = isRefresh;
		request.playType = (uint)playType;
		
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonHelperRequest, DungeonHelperResult>(
			request,
			(DungeonHelperResult dungeonHelperResult) =>
			{
				// Refresh gold is deducted locally only after the server confirms.
				if (isRefresh)
				{
					TMonoSingleton<UserManager>.Instance.Gold -= TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.friend_card_refresh_gold;
				}
				// The previous list is replaced rather than merged.
				m_dungeonHelperList = dungeonHelperResult.helpers;
				taskDone (string.Empty);
				UIIndicator.Display(false, true);
			},
			(RequestErrorType error) =>
			{
				// On error the previous helper list is kept and taskDone receives the error text.
				// On success it receives an empty string.
				taskDone (error.ToString ());
				UIIndicator.Display(false, true);
			});
	}
}
