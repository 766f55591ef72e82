// Part of the game server stand-in (see GameServer.cs): accounts, login, join, the session and serial
// checks of each request, and the small rules (costs, rewards, levels) the handlers share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelriMex.Auth;
using WelriMex.Logic;
using WelriMex.Network;

namespace WelriMex.GameServer
{
	public class Refusal : Exception
	{
		public RequestErrorType m_error;
		public Refusal( RequestErrorType error ) : base( error.ToString() ) { m_error = error; }
	}

	public partial class World
	{
		// Values of the client's RewardType, CurrencyType, PlayType and MissionType that the rules use.
		public const int kRewardExp = 1, kRewardGold = 2, kRewardCash = 3, kRewardStamina = 4, kRewardMonsterCard = 5, kRewardFriendPoint = 6, kRewardGuildPoint = 7, kRewardItem = 11, kRewardEquipment = 12;
		public const int kGold = 1, kCash = 2, kFriendPoint = 3, kGuildPoint = 4;
		public const int kNormalDungeon = 1, kBattleInfinite = 2, kDayOfWeek = 3, kFieldRaid = 4, kWeek = 5, kGuildRaid = 6;
		public const long kDay = 86400, kStaminaPeriod = 300;
		public const uint kDailyEnergy = 5;
		// Ids of the shipped logic data: the boss (monster 9, also its wave position).
		public const int kBoss = 9;

		static readonly ProtobufSerializer ms_model = new ProtobufSerializer();

		readonly Tables m_tables;
		readonly Dictionary<ulong, Account> m_accounts = new Dictionary<ulong, Account>();
		readonly Dictionary<string, Account> m_platforms = new Dictionary<string, Account>();
		readonly Dictionary<ulong, Guild> m_guilds = new Dictionary<ulong, Guild>();
		readonly Random m_random = new Random();
		public uint m_startLevel = 1;
		ulong m_nextId = 1000;
		List<MissionInfo> m_updatedMissions;
		List<PostInfo> m_newPosts;
		ulong m_current;

		public static byte[] Encode( object packet )
		{
			using( var stream = new MemoryStream() )
			{
				ms_model.Serialize( stream, packet );
				return stream.ToArray();
			}
		}

		public static object Decode( byte[] data, Type type )
		{
			if( null == data || 0 == data.Length )
			{
				return Activator.CreateInstance( type );
			}
			using( var stream = new MemoryStream( data ) )
			{
				return ms_model.Deserialize( stream, null, type );
			}
		}

		static T tryDecode<T>( byte[] data ) where T : class
		{
			try
			{
				return (T)Decode( data, typeof( T ) );
			}
			catch( Exception )
			{
				return null;
			}
		}

		public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
		ulong nextId() { return ++m_nextId; }
		public Account Find( ulong uid ) { Account a; return m_accounts.TryGetValue( uid, out a ) ? a : null; }
		public Account FindByNickname( string nickname ) { return m_accounts.Values.FirstOrDefault( x => x.User.nickname == nickname ); }

		/// <summary>
		/// DC (guest) credentials name an account by id and password. Facebook and Google tokens cannot be
		/// checked here, so those sign-ins fail.
		/// </summary>
		static string platformKey( PlatformAuthenticationData auth, out string password )
		{
			password = null;
			if( null == auth || auth.platformType == (int)AccountPlatformType.kFacebook || auth.platformType == (int)AccountPlatformType.kGoogle )
			{
				return null;
			}
			DcAuthenticationData dc = tryDecode<DcAuthenticationData>( auth.payload );
			if( null == dc || string.IsNullOrEmpty( dc.id ) )
			{
				return null;
			}
			password = dc.password;
			return "dc:" + dc.id;
		}

		public LoginResult Login( byte[] data )
		{
			LoginRequest request = tryDecode<LoginRequest>( data );
			string password;
			string key = platformKey( null == request ? null : request.authenticationData, out password );
			if( null == key )
			{
				return LoginResult.GetFailData( null == request || null == request.authenticationData ? LoginErrorType.kInvalidRequestData : LoginErrorType.kPlatformAuthFailed );
			}
			Account account;
			if( false == m_platforms.TryGetValue( key, out account ) )
			{
				return LoginResult.GetFailData( LoginErrorType.kUserNotExists );
			}
			if( account.m_password != password )
			{
				return LoginResult.GetFailData( LoginErrorType.kDcInvalidPassword );
			}
			account.m_sessionKey = Guid.NewGuid().ToString( "N" );
			account.m_serial = 0;
			return new LoginResult { isLoginSuccess = true, uid = account.Uid, sessionKey = account.m_sessionKey, nickname = account.User.nickname, helpId = account.Uid.ToString() };
		}

