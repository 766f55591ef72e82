using System;
using System.IO;
using UnityEngine;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.GameServer;
using WelriMex.Host;
using WelriMex.Logic;
using WelriMex.Network;
using Xunit;

namespace WelriMex.Tests.Server
{
	/// <summary>
	/// The client's login path against the game server stand-in on loopback. It runs in the Unity
	/// stand-in, whose player is one for all tests: hence the shared collection.
	/// </summary>
	[Collection( "EnginePlayer" )]
	public class ServerTests : IDisposable
	{
		readonly GameServer.Server m_server;

		public ServerTests()
		{
			m_server = new GameServer.Server( GameStart.FreePort() );
			m_server.Start();
		}

		public void Dispose()
		{
			m_server.Dispose();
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

		/// <summary>
		/// A second guest join under a taken nickname comes back to the client as the server's error.
		/// </summary>
		[Fact]
		public void JoinWithATakenNicknameFailsWithItsError()
		{
			NetworkConfig.JoinUrl = m_server.JoinUrl;
			PlatformManager platform = PlatformManager.Instance;
			int joins = 0;
			JoinErrorType? failure = null;
			Action joined = () => joins++;
			Action<JoinErrorType> failed = error => failure = error;
			platform.OnJoinSuccessEvent += joined;
			platform.OnJoinFailedEvent += failed;
			try
			{
				platform.JoinProcess( AccountPlatformType.kDC, "Taken" );
				for( int frame = 0; frame < 600 && 0 == joins; frame++ )
				{
					EnginePlayer.Frame();
				}
				platform.JoinProcess( AccountPlatformType.kDC, "Taken" );
				for( int frame = 0; frame < 600 && null == failure; frame++ )
				{
					EnginePlayer.Frame();
				}
			}
			finally
			{
				platform.OnJoinSuccessEvent -= joined;
				platform.OnJoinFailedEvent -= failed;
			}

			Assert.Equal( 1, joins );
			Assert.Equal( JoinErrorType.kDuplicateNickname, failure );
		}
	}
}
