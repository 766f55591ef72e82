using System.Text.Json;

/// <summary>
/// Turns a value into bytes and back, for values kept in PlayerPrefs as base64 (lists of ids,
/// keys). The bytes are the value's JSON text.
/// </summary>
public static class BinaryUtil<T>
{
	public static byte[] Serialize(T value)
	{
		return JsonSerializer.SerializeToUtf8Bytes(value);
	}

	public static T Deserialize(byte[] bytes)
	{
		return JsonSerializer.Deserialize<T>(bytes);
	}
}
