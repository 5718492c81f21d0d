using System.Collections.Generic;



namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-side access to one custom native template ad's assets, each looked up by asset name
    /// or key.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Identifies which template this ad was built from.
        /// </summary>
        string GetTemplateId ();

		/// <summary> Gets ad asset as an image byte array</summary>
		byte[] GetImageByteArray(string key);

		/// <summary> Gets available template asset names</summary>
		List<string> GetAvailableAssetNames ();

		/// <summary> Gets ad asset as a string for a given key</summary>
		string GetText(string key);

		/// <summary> Records a click for a given asset </summary>
		void PerformClick(string assetName);

		/// <summary> Records an impression with an associated NativeAd object </summary>
		void RecordImpression();

    }
}
