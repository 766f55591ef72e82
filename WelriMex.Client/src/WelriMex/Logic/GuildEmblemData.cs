/*
 * Holds one guild emblem entry: the resource string that GuildEmblemDataStorage reads from the
 * plist.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildEmblemData {

		public string resource {get; set;}
	}
}
