/*
 * Caches leaderboard entries on the client for each ranking type, keyed by rank position, and
 * fetches rank ranges or specific players or guilds from the server. Range requests start from a
 * per-type refresh flag and also check whether every rank in [start, stop) is cached. They contact
 * the server only when the flag is set or a rank is missing, then merge the reply through
 * AddRankingDataList into AddRankingData. Each request reports through taskDone: an empty string
 * on success, otherwise a message for empty data or the error's text. Initialize must run first,
 * because every method indexes the per-type dictionaries directly.
 */
using UnityEngine;

using WelriMex.Logic;
using WelriMex.Network;

using System.Collections.Generic;
using PelbeLor.Library;

public class RankingManager : TMonoSingleton<RankingManager>
{
	public enum RankingType
	{
		InfiniteBattle = 0,
		GuildRanking_Weekly,
		GuildRanking_Total,
		PvP,
		Count
	}

	/// <summary>
	/// Upper rank bound used by changeMyRanking when deciding whether to drop cached top ranks.
	/// </summary>
	public const int m_visibleMaxRankingNumber = 50;
	public const int m_visibleMaxRankingNumberForPvP = 80;

	private long m_battleInfiniteTotalRankUser;
	private long m_pvpTotalRankUser;

	/// <summary>
	/// Zero is the starting value; the ranking setters below never pass a zero to changeMyRanking.
	/// </summary>
	private long m_battleInfiniteMyRanking = 0;
	private long m_pvpMyRanking = 0;

	private long m_guildWeeklyMyRanking = 0;
	private long m_guildTotalMyRanking = 0;

	public override void Initialize()
	{
		InitializeRankingDict();
	}

	public void InitializeRankingDict()
	{
		// Replaces both dictionaries, discarding any cached entries. Every type from
		// InfiniteBattle up to but not including Count gets an empty cache and a refresh flag of
		// true, so RankingDict[type] lookups do not throw for real types.
		RankingDict = new Dictionary<RankingType, Dictionary<long, RankingInfo>>();
		ShouldRefreshRankingListDict = new Dictionary<RankingType, bool>();
		for (int i = (int)RankingType.InfiniteBattle; i < (int)RankingType.Count; ++i)
		{
			RankingType rankingType = (RankingType)i;
			RankingDict.Add(rankingType, new Dictionary<long, RankingInfo>());
			ShouldRefreshRankingListDict.Add(rankingType, true);
		}
	}

	public override void Destroy()
	{
	}

	#region Properties

	public long BattleInfinfiniteTotalRankUser
	{
		get
		{
			return m_battleInfiniteTotalRankUser;
		}
		set
		{
			m_battleInfiniteTotalRankUser = value;
		}
	}

	public long PvPTotalRankUser
	{
		get
		{
			return m_pvpTotalRankUser;
		}
		set
		{
			m_pvpTotalRankUser = value;
		}
	}

	public long BattleInfiniteMyRanking
	{
		get
		{
			return m_battleInfiniteMyRanking;
		}
		set
		{
			// A zero value is still stored but skips the cache invalidation.
			if (value != 0)
				changeMyRanking(RankingType.InfiniteBattle, m_battleInfiniteMyRanking, value);
			m_battleInfiniteMyRanking = value;
		}
	}

	public long PvPMyRanking
	{
		get
		{
			return m_pvpMyRanking;
		}
		set
		{
			if (value != 0)
				changeMyRanking(RankingType.PvP, m_pvpMyRanking, value);
			m_pvpMyRanking = value;
		}
	}

	public long GuildWeeklyMyRanking
	{
		get
		{
			return m_guildWeeklyMyRanking;
		}
		set
		{
			m_guildWeeklyMyRanking = value;
		}
	}

	public long GuildTotalMyRanking
	{
		get
		{
			return m_guildTotalMyRanking;
		}
		set
		{
			m_guildTotalMyRanking = value;
		}
	}

	#endregion


	/// <summary>
	/// '본인 랭킹포함 리스트 보기' 기능용 함수
	/// </summary>
	/// <param name="type">갱신한 랭킹 종류</param>
	/// <param name="beforeRanking">이전 본인 랭킹</param>
	/// <param name="currentRanking">갱신한 본인 랭킹</param>
	void changeMyRanking(RankingType type, long beforeRanking, long currentRanking)
	{
		// If the player's new rank falls within the top 50, every cached rank from 1 to 50 for
		// that type is removed. The next range request for those ranks then finds gaps and
		// refetches. For example, a new rank of 30 clears ranks 1–50, while 51 leaves the cache
		// untouched.
		if (currentRanking <= m_visibleMaxRankingNumber)
		{
			for (int i = 1; i <= m_visibleMaxRankingNumber; ++i)
			{
				if (RankingDict[type].ContainsKey(i))
				{
					RankingDict[type].Remove(i);
				}
			}
		}
	}

