using System;
using System.IO;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The game started as the host starts it, headless, against the game server stand-in on
	/// loopback: loading scene, login screen, a new guest account, the main screen.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void StartReachesTheMainScreenWithAScriptedGuestLogin()
		{
			GameStart.Start(Path.Combine(Path.GetTempPath(), "welrimex-start-" + Guid.NewGuid().ToString("N")));
			try
			{
				GameStart.Settle();
				// A fresh player has no bundles yet: it confirms the download and starts from the slideshow.
				foreach (string command in new[] { "tap OkayButtonClicked", "tap OnClickStartButton" })
				{
					GameStart.Execute(command);
					GameStart.Settle();
				}
				Assert.True(GameStart.IsShowing(SceneType.kLoginScene, UIType.kLogin));
				foreach (string command in new[] { "tap OnClickGuestButton", "tap OkayButtonClicked", "tap OnClickInfoCheck", "tap OnClickTermCheck", "tap OnClickOK", "fill m_inputFieldGuestNickname Tester", "tap OnClickGuestNicknameButton" })
				{
					GameStart.Execute(command);
					GameStart.Settle();
				}
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kMain), 5000));
				Assert.Equal("Tester", PelbeLor.Library.TMonoSingleton<UserManager>.Instance.Nickname);
			}
			finally
			{
				GameStart.Stop();
			}
		}
	}
}
