namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types supported by the gogole mobile ads API.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate is the only value, so it is also the default.
        /// </summary>
        CustomTemplate
    }
}