		public JoinResultData Join( byte[] data )
		{
			JoinRequestData request = tryDecode<JoinRequestData>( data );
			string password;
			string key = platformKey( null == request ? null : request.authData, out password );
			if( null == key )
			{
				return JoinResultData.GetFailData( null == request || null == request.authData ? JoinErrorType.kInvalidRequestData : JoinErrorType.kPlatformAuthFailed );
			}
			if( m_platforms.ContainsKey( key ) )
			{
				return JoinResultData.GetFailData( JoinErrorType.kDuplicatedUser );
			}
			JoinErrorType error = CheckNickname( request.nickname );
			if( JoinErrorType.kNoError != error )
			{
				return JoinResultData.GetFailData( error );
			}
			var account = new Account( nextId(), request.nickname, Now ) { m_platformKey = key, m_password = password };
			account.User.level = m_startLevel;
			account.User.monstercardSlot = (uint)m_tables.Global( "card_inventory_slot_base" );
			account.User.equipmentSlot = (uint)m_tables.Global( "equipment_inventory_slot_base" );
			seed( account );
			m_accounts.Add( account.Uid, account );
			m_platforms.Add( key, account );
			return new JoinResultData( true );
		}

		/// <summary>
		/// A nickname is refused only when empty or taken: the client checks its characters and length.
		/// </summary>
		public JoinErrorType CheckNickname( string nickname )
		{
			if( string.IsNullOrWhiteSpace( nickname ) )
			{
				return JoinErrorType.kEmptyNickname;
			}
			return null == FindByNickname( nickname ) ? JoinErrorType.kNoError : JoinErrorType.kDuplicateNickname;
		}

		public RequestResult Process( byte[] data )
		{
			Request request = tryDecode<Request>( data );
			if( null == request || null == request.authenticationData || null == request.requestedMessage )
			{
				return RequestResult.GetFailResult( RequestErrorType.kInvalidRequestData );
			}
			RequestAuthenticationData auth = request.authenticationData;
			Account account = Find( auth.uid );
			if( null == account || null == account.m_sessionKey || account.m_sessionKey != auth.sessionKey )
			{
				return RequestResult.GetFailResult( RequestErrorType.kAuthenticationFailed );
			}
			if( auth.serialNumber <= account.m_serial )
			{
				return RequestResult.GetFailResult( RequestErrorType.kProcessedSerialNumber );
			}
			if( auth.serialNumber > account.m_serial + 1 )
			{
				return RequestResult.GetFailResult( RequestErrorType.kSerialNumberOverflow );
			}
			account.m_serial = auth.serialNumber;

			Handler handler;
			if( false == Handlers.TryGetValue( (MessageType)request.requestedMessage.messageType, out handler ) )
			{
				return RequestResult.GetFailResult( RequestErrorType.kErrorNoHandler );
			}
			object message;
			try
			{
				message = Decode( request.requestedMessage.payload, handler.m_requestType );
			}
			catch( Exception )
			{
				return RequestResult.GetFailResult( RequestErrorType.kInvalidRequestData );
			}
			m_updatedMissions = new List<MissionInfo>();
			m_newPosts = new List<PostInfo>();
			m_current = account.Uid;
			IMessage resultMessage;
			try
			{
				touch( account );
				resultMessage = handler.m_handle( account, message );
			}
			catch( Refusal refusal )
			{
				return RequestResult.GetFailResult( refusal.m_error );
			}
			var result = new RequestResult( true );
			result.processedMessage = new MessagePacket { messageType = (int)resultMessage.Type, payload = resultMessage is NullMessage ? null : Encode( resultMessage ) };
			result.updatedMissions = m_updatedMissions;
			result.newPosts = m_newPosts;
			return result;
		}

		#region rules

		static void check( bool condition, RequestErrorType error )
		{
			if( false == condition )
			{
				throw new Refusal( error );
			}
		}

