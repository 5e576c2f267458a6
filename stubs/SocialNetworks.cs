// Stand-in for the share plugin's SocialNetworks: a device would open its share sheet; this logs
// what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Debug.Log("Share \"" + title + "\" " + url);
	}
}
