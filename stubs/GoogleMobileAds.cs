// Stand-in for the Google Mobile Ads plugin's types that src/GoogleMobileAds names. None of their
// members is called.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
