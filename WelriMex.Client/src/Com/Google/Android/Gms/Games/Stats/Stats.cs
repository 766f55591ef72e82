using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats
{
	//
	// Summary:
	//     API to allow retrieving player stats.
	public interface Stats
	{
		//
		// Summary:
		//     Load a player's stats data. Note that obtaining data from the server will incur
		//     a network operation, though not all fields on the object will be populated.
		//
		// Parameters:
		//   googleApiClient:
		//     The GoogleApiClient to use for retrieving the stats instance.
		//
		//   forceReload:
		//     If true, this call will clear any locally cached data
		//
		// Returns:
		//     Pending result for the specified PlayerStats.
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
