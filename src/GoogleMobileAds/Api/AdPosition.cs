// AdPosition.cs
//
// This file contains the AdPosition enum .

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad position for values for banner views which can be displayed on the screen.
    /// </summary>
    public enum AdPosition
    {
        // Positions [Top | Bottom][Left | Right | ""] + Center
        Top,
        /// <summary>
        /// Top and Bottom are the centred variants. Center is the middle of the screen.
        /// </summary>
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
