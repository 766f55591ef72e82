using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.GameServer;
using WelriMex.Logic;
using WelriMex.Network;
using Xunit;

namespace WelriMex.Tests.Server
{
	/// <summary>
	/// The game server stand-in on loopback, spoken to as the client does: a form field holding a
	/// base64url BradeRix packet posted to the login, join and rq addresses. The client's own path
	/// runs in the Unity stand-in, whose player is one for all tests: hence the shared collection.
	/// </summary>
	[Collection( "EnginePlayer" )]
	public class ServerTests : IDisposable
	{
		readonly GameServer.Server m_server;
		readonly HttpClient m_http = new HttpClient();

		public ServerTests()
		{
			var probe = new TcpListener( IPAddress.Loopback, 0 );
			probe.Start();
			int port = ( (IPEndPoint)probe.LocalEndpoint ).Port;
			probe.Stop();
			m_server = new GameServer.Server( port );
			m_server.Start();
		}

		public void Dispose()
		{
			m_server.Dispose();
		}

		T post<T>( string url, string field, object packet )
		{
			var form = new FormUrlEncodedContent( new Dictionary<string, string> { { field, HttpBinaryEncodingUtility.ToBase64UrlString( World.Encode( packet ) ) } } );
			string answer = m_http.PostAsync( url, form ).Result.Content.ReadAsStringAsync().Result;
			return (T)World.Decode( HttpBinaryEncodingUtility.FromBase64UrlString( answer ), typeof( T ) );
		}

		static PlatformAuthenticationData guest( string id )
		{
			return new PlatformAuthenticationData { platformType = (int)AccountPlatformType.kDC, payload = World.Encode( new DcAuthenticationData { id = id, password = "device" } ) };
		}

		JoinResultData join( string id, string nickname )
		{
			return post<JoinResultData>( m_server.JoinUrl, "d", new JoinRequestData { authData = guest( id ), nickname = nickname } );
		}

		[Fact]
		public void JoinWithDuplicateNicknameIsRefused()
		{
			Assert.True( join( "first", "Hero" ).isJoinSuccess );
			JoinResultData second = join( "second", "Hero" );
			Assert.False( second.isJoinSuccess );
			Assert.Equal( (int)JoinErrorType.kDuplicateNickname, second.joinErrorCode );
		}

		[Fact]
		public void LoginThenRequestRoundTrip()
		{
			Assert.True( join( "player", "Player1" ).isJoinSuccess );
			LoginResult login = post<LoginResult>( m_server.LoginUrl, "d", new LoginRequest { authenticationData = guest( "player" ) } );
			Assert.True( login.isLoginSuccess );

			var auth = new RequestAuthenticationData { uid = login.uid, sessionKey = login.sessionKey, serialNumber = 1 };
			var request = new Request { authenticationData = auth, requestedMessage = new MessagePacket { messageType = (int)MessageType.kGameLandingUserDataRequest } };
			RequestResult result = post<RequestResult>( m_server.RequestUrl, "r", request );
			Assert.True( result.isRequestSuccess );
			var landing = (GameLandingUserDataResult)World.Decode( result.processedMessage.payload, typeof( GameLandingUserDataResult ) );
			Assert.Equal( "Player1", landing.userInfo.nickname );
			Assert.Equal( 0ul, landing.userInfo.gameCharacter );
			// A new account holds monster cards 1 to 4, all in deck 1 at their symbols, the first as profile card.
			Assert.Equal( new uint[] { 1, 2, 3, 4 }, landing.monsterCardInfos.ConvertAll( x => x.dataId ) );
			Assert.Equal( new uint[] { 1, 2, 3, 4 }, landing.monsterCardDeckInfos.FindAll( x => 1 == x.deckId ).ConvertAll( x => x.symbol ) );
			Assert.Equal( landing.monsterCardInfos[0].cardId, landing.userInfo.profileMonsterCard );

			// Unlocking the first character is free and makes it the current one; the same serial again is refused.
			auth.serialNumber = 2;
			request.requestedMessage = new MessagePacket { messageType = (int)MessageType.kCharacterUnlockRequest, payload = World.Encode( new CharacterUnlockRequest { dataId = 1, isFirst = true } ) };
			result = post<RequestResult>( m_server.RequestUrl, "r", request );
			Assert.True( result.isRequestSuccess );
			var unlocked = (CharacterUnlockResult)World.Decode( result.processedMessage.payload, typeof( CharacterUnlockResult ) );
			Assert.Equal( 1u, unlocked.characterInfo.dataId );
			Assert.Equal( unlocked.characterInfo.characterId, m_server.World.Find( login.uid ).User.gameCharacter );
			Assert.Equal( (int)RequestErrorType.kProcessedSerialNumber, post<RequestResult>( m_server.RequestUrl, "r", request ).requestErrorCode );

			// Alone on the server, the player is lent a bot's card.
			auth.serialNumber = 3;
			request.requestedMessage = new MessagePacket { messageType = (int)MessageType.kDungeonHelperRequest, payload = World.Encode( new DungeonHelperRequest { playType = 1 } ) };
			var helpers = (DungeonHelperResult)World.Decode( post<RequestResult>( m_server.RequestUrl, "r", request ).processedMessage.payload, typeof( DungeonHelperResult ) );
			Assert.Equal( 4, Assert.Single( helpers.helpers ).helperType );
		}

		/// <summary>
		/// The client joins as a guest and logs in through PlatformManager and NetworkManager, then asks
		/// for its landing data as LoginRoutine does (UserManager.RequestUserData), all over WWW in frames.
		/// </summary>
		[Fact]
		public void ClientLogsInAndReceivesItsUserData()
		{
			string persistent = EnginePlayer.PersistentDataPath;
			EnginePlayer.PersistentDataPath = Path.Combine( Path.GetTempPath(), "WelriMexServerTests" );
			NetworkConfig.JoinUrl = m_server.JoinUrl;
			NetworkConfig.LoginUrl = m_server.LoginUrl;
			NetworkConfig.RequestUrl = m_server.RequestUrl;
			// NetworkManager comes first, as in the game, so it takes the session before the login's listeners ask.
			NetworkManager.Create();
			PlatformManager platform = PlatformManager.Instance;
			LoginResult login = null;
			string userData = null;
			Action joined = () => platform.Login( true );
			Action<LoginResult> loggedIn = result => { login = result; UserManager.Instance.RequestUserData( error => userData = error ); };
			platform.OnJoinSuccessEvent += joined;
			platform.OnLoginSuccessEvent += loggedIn;
			try
			{
				platform.JoinProcess( AccountPlatformType.kDC, "NetTest" );
				for( int frame = 0; frame < 600 && null == userData; frame++ )
				{
					EnginePlayer.Frame();
				}
			}
			finally
			{
				platform.OnJoinSuccessEvent -= joined;
				platform.OnLoginSuccessEvent -= loggedIn;
				EnginePlayer.PersistentDataPath = persistent;
				// The landing data brought in the notification manager, which listens to ClientExploration for good.
				UnityEngine.Object.DestroyImmediate( NotificationSystemManager.Instance.gameObject );
			}

			Assert.True( null != login && login.isLoginSuccess );
			Assert.Equal( string.Empty, userData );
			GameLandingUserDataResult landing = UserManager.Instance.GetGameLandingUserDataResult();
			Assert.Equal( "NetTest", landing.userInfo.nickname );
			Assert.Equal( login.uid, landing.userInfo.uid );
		}
	}
}
