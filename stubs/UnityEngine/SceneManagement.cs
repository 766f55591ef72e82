// Stand-in for Unity's UnityEngine.SceneManagement module: a scene change destroys the root
// objects not kept by DontDestroyOnLoad and calls EnginePlayer.Scenes[name] to create the new
// scene's root objects, at the end of the frame.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		internal int buildIndex { get; set; }

		internal GameObject[] GetRootGameObjects()
		{
			return Engine.s_objects.Where(g => !g.m_asset && g.m_transform.m_parent == null).ToArray();
		}
	}

	public static class SceneManager
	{
		static Scene s_active = new Scene { name = "" };
		static string s_pending;
		static LoadSceneMode s_mode;
		static AsyncOperation s_operation;

		public static Scene GetActiveScene()
		{
			return s_active;
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			LoadSceneAsync(sceneName, mode);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			s_pending = sceneName;
			s_mode = mode;
			s_operation = new AsyncOperation();
			return s_operation;
		}

		internal static void LoadPending()
		{
			if (s_pending == null)
			{
				return;
			}
			string name = s_pending;
			AsyncOperation operation = s_operation;
			s_pending = null;
			if (s_mode == LoadSceneMode.Single)
			{
				foreach (GameObject root in s_active.GetRootGameObjects().Where(g => !g.m_dontDestroy))
				{
					Engine.DestroyNow(root);
				}
			}
			int index = EnginePlayer.Scenes.Keys.ToList().IndexOf(name);
			s_active = new Scene { name = name, buildIndex = index };
			if (EnginePlayer.Scenes.TryGetValue(name, out System.Action create))
			{
				create();
			}
			else
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: EnginePlayer.Scenes has no such scene.");
			}
			operation.m_done = true;
			Engine.SendToAll("OnLevelWasLoaded", index);
		}
	}
}
