// Stands in for the games-services plug-in's multiplayer invitation; the game only names the type.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}
