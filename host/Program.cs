// The host's entry: starts the game (GameStart) and plays it with typed commands, from the console
// or from the file named by the first argument: tap NAME, toggle NAME, fill NAME TEXT, wait N,
// show, quit; pause on|off (the app to the background and back), invite LINK (opened from a link).
// "--scene NAME" first starts that scene in place of LoadingGame (a test scene).
using System;
using System.IO;
using UnityEngine;

namespace WelriMex.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = "LoadingGame";
			if (args.Length > 1 && args[0] == "--scene")
			{
				scene = args[1];
				args = args[2..];
			}
			TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
			GameStart.Start(null, scene);
			try
			{
				GameStart.Settle();
				Console.WriteLine(GameStart.Execute("show"));
				string line;
				while (!EnginePlayer.HasQuit && (line = input.ReadLine()) != null)
				{
					if (line.Trim().Length == 0 || line.StartsWith("#"))
					{
						continue;
					}
					if (args.Length > 0)
					{
						Console.WriteLine("> " + line);
					}
					Console.WriteLine(GameStart.Execute(line));
					if (!line.StartsWith("wait") && !line.StartsWith("show"))
					{
						GameStart.Settle();
					}
				}
			}
			finally
			{
				GameStart.Stop();
			}
			return 0;
		}
	}
}
