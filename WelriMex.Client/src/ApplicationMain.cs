using System.Globalization;
using UnityEngine;

/// <summary>
/// Facts about the running application that requests carry: the client version (the player's
/// version string, "1.2.10" style) and the device's country code.
/// </summary>
public static class ApplicationMain
{
	public static string ClientVersion
	{
		get { return Application.version; }
	}

	public static string CountryCode
	{
		get { return RegionInfo.CurrentRegion.TwoLetterISORegionName; }
	}
}