	/// <summary>
	/// Builds an entry from local data: the user's uid and last cleared level, or the guild's id
	/// with its weekly or total points. For PvP, only ranking is set.
	/// </summary>
	RankingInfo getRankingInfo(RankingType type, long ranking)
	{
		RankingInfo info = new RankingInfo();
		if (type == RankingType.InfiniteBattle)
		{
			info.uid = TMonoSingleton<UserManager>.Instance.UserProperty.uid;
			info.score = TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.lastClearLevel;
		}
		else if (type == RankingType.GuildRanking_Weekly)
		{
			info.uid = TMonoSingleton<SocialManager>.Instance.MyGuildInfo.guildId;
			info.score = TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point_weekly;
		}
		else if (type == RankingType.GuildRanking_Total)
		{
			info.uid = TMonoSingleton<SocialManager>.Instance.MyGuildInfo.guildId;
			info.score = TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point;
		}

		info.ranking = ranking;

		return info;
	}

	// RankingType that holds RankingInfo. RankingInfo can be server user or my info.
	public Dictionary<RankingType, Dictionary<long, RankingInfo>> RankingDict { get; set; }

	/// <summary>
	/// Scans the cached entries for the player's uid; returns null when the player is not cached.
	/// </summary>
	public RankingInfo GetMyRankingInfo(RankingType type)
	{
		foreach (RankingInfo info in RankingDict[type].Values)
		{
			// Matches by the user's uid, so guild entries, whose uid holds a guild id, are only
			// found if the ids happen to coincide.
			if (info.uid == TMonoSingleton<UserManager>.Instance.UserProperty.uid)
				return info;
		}
		return null;
	}

	/// <summary>
	/// Linear scan of cached InfiniteBattle entries; returns 0 when the uid is not cached, and 0 is
	/// never a stored rank because AddRankingData drops it.
	/// </summary>
	public long FindPlayerInfiniteDungeonRanking(ulong uid)
	{
		long p_ranking = 0;
		foreach (RankingInfo rankingInfo in RankingDict[RankingType.InfiniteBattle].Values)
		{
			if (rankingInfo.uid == uid)
			{
				p_ranking = rankingInfo.ranking;
				break;
			}
		}

		return p_ranking;
	}

	/// <summary>
	/// Same scan as FindPlayerInfiniteDungeonRanking, over the PvP cache; 0 means not cached.
	/// </summary>
	public long FindPlayerPvPRanking(ulong uid)
	{
		long p_ranking = 0;
		foreach (RankingInfo rankingInfo in RankingDict[RankingType.PvP].Values)
		{
			if (rankingInfo.uid == uid)
			{
				p_ranking = rankingInfo.ranking;
				break;
			}
		}

		return p_ranking;
	}

	private Dictionary<RankingType, bool> ShouldRefreshRankingListDict { get; set; }

	/// <summary>
	/// Only raises the flag so the next range request for this type goes to the server; cached
	/// entries stay until overwritten.
	/// </summary>
	public void ResetRankingData(RankingType type)
	{
		ShouldRefreshRankingListDict[type] = true;
	}

	public void AddRankingDataList(RankingType type, List<RankingInfo> rankingInfoList)
	{
		// A null list is ignored without calling taskDone or touching the cache.
		if (rankingInfoList == null)
			return;
		for (int i = 0; i < rankingInfoList.Count; ++i)
			AddRankingData(type, rankingInfoList[i]);
	}

