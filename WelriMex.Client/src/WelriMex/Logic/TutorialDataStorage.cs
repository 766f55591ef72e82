/*
 * Loads the "tutorial" plist into TutorialData records keyed by integer id. The storage passes
 * each entry to TutorialData.LoadFromPlist. That method reads the scalar fields, builds a
 * TutorialContents step for each element of "tutorial_contents" and copies the integers from
 * "item". All values are read with exact-type casts, so a value stored as another type throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;

namespace WelriMex.Logic
{
    [Serializable]
    [PlistDataSaveKey(typeof(TutorialDataStorage), "tutorial")]
    public class TutorialDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "tutorial";
        #region cache data

        private Dictionary<int, TutorialData> m_tutorialData;

        #endregion

        #region ctor

        public TutorialDataStorage(string path)
        {
            Load<TutorialDataStorage>(path + m_kPlistFileName, true);
        }
        #endregion

        #region easy access

        public Dictionary<int, TutorialData> TutorialDataDict
        {
            get { return m_tutorialData; }
        }


        #endregion

        #region implement abstract interface

        public override void Load(PList plist)
        {
            m_tutorialData = new Dictionary<int, TutorialData>();
            foreach (KeyValuePair<string, object> keyValue in plist)
            {
                // Keys must be integer text; a duplicate id after parsing makes Add throw.
                var idx = int.Parse(keyValue.Key);
                m_tutorialData.Add(idx, TutorialData.LoadFromPlist((PList)keyValue.Value));
            }
        }

        #endregion
    }
    [Serializable]
    public class TutorialData
    {
        public int player_level;
        public int start;
        public int end;
        public int ui_index;
        public int slot_story;
        public int skill_charge;
        public int next_tutorial;
        public int skip_able;
        /// <summary>
        /// Steps are kept in plist array order; the order field is read but the list is not sorted
        /// by it.
        /// </summary>
        public List<TutorialContents> contents;

        /// <summary>
        /// Filled from the plist key "item", not "material".
        /// </summary>
        public List<int> material;

        public static TutorialData LoadFromPlist(PList plist)
        {
            var data = new TutorialData();

            data.player_level = (int)plist["player_level"];
            data.start = (int)plist["start"];
            data.end = (int)plist["end"];
            data.skill_charge = (int)plist["skill_charge"];
            data.next_tutorial = (int)plist["next_tutorial"];
            data.ui_index = (int)plist["ui_index"];
            data.slot_story = (int)plist["slot_story"];
            data.skip_able = (int)plist["skip_able"];

            data.contents = new List<TutorialContents>();
            // Must be an array of dictionaries; any element of another type throws on the foreach
            // cast to PList.
            var contentsList = (List<object>)plist["tutorial_contents"];
            foreach (PList contPlist in contentsList)
            {
                var contData = TutorialContents.LoadFromPlist(contPlist);
                data.contents.Add(contData);
            }

            data.material = new List<int>();
            var materialList = (List<object>)plist["item"];
            // Each element is unboxed to int, so a float or string element throws
            // InvalidCastException.
            foreach (int mat in materialList)
            {
                data.material.Add(mat);
            }

            return data;
        }
    }
    [Serializable]
    public class TutorialContents
    {
        public int order;
        public int type;
        public float interval;
        public int direction;
        public int message_location;
        public int wait_type;
        public List<string> select_UI;
        public List<string> seen_UI;
        public int portrait_character;
        public int portrait_face;
        public string portrait_name;
        public string center_message;
        public string select_message;
        public float delay_time;
        public int end_flag;
        public static TutorialContents LoadFromPlist(PList plist)
        {
            var data = new TutorialContents();

            data.order = (int)plist["order"];
            data.type = (int)plist["type"];
            data.direction = (int)plist["direction"];
            // wait_type is read from the plist key "end_point"; no "wait_type" key is used.
            data.wait_type = (int)plist["end_point"];
            data.message_location = (int)plist["message_location"];
            // Both timing values must be boxed floats in the plist; a boxed int or double fails
            // the unboxing cast.
            data.delay_time = (float)plist["delay_time"];
            data.interval = (float)plist["interval"];
            // Both lists are created up front, so an empty array in the plist leaves them empty
            // rather than null.
            data.select_UI = new List<string>();
            data.seen_UI = new List<string>();

            data.portrait_character = (int)plist["portrait_character"];
            data.portrait_face = (int)plist["portrait_face"];

            data.portrait_name = (string)plist["portrait_name"];
            data.center_message = (string)plist["center_message"];
            data.select_message = (string)plist["select_message"];

            data.end_flag = (int)plist["end_flag"];


            var seenList = (List<object>)plist["seen_UI"];
            // Elements must be strings and keep their array order; the same holds for select_UI
            // below.
            foreach (string seen in seenList)
            {
                data.seen_UI.Add(seen);
            }

            var selectList = (List<object>)plist["select_UI"];
            foreach (string select in selectList)
            {
                data.select_UI.Add(select);
            }
            return data;
        }
    }
}
