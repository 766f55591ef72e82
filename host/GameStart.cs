// The start: does the part of the Unity player that launches the game. It sets the player's data
// folder, points the client at the game server stand-in (WELRIMEX_SERVER, a base URL, or else one
// started here on 127.0.0.1) through the server status file the loading scene asks for first,
// creates each scene's root objects when the scene is loaded, and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using PelbeLor.Library;
using UnityEngine;

namespace WelriMex.Host
{
	public static class GameStart
	{
		static GameServer.Server ms_server;
		static HttpListener ms_status;
		static string ms_fresh;

		/// <summary>
		/// Loads the first scene. persistentPath, when given, replaces the player's saved state
		/// folder (PlayerPrefs, bundle versions, the guest login); with the game server started
		/// here, which forgets its accounts at the end, the player starts from a fresh one too.
		/// scene, when given, is started in place of LoadingGame (the test scenes, TestScenes).
		/// </summary>
		public static void Start(string persistentPath = null, string scene = "LoadingGame")
		{
			EnginePlayer.Shutdown();
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			EnginePlayer.DataPath = Environment.GetEnvironmentVariable("WELRIMEX_DATA") ?? findData();

			string server = Environment.GetEnvironmentVariable("WELRIMEX_SERVER");
			if (string.IsNullOrEmpty(server))
			{
				ms_server = new GameServer.Server(FreePort(), EnginePlayer.DataPath, GameServer.Server.StartLevel(null));
				ms_server.Start();
				server = ms_server.Url(string.Empty);
				ms_fresh = persistentPath == null ? Path.Combine(Path.GetTempPath(), "welrimex-" + Guid.NewGuid().ToString("N")) : null;
			}
			if ((persistentPath ?? ms_fresh) != null)
			{
				EnginePlayer.PersistentDataPath = persistentPath ?? ms_fresh;
			}
			ServerStatus.kServerStatusUrl = startStatus(server.EndsWith("/") ? server : server + "/");

			Prefabs.Register();
			PrefabEvents.Register();
			EnginePlayer.Scenes["LoadingGame"] = loadingScene;
			EnginePlayer.Scenes["Login"] = () => new GameObject("Login").AddComponent<LoginScene>().gameObject.AddComponent<LoginErrorReceiver>();
			EnginePlayer.Scenes["Main"] = () => new GameObject("Main").AddComponent<MainSceneTest>().gameObject.AddComponent<LobbyErrorReceiver>();
			EnginePlayer.Scenes["Game"] = () => battleScene<GameSceneTest>("Game");
			EnginePlayer.Scenes["PvP"] = () => battleScene<PvPScene>("PvP");
			TestScenes.Register(server.EndsWith("/") ? server : server + "/");

			TestScenes.Load(scene);
			EnginePlayer.Frame();
		}

		public static void Stop()
		{
			EnginePlayer.Shutdown();
			TestScenes.Stop();
			if (ms_status != null)
			{
				ms_status.Close();
			}
			if (ms_server != null)
			{
				ms_server.Dispose();
			}
			if (ms_fresh != null && Directory.Exists(ms_fresh))
			{
				Directory.Delete(ms_fresh, true);
			}
		}

