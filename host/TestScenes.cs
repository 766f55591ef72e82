// Part of the start: the first commit's own test scenes, started by name in place of LoadingGame
// ("--scene NAME"). Each scene's root object is made as its scene holds it (serialized fields, the
// Animator, the SGSTest children and the links of their buttons and toggle), with the client
// pointed at the game server stand-in (which holds the bot scene's accounts, as a test server
// would). Also a stand-in for the terms/notice service the Term
// scene asks (SGSManager): on 127.0.0.1, it answers a game key's current terms and notice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Auth;
using WelriMex.Data;

namespace WelriMex.Host
{
	public static class TestScenes
	{
		// The terms version the terms service holds, and how long its notice runs.
		const string kTermsVersion = "1.0.1";
		const int kNoticeDays = 7;
		const BindingFlags kField = BindingFlags.Instance | BindingFlags.NonPublic;
		// The bot scene's nickname prefix and bot count.
		const string kBotNickname = "bot";
		const int kBotCount = 3;

		static string ms_server;
		static HttpListener ms_terms;

		/// <summary>
		/// Adds the test scenes to the player's scenes; server is the game server's base URL.
		/// </summary>
		public static void Register(string server)
		{
			ms_server = server;
			EnginePlayer.Scenes["BotTestScene"] = () =>
			{
				pointAtServer();
				// The bots log in to accounts a test server already holds: bots 1 to count-1, each
				// joined through the stand-in's join with the auth data the scene logs in with.
				for (int number = 1; number < kBotCount; number++)
				{
					joinBot(kBotNickname + number);
				}
				root<BotTestScene>("BotTestScene", b =>
				{
					typeof(BotTestScene).GetField("m_nickNameType", kField).SetValue(b, kBotNickname);
					typeof(BotTestScene).GetField("m_numberOfBots", kField).SetValue(b, kBotCount);
				});
			};
			EnginePlayer.Scenes["NetworkTestPrefab"] = () =>
			{
				pointAtServer();
				root<NetworkTestPrefab>("NetworkTestPrefab", null);
			};
			EnginePlayer.Scenes["BattleTest"] = () => root<BattleTest>("BattleTest", null);
			EnginePlayer.Scenes["StateControllerExample"] = () => root<StateControllerExample>("StateControllerExample", s => s.gameObject.AddComponent<Animator>());
			EnginePlayer.Scenes["Term"] = termScene;
		}

