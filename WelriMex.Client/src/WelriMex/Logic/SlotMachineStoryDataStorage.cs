/*
 * Loads the "SlotMachineStory" table into three levels of lookup. The first level is a numeric id,
 * the second is a numeric count key, and the third is a five-wheel layout in which each wheel
 * carries four slot values and a slot_select value. Each class parses only its own level and
 * passes the nested lists down to the next loader, from SlotMachineStoryData through SlotStoryData
 * to WheelStoryData.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SlotMachineStoryDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "SlotMachineStory";

        Dictionary<int, SlotMachineStoryData> m_slotMachineStoryDataDict;

        public SlotMachineStoryDataStorage(string path)
        {
            Load<SlotMachineStoryDataStorage>(path + m_kPlistFileName);
        }

        public Dictionary<int, SlotMachineStoryData> SlotMachineStoryDataDict
        {
            get
            {
                return m_slotMachineStoryDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_slotMachineStoryDataDict = new Dictionary<int, SlotMachineStoryData>();
            foreach (var pair in plist)
            {
                int id = int.Parse(pair.Key);
                m_slotMachineStoryDataDict.Add(id, SlotMachineStoryData.LoadFromPlist((PList)pair.Value));
            }
        }
    }
    [System.Serializable]
    public class SlotMachineStoryData
    {
        /// <summary>
        /// Keyed by the integers parsed from the id entry's keys. A lookup for a count that has no
        /// key finds nothing, and gaps in the numbering are not filled.
        /// </summary>
        public Dictionary<int, SlotStoryData> storyDic;

        public static SlotMachineStoryData LoadFromPlist(PList plist)
        {
            SlotMachineStoryData data = new SlotMachineStoryData();

            data.storyDic = new Dictionary<int, SlotStoryData>();
            // Every key inside an id entry is treated as a count, so any non-numeric key there
            // makes int.Parse throw. The entry therefore cannot hold other fields alongside the
            // counts.
            foreach (var pair in plist)
            {
                int count = int.Parse(pair.Key);
                data.storyDic.Add(count, SlotStoryData.LoadFromPlist((PList)pair.Value));
            }

            return data;
        }
    }
    [System.Serializable]
    public class SlotStoryData
    {
        /// <summary>
        /// Always holds five wheels, with "wheel1" at index 0.
        /// </summary>
        public List<WheelStoryData> wheelList;

        public static SlotStoryData LoadFromPlist(PList plist)
        {
            SlotStoryData data = new SlotStoryData();

            data.wheelList              = new List<WheelStoryData>();
            data.wheelList.Add(WheelStoryData.LoadFromPlist((PList)plist["wheel1"]));
            data.wheelList.Add(WheelStoryData.LoadFromPlist((PList)plist["wheel2"]));
            data.wheelList.Add(WheelStoryData.LoadFromPlist((PList)plist["wheel3"]));
            data.wheelList.Add(WheelStoryData.LoadFromPlist((PList)plist["wheel4"]));
            data.wheelList.Add(WheelStoryData.LoadFromPlist((PList)plist["wheel5"]));

            return data;
        }
    }
    [System.Serializable]
    public class WheelStoryData
    {
        public List<int> slotList;
        /// <summary>
        /// Read separately from the four slot values and kept outside slotList, so slotList always
        /// has exactly four items.
        /// </summary>
        public int      slot_select;

        public static WheelStoryData LoadFromPlist(PList plist)
        {
            WheelStoryData data = new WheelStoryData();

            data.slotList               = new List<int>();
            data.slotList.Add((int)plist["slot1"]);
            data.slotList.Add((int)plist["slot2"]);
            data.slotList.Add((int)plist["slot3"]);
            data.slotList.Add((int)plist["slot4"]);
            data.slot_select            = (int)plist["slot_select"];

            return data;
        }
    }
}
