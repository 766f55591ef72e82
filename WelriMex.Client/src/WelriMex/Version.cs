/*
 * Turns a dotted version into an int by padding single-digit parts to two digits and joining them:
 * "1.2.10" becomes "010210", which parses to 10210.
 */
using UnityEngine;
namespace WelriMex
{
	public static class Version
	{
		public static int ParseVersion(string versionString)
		{
			string parsedVersionString = string.Empty;
			string[] versionParts = versionString.Split('.');
			foreach (var versionPart in versionParts)
			{
				parsedVersionString += ((versionPart.Length == 1 ? "0" : string.Empty) + versionPart);
			}
			// Non-numeric parts throw FormatException, and results too large for an int throw
			// OverflowException.
			return int.Parse(parsedVersionString);
		}
	}
}
