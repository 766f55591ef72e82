/*
 * Reads the package_table plist into a table keyed by integer id, where each entry holds an
 * ordered list of target records with target, option and count. The storage casts each top-level
 * value to an array and hands it to PackageTableData.LoadFromPlist, which turns every array
 * element into one target record.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class PackageTableDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "package_table";
        private Dictionary<int, PackageTableData> m_packageTableDataDict;

        public PackageTableDataStorage(string path)
        {
            // The file name is appended with no separator, so a path of "Data/" yields
            // "Data/package_table".
            Load<PackageTableDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, PackageTableData> PackageTableDataDict
        {
            get { return m_packageTableDataDict; }
        }

        public override void Load(PList plist)
        {
            m_packageTableDataDict = new Dictionary<int, PackageTableData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                // A top-level value that is not an array, or a key that is not an integer, throws
                // and stops the load.
                m_packageTableDataDict.Add(key, PackageTableData.LoadFromPlist((List<object>)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class PackageTableData
    {
        public List<PackageTableTargetData> packageTableTargetList;

        public static PackageTableData LoadFromPlist(List<object> targetList)
        {
            var packageTableData = new PackageTableData();
            packageTableData.packageTableTargetList = new List<PackageTableTargetData>();
            foreach (var target in targetList)
            {
                packageTableData.packageTableTargetList.Add(DataUtility<PackageTableTargetData>.LoadFromPlist((PList)target));
            }
            return packageTableData;
        }
    }

    [System.Serializable]
    public class PackageTableTargetData
    {
        public int target { get; set; }
        public string option { get; set; }
        public int count { get; set; }
    }
}
