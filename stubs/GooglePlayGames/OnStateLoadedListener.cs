// Stands in for the games-services plug-in's cloud-state listener; the game only passes it along and calls none of its members.
namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
	}
}
