/*
 * Finds the client's data and src folders, builds the English string bag from the shipped data,
 * then scans every source file for GetString calls with a literal key and asserts that the bag
 * holds each one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Client
{
	/// <summary>
	/// The shipped data (WelriMex.Client/data) read through the client's own string bag storage: it holds
	/// every key the code asks for by name.
	/// </summary>
	[Collection("EnginePlayer")]
	public class DataTests
	{
		static string root(string folder)
		{
			// Walks up from the base directory through each parent; the first one holding
			// WelriMex.Client/folder wins, and passing the root throws.
			for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(dir.FullName, "WelriMex.Client", folder);
				if (Directory.Exists(path))
				{
					return path;
				}
			}
			throw new DirectoryNotFoundException("WelriMex.Client/" + folder);
		}

		[Fact]
		public void EveryLiteralStringKeyOfTheCodeIsInTheEnglishBag()
		{
			string previous = EnginePlayer.DataPath;
			EnginePlayer.DataPath = root("data");
			StringBagStorage bag;
			try
			{
				bag = new StringBagStorage(TDataManager.kDatabasePath);
			}
			finally
			{
				EnginePlayer.DataPath = previous;
			}
			// Only a quoted word key followed by a comma or a closing parenthesis matches, so keys
			// built at run time go unchecked.
			var keys = Directory.GetFiles(root("src"), "*.cs", SearchOption.AllDirectories)
				.SelectMany(file => Regex.Matches(File.ReadAllText(file), @"StringBagStorage\s*\.\s*GetString\s*\(\s*""(\w+)""\s*[,)]").Select(m => m.Groups[1].Value))
				.Distinct().ToList();

			Assert.Contains("message_cannotenterdungeon", keys);
			Assert.Equal(Array.Empty<string>(), keys.Where(key => !bag.ContainsKey(key)).ToArray());
		}
	}
}