		/// <summary>
		/// Stamina comes back one point per kStaminaPeriod up to 30 + level; the daily energies refill
		/// each day.
		/// </summary>
		void touch( Account a )
		{
			long now = Now;
			UserBasicInfo user = a.User;
			uint max = 30 + user.level;
			long points = ( now - user.staminaLastCheckTimestamp ) / kStaminaPeriod;
			if( user.stamina >= max || user.stamina + points >= max )
			{
				user.stamina = Math.Max( user.stamina, max );
				user.staminaLastCheckTimestamp = now;
			}
			else
			{
				user.stamina += (uint)points;
				user.staminaLastCheckTimestamp += points * kStaminaPeriod;
			}
			if( a.m_day != now / kDay )
			{
				a.m_day = now / kDay;
				user.dayOfWeekEnergy = Math.Max( user.dayOfWeekEnergy, kDailyEnergy );
				user.battleWeekEnergy = Math.Max( user.battleWeekEnergy, kDailyEnergy );
				a.m_data.battleInfiniteInfo.stamina = Math.Max( a.m_data.battleInfiniteInfo.stamina, kDailyEnergy );
				a.m_pvp.stamina = Math.Max( a.m_pvp.stamina, kDailyEnergy );
				if( null != a.Member )
				{
					a.Member.guildRaidEnergy = Math.Max( a.Member.guildRaidEnergy, raidEnergy( a.m_guild ) );
				}
			}
			user.lastRequestTime = now;
		}

		/// <summary>
		/// What a new account starts with: a spinboard, monster cards 1 to 4 in deck 1 (each at its
		/// symbol, 1 to 4) with the first as profile card, two pieces of equipment, the VIP benefit, a
		/// welcome mail, the first main quest, the other missions, an expedition per explore.xml slot and
		/// a field raid.
		/// </summary>
		void seed( Account a )
		{
			long now = Now;
			var board = new SpinboardInfo { spinboardId = nextId(), dataId = 1, level = 1 };
			a.m_data.spinboardInfos.Add( board );
			a.User.spinboard = board.spinboardId;
			for( uint dataId = 1; dataId <= 4; dataId++ )
			{
				MonsterCardInfo card = give( a, reward( kRewardMonsterCard, dataId, 1 ) ).monsterCardList[0];
				a.m_data.monsterCardDeckInfos.Add( new MonsterCardDeckInfo { deckId = 1, symbol = dataId, cardId = card.cardId, equipTimestamp = now } );
			}
			a.User.profileMonsterCard = a.m_data.monsterCardInfos[0].cardId;
			// Two spare cards outside the deck: the client lets the player grow one with the other.
			give( a, reward( kRewardMonsterCard, 1, 2 ) );
			// Two pieces of equipment (equipment.xml 1 and 2), neither worn: nothing else gives equipment.
			give( a, reward( kRewardEquipment, 1, 1 ), reward( kRewardEquipment, 2, 1 ) );
			// Every VIP benefit of vip.xml, filled for the day when first asked.
			foreach( long type in m_tables.Row( "vip" ).Values.SelectMany( x => (List<object>)( (Dictionary<string, object>)x )["benefit"] ).Select( x => Tables.Int( (Dictionary<string, object>)x, "benefit_type" ) ).Distinct() )
			{
				a.m_vipBenefits.Add( new VipBenefitInfo { benefitType = (uint)type } );
			}
			a.m_data.postInfos.Add( post( a, "welcome", reward( kRewardCash, 0, 50 ) ) );
			foreach( string missionId in m_tables.Row( "mission" ).Where( x => 0 == Tables.Int( (Dictionary<string, object>)x.Value, "pre_mission" ) ).Select( x => x.Key ) )
			{
				a.m_missions.Add( newMission( uint.Parse( missionId ) ) );
			}
			for( uint slot = 1; slot <= m_tables.Row( "explore" ).Count; slot++ )
			{
				a.m_explores.Add( newExplore( slot ) );
			}
			a.m_fieldRaids.Add( new BattleFieldRaidInfo { scheduleId = 1, raidId = 1, startTimestamp = now, endTimestamp = now + 7 * kDay, boss = new MonsterInfo { dataId = kBoss, life = 10000 } } );
		}