		/// <summary>
		/// Runs frames until done holds, at most maxFrames; tells whether it held.
		/// </summary>
		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !EnginePlayer.HasQuit; i++)
			{
				if (done())
				{
					return true;
				}
				EnginePlayer.Frame();
			}
			return done();
		}

		/// <summary>
		/// Lets a command's effect play out: a couple of seconds, then on until no scene is being
		/// loaded and the loading scene, if still there, waits for the player (a popup, the download
		/// slideshow).
		/// </summary>
		public static void Settle()
		{
			EnginePlayer.Run(60);
			RunUntil(() => !TMonoSingleton<SceneManager>.Instance.IsLoading && (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "LoadingGame"
				|| TMonoSingleton<UIManager>.Instance.PopupController.GetCurrentEnablePopupCount() > 0 || UnityEngine.Object.FindObjectOfType<UILoadingSceneDownload>() != null), 5000);
		}

		public static bool IsShowing(SceneType scene, UIType ui)
		{
			SceneManager sceneManager = TMonoSingleton<SceneManager>.Instance;
			UIBase current = TMonoSingleton<UIManager>.Instance.GetCurrentUI();
			return sceneManager.CurrentScene == scene && !sceneManager.IsLoading && current != null && current.GetUIType() == ui && current.IsActive();
		}

		/// <summary>
		/// The player's commands. A tap on a name no active object has calls the handler of that
		/// name on the topmost screen that has it, as its prefab's button would ("tap
		/// OkayButtonClicked", "tap OnTab 2"), or on the topmost of a type ("tap SlotView.OnClickSlot"),
		/// else, while the panel whose button calls it is shown, on an inactive one of that type ("tap
		/// UIResult.OnClickDoneDefeatButton"), or on the type's Nth active one counted from 0 in the
		/// hierarchy's order ("tap UIMonsterCardSlot#3.OnSelectSlot"); show also lists the OnClick...
		/// and ...Clicked ones. "invite LINK": the app is opened from an invite's deep link.
		/// </summary>
		public static string Execute(string command)
		{
			string[] words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words[0] == "invite")
			{
				// The app is opened from an invite's link: Firebase hands the link to the game.
				Firebase.Invites.FirebaseInvites.Deliver(string.Empty, new Uri(words[1]));
				EnginePlayer.Frame();
				return "invited by " + words[1];
			}
			if (words.Length > 1 && words[0] == "tap" && GameObject.Find(words[1]) == null)
			{
				string[] name = words[1].Split('.');
				string[] type = name[0].Split('#');
				IEnumerable<MonoBehaviour> behaviours = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Reverse().Where(b => name.Length == 1 || b.GetType().Name == type[0]);
				if (name.Length > 1 && type.Length > 1)
				{
					behaviours = inHierarchy(false).Where(b => b.GetType().Name == type[0]).Skip(int.TryParse(type[1], out int index) ? index : int.MaxValue).Take(1);
				}
				else if (Prefabs.CalledFrom.TryGetValue(words[1], out string panel) && UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Any(b => b.GetType().Name == panel))
				{
					behaviours = behaviours.Concat(inHierarchy(true).Where(b => b.GetType().Name == type[0] && !b.gameObject.activeInHierarchy));
				}
				foreach (MonoBehaviour behaviour in behaviours)
				{
					int given = words.Length - 2;
					MethodInfo method = behaviour.GetType().GetMethods().FirstOrDefault(m => m.Name == name[name.Length - 1] && m.GetParameters().Count(p => !p.IsOptional) <= given && given <= m.GetParameters().Length);
					if (method != null)
					{
						object[] args = method.GetParameters().Select(p => p.Position < given ? Convert.ChangeType(words[p.Position + 2], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
						try
						{
							method.Invoke(behaviour, args);
						}
						catch (TargetInvocationException e)
						{
							Debug.LogException(e.InnerException);
						}
						EnginePlayer.Frame();
						return "tapped " + words[1];
					}
				}
			}
			string result = EnginePlayer.Execute(command);
			if (words.Length > 0 && words[0] == "show")
			{
				result += "\nhandlers: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
					.Where(b => b.GetType().Assembly == typeof(UIBase).Assembly)
					.SelectMany(b => b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					.Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length <= 1 && (m.Name.StartsWith("OnClick") || m.Name.EndsWith("Clicked")))
					.Select(m => m.Name).Distinct());
			}
			return result;
		}

		/// <summary>
		/// The behaviours under the active root objects in the order of the hierarchy (a list's
		/// cells in the list's order), those of inactive objects too when inactive.
		/// </summary>
		static IEnumerable<MonoBehaviour> inHierarchy(bool inactive)
		{
			return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).SelectMany(t => t.GetComponentsInChildren<MonoBehaviour>(inactive));
		}

		/// <summary>
		/// The first scene: the network manager (there before any login is heard of), LoadingGame
		/// with its login routine and screen, and under a canvas kept across scenes the network
		/// indicator and the description texts (their fonts set by FontChanger).
		/// </summary>
		static void loadingScene()
		{
			new GameObject("NetworkManager").AddComponent<NetworkManager>();
			GameObject canvas = EnginePlayer.Placeholder("Canvas");
			child<UIIndicator>(canvas, "Indicator");
			foreach (UnityEngine.UI.Text text in child<UIDescriptionText>(canvas, "Description Texts").GetComponentsInChildren<UnityEngine.UI.Text>(true))
			{
				text.gameObject.AddComponent<FontChanger>();
			}
			// It takes Firebase invites, from then on kept across scenes.
			new GameObject("FireBaseInviteObject").AddComponent<FireBaseInviteObject>();
			// Kept across scenes, it makes its popup queue when a scene is loaded, this one first:
			// the login may already clear a mission or an exploration.
			new GameObject("NotificationSystemManager").AddComponent<NotificationSystemManager>();
			// Kept across scenes, it holds the sound switch (the settings popup's sound toggle).
			new GameObject("OptionManager").AddComponent<OptionManager>();
			EnginePlayer.Placeholder("LoadingGame").AddComponent<LoadingGame>();
		}

		static T child<T>(GameObject parent, string name) where T : Component
		{
			GameObject go = EnginePlayer.Placeholder(name);
			go.transform.SetParent(parent.transform);
			return go.AddComponent<T>();
		}

		/// <summary>
		/// A battle scene: its camera and root object. Its screen's prefab holds each skill
		/// description text in a panel of its own, which the screen shows and hides, and starts
		/// the creature info view's animation when the battle starts. The root holds the scene's
		/// error receiver.
		/// </summary>
		static void battleScene<T>(string name) where T : MonoBehaviour
		{
			const BindingFlags kField = BindingFlags.Instance | BindingFlags.NonPublic;
			UIInGame inGame = Resources.Load<GameObject>("Prefabs/UI/UIInGame").GetComponent<UIInGame>();
			foreach (string field in new[] { "m_playerSkillDesc", "m_enemySkillDesc", "m_playerPassiveSkillDesc" })
			{
				Transform text = ((Component)typeof(UIInGame).GetField(field, kField).GetValue(inGame)).transform;
				if (text.parent == inGame.transform)
				{
					GameObject panel = EnginePlayer.Placeholder(field + "Panel");
					panel.transform.SetParent(inGame.transform);
					text.SetParent(panel.transform);
				}
			}
			typeof(UIInGame).GetField("m_startAnimationObjects", kField).SetValue(inGame, new List<GameObject> { inGame.GetCreatureInfoView().gameObject });
			EnginePlayer.Placeholder("Event Camera").AddComponent<Camera>();
			EnginePlayer.Placeholder(name).AddComponent<T>().gameObject.AddComponent<InGameErrorReceiver>();
		}

		/// <summary>
		/// The data folder that ships with the client (WelriMex.Client/data), found from the program's
		/// folder upwards.
		/// </summary>
		static string findData()
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(dir.FullName, "WelriMex.Client", "data");
				if (Directory.Exists(path))
				{
					return path;
				}
			}
			throw new DirectoryNotFoundException("WelriMex.Client/data not found above " + AppContext.BaseDirectory + "; set WELRIMEX_DATA");
		}

		/// <summary>
		/// A port free on 127.0.0.1, for a server started here or by a test.
		/// </summary>
		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>
		/// Stands in for the server status service: every GET gets the one status file (server
		/// live, the game server's addresses). Returns its base URL.
		/// </summary>
		static string startStatus(string server)
		{
			string url = "http://127.0.0.1:" + FreePort() + "/";
			string version = Application.version;
			byte[] file = Encoding.UTF8.GetBytes("<plist version=\"1.0\"><dict><key>server</key><dict><key>" + version + "</key><dict>"
				+ "<key>status</key><dict><key>notice</key><string></string><key>state</key><integer>1</integer>"
				+ "<key>minDataVersion</key><integer>0</integer><key>minClientVersion</key><string>" + version + "</string></dict>"
				+ "<key>join</key><string>" + server + "join.aspx</string><key>login</key><string>" + server + "login.aspx</string>"
				+ "<key>request</key><string>" + server + "rq.aspx</string><key>cash</key><string>" + server + "rq.aspx</string>"
				+ "<key>assetBundle</key><string>" + url + "</string><key>assetBundle_china</key><string>" + url + "</string>"
				+ "</dict></dict></dict></plist>");
			ms_status = new HttpListener();
			ms_status.Prefixes.Add(url);
			ms_status.Start();
			new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext context;
					try
					{
						context = ms_status.GetContext();
					}
					catch (Exception)
					{
						return;
					}
					context.Response.OutputStream.Write(file, 0, file.Length);
					context.Response.Close();
				}
			}) { IsBackground = true }.Start();
			return url;
		}
	}
}
