using System;

namespace GoogleMobileAds.Common 
{
    /// <summary>
    /// Platform client for native express ads. It mirrors the banner client: create, load, show,
    /// hide and destroy, with events for load results and user interaction.
    /// </summary>
    public interface INativeExpressAdClient
    {
		// Called when an ad request has successfully loaded.
		event EventHandler<EventArgs> OnAdLoaded;

		// Called when an ad request failed to load.
		event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// Called when an ad is clicked.
		event EventHandler<EventArgs> OnAdOpening;

		// Called when the user returned from the app after an ad click.
		event EventHandler<EventArgs> OnAdClosed;

		// Called when the ad click caused the user to leave the application.
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates the native express ad view.
		/// </summary>
		void CreateNativeExpressAdView(string adUnitId, Api.AdSize adSize, Api.AdPosition position);

		/// <summary>
		/// Overload that places the view at explicit x, y coordinates instead of a preset
		/// AdPosition.
		/// </summary>
		void CreateNativeExpressAdView(string adUnitId, Api.AdSize adSize, int x, int y);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Request.</param>
        void LoadAd(Api.AdRequest request);

		/// <summary>Displays the ad.</summary>
		void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the ad.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destory native express ad resources.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
