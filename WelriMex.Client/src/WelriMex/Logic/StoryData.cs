/*
 * Builds one story sequence from a plist. StoryData keeps a skip flag and a list of
 * StoryDetailData steps, one for each entry of its "battle_storytelling_detail" dictionary. Each
 * step is a flat record filled by exact-type casts.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [Serializable]
    public class StoryData
    {
        public List<StoryDetailData> detailStoryDataList;
        /// <summary>
        /// Kept as the raw integer from the plist, not turned into a bool.
        /// </summary>
        public int skip_able;

        public static StoryData LoadFromPlist(PList plist)
        {
            var data = new StoryData();

            data.detailStoryDataList = new List<StoryDetailData>();
            data.skip_able = (int)plist["skip_able"];
            // This entry is a dictionary rather than an array: its keys are discarded and steps
            // are appended in the order the PList enumerates them.
            foreach (KeyValuePair<string, object> item in (PList)plist["battle_storytelling_detail"])
            {
                data.detailStoryDataList.Add(StoryDetailData.LoadFromPlist((PList)item.Value));
            }

            return data;
        }
    }

    [Serializable]
    public class StoryDetailData
    {
        public int type;
        public int object_type;
        public int object_id;
        public string dialog;
        public string character_face;
        public int action_type;
        /// <summary>
        /// The plist value must be a boxed float; unboxing a boxed double or int with this cast
        /// throws InvalidCastException.
        /// </summary>
        public float timing;
        public int action_option;
        public int action_direction;
        public int tutorial;

        public static StoryDetailData LoadFromPlist(PList plist)
        {
            return new StoryDetailData
            {
                type = (int)plist["type"],
                object_type = (int)plist["object_type"],
                object_id = (int)plist["object_id"],
                dialog = (string)plist["dialog"],
                character_face = (string)plist["character_face"],
                action_type = (int)plist["action_type"],
                timing = (float)plist["timing"],
                action_option = (int)plist["action_option"],
                action_direction = (int)plist["action_direction"],
                tutorial = (int)plist["tutorial"],
            };
        }
    }
}
