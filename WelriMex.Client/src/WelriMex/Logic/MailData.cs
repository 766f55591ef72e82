/*
 * Holds one row of the mail plist, filled by MailDataStorage.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class MailData {

		public string name {get; set;}
		public string message {get; set;}
		public string pop_up {get; set;}
		public int timelimit {get; set;}
	}
}
