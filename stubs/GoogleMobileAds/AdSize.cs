// Stands in for the ads plug-in's banner size; the game only names the type.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}
}
