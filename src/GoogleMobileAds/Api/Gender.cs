// Gender.cs
//
// This file contains the Gender enum.

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender identifiers that can be relayed to the mediation backend.
    ///
    /// These values do not necessarily guarantee value match between gender identification
    /// capabilities of SDKs and should be used for indicative purposes only. Read documentation of
    /// network adapters pertaining to your mediation configuration to determine how these values
    /// get correctly understood by their SDK.
    /// </summary>
    public enum Gender
    {

        // Device has no gender attribute set.
        Unknown,

        // User is male
        Male,

        // User is female
        Female
    }
}
