/*
 * Native ad kinds in the ads API; only CustomTemplate exists.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
