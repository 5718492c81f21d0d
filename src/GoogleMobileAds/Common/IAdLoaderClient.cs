using System;



namespace GoogleMobileAds.Common 
{
    /// <summary>
    /// Platform client that loads custom native template ads. The outcome of LoadAd is reported
    /// through these two events.
    /// </summary>
    public interface IAdLoaderClient 
    {
        /// <summary>
        /// Called when an ad request loaded an ad.
        /// </summary>
        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Called when an ad request failed to load.
        /// </summary>
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

		void LoadAd(Api.AdRequest request);
	}
}
