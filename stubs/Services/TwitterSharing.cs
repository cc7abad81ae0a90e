// Stands in for the game's share helper; the screens only construct it and call none of its members.
public class TwitterSharing
{
}