		/// <summary>
		/// Starts the named scene: the Term scene is entered as SceneManager enters a scene, which
		/// runs its initialize method (Scene.xml); the others are loaded as the first scene is.
		/// </summary>
		public static void Load(string scene)
		{
			if (scene == "Term")
			{
				// What the first scene keeps for the Login scene that follows: the network manager and
				// under a canvas the network indicator and the description texts.
				pointAtServer();
				TMonoSingleton<NetworkManager>.Create();
				GameObject canvas = EnginePlayer.Placeholder("Canvas");
				GameObject indicator = EnginePlayer.Placeholder("Indicator");
				indicator.transform.SetParent(canvas.transform);
				indicator.AddComponent<UIIndicator>();
				GameObject texts = EnginePlayer.Placeholder("Description Texts");
				texts.transform.SetParent(canvas.transform);
				foreach (Text text in texts.AddComponent<UIDescriptionText>().GetComponentsInChildren<Text>(true))
				{
					text.gameObject.AddComponent<FontChanger>();
				}
				TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kTermScene);
			}
			else
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
			}
		}

		public static void Stop()
		{
			if (ms_terms != null)
			{
				ms_terms.Close();
				ms_terms = null;
			}
		}

		/// <summary>
		/// The scene's root object with its component, whose serialized fields are set (fill) before
		/// it wakes, as a scene's are.
		/// </summary>
		static T root<T>(string name, Action<T> fill) where T : MonoBehaviour
		{
			GameObject go = EnginePlayer.Placeholder(name);
			go.SetActive(false);
			T behaviour = go.AddComponent<T>();
			if (fill != null)
			{
				fill(behaviour);
			}
			go.SetActive(true);
			return behaviour;
		}

		/// <summary>
		/// Joins a bot's account on the game server: a join packet posted to its join address, as the
		/// client posts one (a bot already held is refused as a duplicate and stays as it is).
		/// </summary>
		static void joinBot(string nickname)
		{
			var join = new JoinRequestData { nickname = nickname, authData = PlatformManager.GenerateTestDCPlatformData(nickname) };
			string packet = HttpBinaryEncodingUtility.ToBase64UrlString(ProtobuffUtil<JoinRequestData>.Serialize(join));
			using (var client = new HttpClient())
			{
				var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "d", packet } });
				client.PostAsync(ms_server + "join.aspx", form).Result.Dispose();
			}
		}

		/// <summary>
		/// The server addresses the test scenes use, the development ones included, at the game
		/// server stand-in.
		/// </summary>
		static void pointAtServer()
		{
			NetworkConfig.RequestUrl = NetworkConfig.RequestUrl_Dev = ms_server + "rq.aspx";
			NetworkConfig.CashUrl = NetworkConfig.CashUrl_Dev = ms_server + "rq.aspx";
			NetworkConfig.LoginUrl = NetworkConfig.LoginUrl_Dev = ms_server + "login.aspx";
			NetworkConfig.JoinUrl = NetworkConfig.JoinUrl_Dev = ms_server + "join.aspx";
		}

		/// <summary>
		/// The Term scene: SGSTest with its terms view (the agreement toggle and the button shown once
		/// the terms arrive) and beside it the notice view, hidden until the terms are agreed to;
		/// SGSManager asks the terms/notice stand-in.
		/// </summary>
		static void termScene()
		{
			string url = startTerms();
			SGSManager.m_termsUrl = url + "getTerms";
			SGSManager.m_noticeUrl = url + "getNotice";
			root<SGSTest>("SGSTest", s =>
			{
				testTerm term = (testTerm)typeof(SGSTest).GetField("test", kField).GetValue(s);
				GameObject toggleEvent = (GameObject)typeof(testTerm).GetField("m_toggleEventObj", kField).GetValue(term);
				GameObject toggle = (GameObject)typeof(testTerm).GetField("m_toggleObj", kField).GetValue(term);
				toggle.transform.SetParent(toggleEvent.transform);
				toggle.GetComponent<Toggle>().onValueChanged.AddListener(on => term.OnCheck());
				GameObject button = (GameObject)typeof(testTerm).GetField("m_buttonEventObj", kField).GetValue(term);
				button.GetComponent<Button>().onClick.AddListener(term.OnClick);
				toggleEvent.SetActive(false);
				button.SetActive(false);

				GameObject noticeObject = (GameObject)typeof(testTerm).GetField("m_noticeObj", kField).GetValue(term);
				noticeObject.transform.SetParent(s.transform);
				testNotice notice = noticeObject.GetComponent<testNotice>();
				GameObject noticeButton = (GameObject)typeof(testNotice).GetField("m_buttonEventObj", kField).GetValue(notice);
				noticeButton.GetComponent<Button>().onClick.AddListener(notice.OnClick);
				noticeButton.SetActive(false);
				noticeObject.SetActive(false);
			});
		}

		/// <summary>
		/// Stands in for the terms/notice service: a POST of {"gkey": ...} to getTerms gets the game's
		/// current terms (version and address), to getNotice its notice. Returns the base URL.
		/// </summary>
		static string startTerms()
		{
			Stop();
			string url = "http://127.0.0.1:" + GameStart.FreePort() + "/";
			ms_terms = new HttpListener();
			ms_terms.Prefixes.Add(url);
			ms_terms.Start();
			HttpListener listener = ms_terms;
			new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext context;
					try
					{
						context = listener.GetContext();
					}
					catch (Exception)
					{
						return;
					}
					PostPacket packet;
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					{
						packet = JsonUtility.FromJson<PostPacket>(reader.ReadToEnd());
					}
					string answer = null;
					if (packet != null && context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/getTerms")
					{
						answer = JsonUtility.ToJson(new TermReceive { gid = packet.gkey, ver = kTermsVersion, url = url + "terms/" + packet.gkey });
					}
					else if (packet != null && context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/getNotice")
					{
						answer = JsonUtility.ToJson(new NoticeReceive { gid = packet.gkey, title = "notice", message = "terms " + kTermsVersion, bannerImage = string.Empty, link = string.Empty,
							expireDate = DateTime.UtcNow.AddDays(kNoticeDays).ToString("yyyy-MM-dd") });
					}
					if (answer == null)
					{
						context.Response.StatusCode = 404;
					}
					else
					{
						byte[] body = Encoding.UTF8.GetBytes(answer);
						context.Response.ContentType = "application/json";
						context.Response.OutputStream.Write(body, 0, body.Length);
					}
					context.Response.Close();
				}
			}) { IsBackground = true }.Start();
			return url;
		}
	}
}
