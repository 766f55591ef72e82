namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A player on the platform.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// Internal, so players are created only within this library; all profile data goes to the
        /// base.
        /// </summary>
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
