/*
 * Loads the "SlotMachineFever" table, where each numeric id maps to a point value and a
 * five-by-four grid of integers. SlotMachineFeverData reads the five wheel sub-tables in order and
 * hands each one to WheelFeverData, which reads four slot values. The grid is therefore indexed by
 * wheel first, then by slot.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SlotMachineFeverDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "SlotMachineFever";

        Dictionary<int, SlotMachineFeverData> m_slotMachineFeverDataDict;

        public SlotMachineFeverDataStorage(string path)
        {
            Load<SlotMachineFeverDataStorage>(path + m_kPlistFileName);
        }

        public Dictionary<int, SlotMachineFeverData> SlotMachineFeverDataDict
        {
            get
            {
                return m_slotMachineFeverDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_slotMachineFeverDataDict = new Dictionary<int, SlotMachineFeverData>();
            foreach (var pair in plist)
            {
                // Ids are parsed from the top-level keys, and a key that is not a whole number
                // throws.
                int id = int.Parse(pair.Key);
                m_slotMachineFeverDataDict.Add(id, SlotMachineFeverData.LoadFromPlist((PList)pair.Value));
            }
        }
    }
    [System.Serializable]
    public class SlotMachineFeverData
    {
        public int point;
        /// <summary>
        /// Always holds five entries, with wheel1 at index 0. For example, wheelList[2].slotList[0]
        /// is the "slot1" value of "wheel3".
        /// </summary>
        public List<WheelFeverData> wheelList;

        public static SlotMachineFeverData LoadFromPlist(PList plist)
        {
            SlotMachineFeverData data = new SlotMachineFeverData();

            data.point                  = (int)plist["point"];

            data.wheelList              = new List<WheelFeverData>();
            // Each wheel key must hold a nested list; a value of any other type makes the PList
            // cast throw.
            data.wheelList.Add(WheelFeverData.LoadFromPlist((PList)plist["wheel1"]));
            data.wheelList.Add(WheelFeverData.LoadFromPlist((PList)plist["wheel2"]));
            data.wheelList.Add(WheelFeverData.LoadFromPlist((PList)plist["wheel3"]));
            data.wheelList.Add(WheelFeverData.LoadFromPlist((PList)plist["wheel4"]));
            data.wheelList.Add(WheelFeverData.LoadFromPlist((PList)plist["wheel5"]));

            return data;
        }
    }
    [System.Serializable]
    public class WheelFeverData
    {
        /// <summary>
        /// Always holds four items, "slot1" through "slot4", in that order.
        /// </summary>
        public List<int> slotList;

        public static WheelFeverData LoadFromPlist(PList plist)
        {
            WheelFeverData data = new WheelFeverData();

            data.slotList              = new List<int>();
            data.slotList.Add((int)plist["slot1"]);
            data.slotList.Add((int)plist["slot2"]);
            data.slotList.Add((int)plist["slot3"]);
            data.slotList.Add((int)plist["slot4"]);

            return data;
        }
    }
}