	public void AddRankingData(RankingType type, RankingInfo rankingInfo)
	{
		// Entries with rank 0 are discarded entirely and never reach the cache or the guild
		// ranking properties.
		if (rankingInfo.ranking != 0)
		{
			if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null)
			{
				// For guild entries, uid carries the guild id, so a match means this is the
				// player's own guild and its rank is copied to the matching property.
				if (rankingInfo.uid == TMonoSingleton<SocialManager>.Instance.MyGuildInfo.guildId)
				{
					if (type == RankingType.GuildRanking_Total)
					{
						GuildTotalMyRanking = rankingInfo.ranking;
					}
					else if (type == RankingType.GuildRanking_Weekly)
					{
						GuildWeeklyMyRanking = rankingInfo.ranking;
					}
				}
			}

			// Keyed by rank alone: a newer entry at the same rank replaces the old one, but an
			// entry for the same uid at another rank is not removed.
			if (RankingDict[type].ContainsKey(rankingInfo.ranking))
				RankingDict[type][rankingInfo.ranking] = rankingInfo;
			else
				RankingDict[type].Add(rankingInfo.ranking, rankingInfo);
		}
	}

	public void RequestBattleInfiniteRanking(int start, int stop, System.Action<string> taskDone)
	{
		// Checks ranks start through stop − 1. For example, start 1 and stop 51 checks ranks 1–50,
		// and one missing key forces a request.
		bool shouldRefreshList = ShouldRefreshRankingListDict[RankingType.InfiniteBattle];
		for (long index = start; index < stop; index++)
		{
			if (RankingDict[RankingType.InfiniteBattle].ContainsKey(index) == false)
			{
				shouldRefreshList = true;
				break;
			}
		}

		if (shouldRefreshList)
		{
			// Unlike the PvP and guild range requests, the indicator is shown only when a request
			// is actually sent.
			UIIndicator.Display(true);
			var request = new BattleInfiniteRankingRequest();
			request.start = start;
			request.stop = stop;
			NetworkManager.Instance.RequestMessage<BattleInfiniteRankingRequest, BattleInfiniteRankingResult>(request,
				(BattleInfiniteRankingResult result) =>
				{
					// A missing list or a single entry with uid 0 is the server's empty reply.
					if (result.rankingInfos == null || (result.rankingInfos.Count == 1 && result.rankingInfos[0].uid == 0))
					{
						taskDone("Empty data.");
					}
					else
					{
						AddRankingDataList(RankingType.InfiniteBattle, result.rankingInfos);
						taskDone(string.Empty);
					}
					// The indicator is hidden after taskDone runs, on both success and empty
					// replies.
					UIIndicator.Display(false);

				},
				(RequestErrorType error) =>
				{
					taskDone(error.ToString());
					UIIndicator.Display(false);
				});
		}
		else
		{
			taskDone(string.Empty);
		}
	}

	/// <summary>
	/// Always contacts the server with no cache check; useIndicator lets the caller suppress the
	/// loading indicator for background lookups.
	/// </summary>
	public void RequestPlayerInfiniteRanking(List<ulong> playerUids, System.Action<string> taskDone, bool useIndicator = true)
	{
		if (useIndicator)
		{
			UIIndicator.Display(true);
		}

		var request = new BattleInfiniteUserRankingRequest();
		request.uids = playerUids;
		NetworkManager.Instance.RequestMessage<BattleInfiniteUserRankingRequest, BattleInfiniteUserRankingResult>(request,
			(BattleInfiniteUserRankingResult result) =>
			{
				if (result.rankingInfos == null || (result.rankingInfos.Count == 1 && result.rankingInfos[0].uid == 0))
				{
					taskDone("Empty data.");
				}
				else
				{
					AddRankingDataList(RankingType.InfiniteBattle, result.rankingInfos);
					taskDone(string.Empty);
				}

				if (useIndicator)
				{
					UIIndicator.Display(false);
				}
			},
			(RequestErrorType error) =>
			{
				taskDone(error.ToString());
				if (useIndicator)
				{
					UIIndicator.Display(false);
				}
			});
	}

	public void RequestGuildRanking(List<ulong> guildUids, System.Action<string> taskDone)
	{
		UIIndicator.Display(true);
		var request = new GuildRankingRequest();
		request.guildIds = guildUids;
		NetworkManager.Instance.RequestMessage<GuildRankingRequest, GuildRankingResult>(request,
			(GuildRankingResult result) =>
			{
				// The weekly and all-time lists are handled independently, and each skips the
				// single uid 0 placeholder. taskDone gets an empty string even when both lists are
				// absent.
				if (result.weekly != null)
				{
					if (result.weekly.Count != 1 || result.weekly[0].uid != 0)
					{
						AddRankingDataList(RankingType.GuildRanking_Weekly, result.weekly);
					}
				}
				if (result.alltime != null)
				{
					if (result.alltime.Count != 1 || result.alltime[0].uid != 0)
					{
						AddRankingDataList(RankingType.GuildRanking_Total, result.alltime);
					}
				}
				taskDone(string.Empty);
				UIIndicator.Display(false);
			},
			(RequestErrorType error) =>
			{
				taskDone(error.ToString());
				UIIndicator.Display(false);
			});

	}

	public void RequestGuildRanking(GuildRankingType guildRankingType, int start, int end, System.Action<string> taskDone)
	{
		UIIndicator.Display(true);
		// kAlltime maps to the total cache; any other value uses the weekly cache for the cache
		// check.
		RankingType rankingType = guildRankingType == GuildRankingType.kAlltime ? RankingType.GuildRanking_Total : RankingType.GuildRanking_Weekly;

		bool shouldRefreshList = ShouldRefreshRankingListDict[rankingType];
		for (long index = start; index < end; index++)
		{
			if (RankingDict[rankingType].ContainsKey(index) == false)
			{
				shouldRefreshList = true;
				break;
			}
		}

		// The indicator was shown before the cache check, so the branch that sends no request
		// hides it again.
		if (shouldRefreshList)
		{
			var request = new GuildRankingRangeRequest();
			// start and end are cast to uint for the request message.
			request.start = (uint)start;
			request.stop = (uint)end;
			request.rankingType = (uint)guildRankingType;
			NetworkManager.Instance.RequestMessage<GuildRankingRangeRequest, GuildRankingRangeResult>(request,
				(GuildRankingRangeResult result) =>
				{
					if (result.rankingInfos == null || (result.rankingInfos.Count == 1 && result.rankingInfos[0].uid == 0))
					{
						taskDone("Empty data.");
					}
					else
					{
						AddRankingDataList(guildRankingType == GuildRankingType.kWeekly ? RankingType.GuildRanking_Weekly : RankingType.GuildRanking_Total, result.rankingInfos);
						taskDone(string.Empty);
					}
					UIIndicator.Display(false);
				},
				(RequestErrorType error) =>
				{
					taskDone(error.ToString());
					UIIndicator.Display(false);
				});
		}
		else
		{
			taskDone(string.Empty);
			UIIndicator.Display(false);
		}
	}

	public void RequestPvPRanking(int start, int end, System.Action<string> taskDone)
	{
		UIIndicator.Display(true);
		// Same cache check as the Infinite Battle range request, but over the PvP cache with end
		// exclusive.
		bool shouldRefreshList = ShouldRefreshRankingListDict[RankingType.PvP];
		for (long index = start; index < end; index++)
		{
			if (RankingDict[RankingType.PvP].ContainsKey(index) == false)
			{
				shouldRefreshList = true;
				break;
			}
		}

		if (shouldRefreshList)
		{
			var request = new PVPRankingRequest();
			request.start = (uint)start;
			request.stop = (uint)end;

			NetworkManager.Instance.RequestMessage<PVPRankingRequest, PVPRankingResult>(request,
				(PVPRankingResult result) =>
				{
					if (result.rankingInfos == null || (result.rankingInfos.Count == 1 && result.rankingInfos[0].uid == 0))
					{
						taskDone("Empty data.");
					}
					else
					{
						AddRankingDataList(RankingType.PvP, result.rankingInfos);
						taskDone(string.Empty);
					}
					UIIndicator.Display(false);
				},
				(RequestErrorType error) =>
				{
					taskDone(error.ToString());
					UIIndicator.Display(false);
				});
		}
		else
		{
			taskDone(string.Empty);
			UIIndicator.Display(false);
		}
	}

	public void RequestPvPRanking(List<ulong> uids, System.Action<string> taskDone)
	{
		UIIndicator.Display(true);

		// RemoveAll changes the caller's list in place, so the uid 0 entries are gone from it
		// after this call.
		uids.RemoveAll(uid => uid == 0);

		var request = new PVPUserRankingRequest();
		// The filtered list itself is handed to the request, not a copy.
		request.uids = uids;

		NetworkManager.Instance.RequestMessage<PVPUserRankingRequest, PVPUserRankingResult>(request,
				(PVPUserRankingResult result) =>
				{
					if (result.rankingInfos == null || (result.rankingInfos.Count == 1 && result.rankingInfos[0].uid == 0))
					{
						taskDone("Empty data.");
					}
					else
					{
						AddRankingDataList(RankingType.PvP, result.rankingInfos);
						taskDone(string.Empty);
					}
					UIIndicator.Display(false);
				},
				(RequestErrorType error) =>
				{
					taskDone(error.ToString());
					UIIndicator.Display(false);
				});
	}
}
