/*
 * Selection UI outcomes: 1 means a saved game was picked, 2 means the user closed it, and negative
 * values are errors.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus
    {

        SavedGameSelected   = 1,
        UserClosedUI        = 2,
        InternalError       = -1,
        TimeoutError        = -2,
        AuthenticationError = -3,
        BadInputError       = -4,
    }
}