		/// <summary>
		/// A mission as mission.xml has it: its type (MissionType), goal (MissionClearType) and
		/// goal_max_value (the count that clears it); a daily one ends with the day.
		/// </summary>
		MissionInfo newMission( uint missionId )
		{
			Dictionary<string, object> row = m_tables.Row( "mission", missionId );
			uint type = (uint)Tables.Int( row, "type" );
			return new MissionInfo { missionId = missionId, missionType = type, missionClearType = (uint)Tables.Int( row, "goal" ), clearValue = (uint)Tables.Int( row, "goal_max_value" ), expireTimestamp = 1 == type ? ( Now / kDay + 1 ) * kDay : 0 };
		}

		static RewardInfo reward( int type, ulong typeId, int amount )
		{
			return new RewardInfo { rewardType = type, typeId = typeId, amount = amount };
		}

		static RewardBoxInfo box( params RewardInfo[] rewards )
		{
			return new RewardBoxInfo { rewardList = rewards.ToList() };
		}

		PostInfo post( Account a, string title, RewardInfo rewardInfo )
		{
			// The title is plain text (type 1), not a string bag key, and serves as the message too.
			var info = new PostInfo { postId = nextId(), uid = a.Uid, title = title, title_type = 1, message = title, message_type = 1, message_attr_type = 1, sendDateTimestamp = Now, expireDateTimestamp = Now + 30 * kDay, reward = rewardInfo };
			return info;
		}

		void sendPost( Account a, string title, RewardInfo rewardInfo )
		{
			PostInfo info = post( a, title, rewardInfo );
			a.m_data.postInfos.Add( info );
			if( a.Uid == m_current )
			{
				m_newPosts.Add( info );
			}
		}

		ExploreInfo newExplore( uint slot )
		{
			// An open offer is listed for a day, its reward package_table's package 1; the client drops
			// open ones past their expiry.
			return new ExploreInfo { exploreId = nextId(), dataId = slot, state = 1, slot = slot, reward = box( packageRewards( 1 ).ToArray() ), expireTimstamp = Now + kDay };
		}

		/// <summary>
		/// The account's totals after a change, with nothing given.
		/// </summary>
		static RewardResultInfo snapshot( Account a )
		{
			return new RewardResultInfo { userInfo = new UserBasicInfo( a.User ) };
		}

		/// <summary>
		/// Adds the rewards to the account; the result carries what was added and the new totals.
		/// </summary>
		RewardResultInfo give( Account a, IEnumerable<RewardInfo> rewards )
		{
			var result = new RewardResultInfo { itemList = new List<ItemInfo>(), characterList = new List<CharacterInfo>(), monsterCardList = new List<MonsterCardInfo>(), equipmentList = new List<EquipmentInfo>() };
			UserBasicInfo user = a.User;
			foreach( RewardInfo r in rewards ?? Enumerable.Empty<RewardInfo>() )
			{
				switch( r.rewardType )
				{
					case kRewardExp: addExp( a, r.amount ); break;
					case kRewardGold: user.gold += (ulong)r.amount; result.gold += r.amount; break;
					case kRewardCash: user.cash += (uint)r.amount; result.cash += r.amount; break;
					case kRewardStamina: user.stamina += (uint)r.amount; result.stamina += r.amount; break;
					case kRewardFriendPoint: user.friendPoint += (uint)r.amount; result.friendPoint += r.amount; break;
					case kRewardGuildPoint:
						if( null != a.Member )
						{
							a.Member.guildPoint += (uint)r.amount;
							a.m_guild.m_info.point += (uint)r.amount;
							a.m_guild.m_info.point_weekly += (uint)r.amount;
							result.guildPoint += r.amount;
						}
						break;
					case kRewardMonsterCard:
						for( int i = 0; i < Math.Max( 1, r.amount ); i++ )
						{
							var card = new MonsterCardInfo { cardId = nextId(), dataId = (uint)r.typeId, grade = (uint)Tables.Int( m_tables.Row( "monster_card", r.typeId ), "base_grade" ), level = 1, activeSkillLevel = 1 };
							a.m_data.monsterCardInfos.Add( card );
							result.monsterCardList.Add( card );
							if( false == a.m_data.monsterCardCollectionInfos.Exists( x => x.dataId == card.dataId ) )
							{
								a.m_data.monsterCardCollectionInfos.Add( new MonsterCardCollectionInfo { dataId = card.dataId } );
							}
						}
						break;
					case kRewardEquipment:
						for( int i = 0; i < Math.Max( 1, r.amount ); i++ )
						{
							var equipment = new EquipmentInfo { equipId = nextId(), dataId = (uint)r.typeId, level = 1, ability = abilities( (uint)r.typeId ) };
							a.m_data.equipmentInfos.Add( equipment );
							result.equipmentList.Add( equipment );
						}
						break;
					default:
						result.itemList.Add( addItem( a, (uint)r.typeId, (uint)r.amount ) );
						break;
				}
			}
			result.userInfo = new UserBasicInfo( user );
			return result;
		}

