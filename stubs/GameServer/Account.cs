// Part of the game server stand-in (see GameServer.cs): the in-memory state of one account and of
// one guild. The landing data object holds what GameLandingUserDataResult sends back.
using System;
using System.Collections.Generic;
using WelriMex.Logic;

namespace WelriMex.GameServer
{
	/// <summary>
	/// Holds one account's state in memory: the landing data a new account starts with (level 1,
	/// 3000 gold, 100 cash, 30 stamina, every timestamp set to the creation time), its decks,
	/// lists, PvP state and guild link; the lookup helpers search those lists by id, and PvPDefence
	/// uses deck 22 unless it is empty, else deck 21.
	/// </summary>
	public class Account
	{
		public string m_platformKey;
		public string m_password;
		public string m_sessionKey;
		public ulong m_serial;
		public long m_day;
		public GameLandingUserDataResult m_data;
		public List<uint> m_decks = new List<uint> { 1, 11, 21, 22 };
		public List<MissionInfo> m_missions = new List<MissionInfo>();
		public List<FriendInfo> m_friends = new List<FriendInfo>();
		public List<ExploreInfo> m_explores = new List<ExploreInfo>();
		public Dictionary<ulong, DungeonInfo> m_dungeons = new Dictionary<ulong, DungeonInfo>();
		public List<StoreInfo> m_stores = new List<StoreInfo>();
		public List<AttendanceInfo> m_attendances = new List<AttendanceInfo>();
		public List<VipBenefitInfo> m_vipBenefits = new List<VipBenefitInfo>();
		public List<BattleFieldRaidInfo> m_fieldRaids = new List<BattleFieldRaidInfo>();
		public PVPInfo m_pvp = new PVPInfo { stamina = World.kDailyEnergy };
		public PVPMatchInfo m_match;
		public bool m_matchEntered;
		public long m_freeSummon;
		public Guild m_guild;
		public bool m_cbtCoupon;
		public HashSet<string> m_coupons = new HashSet<string>();
		public Dictionary<uint, long> m_rankingRewards = new Dictionary<uint, long>();

		public UserBasicInfo User { get { return m_data.userInfo; } }
		public ulong Uid { get { return m_data.userInfo.uid; } }

		public MonsterCardInfo Card( ulong cardId ) { return m_data.monsterCardInfos.Find( x => x.cardId == cardId ); }
		public EquipmentInfo Equipment( ulong equipId ) { return m_data.equipmentInfos.Find( x => x.equipId == equipId ); }
		public FriendInfo Friend( ulong uid ) { return m_friends.Find( x => x.friendUid == uid ); }
		public GuildMemberInfo Member { get { return null == m_guild ? null : m_guild.Member( Uid ); } }
		public bool InDeck( ulong cardId ) { return m_data.monsterCardDeckInfos.Exists( x => x.cardId == cardId ); }
		public List<MonsterCardDeckInfo> Deck( uint deckId ) { return m_data.monsterCardDeckInfos.FindAll( x => x.deckId == deckId ); }

		/// <summary>
		/// The deck others fight in PvP: the defence deck (22), else the attack deck (21).
		/// </summary>
		public List<MonsterCardDeckInfo> PvPDefence { get { return 0 < Deck( 22 ).Count ? Deck( 22 ) : Deck( 21 ); } }

		public Account( ulong uid, string nickname, long now )
		{
			m_data = new GameLandingUserDataResult
			{
				userInfo = new UserBasicInfo { uid = uid, nickname = nickname, level = 1, gold = 3000, cash = 100, stamina = 30, staminaLastCheckTimestamp = now, monstercardSlot = 50, equipmentSlot = 50, dayOfWeekEnergy = World.kDailyEnergy, dayOfWeekLastCheck = now, battleWeekEnergy = World.kDailyEnergy, battleWeekLastCheck = now, lastRequestTime = now },
				characterInfos = new List<CharacterInfo>(), itemInfos = new List<ItemInfo>(), dungeonClearInfos = new List<DungeonClearInfo>(),
				postInfos = new List<PostInfo>(), monsterCardInfos = new List<MonsterCardInfo>(), monsterCardDeckInfos = new List<MonsterCardDeckInfo>(),
				userBuffInfos = new List<BuffInfo>(), guildBuffInfos = new List<BuffInfo>(), globalBuffInfos = new List<BuffInfo>(),
				tutorialInfos = new List<TutorialInfo>(), userSkillInfos = new List<UserSkillInfo>(), spinboardInfos = new List<SpinboardInfo>(),
				battleInfiniteInfo = new BattleInfiniteInfo { stamina = World.kDailyEnergy, lastStaminaUpdateTimestamp = now },
				equipmentInfos = new List<EquipmentInfo>(), monsterCardCollectionInfos = new List<MonsterCardCollectionInfo>(),
				monsterCardCollectionLevelInfos = new List<MonsterCardCollectionLevelInfo>(), timeEventInfos = new List<TimeEventInfo>(),
				purchasedIAPInfos = new List<PackagePurchaseInfo>(), episodeClearRewardInfos = new List<EpisodeClearRewardInfo>(),
				eventWordCollectRewardInfos = new List<EventWordCollectRewardInfo>(),
			};
			m_day = now / World.kDay;
		}
	}

	public class Guild
	{
		public GuildInfo m_info;
		public List<GuildMemberInfo> m_members = new List<GuildMemberInfo>();
		public List<GuildJoinInfo> m_joins = new List<GuildJoinInfo>();
		public List<GuildNoticeInfo> m_notices = new List<GuildNoticeInfo>();
		public List<GuildAttendanceInfo> m_attendances = new List<GuildAttendanceInfo>();
		public GuildRaidInfo m_raid;
		public List<GuildRaidRewardInfo> m_raidRewards = new List<GuildRaidRewardInfo>();

		public GuildMemberInfo Member( ulong uid ) { return m_members.Find( x => x.uid == uid ); }
	}
}
