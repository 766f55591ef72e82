// Stand-in for Google Play Games for Unity (GooglePlayGames) and the Android Games API bindings
// (Com.Google.Android.Gms) that the vendored Com/ and GooglePlayGames/ files name, a sign-in
// stand-in: nobody is ever authenticated and every server auth code request reports failure.
// Activate leaves UnityEngine.Social on the Unity stand-in's platform, which is never signed in.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesUserProfile : IUserProfile
	{
		protected internal PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
		{
			userName = displayName;
			id = playerId;
		}

		public string userName { get; private set; }
		public string id { get; private set; }
	}

	public class PlayGamesPlatform
	{
		static PlayGamesPlatform s_instance;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get { return s_instance ?? (s_instance = new PlayGamesPlatform()); }
		}

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
		{
			s_instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			return Instance;
		}

		public bool IsAuthenticated()
		{
			return false;
		}

		// As the real platform answers when nobody is signed in.
		public string GetUserId()
		{
			return "0";
		}

		public void GetServerAuthCode(Action<BasicApi.CommonStatusCodes, string> callback)
		{
			callback(BasicApi.CommonStatusCodes.SignInRequired, null);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
		Success = 0,
		SignInRequired = 4
	}

	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class GoogleApiClient
	{
	}

	public class Status
	{
	}

	public class PendingResult<R>
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
