using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Platform entry point that starts the ads SDK with the given app ID.
	/// </summary>
	public interface IMobileAdsClient
	{
		/// <summary>
		/// Initializes the Google mobile ads interface.
		/// </summary>
		void Initialize (string appId);
	}
}
