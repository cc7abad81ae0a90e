// Stands in for the ads plug-in's ad request; the game only names the type.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}
}
