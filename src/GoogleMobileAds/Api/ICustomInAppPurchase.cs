namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Lets the app report how an in-app purchase for ProductId ended.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        // Product ID of the purchase.
        string ProductId { get; }

        // Records the outcome of the purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
