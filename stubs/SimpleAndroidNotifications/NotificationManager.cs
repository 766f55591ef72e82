// Stand-in for Simple Android Notifications' NotificationManager: there is no device to show a
// notification, so scheduling and cancelling do nothing. The vendored NotificationParams sits in
// the client, which this assembly cannot reference, so it is taken as an object.
namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		public static void SendCustom(object notificationParams)
		{
		}

		public static void CancelAll()
		{
		}
	}
}
