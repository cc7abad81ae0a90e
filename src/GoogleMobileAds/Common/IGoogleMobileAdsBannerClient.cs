using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Provides functionality to manage a banner view.
    internal interface IGoogleMobileAdsBannerClient
    {

        // Creates a banner view for the given ad unit size and position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an add into the banner view.
        void LoadAd(AdRequest request);

        // Shows the banner view.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
