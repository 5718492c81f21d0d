using System;

namespace GoogleMobileAds.Common 
{ 
    /// <summary>
    /// Platform interstitial client. IsLoaded reports whether a loaded ad is ready for
    /// ShowInterstitial. The events report load results and user interaction.
    /// </summary>
    public interface IInterstitialClient 
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad is shown.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user returned from the app after an ad click.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates the isterstital view.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads ad.
        /// </summary>
        /// <param name="request">Request.</param>
        void LoadAd(Api.AdRequest request);

        /// <summary>
        /// Determines whether ad has loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroies the native interstitial ad resources.
        /// </summary>
        void DestroyInterstitial();
    }
}
