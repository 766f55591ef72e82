/*
 * Loads achievement definitions from the gameservice_achivement property list and groups them by
 * clear_type. The plist's entry keys are ignored, and each value becomes an AchivementData.
 * Entries that share a clear_type are collected into one list, in the order the plist enumerates
 * them.
 */
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable()]
    public class GameServiceAchivementDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "gameservice_achivement";

        Dictionary<int, List<AchivementData>> m_achivementDataDict;
        public Dictionary<int, List<AchivementData>> AchivementDataDict { get { return m_achivementDataDict; } }

        public GameServiceAchivementDataStorage(string path)
        {

            Load<GameServiceAchivementDataStorage>(path + m_kPlistFileName, true);

        }

        public override void Load(PList plist)
        {
            // Load creates a new dictionary on each call, so a repeated Load replaces the earlier
            // groups instead of adding to them.
            m_achivementDataDict = new Dictionary<int, List<AchivementData>>();

            foreach (var element in plist)
            {
                var achivementData = DataUtility<AchivementData>.LoadFromPlist((PList)element.Value);
                // For example, entries with clear_type 2, 2 and 5 produce {2: [first, second], 5:
                // [third]}. An unseen clear_type starts a new one-element list.
                if (m_achivementDataDict.ContainsKey(achivementData.clear_type))
                {
                    m_achivementDataDict[achivementData.clear_type].Add(achivementData);
                }
                else
                {
                    m_achivementDataDict.Add(achivementData.clear_type, new List<AchivementData>() { achivementData });
                }
            }
        }
    }

    [System.Serializable()]
    public class AchivementData
    {
        public int clear_type
        { get; set; }
        public int clear_goal
        { get; set; }
        public string google
        { get; set; }
        public string apple
        { get; set; }
    }
}
