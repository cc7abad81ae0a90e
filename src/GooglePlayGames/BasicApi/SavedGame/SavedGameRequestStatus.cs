/*
 * Result codes for saved-game requests: 1 is success, and negative values name failure kinds.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success            = 1,
        TimeoutError       = -1,
        InternalError      = -2,
        AuthenticationError= -3,
        BadInputError      = -4,
    }
}
