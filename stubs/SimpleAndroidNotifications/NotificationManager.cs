// Stand-in for Simple Android Notifications' NotificationManager: scheduled notifications are
// recorded (no device shows them) until cancelled. The vendored NotificationParams sits in the
// client, which this assembly cannot reference, so they are kept as objects.
using System.Collections.Generic;

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		static readonly List<object> s_scheduled = new List<object>();

		public static IReadOnlyList<object> Scheduled
		{
			get { return s_scheduled; }
		}

		public static void SendCustom(object notificationParams)
		{
			s_scheduled.Add(notificationParams);
		}

		public static void CancelAll()
		{
			s_scheduled.Clear();
		}
	}
}
