/*
 * Builds the starting grant of currencies, characters and monster cards from a property list.
 * LoadFromPlist reads each named entry as a nested list and unboxes its "value" element to int, so
 * every key it reads must hold an integer. It fills four character slots and eight monster card
 * slots in a fixed order, and leaves the item and equipment collections empty.
 */
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable()]
    public class FirstProvideData
    {
        public int gold
        { get; set; }
        public int cash
        { get; set; }
        public int energy
        { get; set; }
        public int friendpoint
        { get; set; }
        public int spinboard
        { get; set; }
        public int item_package
        { get; set; }
        /// <summary>
        /// LoadFromPlist fills this in slot order from character1 to character4, so index 0 holds
        /// character1 and the list has four ids afterwards.
        /// </summary>
        public List<int> characterList;
        /// <summary>
        /// LoadFromPlist creates this empty, and no plist key fills it there.
        /// </summary>
        public Dictionary<int, int> itemList;
        public List<int> equipmentList;
        public List<int> monsterCardList;

        static public FirstProvideData LoadFromPlist(PList plist)
        {
            FirstProvideData ret = new FirstProvideData();

            // The cast unboxes the stored object, so a value stored as any type other than int
            // throws InvalidCastException instead of being converted.
            ret.gold = (int)((PList)plist["gold"])["value"];
            ret.cash = (int)((PList)plist["cash"])["value"];
            ret.energy = (int)((PList)plist["energy"])["value"];
            ret.friendpoint = (int)((PList)plist["friendpoint"])["value"];
            ret.spinboard = (int)((PList)plist["spinboard"])["value"];
            ret.item_package = (int)((PList)plist["item_package"])["value"];

            ret.characterList = new List<int>();
            ret.characterList.Add((int)((PList)plist["character1"])["value"]);
            ret.characterList.Add((int)((PList)plist["character2"])["value"]);
            ret.characterList.Add((int)((PList)plist["character3"])["value"]);
            ret.characterList.Add((int)((PList)plist["character4"])["value"]);

            ret.itemList = new Dictionary<int, int>();
            ret.equipmentList = new List<int>();

            // Eight fixed keys are read in order, so indexes 0 to 7 hold monstercard1 to
            // monstercard8.
            ret.monsterCardList = new List<int>();
            ret.monsterCardList.Add((int)((PList)plist["monstercard1"])["value"]);
            ret.monsterCardList.Add((int)((PList)plist["monstercard2"])["value"]);
            ret.monsterCardList.Add((int)((PList)plist["monstercard3"])["value"]);
            ret.monsterCardList.Add((int)((PList)plist["monstercard4"])["value"]);
            ret.monsterCardList.Add((int)((PList)plist["monstercard5"])["value"]);
            ret.monsterCardList.Add((int)((PList)plist["monstercard6"])["value"]);
            ret.monsterCardList.Add((int)((PList)plist["monstercard7"])["value"]);
            ret.monsterCardList.Add((int)((PList)plist["monstercard8"])["value"]);

            return ret;
        }
    }
}
