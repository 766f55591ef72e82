/// <summary>
/// Where the editor reads asset bundles from: the download server, or the local BundleFiles
/// folder beside Assets. A player build always uses the server.
/// </summary>
public static class EditorSettingScript
{
	public enum AssetBundle
	{
		Server,
		Local,
	}

	public static AssetBundle UseBundleOption = AssetBundle.Server;
}
