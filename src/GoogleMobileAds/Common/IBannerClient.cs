using System;


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform banner client. The events report the result of LoadAd and the user's later
    /// interaction with the ad.
    /// </summary>
    public interface IBannerClient
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user returned from the app after an ad click
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates the banner view.
        /// </summary>
		void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position);

		/// <summary>
		/// Same as the overload above, but places the banner at explicit x, y coordinates instead
		/// of a preset AdPosition.
		/// </summary>
		void CreateBannerView(string adUnitId, Api.AdSize adSize, int x, int y);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Request.</param>
        void LoadAd(Api.AdRequest request);

		/// <summary>Displays the ad.</summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the ad.
		/// </summary>
		void HideBannerView();

        /// <summary>
        /// Destory native banner ad resources.
        /// </summary>
        void DestroyBannerView();
    }
}
