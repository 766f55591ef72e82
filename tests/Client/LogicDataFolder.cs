using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Writes small logic-data tables (name to plist dict body) into the "logicdata" bundle of a data
/// folder of their own, and points the player at that folder while load builds what reads them.
/// </summary>
static class LogicDataFolder
{
    public static void Load(string folder, Dictionary<string, string> tables, Action load)
    {
        string dataPath = Path.Combine(Path.GetTempPath(), folder);
        foreach (KeyValuePair<string, string> table in tables)
        {
            string file = Path.Combine(dataPath, "logicdata", table.Key + ".plist");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<plist version=\"1.0\"><dict>" + table.Value + "</dict></plist>");
        }

        string previous = EnginePlayer.DataPath;
        EnginePlayer.DataPath = dataPath;
        try
        {
            load();
        }
        finally
        {
            EnginePlayer.DataPath = previous;
        }
    }
}
