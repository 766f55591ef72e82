using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using WelriMex.Logic;
using Xunit;

/// <summary>
/// The shipped data (003_WelriMex/data) read through the client's own storages: the string bag
/// holds every key the code asks for by name, and the tables hold what the jobs step through.
/// </summary>
[Collection("EnginePlayer")]
public class DataTests
{
    static string root(string folder)
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string path = Path.Combine(dir.FullName, "003_WelriMex", folder);
            if (Directory.Exists(path))
            {
                return path;
            }
        }
        throw new DirectoryNotFoundException("003_WelriMex/" + folder);
    }

    /// <summary>
    /// Runs load with the player reading the shipped data folder.
    /// </summary>
    static T shipped<T>(Func<T> load)
    {
        string previous = EnginePlayer.DataPath;
        EnginePlayer.DataPath = root("data");
        try
        {
            return load();
        }
        finally
        {
            EnginePlayer.DataPath = previous;
        }
    }

    [Fact]
    public void EveryLiteralStringKeyOfTheCodeIsInTheEnglishBag()
    {
        StringBagStorage bag = shipped(() => new StringBagStorage(TDataManager.kDatabasePath));
        var keys = Directory.GetFiles(root("src"), "*.cs", SearchOption.AllDirectories)
            .SelectMany(file => Regex.Matches(File.ReadAllText(file), @"StringBagStorage\s*\.\s*GetString\s*\(\s*""(\w+)""\s*[,)]").Select(m => m.Groups[1].Value))
            .Distinct().ToList();

        Assert.Contains("message_cannotenterdungeon", keys);
        Assert.Equal(Array.Empty<string>(), keys.Where(key => !bag.ContainsKey(key)).ToArray());
    }

    [Fact]
    public void EachEasyChapterHasTenStagesAndAHardTwinThatStage10Opens()
    {
        BattleStoryDataStorage story = shipped(() => new BattleStoryDataStorage(TDataManager.kDatabasePath));
        foreach (BattleEpisodeData episode in story.BattleEpisodeDataDict.Values)
        {
            foreach (int chapter in episode.chapterList.Keys.Where(id => id % 1000 < 100))
            {
                Assert.Equal(Enumerable.Range(1, 10), story.BattleStoryDataDict[chapter].stageList.Keys.OrderBy(n => n));
                Assert.Equal(10, story.BattleStoryDataDict[chapter + 100].stageList.Count);
            }
        }
    }

    [Fact]
    public void ANewAccountHasATutorialWhoseStepsATapAdvances()
    {
        TutorialDataStorage tutorials = shipped(() => new TutorialDataStorage(TDataManager.kDatabasePath));
        TutorialData first = tutorials.TutorialDataDict.Where(pair => pair.Key < (int)TutorialType.kTutorial).OrderBy(pair => pair.Key).First().Value;

        Assert.Equal(1, first.player_level);
        Assert.All(first.contents, step => Assert.True(step.type == 2 || step.select_UI.Count > 0));
        Assert.Contains(first.contents, step => step.end_flag == 1);
    }
}
