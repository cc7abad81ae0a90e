using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Define your methods as public since UnityEngine.SendMessage uses Reflection.
    /// </summary>
    internal interface IInAppPurchaseListener
    {               
        /// <summary>
        /// Fire an event when an InAppPurchase is complete.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        
        /// <summary>
        /// Decide if this is a valid InAppPurchase. Example: by SKU
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}
