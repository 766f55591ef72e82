using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.GameServer;
using WelriMex.Logic;
using WelriMex.Network;
using Xunit;

namespace WelriMex.Tests.Server
{
	/// <summary>
	/// Requests the client sends, answered by the game server stand-in as the client reads them:
	/// packets encoded by the client's serializer, answered through the stand-in's routes.
	/// </summary>
	public class RequestTests
	{
		readonly GameServer.Server m_server = new GameServer.Server( 0 );

		/// <summary>
		/// A guest account on the stand-in, asking as the client's NetworkManager does.
		/// </summary>
		class Player
		{
			readonly GameServer.Server m_server;
			readonly string m_session;
			ulong m_serial;
			public readonly ulong m_uid;

			public Player( GameServer.Server server, string name )
			{
				m_server = server;
				var auth = new PlatformAuthenticationData { platformType = (int)AccountPlatformType.kDC, payload = new DcAuthenticationData { id = name, password = "pw" }.serialize() };
				Assert.True( answer<JoinResultData>( "join", new JoinRequestData { authData = auth, nickname = name } ).isJoinSuccess );
				LoginResult login = answer<LoginResult>( "login", new LoginRequest { authenticationData = auth } );
				m_uid = login.uid;
				m_session = login.sessionKey;
			}

			T answer<T>( string route, object packet )
			{
				string sent = HttpBinaryEncodingUtility.ToBase64UrlString( BradeRixfUtil<object>.Serialize( packet ) );
				return BradeRixfUtil<T>.Deserialize( HttpBinaryEncodingUtility.FromBase64UrlString( m_server.Answer( route, sent ) ) );
			}

			public RequestResult Send( IMessage message )
			{
				var packet = new Request { authenticationData = new RequestAuthenticationData { uid = m_uid, sessionKey = m_session, serialNumber = ++m_serial }, requestedMessage = MessagePacket.packMessage( message ) };
				return answer<RequestResult>( "rq", packet );
			}

			public T Request<T>( IMessage message ) where T : class
			{
				RequestResult result = Send( message );
				Assert.True( result.isRequestSuccess, ( (RequestErrorType)result.requestErrorCode ).ToString() );
				return BradeRixfUtil<T>.Deserialize( result.processedMessage.payload ?? new byte[0] );
			}

			public ulong FoundGuild()
			{
				return Request<GuildCreateResult>( new GuildCreateRequest { name = "Hammers" } ).guildId;
			}
		}

		static PList table( string name )
		{
			return new PList( Path.Combine( Tables.FindData(), "logicdata", name + ".xml" ) );
		}

		/// <summary>
		/// The client asks ranks from 1 (RankingManager: start 1, stop 51 for ranks 1 to 50); past the
		/// last rank it still gets its own entry, never an empty list.
		/// </summary>
		[Fact]
		public void RankListsStartAtRankOne()
		{
			new Player( m_server, "Other" );
			var player = new Player( m_server, "Ranked" );
			List<RankingInfo> top = player.Request<PVPRankingResult>( new PVPRankingRequest { start = 1, stop = 51 } ).rankingInfos;
			List<RankingInfo> past = player.Request<BattleInfiniteRankingResult>( new BattleInfiniteRankingRequest { start = 51, stop = 101 } ).rankingInfos;

			Assert.Equal( new long[] { 1, 2 }, top.Select( x => x.ranking ) );
			Assert.Equal( player.m_uid, past.Single().uid );
		}

		/// <summary>
		/// GuildJoinDataRequest lists the player's own join requests (SocialManager.RequestMyRequestedGuildList),
		/// GuildJoinRequestDataRequest those sent to the player's guild (RequestRequestedUserListToMyGuild).
		/// </summary>
		[Fact]
		public void GuildJoinListsAnswerWhatTheClientAsks()
		{
			var master = new Player( m_server, "Master" );
			var asker = new Player( m_server, "Asker" );
			ulong guildId = master.FoundGuild();
			asker.Request<GuildJoinResult>( new GuildJoinRequest { guildId = guildId } );

			Assert.Equal( guildId, asker.Request<GuildJoinDataResult>( new GuildJoinDataRequest() ).joinInfos.Single().guildId );
			Assert.Equal( asker.m_uid, master.Request<GuildJoinRequestDataResult>( new GuildJoinRequestDataRequest() ).joinInfos.Single().uid );
		}

		/// <summary>
		/// A new guild check-in credits gp_attendance, which the client adds (SocialManager.RequestGuildAttendance).
		/// </summary>
		[Fact]
		public void GuildCheckInCreditsItsPoints()
		{
			var master = new Player( m_server, "Master" );
			ulong guildId = master.FoundGuild();
			Assert.True( master.Request<GuildAttendanceResult>( new GuildAttendanceRequest() ).isNew );

			GuildValueData values = GuildValueData.LoadFromPlist( table( "guild_value" ) );
			Assert.Equal( (uint)values.gp_attendance, master.Request<GuildMemberDataResult>( new GuildMemberDataRequest { guildId = guildId } ).memberInfos.Single().guildPoint );
		}

		/// <summary>
		/// Each book of attendance.xml is checked in; a later start the same day checks in again and
		/// is answered with isNew false (UIMain.displayAttendaceUI), no second reward.
		/// </summary>
		[Fact]
		public void EveryBookChecksInOnceADay()
		{
			var player = new Player( m_server, "Daily" );
			foreach( string id in table( "attendance" ).Keys )
			{
				var request = new AttendanceRewardRequest { attendanceId = uint.Parse( id ) };
				Assert.True( player.Request<AttendanceRewardResult>( request ).isNew );
				int posts = player.Request<PostBoxDataResult>( new PostBoxDataRequest() ).postList.Count;
				Assert.False( player.Request<AttendanceRewardResult>( request ).isNew );
				Assert.Equal( posts, player.Request<PostBoxDataResult>( new PostBoxDataRequest() ).postList.Count );
			}
		}

		/// <summary>
		/// A coupon code of the setting mails its package once to each account; any other code is
		/// refused.
		/// </summary>
		[Fact]
		public void CouponsOfTheSettingGiveTheirPackageOnce()
		{
			System.Environment.SetEnvironmentVariable( "GAMESERVER_COUPONS", "WELCOME=2" );
			var server = new GameServer.Server( 0 );
			System.Environment.SetEnvironmentVariable( "GAMESERVER_COUPONS", null );
			var player = new Player( server, "Coupon" );
			RequestResult used = player.Send( new CouponUseRequest { coupon = "WELCOME" } );

			PackageTableData package = PackageTableData.LoadFromPlist( (List<object>)table( "package_table" )["2"] );
			Assert.Equal( package.packageTableTargetList[0].count, used.newPosts.Single().reward.amount );
			Assert.Equal( (int)RequestErrorType.kCouponAlreadyUsedKey, player.Send( new CouponUseRequest { coupon = "WELCOME" } ).requestErrorCode );
			Assert.Equal( (int)RequestErrorType.kCouponInvalidKey, player.Send( new CouponUseRequest { coupon = "OTHER" } ).requestErrorCode );
		}
	}
}
