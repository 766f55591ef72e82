/*
 * Each test builds its input as plist text with the helpers below, hands it to a real client class
 * and checks what that class makes of it. The monster test writes its table through
 * LogicDataFolder into a coretests subfolder and builds the storage inside the load callback. The
 * config test parses the text in memory with PList. The error and scroll tests build GameObjects
 * by hand and destroy them in finally, so a failed assert leaves no receiver or view behind for
 * later tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using Xunit;

/// <summary>
/// The client's framework through its real classes: a logic-data storage reading plist text from
/// the "logicdata" bundle, the server config chosen by client version, and the recovery actions
/// the error receivers map server errors to. Tests that point the player at a data folder share
/// the "EnginePlayer" collection, since the data folder is one for the whole player.
/// </summary>
[Collection("EnginePlayer")]
public class CoreTests
{
    static string plist(string body) { return "<plist version=\"1.0\"><dict>" + body + "</dict></plist>"; }
    static string i(string key, int value) { return "<key>" + key + "</key><integer>" + value + "</integer>"; }
    static string r(string key, float value) { return "<key>" + key + "</key><real>" + value + "</real>"; }
    static string s(string key, string value) { return "<key>" + key + "</key><string>" + value + "</string>"; }
    static string d(string key, string body) { return "<key>" + key + "</key><dict>" + body + "</dict>"; }

    /// <summary>
    /// One monster entry: motion 1 has the times 0.25 and 0.5, and pattern group 1 holds two
    /// patterns, skill 4 at prob 70 and skill 5 at prob 30; the texture is the name plus _tex.
    /// </summary>
    static string monster(string name, int type, int scale)
    {
        return s("name", name) + s("desc", "") + s("portrait", "") + i("monster_type", type) + s("texture", name + "_tex")
            + i("appear_effect", 0) + i("motion_sound", 0) + i("motion_scale", scale) + i("texture_reverse", 1)
            + s("assetname", "monster") + s("portraitassetname", "")
            + d("monster_motion", d("1", r("0", 0.25f) + r("1", 0.5f)))
            + "<key>monster_pattern</key><array><dict>" + i("pattern", 1) + i("prob", 70) + i("skill_id", 4) + r("damage", 120) + "</dict>"
            + "<dict>" + i("pattern", 1) + i("prob", 30) + i("skill_id", 5) + r("damage", 80) + "</dict></array>";
    }

    [Fact]
    public void MonsterStorageReadsItsTableFromTheLogicDataBundle()
    {
        MonsterDataStorage storage = null;
        // The table's key puts it under coretests/, which is why the storage is given
        // kDatabasePath plus that folder. The storage is built in the callback, while the data
        // folder holds the table.
        LogicDataFolder.Load("WelriMexCoreTests", new Dictionary<string, string> { { "coretests/monster", d("101", monster("slime", 1, 100)) + d("205", monster("golem", 3, 150)) } },
            () => storage = new MonsterDataStorage(TDataManager.kDatabasePath + "coretests/"));

        // Keys come back in the table's order, 101 then 205.
        Assert.Equal(new[] { 101, 205 }, new List<int>(storage.MonsterDataDict.Keys).ToArray());
        MonsterData golem = storage.MonsterDataDict[205];
        Assert.Equal(("golem", 3, 150, "golem_tex"), (golem.name, golem.monster_type, golem.motion_scale, golem.texture));
        Assert.Equal(new List<float> { 0.25f, 0.5f }, golem.motionData[1]);
        // Patterns are grouped by their pattern value, which is 1 here, and each entry pairs the
        // pattern's data with its prob.
        var patterns = golem.patternData[1];
        Assert.Equal(2, patterns.Count);
        Assert.Equal((4, 70, 120f), (patterns[0].Item1.skill_id, patterns[0].Item2, patterns[0].Item1.damage));
        Assert.Equal((5, 30), (patterns[1].Item1.skill_id, patterns[1].Item2));
    }

    /// <summary>
    /// Only request differs between versions, so it tells which config was chosen.
    /// </summary>
    static string server(string request)
    {
        return s("join", request + "/join") + s("login", request + "/login") + s("request", request) + s("cash", "") + s("assetBundle", "") + s("assetBundle_china", "");
    }

    [Fact]
    public void ServerConfigIsTheHighestVersionNotAboveTheClient()
    {
        // Versions are listed out of order, so the choice cannot rest on their place in the text.
        string text = plist(d("server", d("1.2.0", server("b")) + d("1.0.0", server("a")) + d("1.3.0", server("c"))));
        // No DTD processing and no resolver, so the reader reads only the text it is given.
        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        NetworkConfigData data = NetworkConfigData.LoadFromPlist(new PList(XmlReader.Create(new StringReader(text), settings)));

        // 1.2.5 and 1.2.0 both get 1.2.0, the highest entry not above them; 1.1.9 falls back to
        // 1.0.0; 2.0.0 gets 1.3.0; 0.9.0 is below every entry and gets null.
        Assert.Equal("b", data.GetConfig(WelriMex.Version.ParseVersion("1.2.5")).request);
        Assert.Equal("b", data.GetConfig(WelriMex.Version.ParseVersion("1.2.0")).request);
        Assert.Equal("a", data.GetConfig(WelriMex.Version.ParseVersion("1.1.9")).request);
        Assert.Equal("c", data.GetConfig(WelriMex.Version.ParseVersion("2.0.0")).request);
        Assert.Null(data.GetConfig(WelriMex.Version.ParseVersion("0.9.0")));
    }

    /// <summary>
    /// Records the action the base class chose for each error it receives.
    /// </summary>
    class RecordingErrorReceiver : ErrorReceiver
    {
        public readonly List<string> actions = new List<string>();

        /// <summary>
        /// Records the chosen action instead of acting on it, so the test sees only the mapping.
        /// </summary>
        protected override void HandlingRequestErrorTypeAction(ActionType actionType, RequestErrorType errorType)
        {
            actions.Add(actionType.ToString());
        }

        /// <summary>
        /// Left empty, so receiving errors does nothing beyond the record.
        /// </summary>
        protected override void backgroundTimeOutApplication() { }
        protected override void dailyResetApplication() { }
        protected override void weeklyResetApplication() { }
        protected override void infiniteWeeklyResetApplication() { }
        protected override void guildRaidResetApplication() { }
        protected override void guildRankingResetApplication() { }
    }

    [Fact]
    public void ErrorReceiverMapsServerErrorsToRecoveryActions()
    {
        GameObject go = new GameObject("error receiver");
        // Adding the component is enough for it to receive calls through
        // NetworkManager.ErrorPacketReceived, as the recorded actions show.
        RecordingErrorReceiver receiver = go.AddComponent<RecordingErrorReceiver>();
        try
        {
            NetworkManager.ErrorPacketReceived(RequestErrorType.kBlocked);
            NetworkManager.ErrorPacketReceived(RequestErrorType.kServerInteralError);
            NetworkManager.ErrorPacketReceived(RequestErrorType.kDoNotBuy);
            NetworkManager.ErrorPacketReceived(RequestErrorType.kMissionNotExists);
            NetworkManager.ErrorPacketReceived(RequestErrorType.kServerRunningMaintenance);
            NetworkManager.ErrorPacketReceived(RequestErrorType.kUserCashNotEnough);
        }
        finally
        {
            // Destroyed even if a call throws, so the receiver stops listening before other tests
            // send errors.
            Object.DestroyImmediate(go);
        }

        Assert.Equal(new[] { "kBan", "kRetry", "kRefresh_PackageShop", "kRefresh_Mission", "kQuitApp", "kAlert" }, receiver.actions.ToArray());
        // A destroyed receiver no longer listens.
        Assert.Null(NetworkManager.ErrorPacketReceived);
    }

    /// <summary>
    /// The guild member list as UIGuildChangeGuildMasterView keeps it: 20 members in a 500-high view
    /// of 100-high rows (9 reused cells), scrolled down one row, then refreshed in place with Reset.
    /// </summary>
    [Fact]
    public void ReuseScrollViewResetAfterScrollingKeepsEachCellOnItsRow()
    {
        GameObject view = new GameObject("scroll view");
        GameObject cell = new GameObject("cell");
        try
        {
            GameObject content = new GameObject("content");
            content.transform.SetParent(view.transform);
            UnityEngine.UI.ScrollRect scrollRect = view.AddComponent<UnityEngine.UI.ScrollRect>();
            scrollRect.content = content.GetComponent<RectTransform>();
            // A view 500 high over rows 100 high.
            view.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 500f);

            var shown = new Dictionary<int, GameObject>();
            // The callback keeps the last cell given for each index, so shown maps each row to the
            // cell now showing it.
            var list = new VerticalReuseScrollView(20, scrollRect, cell, 100, (index, obj) => shown[index] = obj);
            content.transform.localPosition = new Vector3(0f, 450f, 0f);
            scrollRect.verticalNormalizedPosition = 0.5f;
            list.ChangeData(20);
            // ChangeData with the same count of 20, then Reset, refreshes the list in place, which
            // is the path the checks below cover.
            list.Reset();

            Assert.Equal(9, content.transform.childCount);
            for (int row = 1; row <= 9; ++row)
            {
                // Rows 1 to 9 show after the one-row scroll, each cell named by its row and placed
                // at -100 times that row; row 3, for example, sits at -300.
                Assert.Equal(row.ToString(), shown[row].name);
                Assert.Equal(-100f * row, shown[row].transform.localPosition.y);
            }
        }
        finally
        {
            Object.DestroyImmediate(view);
            // The cell template is not under the view, so it is destroyed separately.
            Object.DestroyImmediate(cell);
        }
    }
}
