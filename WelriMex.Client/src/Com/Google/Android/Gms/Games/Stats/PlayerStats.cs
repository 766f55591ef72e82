namespace Com.Google.Android.Gms.Games.Stats
{
	//
	// Summary:
	//     A marker interface for a player's stats.
	public interface PlayerStats
	{
		//
		// Summary:
		//     Gets an estimate of the average length of a core player session in minutes. This
		//     metric uses the game developer's own definition of what a session is. If the
		//     developer session definition does not exist, we use the default definition of
		//     a time span between an app resume and app pause no greater than five minutes
		//     apart.
		//
		// Returns:
		//     average session length in minutes.
		float getAverageSessionLength();
		//
		// Summary:
		//     Gets the likelihood of a player not returning to the game in the next 7 days.
		//
		// Returns:
		//     [0,1] probability a player is going to churn.
		float getChurnProbability();
		//
		// Summary:
		//     Gets number of days since the last play session for this player.
		//
		// Returns:
		//     number of days since last play session.
		int getDaysSinceLastPlayed();
		//
		// Summary:
		//     Gets the number of in-app purchases a player has made.
		//
		// Returns:
		//     number of in-app purchases.
		int getNumberOfPurchases();
		//
		// Summary:
		//     Gets the number of distinct play sessions. We define a session using stop and
		//     resume events sent by the client. If these events are unavailable, we use a
		//     threshold of five-minutes between events to determine whether or not a session
		//     has ended.
		//
		// Returns:
		//     number of distinct play sessions.
		int getNumberOfSessions();
		//
		// Summary:
		//     Gets the percentile used to evaluate what category of cross-game player this player
		//     falls into, based on player session hours.
		//
		// Returns:
		//     [0,1] relative ranking of player by session length.
		float getSessionPercentile();
		//
		// Summary:
		//     Gets the percentile used to evaluate what category of cross-game player this player
		//     falls into, based on revenue.
		//
		// Returns:
		//     [0,1] relative ranking of player by spend.
		float getSpendPercentile();
		//
		// Summary:
		//     Gets the likelihood of a player making in-app purchases in the next 28 days.
		//
		// Returns:
		//     [0,1] probability of a player to spend.
		float getSpendProbability();
		//
		// Summary:
		//     Gets the likelihood of a player being in the top 10% highest spenders of the game
		//     in the next 28 days.
		//
		// Returns:
		//     [0,1] probability for a player to be part of the top 10% highest spenders of
		//     the game.
		float getHighSpenderProbability();
		//
		// Summary:
		//     Gets revenue prediction for 28 days. This estimate is given in local currency.
		//
		// Returns:
		//     predicted revenue for next 28 days.
		float getTotalSpendNext28Days();
	}
}
