using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats
{
	//
	// Summary:
	//     Result of a load player stats call.
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		//
		// Summary:
		//     Gets the player's stats object
		//
		// Returns:
		//     player stats
		PlayerStats getPlayerStats();
	}
}
