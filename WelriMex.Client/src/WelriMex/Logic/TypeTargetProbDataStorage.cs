/*
 * Loads the "TypeTargetProb" plist into a dictionary of TypeTargetProbData keyed by integer id.
 * The constructor passes the folder path joined to the file name to the base Load<T>. The
 * Load(PList) override rebuilds the dictionary from the top-level entries.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [Serializable]
    [PlistDataSaveKey(typeof(TypeTargetProbDataStorage), "TypeTargetProb")]
    public class TypeTargetProbDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "TypeTargetProb";
        #region cache data
        private Dictionary<int, TypeTargetProbData> m_typeTargetProbDataDict;

        #endregion

        #region ctor

        public TypeTargetProbDataStorage(string path)
        {
            Load<TypeTargetProbDataStorage>(path + m_kPlistFileName, true);
        }

        #endregion

        #region easy access

        public Dictionary<int, TypeTargetProbData> TypeTargetProbDataDict
        {
            get { return m_typeTargetProbDataDict; }
        }

        #endregion

        #region implement abstract interface

        public override void Load(PList plist)
        {
            m_typeTargetProbDataDict = new Dictionary<int, TypeTargetProbData>();

            foreach (KeyValuePair<string, object> each in plist)
            {
                // Keys must be integer text; int.Parse throws FormatException otherwise, and Add
                // throws when two keys parse to the same id.
                var idx = int.Parse(each.Key);
                m_typeTargetProbDataDict.Add(idx, TypeTargetProbData.LoadFromPlist((PList)each.Value));
            }
        }

        #endregion
    }
}
