namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for handling inapp billing callbacks and communication.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// For Android In-App Billing, your application's base64-encoded RSA Public Key.
        /// Set the Base64-encoded RSA public key to enable purchase validation on the device.
        /// This should not be set on build to Windows 8.1, Phone, or Windows store.
        /// </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Occurs when an in-app purchase completes processing.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Defines which SKU's to exclude from the AppPurchase complete events.
        /// </summary>
        /// <param name="sku">SKU.</param>
        bool IsValidPurchase(string sku);
    }
}
