// ICustomNativeTemplateClient.cs
//
// Interface for client to handle custom native template ads.

using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for platform specific implementations of CustomNativeTemplateAds.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Asset values are looked up by key name through GetText and GetImageByteArray.
        /// GetAvailableAssetNames lists the keys this ad has.
        /// </summary>
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
