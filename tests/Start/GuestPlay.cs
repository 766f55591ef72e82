using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.GameServer;
using WelriMex.Host;
using WelriMex.Logic;
using WelriMex.Network;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The start as the tests play it: a fresh player whose new guest "Tester" reaches the main screen.
	/// </summary>
	static class GuestPlay
	{
		/// <summary>
		/// Runs the commands one by one, letting the game settle after each; gives the last one's output.
		/// </summary>
		public static string Play(params string[] commands)
		{
			string shown = null;
			foreach (string command in commands)
			{
				shown = GameStart.Execute(command);
				GameStart.Settle();
			}
			return shown;
		}

		/// <summary>
		/// Plays the battle shown until the result shows.
		/// </summary>
		public static bool PlayToResult()
		{
			return PlayUntil(() => GameStart.IsShowing(SceneType.kGame, UIType.kResult), 20000);
		}

		/// <summary>
		/// Plays the battle shown: taps the slot when it is offered and attacks when the attack button
		/// is lit, until done, for at most maxFrames frames.
		/// </summary>
		public static bool PlayUntil(Func<bool> done, int maxFrames)
		{
			return GameStart.RunUntil(() =>
			{
				GameObject attackDisabled = GameObject.Find("m_attackButtonDisableImage");
				if (GameObject.Find("m_slotImageObject") != null)
				{
					GameStart.Execute("tap SlotView.OnClickSlot");
				}
				else if (attackDisabled != null && !attackDisabled.GetComponent<Image>().enabled)
				{
					GameStart.Execute("tap OnClickAttackButton");
				}
				return done();
			}, maxFrames);
		}

		/// <summary>
		/// Starts the scene with a fresh saved-state folder, runs job with that folder (a later start
		/// in it finds the saved state), then stops and removes the folder.
		/// </summary>
		public static void Fresh(Action<string> job, string scene = "LoadingGame")
		{
			string saved = Path.Combine(Path.GetTempPath(), "welrimex-start-" + Guid.NewGuid().ToString("N"));
			try
			{
				GameStart.Start(saved, scene);
				job(saved);
			}
			finally
			{
				GameStart.Stop();
				if (Directory.Exists(saved))
				{
					Directory.Delete(saved, true);
				}
			}
		}

		/// <summary>
		/// A new guest "Tester" joins from the download prompt on and plays the level-1 tutorial through
		/// to the main screen (its notice and check-in popups wait for the lobby's next show).
		/// </summary>
		public static UserManager JoinToMain()
		{
			GameStart.Settle();
			Play("tap OkayButtonClicked", "tap OnClickStartButton", "tap OnClickGuestButton", "tap OkayButtonClicked", "tap OnClickInfoCheck", "tap OnClickTermCheck", "tap OnClickOK",
				"fill m_inputFieldGuestNickname Tester", "tap OnClickGuestNicknameButton", "tap TutorialCanvas.OnTouchParent", "tap TutorialCanvas.OnTouchParent");
			Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
			return TMonoSingleton<UserManager>.Instance;
		}

		/// <summary>
		/// Starts the game, joins a new guest, plays the level-1 tutorial through, and runs job on the
		/// main screen.
		/// </summary>
		public static void AtMain(Action<UserManager> job)
		{
			Fresh(saved => job(JoinToMain()));
		}

		/// <summary>
		/// The exceptions logged while job runs.
		/// </summary>
		public static List<string> Exceptions(Action job)
		{
			var logged = new List<string>();
			Application.LogCallback log = (message, stackTrace, type) =>
			{
				if (type == LogType.Exception)
				{
					logged.Add(message + "\n" + stackTrace);
				}
			};
			Application.logMessageReceived += log;
			try
			{
				job();
			}
			finally
			{
				Application.logMessageReceived -= log;
			}
			return logged;
		}

		/// <summary>
		/// The accounts of the game server stand-in the host started, read to check what only the
		/// server keeps (the test scenes' own accounts); no test changes them.
		/// </summary>
		public static World ServerWorld()
		{
			const BindingFlags kField = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			object server = typeof(GameStart).GetField("ms_server", kField).GetValue(null);
			return (World)server.GetType().GetField("m_world", kField).GetValue(server);
		}

		/// <summary>
		/// A second player on the server the client uses: it joins and logs in over HTTP as a second
		/// client would and sends its requests the same way.
		/// </summary>
		public class OtherPlayer
		{
			readonly LoginResult m_login;
			ulong m_serial;

			public OtherPlayer(string nickname)
			{
				var auth = new PlatformAuthenticationData { platformType = (int)AccountPlatformType.kDC, payload = new DcAuthenticationData { id = nickname, password = nickname }.serialize() };
				Assert.True(post<JoinResultData>(NetworkConfig.JoinUrl, new JoinRequestData { nickname = nickname, authData = auth }).isJoinSuccess);
				m_login = post<LoginResult>(NetworkConfig.LoginUrl, new LoginRequest { authenticationData = auth });
				// The free character, as the client's first login takes it (UILogin.RequestFirstCharacterSetting).
				Request<CharacterUnlockResult>(new CharacterUnlockRequest { dataId = 1, isFirst = true });
			}

			public ulong Uid
			{
				get { return m_login.uid; }
			}

			public RequestResult Send(IMessage message)
			{
				return post<RequestResult>(NetworkConfig.RequestUrl, new Request
				{
					authenticationData = new RequestAuthenticationData { uid = m_login.uid, sessionKey = m_login.sessionKey, serialNumber = ++m_serial },
					requestedMessage = MessagePacket.packMessage(message),
				});
			}

			public T Request<T>(IMessage message) where T : class
			{
				RequestResult result = Send(message);
				Assert.True(result.isRequestSuccess, ((RequestErrorType)result.requestErrorCode).ToString());
				return ProtobuffUtil<T>.Deserialize(result.processedMessage.payload ?? new byte[0]);
			}

			// Posts a packet to a route as a client does (one form field).
			static T post<T>(string url, object packet)
			{
				string sent = HttpBinaryEncodingUtility.ToBase64UrlString(ProtobuffUtil<object>.Serialize(packet));
				using (var client = new HttpClient())
				{
					var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "d", sent } });
					string answer = client.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
					return ProtobuffUtil<T>.Deserialize(HttpBinaryEncodingUtility.FromBase64UrlString(answer));
				}
			}
		}
	}
}
