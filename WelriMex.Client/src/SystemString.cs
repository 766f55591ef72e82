/// <summary>
/// Fixed English messages for when the server is closed, in maintenance, or when an app update is
/// required.
/// </summary>
class SystemString {
	public static readonly string kServerClosed = "Server Closed.";
	public static readonly string kServerMaintenance = "Maintenance Mode.";
	public static readonly string kNeedUpdate = "Updates to the latest version are required.\nGo to the app store.";
}