		/// <summary>
		/// A new equipment's four ability slots (equipment.xml ability1_ID to ability4_ID, 0 when
		/// empty), each at its ability_base_value (equip_ability.xml).
		/// </summary>
		List<EquipmentAbilityInfo> abilities( uint dataId )
		{
			Dictionary<string, object> data = m_tables.Row( "equipment", dataId );
			return Enumerable.Range( 1, 4 ).Select( i => (uint)( null == data ? 0 : Tables.Int( data, "ability" + i + "_ID" ) ) ).Select( id => new EquipmentAbilityInfo
			{
				abilityId = id, stat = 0 == id ? 0 : (uint)Tables.Int( m_tables.Row( "equip_ability", id ), "ability_base_value" ),
			} ).ToList();
		}

		RewardResultInfo give( Account a, params RewardInfo[] rewards )
		{
			return give( a, (IEnumerable<RewardInfo>)rewards );
		}

		/// <summary>
		/// Levels take level * 100 experience each; a level up fills stamina.
		/// </summary>
		static void addExp( Account a, int exp )
		{
			UserBasicInfo user = a.User;
			user.exp += (uint)exp;
			while( user.exp >= user.level * 100 )
			{
				user.exp -= user.level * 100;
				user.level++;
				user.stamina = Math.Max( user.stamina, 30 + user.level );
			}
		}

		/// <summary>
		/// Takes a price in one of the client's currencies (CurrencyType), or refuses when short.
		/// </summary>
		static void pay( Account a, int currency, long amount )
		{
			UserBasicInfo user = a.User;
			switch( currency )
			{
				case kGold: check( user.gold >= (ulong)amount, RequestErrorType.kUserGoldNotEnough ); user.gold -= (ulong)amount; break;
				case kCash: check( user.cash >= amount, RequestErrorType.kUserCashNotEnough ); user.cash -= (uint)amount; break;
				case kFriendPoint: check( user.friendPoint >= amount, RequestErrorType.kUserFriendPointNotEnough ); user.friendPoint -= (uint)amount; break;
				case kGuildPoint: check( null != a.Member && a.Member.guildPoint >= amount, RequestErrorType.kUserGuildPointNotEnough ); a.Member.guildPoint -= (uint)amount; break;
				default: throw new Refusal( RequestErrorType.kUserCurrencyNotSupprot );
			}
		}

		static void payStamina( Account a, uint amount )
		{
			check( a.User.stamina >= amount, RequestErrorType.kUserStaminaNotEnough );
			a.User.stamina -= amount;
		}

		static ItemInfo addItem( Account a, uint dataId, uint count )
		{
			ItemInfo item = a.m_data.itemInfos.Find( x => x.dataId == dataId );
			if( null == item )
			{
				item = new ItemInfo( dataId, 0 );
				a.m_data.itemInfos.Add( item );
			}
			item.count += count;
			return new ItemInfo( dataId, count );
		}

		static void takeItem( Account a, uint dataId, uint count )
		{
			ItemInfo item = a.m_data.itemInfos.Find( x => x.dataId == dataId );
			check( null != item, RequestErrorType.kItemNotExists );
			check( item.count >= count, RequestErrorType.kItemNotEnough );
			item.count -= count;
			if( 0 == item.count )
			{
				a.m_data.itemInfos.Remove( item );
			}
		}

		/// <summary>
		/// Missions of the given clear kind count up; changed missions go back with the request's
		/// result.
		/// </summary>
		void progress( Account a, uint clearType, uint amount = 1 )
		{
			foreach( MissionInfo mission in a.m_missions.Where( x => x.missionClearType == clearType && false == x.isCleared && x.currentValue < x.clearValue ) )
			{
				mission.currentValue = Math.Min( mission.clearValue, mission.currentValue + amount );
				m_updatedMissions.Add( mission );
			}
		}

		#endregion
	}
}
