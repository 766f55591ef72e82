/*
 * Loads the "SlotMachine" table into records keyed by integer id, each holding a machine type and
 * five wheel values. The storage's Load override parses the keys and passes each entry to
 * SlotMachineData.LoadFromPlist.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SlotMachineDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "SlotMachine";

        Dictionary<int, SlotMachineData> m_slotMachineDataDict;

        public SlotMachineDataStorage(string path)
        {
            Load<SlotMachineDataStorage>(path + m_kPlistFileName);
        }

        public Dictionary<int, SlotMachineData> SlotMachineDataDict
        {
            get
            {
                return m_slotMachineDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_slotMachineDataDict = new Dictionary<int, SlotMachineData>();
            foreach (var pair in plist)
            {
                // A key that is not a whole number makes int.Parse throw, which stops the whole
                // load.
                int id = int.Parse(pair.Key);
                m_slotMachineDataDict.Add(id, SlotMachineData.LoadFromPlist((PList)pair.Value));
            }
        }
    }
    [System.Serializable]
    public class SlotMachineData
    {
        public SlotMachineType slotMachineType;
        public List<int> wheelList;

        public static SlotMachineData LoadFromPlist(PList plist)
        {
            SlotMachineData data = new SlotMachineData();

            // Casting an int to the enum does not check it against the defined members, so an
            // out-of-range number is kept as it is.
            data.slotMachineType        = (SlotMachineType)(int)plist["slotMachineType"];

            // The list always has five items in a fixed order: index 0 is "wheel1" and index 4 is
            // "wheel5".
            data.wheelList              = new List<int>();
            data.wheelList.Add((int)plist["wheel1"]);
            data.wheelList.Add((int)plist["wheel2"]);
            data.wheelList.Add((int)plist["wheel3"]);
            data.wheelList.Add((int)plist["wheel4"]);
            data.wheelList.Add((int)plist["wheel5"]);

            return data;
        }
    }
}
