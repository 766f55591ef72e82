/*
 * Loads the "trade" plist into two views of the same TradeData objects. One is a dictionary keyed
 * by id. The other is a list that pairs each entry's show_chance with the entry. Both are built in
 * one pass, so they hold the same instances and the same count.
 */
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [PlistDataSaveKey(typeof(TradeDataStorage))]
    public class TradeDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "trade";
        #region cache data
        private Dictionary<int, TradeData> m_tradeDataDict;

        /// <summary>
        /// Item1 is a copy of show_chance taken at load time; a later change to the entry's
        /// show_chance does not update the tuple.
        /// </summary>
        private List<System.Tuple<int, TradeData>> m_tradeDataProbs;
        #endregion

        #region ctor

        public TradeDataStorage(string path)
        {
            Load<TradeDataStorage>(path + m_kPlistFileName, true);
        }
        #endregion

        #region easy access

        public Dictionary<int, TradeData> TradeDataDict
        {
            get { return m_tradeDataDict; }
        }

        public List<System.Tuple<int, TradeData>> TradeDataProbs
        {
            get { return m_tradeDataProbs; }
        }

         #endregion

        #region implement abstract interface

        public override void Load(PList plist)
        {
            m_tradeDataDict = new Dictionary<int, TradeData>();
            m_tradeDataProbs = new List<System.Tuple<int, TradeData>>();
            foreach (KeyValuePair<string, object> keyValue in plist)
            {
                var idx = int.Parse(keyValue.Key);
                var data = DataUtility<TradeData>.LoadFromPlist((PList)keyValue.Value);
                // The id always comes from the dictionary key, replacing any value the loader
                // read; key "15" gives id 15.
                data.id = idx;

                m_tradeDataDict.Add(idx, data);
                // List order follows the PList's enumeration order, with one tuple per dictionary
                // entry.
                m_tradeDataProbs.Add(new System.Tuple<int, TradeData>(data.show_chance, data));
            }
        }

        #endregion
    }
}
