namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the inapp purchasing result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finish the PurchaseResult if the Consumable dob is setup.
        /// </summary>
        void FinishPurchase();
    }
}
