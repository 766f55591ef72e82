// Stand-in for the Firebase SDK for Unity: the app (FirebaseApp, DependencyStatus), Analytics
// (records nothing) and Invites (an invite arrives when the host delivers one, as the device does
// when the app is opened from its link). Database is in Database.cs.
using System;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	public class FirebaseApp
	{
		static FirebaseApp s_default;

		public static FirebaseApp DefaultInstance
		{
			get { return s_default ?? (s_default = new FirebaseApp()); }
		}

		public static FirebaseApp Create()
		{
			return DefaultInstance;
		}

		// The stand-ins need nothing installed on the device.
		public static DependencyStatus CheckDependencies()
		{
			return DependencyStatus.Available;
		}
	}
}

namespace Firebase.Unity.Editor
{
	public static class FirebaseEditorExtensions
	{
		// The database is in this process, so its address is not used.
		public static void SetEditorDatabaseUrl(this FirebaseApp app, string databaseUrl)
		{
		}
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string UserPropertySignUpMethod = "sign_up_method";

		public static void SetAnalyticsCollectionEnabled(bool enabled)
		{
		}

		public static void SetUserProperty(string name, string property)
		{
		}

		public static void SetUserId(string userId)
		{
		}
	}
}

namespace Firebase.Invites
{
	public class InviteReceivedEventArgs : EventArgs
	{
		public string InvitationId { get; private set; }
		public Uri DeepLink { get; private set; }

		internal InviteReceivedEventArgs(string invitationId, Uri deepLink)
		{
			InvitationId = invitationId;
			DeepLink = deepLink;
		}
	}

	public class InviteErrorReceivedEventArgs : EventArgs
	{
	}

	public static class FirebaseInvites
	{
		public static event EventHandler<InviteReceivedEventArgs> InviteReceived;
		public static event EventHandler<EventArgs> InviteNotReceived;
		public static event EventHandler<InviteErrorReceivedEventArgs> ErrorReceived;

		// The device's part: the app was opened from an invite's link (a dynamic link carries no
		// invitation id).
		public static void Deliver(string invitationId, Uri deepLink)
		{
			InviteReceived?.Invoke(null, new InviteReceivedEventArgs(invitationId, deepLink));
		}

		public static Task ConvertInvitationAsync(string invitationId)
		{
			return Task.CompletedTask;
		}
	}
}
