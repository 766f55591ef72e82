// Stand-in for Unity's UnityEngine.SceneManagement module: a scene change destroys the root
// objects not kept by DontDestroyOnLoad and calls EnginePlayer.Scenes[name] to create the new
// scene's root objects, at the end of the frame.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		internal GameObject[] GetRootGameObjects()
		{
			return Engine.s_objects.Where(g => !g.m_asset && g.m_transform.m_parent == null).ToArray();
		}
	}

	public static class SceneManager
	{
		static Scene s_active = new Scene { name = "" };
		static string s_pending;

		public static Scene GetActiveScene()
		{
			return s_active;
		}

		public static void LoadScene(string sceneName)
		{
			s_pending = sceneName;
		}

		internal static void LoadPending()
		{
			if (s_pending == null)
			{
				return;
			}
			string name = s_pending;
			s_pending = null;
			foreach (GameObject root in s_active.GetRootGameObjects().Where(g => !g.m_dontDestroy))
			{
				Engine.DestroyNow(root);
			}
			s_active = new Scene { name = name };
			if (EnginePlayer.Scenes.TryGetValue(name, out System.Action create))
			{
				create();
			}
			else
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: EnginePlayer.Scenes has no such scene.");
			}
			Engine.SendToAll("OnLevelWasLoaded", EnginePlayer.Scenes.Keys.ToList().IndexOf(name));
		}
	}
}
