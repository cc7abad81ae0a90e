// Stands in for the games-services plug-in's turn-based match; the game only names the type.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch
	{
	}
}
