/*
 * Turns a byte array into Base64 text using Convert.ToBase64String.
 */
using System;

public static class Utility
{
	public static string BytesToBase64String(byte[] bytes)
	{
		return Convert.ToBase64String(bytes);
	}
}
