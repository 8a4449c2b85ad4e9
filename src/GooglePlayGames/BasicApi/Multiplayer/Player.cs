#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS) || UNITY_WSA_10_0 || UNITY_WIN)
namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A person who is participating in a multiplayer session. Instances of this class are
    /// immutable.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// Create a new player object.
        /// </summary>
        /// <param name="displayName">Display name.</param>
        /// <param name="playerId">Player ID.</param>
        /// <param name="avatarUrl">Player avatar URL.</param>
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
#endif
