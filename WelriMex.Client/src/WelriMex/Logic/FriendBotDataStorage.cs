/*
 * Loads bot friend profiles from the friend_bot property list into a dictionary keyed by integer
 * id. The constructor passes the combined path to the base Load<T>, and the Load override rebuilds
 * the dictionary from the plist, turning each entry value into a FriendBotData.
 */
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable()]
    public class FriendBotDataStorage : LogicDataStorageBase
    {

        private const string m_kPlistFileName = "friend_bot";

        Dictionary<int, FriendBotData> m_friendBotDataDict;
        public Dictionary<int, FriendBotData> FriendBotDataDict { get { return m_friendBotDataDict; } }

        public FriendBotDataStorage(string path)
        {

            // The path is joined to the file name with no separator, so a folder path needs its
            // own trailing separator; for example "data/" gives "data/friend_bot".
            Load<FriendBotDataStorage>(path + m_kPlistFileName, true);

        }

        public override void Load(PList plist)
        {
            m_friendBotDataDict = new Dictionary<int, FriendBotData>();

            foreach(var element in plist)
            {
                // Keys must be decimal integers, because int.Parse throws FormatException
                // otherwise. Keys such as "1" and "01" both parse to 1, which makes the following
                // Add throw ArgumentException.
                int idx = int.Parse(element.Key);
                m_friendBotDataDict.Add(idx, DataUtility<FriendBotData>.LoadFromPlist((PList)element.Value));
            }
        }
    }
   
    [System.Serializable()]
    public class FriendBotData
    {
        public string name
        { get; set; }
        public int user_level
        { get; set; }
        public int ratio
        { get; set; }
        public int card_id
        { get; set; }
        public int card_grade
        { get; set; }
        public int card_level
        { get; set; }
        public int card_equip
        { get; set; }
        public int equip_level
        { get; set; }
        public int active_skill_level
        { get; set; }

    }
}
