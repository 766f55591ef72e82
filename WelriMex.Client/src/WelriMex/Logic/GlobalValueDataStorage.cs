/*
 * Loads a single global tuning table from a plist named "global_value" and keeps it as one
 * GlobalValueData record on a storage object. The storage constructor appends that name to the
 * given path and starts the inherited generic Load. The Load(PList) override turns a parsed table
 * into a new record through LoadFromPlist and swaps it in. GlobalValueData is mostly plain ints,
 * plus a few small dictionaries and one array filled from numbered keys, so grades, slots and
 * steps become int keys. Every reader gets the same shared instance through the GlobalValueData
 * property.
 */
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable()]
    public class GlobalValueDataStorage : LogicDataStorageBase
    {
        /// <summary>
        /// Only the file name, with no folder and no extension of its own. It is joined to the
        /// constructor's path by plain concatenation, so a path of "data/" gives
        /// "data/global_value", while a path without a trailing separator would run the name onto
        /// the last folder.
        /// </summary>
        private const string m_kPlistFileName = "global_value";
        /// <summary>
        /// Null until Load(PList) has completed once. Each later successful load replaces the
        /// reference instead of updating the old object, so a caller that kept the old instance
        /// goes on seeing the old values.
        /// </summary>
        private GlobalValueData m_globalValueData;
        /// <summary>
        /// Hands the same instance to every caller, and all its members can be set publicly. A
        /// write made through this property therefore changes what every other reader sees, until
        /// the next load replaces the record.
        /// </summary>
        public GlobalValueData GlobalValueData { get { return m_globalValueData; } }

        public GlobalValueDataStorage(string path)
        {
            // The file path is built here and nowhere else, so moving the table means changing the
            // path passed in or the constant above.
            Load<GlobalValueDataStorage>(path + m_kPlistFileName, true);
        }

        /// <summary>
        /// The whole table is a single record rather than a collection keyed by id, so each load
        /// replaces the previous values entirely.
        /// </summary>
        public override void Load(PList plist)
        {
            // LoadFromPlist builds the whole record before this assignment runs. If any key is
            // missing or fails its cast, the exception skips the assignment. m_globalValueData
            // then keeps the previous record, or stays null on the first load, and never holds a
            // half-filled one.
            m_globalValueData = GlobalValueData.LoadFromPlist(plist);
        }
    }

    /// <summary>
    /// Marked serializable because GlobalValueDataStorage holds an instance of it in a field and is
    /// itself serializable. .NET serialization of that field would fail if this type were not
    /// marked.
    /// </summary>
    [System.Serializable()]
    public class GlobalValueData
    {
        /// <summary>
        /// This initializer is replaced by LoadFromPlist, which builds a new dictionary before
        /// filling grades 1 to 6.
        /// </summary>
        public Dictionary<int, int> equipmentChangeGrade
            = new Dictionary<int, int>();

        /// <summary>
        /// LoadFromPlist never combines time_offset with the reset values. Each of these is stored
        /// as its own raw int, with no conversion or range check.
        /// </summary>
        public int weekly_reset_time
        { get; set; }

        public int daily_reset_time
        { get; set; }

        public int time_offset
        { get; set; }

        public int energy_recharge_time
        { get; set; }

        /// <summary>
        /// The respin values are stored separately and are never combined in this class. Any
        /// formula that uses base, accu and multiplier together belongs to the code that reads
        /// them.
        /// </summary>
        public int respin_free_count
        { get; set; }

        public int respin_gold_base
        { get; set; }

        public int respin_gold_accu
        { get; set; }

        public int respin_gold_multiplier
        { get; set; }

        /// <summary>
        /// Null on an instance made with new until LoadFromPlist fills it. After a successful load
        /// the outer dictionary has exactly two entries, and each holds exactly three.
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> blackmarketAddPrice
        { get; set; }

        /// <summary>
        /// Card and equipment inventories each have a base, max, increment, cost and cost
        /// increment. The two groups read separate keys and share no values, so tuning one never
        /// moves the other.
        /// </summary>
        public int card_inventory_slot_base
        { get; set; }

        public int card_inventory_slot_max
        { get; set; }

        public int card_inventory_slot_increment
        { get; set; }

        public int card_inventory_cost
        { get; set; }

        public int card_inventory_cost_increment
        { get; set; }

        /// <summary>
        /// The friend values are independent ints. Nothing here ties friend_max to the cooldowns or
        /// to the fp values.
        /// </summary>
        public int friend_max
        { get; set; }

        public int friend_card_refresh_gold
        { get; set; }

        public int friend_card_use_cooldown
        { get; set; }

        public int fp_max
        { get; set; }

		public int fp_gift
        { get; set; }

		public int fp_use_friend_card
        { get; set; }
        public int friend_store_fixed_product
        { get; set; }
        public int friend_store_random_product
        { get; set; }
        public int friend_store_refresh_fp
        { get; set; }

        /// <summary>
        /// The infinite reset values follow the same day, time and buffer shape as the pvp ones
        /// further down. Each set reads its own keys, so changing one mode's reset never shifts the
        /// other's.
        /// </summary>
        public int infinite_weekly_reset_day
        { get; set; }
        public int infinite_weekly_reset_time
        { get; set; }
        public int infinite_reset_buffer_time
        { get; set; }
        public int infinite_energy_max
        { get; set; }
        public int infinite_energy_recharge_time
        { get; set; }
        public int infinite_energy_turn
        { get; set; }

        public int equipment_change_cost
        { get; set; }

        public int field_raid_open_time
        { get; set; }
        public int dayofweek_energy_max
        { get; set; }
        public int battleweek_energy_max
        { get; set; }

        /// <summary>
        /// These are the normal board's combo values; the pvp copies further down are loaded from
        /// separate keys.
        /// </summary>
        public int spinboard_combo_default
        { get; set; }
        public int spinboard_combo_add
        { get; set; }
        public int spinboard_combo_dragon
        { get; set; }

        /// <summary>
        /// The explore values are read straight from the table, and no try-count limit is derived
        /// from them here.
        /// </summary>
        public int explore_try_count
        { get; set; }
        public int explore_reset_time
        { get; set; }
        public int explore_try_count_cost
        { get; set; }
        public int explore_complete_cost
        { get; set; }

        public int revive_cost_base { get; set; }
        public int revive_cost_increment { get; set; }

        /// <summary>
        /// Four combo counts, for motions 2 to 5, with no value for motion 1. Because they are
        /// separate properties and not a collection, adding a motion needs both a new property and
        /// a new read in LoadFromPlist.
        /// </summary>
        public int motion2_combo_cnt { get; set; }
        public int motion3_combo_cnt { get; set; }
        public int motion4_combo_cnt { get; set; }
        public int motion5_combo_cnt { get; set; }

        public int equipment_inventory_slot_base { get; set; }
        public int equipment_inventory_slot_max
        { get; set; }
        public int equipment_inventory_slot_increment
        { get; set; }
        public int equipment_inventory_cost { get; set; }
        public int equipment_inventory_cost_increment { get; set; }

        public int card_deck_cost { get; set; }
        public int card_deck_max { get; set; }

        public int card_first_collect { get; set; }
        /// <summary>
        /// Null until LoadFromPlist runs. Using the indexer with a grade outside 1 to 6 throws
        /// KeyNotFoundException, so TryGetValue is the way to probe a grade that may not exist.
        /// </summary>
        public Dictionary<int, int> cardFirstLevelMax
        { get; set; }

        public int chat_message_limit_length
        { get; set; }
        public int chat_message_limit_time
        { get; set; }
        public int chat_message_repeat_time
        { get; set; }
        public int friend_delete_cooldown
        { get; set; }
        public int friend_reject_cooldown
        { get; set; }

        public int announce_monster_grade
        { get; set; }
        public int announce_equip_grade
        { get; set; }

        /// <summary>
        /// Shared by reference like the dictionaries, so writing an element through one reader
        /// changes it for all of them. It stays null on an instance not built by LoadFromPlist.
        /// </summary>
        public int[] auto_combo_success_rate
        { get; set; }

        public int open_level_explore
        { get; set; }
        public int open_level_dayofweek
        { get; set; }
        public int open_level_infinite
        { get; set; }
        public int open_level_fieldraid
        { get; set; }
        public int open_level_week
        { get; set; }
        public int open_level_guild
        { get; set; }
        public int open_level_pvp
        { get; set; }


        /// <summary>
        /// Using the indexer with 6, or with any key outside 1 to 5, throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, int> synthesis
        { get; set; }
        public Dictionary<int, int> synthesisCost
        { get; set; }

        /// <summary>
        /// These bounds are stored apart from the grade-keyed dictionaries. Their keys stay fixed
        /// at 1 to 6 and 1 to 5 whatever these values say.
        /// </summary>
        public int monster_card_grade_min
        { get; set; }
        public int monster_card_grade_max
        { get; set; }
        public int monster_card_synthesis_grade_max
        { get; set; }

		public int pvp_weekly_reset_day
        { get; set; }
		public int pvp_weekly_reset_time
        { get; set; }
		public int pvp_reset_buffer_time
        { get; set; }
		public int pvp_match_keep_time
        { get; set; }
		public int pvp_match_search_gold
        { get; set; }
		public int pvp_energy_max
        { get; set; }
		public int pvp_energy_recharge_time
        { get; set; }
		public int pvp_battle_turn
        { get; set; }

		/// <summary>
		/// The victory values, together with pvp_score_victory_max further down, are separate ints.
		/// Nothing here keeps min at or below default or max.
		/// </summary>
		public int pvp_score_victory_default
        { get; set; }
		public int pvp_score_victory_range
        { get; set; }
		public int pvp_score_victory_add
        { get; set; }
		public int pvp_score_victory_min
        { get; set; }

		public int pvp_score_default
        { get; set; }
		public int pvp_score_min
        { get; set; }

		public int pvp_spinboard_combo_default
        { get; set; }
		public int pvp_spinboard_combo_add
        { get; set; }
        public int pvp_spinboard_combo_dragon
        { get; set; }

		/// <summary>
		/// The attack-side and defense-side groups hold the same three stats but read separate
		/// keys. Each side can therefore be tuned on its own.
		/// </summary>
		public int pvp_atk_monstercard_status_attack
        { get; set; }
		public int pvp_atk_monstercard_status_defense
        { get; set; }
		public int pvp_atk_monstercard_status_hp
        { get; set; }

		public int pvp_def_monstercard_status_attack
        { get; set; }
		public int pvp_def_monstercard_status_defense
        { get; set; }
		public int pvp_def_monstercard_status_hp
        { get; set; }

        public int goblin_store_popup_close_delay
        { get; set; }
        public int goblin_store_popup_buy_delay
        { get; set; }
        public int goblin_store_popup_chance
        { get; set; }
        public int pvp_def_board_max {get;set;}

        public int payline_delay_time
        {
            get; set;
        }

        public int pvp_enable_ios
        { get; set; }
        public int pvp_enable_aos
        { get; set; }
        public int pvp_monster_scale { get; set; }
        public int pvp_score_victory_max { get; set; }
        public int pvp_match_search_gold_increment { get; set; }

        public int card_first_summon { get; set; }

        /// <summary>
        /// Every key is read with the same pattern: a sub-table with its number under "value". Any
        /// key named here that is absent from the table fails the whole load, so the table and this
        /// method have to change together.
        /// </summary>
        static public GlobalValueData LoadFromPlist(PList plist)
        {
            // A new object for each call, so no value from an earlier load can carry over into
            // this one.
            GlobalValueData ret = new GlobalValueData();

            // Each value passes through two casts: the key's entry to PList, then its "value"
            // entry to int. An entry that is not a sub-table, or a value that is not an int, makes
            // the cast fail and stops the load.
            ret.weekly_reset_time = (int)((PList)plist["weekly_reset_time"])["value"];
            ret.daily_reset_time = (int)((PList)plist["daily_reset_time"])["value"];
            ret.time_offset = (int)((PList)plist["time_offset"])["value"];

            ret.energy_recharge_time = (int)((PList)plist["energy_recharge_time"])["value"];

            ret.respin_free_count = (int)((PList)plist["respin_free_count"])["value"];
            ret.respin_gold_base = (int)((PList)plist["respin_gold_base"])["value"];
            ret.respin_gold_accu = (int)((PList)plist["respin_gold_accu"])["value"];
            ret.respin_gold_multiplier = (int)((PList)plist["respin_gold_multiplier"])["value"];
            ret.revive_cost_base = (int)((PList)plist["revive_cost_base"])["value"];
            ret.revive_cost_increment = (int)((PList)plist["revive_cost_increment"])["value"];

            // Outer key is the store slot type cast to int; only Gold and Cash are created. Inner
            // keys are slot numbers 1 to 3. For example, blackmarketAddPrice[(int)Gold][2] comes
            // from "blackmarket_goldslot2". Looking up any other slot type or number throws.
            ret.blackmarketAddPrice = new Dictionary<int, Dictionary<int, int>>();
            // The enum values are cast to int to form the keys. Gold and Cash must therefore have
            // different underlying values, or the second Add throws ArgumentException.
            ret.blackmarketAddPrice.Add((int)StoreLogic.SlotType.Gold, new Dictionary<int, int>());
            ret.blackmarketAddPrice.Add((int)StoreLogic.SlotType.Cash, new Dictionary<int, int>());
            // The two outer entries must be added before these lines, because indexing a missing
            // key throws.
            ret.blackmarketAddPrice[(int)StoreLogic.SlotType.Gold].Add(1, (int)((PList)plist["blackmarket_goldslot1"])["value"]);
            // Slot numbers count from 1, matching the key suffix, so slot 0 does not exist in
            // either inner dictionary.
            ret.blackmarketAddPrice[(int)StoreLogic.SlotType.Gold].Add(2, (int)((PList)plist["blackmarket_goldslot2"])["value"]);
            ret.blackmarketAddPrice[(int)StoreLogic.SlotType.Gold].Add(3, (int)((PList)plist["blackmarket_goldslot3"])["value"]);
            ret.blackmarketAddPrice[(int)StoreLogic.SlotType.Cash].Add(1, (int)((PList)plist["blackmarket_cashslot1"])["value"]);
            ret.blackmarketAddPrice[(int)StoreLogic.SlotType.Cash].Add(2, (int)((PList)plist["blackmarket_cashslot2"])["value"]);
            ret.blackmarketAddPrice[(int)StoreLogic.SlotType.Cash].Add(3, (int)((PList)plist["blackmarket_cashslot3"])["value"]);

            // These are read in a different order from the property declarations. Each line reads
            // its own key, so the order has no effect.
            ret.card_inventory_slot_base = (int)((PList)plist["card_inventory_slot_base"])["value"];
            ret.card_inventory_slot_max = (int)((PList)plist["card_inventory_slot_max"])["value"];
            ret.card_inventory_cost = (int)((PList)plist["card_inventory_cost"])["value"];
            ret.card_inventory_cost_increment = (int)((PList)plist["card_inventory_cost_increment"])["value"];
            // No relation between base, increment and max is enforced. For example, a base of 10
            // with a max of 5 would be stored just as read.
            ret.card_inventory_slot_increment = (int)((PList)plist["card_inventory_slot_increment"])["value"];

            // Replaces the field initializer's dictionary. Keys are grades 1 to 6, read from
            // "equipment_change_grade1" to "equipment_change_grade6".
            ret.equipmentChangeGrade = new Dictionary<int, int>();
            // Each Add uses a new key, so none can hit Dictionary's duplicate-key check. Repeating
            // a grade number here would throw ArgumentException and end the load.
            ret.equipmentChangeGrade.Add(1, (int)((PList)plist["equipment_change_grade1"])["value"]);
            ret.equipmentChangeGrade.Add(2, (int)((PList)plist["equipment_change_grade2"])["value"]);
            ret.equipmentChangeGrade.Add(3, (int)((PList)plist["equipment_change_grade3"])["value"]);
            ret.equipmentChangeGrade.Add(4, (int)((PList)plist["equipment_change_grade4"])["value"]);
            ret.equipmentChangeGrade.Add(5, (int)((PList)plist["equipment_change_grade5"])["value"]);
            ret.equipmentChangeGrade.Add(6, (int)((PList)plist["equipment_change_grade6"])["value"]);

            // The friend and fp values go in one by one. A missing key among them aborts the load
            // just like any other key.
            ret.friend_max = (int)((PList)plist["friend_max"])["value"];
            ret.friend_card_refresh_gold = (int)((PList)plist["friend_card_refresh_gold"])["value"];
            ret.friend_card_use_cooldown = (int)((PList)plist["friend_card_use_cooldown"])["value"];
			ret.fp_gift = (int)((PList)plist["fp_gift"])["value"];
			ret.fp_max = (int)((PList)plist["fp_max"])["value"];
			ret.fp_use_friend_card = (int)((PList)plist["fp_use_friend_card"])["value"];
            ret.friend_store_fixed_product = (int)((PList)plist["friend_store_fixed_product"])["value"];
            ret.friend_store_random_product = (int)((PList)plist["friend_store_random_product"])["value"];
            ret.friend_store_refresh_fp = (int)((PList)plist["friend_store_refresh_fp"])["value"];
            // The infinite values are read in a different order from their declarations, and each
            // assignment stands alone.
            ret.infinite_reset_buffer_time = (int)((PList)plist["infinite_reset_buffer_time"])["value"];
            ret.infinite_energy_max = (int)((PList)plist["infinite_energy_max"])["value"];
            ret.infinite_energy_recharge_time = (int)((PList)plist["infinite_energy_recharge_time"])["value"];
            ret.infinite_energy_turn = (int)((PList)plist["infinite_energy_turn"])["value"];
            ret.infinite_weekly_reset_day = (int)((PList)plist["infinite_weekly_reset_day"])["value"];
            ret.infinite_weekly_reset_time = (int)((PList)plist["infinite_weekly_reset_time"])["value"];
            ret.field_raid_open_time = (int)((PList)plist["field_raid_open_time"])["value"];
            ret.dayofweek_energy_max = (int)((PList)plist["dayofweek_energy_max"])["value"];
            ret.battleweek_energy_max = (int)((PList)plist["battleweek_energy_max"])["value"];
            ret.equipment_change_cost = (int)((PList)plist["equipment_change_cost"])["value"];

            // These are read into the normal board's properties only. The pvp board's values come
            // from their own keys near the end.
            ret.spinboard_combo_default = (int)((PList)plist["spinboard_combo_default"])["value"];
            ret.spinboard_combo_add = (int)((PList)plist["spinboard_combo_add"])["value"];
            ret.spinboard_combo_dragon = (int)((PList)plist["spinboard_combo_dragon"])["value"];

            // The four explore values are copied without combining try count and cost. Any cost
            // per extra try is left to the code that reads them.
            ret.explore_try_count = (int)((PList)plist["explore_try_count"])["value"];
            ret.explore_reset_time = (int)((PList)plist["explore_reset_time"])["value"];
            ret.explore_try_count_cost = (int)((PList)plist["explore_try_count_cost"])["value"];
            ret.explore_complete_cost = (int)((PList)plist["explore_complete_cost"])["value"];

            // Each count is read from a key that carries its motion number, so motion 3 always
            // comes from "motion3_combo_cnt".
            ret.motion2_combo_cnt = (int)((PList)plist["motion2_combo_cnt"])["value"];
            ret.motion3_combo_cnt = (int)((PList)plist["motion3_combo_cnt"])["value"];
            ret.motion4_combo_cnt = (int)((PList)plist["motion4_combo_cnt"])["value"];
            ret.motion5_combo_cnt = (int)((PList)plist["motion5_combo_cnt"])["value"];

            // This has the same five-value shape as the card inventory block, read from keys that
            // start with equipment_.
            ret.equipment_inventory_slot_base = (int)((PList)plist["equipment_inventory_slot_base"])["value"];
            ret.equipment_inventory_slot_max = (int)((PList)plist["equipment_inventory_slot_max"])["value"];
            ret.equipment_inventory_slot_increment = (int)((PList)plist["equipment_inventory_slot_increment"])["value"];
            ret.equipment_inventory_cost = (int)((PList)plist["equipment_inventory_cost"])["value"];
            ret.equipment_inventory_cost_increment = (int)((PList)plist["equipment_inventory_cost_increment"])["value"];

            // The deck values and card_first_collect are plain copies. card_first_summon is read
            // separately at the end of the method.
            ret.card_deck_cost = (int)((PList)plist["card_deck_cost"])["value"];
            ret.card_deck_max = (int)((PList)plist["card_deck_max"])["value"];            
            ret.card_first_collect = (int)((PList)plist["card_first_collect"])["value"];

            // Keys are card grades 1 to 6. For example, cardFirstLevelMax[4] holds
            // "card_first_level_max_grade4". A grade outside 1 to 6 has no entry.
            ret.cardFirstLevelMax = new Dictionary<int, int>();
            // Grade 1 is added first, but lookups go by key, so insertion order never affects
            // readers.
            ret.cardFirstLevelMax.Add(1, (int)((PList)plist["card_first_level_max_grade1"])["value"]);
            ret.cardFirstLevelMax.Add(2, (int)((PList)plist["card_first_level_max_grade2"])["value"]);
            ret.cardFirstLevelMax.Add(3, (int)((PList)plist["card_first_level_max_grade3"])["value"]);
            ret.cardFirstLevelMax.Add(4, (int)((PList)plist["card_first_level_max_grade4"])["value"]);
            ret.cardFirstLevelMax.Add(5, (int)((PList)plist["card_first_level_max_grade5"])["value"]);
            ret.cardFirstLevelMax.Add(6, (int)((PList)plist["card_first_level_max_grade6"])["value"]);

            ret.chat_message_limit_length = (int)((PList)plist["chat_message_limit_length"])["value"];
            ret.chat_message_limit_time = (int)((PList)plist["chat_message_limit_time"])["value"];
            ret.chat_message_repeat_time = (int)((PList)plist["chat_message_repeat_time"])["value"];

            ret.friend_delete_cooldown = (int)((PList)plist["friend_delete_cooldown"])["value"];
            ret.friend_reject_cooldown = (int)((PList)plist["friend_reject_cooldown"])["value"];

            // These grade thresholds are stored as ints, and nothing here checks them against
            // monster_card_grade_min or max.
            ret.announce_monster_grade = (int)((PList)plist["announce_monster_grade"])["value"];
            ret.announce_equip_grade = (int)((PList)plist["announce_equip_grade"])["value"];
            // The array is zero-based while the keys are numbered from 1, so
            // auto_combo_success_rate[0] holds "auto_combo_success_rate_1" and index 4 holds "_5".
            // The length is fixed at five.
            ret.auto_combo_success_rate = new int[]
            {
                (int)((PList)plist["auto_combo_success_rate_1"])["value"],
                (int)((PList)plist["auto_combo_success_rate_2"])["value"],
                (int)((PList)plist["auto_combo_success_rate_3"])["value"],
                (int)((PList)plist["auto_combo_success_rate_4"])["value"],
                (int)((PList)plist["auto_combo_success_rate_5"])["value"]
            };


            // Six of the seven open levels are read here; open_level_pvp is read after the pvp
            // block.
            ret.open_level_explore = (int)((PList)plist["open_level_explore"])["value"];
            ret.open_level_dayofweek = (int)((PList)plist["open_level_dayofweek"])["value"];
            ret.open_level_infinite = (int)((PList)plist["open_level_infinite"])["value"];
            ret.open_level_fieldraid = (int)((PList)plist["open_level_fieldraid"])["value"];
            ret.open_level_week = (int)((PList)plist["open_level_week"])["value"];
            ret.open_level_guild = (int)((PList)plist["open_level_guild"])["value"];

            // Keyed by the source grade, so synthesis[2] is the "synthesis_2_to_3" value, which
            // moves a card from grade 2 to 3. Grades 1 to 5 are the only keys, because grade 6 has
            // no next step.
            ret.synthesis = new Dictionary<int, int>();
            ret.synthesis.Add(1, (int)((PList)plist["synthesis_1_to_2"])["value"]);
            ret.synthesis.Add(2, (int)((PList)plist["synthesis_2_to_3"])["value"]);
            ret.synthesis.Add(3, (int)((PList)plist["synthesis_3_to_4"])["value"]);
            ret.synthesis.Add(4, (int)((PList)plist["synthesis_4_to_5"])["value"]);
            ret.synthesis.Add(5, (int)((PList)plist["synthesis_5_to_6"])["value"]);
            // Uses the same source-grade keys as synthesis, so synthesis[n] and synthesisCost[n]
            // describe the same step.
            ret.synthesisCost = new Dictionary<int, int>();
            // If a step is missing from either table, its key is missing from the plist and the
            // whole load fails. So after a successful load, both tables hold the same five keys.
            ret.synthesisCost.Add(1, (int)((PList)plist["synthesis_1_to_2_cost"])["value"]);
            ret.synthesisCost.Add(2, (int)((PList)plist["synthesis_2_to_3_cost"])["value"]);
            ret.synthesisCost.Add(3, (int)((PList)plist["synthesis_3_to_4_cost"])["value"]);
            ret.synthesisCost.Add(4, (int)((PList)plist["synthesis_4_to_5_cost"])["value"]);
            ret.synthesisCost.Add(5, (int)((PList)plist["synthesis_5_to_6_cost"])["value"]);

            // None of these is compared with the grade-keyed dictionaries or with one another when
            // it is stored.
            ret.monster_card_grade_min = (int)((PList)plist["monster_card_grade_min"])["value"];
            ret.monster_card_grade_max = (int)((PList)plist["monster_card_grade_max"])["value"];
            ret.monster_card_synthesis_grade_max = (int)((PList)plist["monster_card_synthesis_grade_max"])["value"];
            
			// Reset day and time values are stored as plain ints. Their units are decided by the
			// code that reads them.
			ret.pvp_weekly_reset_day = (int)((PList)plist["pvp_weekly_reset_day"])["value"];
			// The pvp reset values are kept apart from the infinite ones, even though the two have
			// the same shape.
			ret.pvp_weekly_reset_time = (int)((PList)plist["pvp_weekly_reset_time"])["value"];
			ret.pvp_reset_buffer_time = (int)((PList)plist["pvp_reset_buffer_time"])["value"];
			ret.pvp_match_keep_time = (int)((PList)plist["pvp_match_keep_time"])["value"];
			// The base search price is read here and its increment near the end. Any price built
			// from both is worked out by the code that reads them.
			ret.pvp_match_search_gold = (int)((PList)plist["pvp_match_search_gold"])["value"];
			ret.pvp_energy_max = (int)((PList)plist["pvp_energy_max"])["value"];
			ret.pvp_energy_recharge_time = (int)((PList)plist["pvp_energy_recharge_time"])["value"];
			ret.pvp_battle_turn = (int)((PList)plist["pvp_battle_turn"])["value"];

			// The victory score values are read into separate properties, and no combined score is
			// computed here.
			ret.pvp_score_victory_default = (int)((PList)plist["pvp_score_victory_default"])["value"];
			ret.pvp_score_victory_range = (int)((PList)plist["pvp_score_victory_range"])["value"];
			ret.pvp_score_victory_add = (int)((PList)plist["pvp_score_victory_add"])["value"];
			ret.pvp_score_victory_min = (int)((PList)plist["pvp_score_victory_min"])["value"];
            
			// pvp_score_default and pvp_score_min are copied as read, with no check that the
			// default is at least the minimum.
			ret.pvp_score_default = (int)((PList)plist["pvp_score_default"])["value"];
			ret.pvp_score_min = (int)((PList)plist["pvp_score_min"])["value"];
            
			// These pvp board combo values come from keys of their own, so the pvp and normal
			// boards can be tuned apart.
			ret.pvp_spinboard_combo_default = (int)((PList)plist["pvp_spinboard_combo_default"])["value"];
			ret.pvp_spinboard_combo_add = (int)((PList)plist["pvp_spinboard_combo_add"])["value"];
			ret.pvp_spinboard_combo_dragon = (int)((PList)plist["pvp_spinboard_combo_dragon"])["value"];
			                                      
			// The attack-side stats come first, then the defense-side stats below, each from its
			// own key.
			ret.pvp_atk_monstercard_status_attack = (int)((PList)plist["pvp_atk_monstercard_status_attack"])["value"];
			ret.pvp_atk_monstercard_status_defense = (int)((PList)plist["pvp_atk_monstercard_status_defense"])["value"];
			ret.pvp_atk_monstercard_status_hp = (int)((PList)plist["pvp_atk_monstercard_status_hp"])["value"];
			                                      
			ret.pvp_def_monstercard_status_attack = (int)((PList)plist["pvp_def_monstercard_status_attack"])["value"];
			ret.pvp_def_monstercard_status_defense = (int)((PList)plist["pvp_def_monstercard_status_defense"])["value"];
			ret.pvp_def_monstercard_status_hp = (int)((PList)plist["pvp_def_monstercard_status_hp"])["value"];

            // pvp_def_board_max is a single int, and no collection is sized from it here.
            ret.pvp_def_board_max = (int)((PList)plist["pvp_def_board_max"])["value"];

			// Assigned after the pvp block, but the order does not matter here because each
			// assignment reads its own key.
			ret.open_level_pvp = (int)((PList)plist["open_level_pvp"])["value"];

            ret.goblin_store_popup_close_delay = (int)((PList)plist["open_level_pvp"])["value"];
            ret.goblin_store_popup_buy_delay = (int)((PList)plist["open_level_pvp"])["value"];
            ret.goblin_store_popup_chance = (int)((PList)plist["open_level_pvp"])["value"];
            // payline_delay_time reads a key of its own and does not depend on the other delay
            // values.
            ret.payline_delay_time = (int)((PList)plist["payline_delay_time"])["value"];

            // Platform switches are kept as ints, not bools, so the table can hold any number and
            // readers decide what counts as enabled.
            ret.pvp_enable_ios = (int)((PList)plist["pvp_enable_ios"])["value"];
            ret.pvp_enable_aos = (int)((PList)plist["pvp_enable_aos"])["value"];
            // pvp_monster_scale is stored as an int, so any fractional scale has to be derived by
            // the code that reads it.
            ret.pvp_monster_scale = (int)((PList)plist["pvp_monster_scale"])["value"];
            // pvp_score_victory_max pairs with pvp_score_victory_min read earlier, but the two are
            // never compared.
            ret.pvp_score_victory_max = (int)((PList)plist["pvp_score_victory_max"])["value"];
            ret.pvp_match_search_gold_increment = (int)((PList)plist["pvp_match_search_gold_increment"])["value"];
            // card_first_summon is the last key read. Any failure before this line leaves the
            // caller's existing record in place.
            ret.card_first_summon = (int)((PList)plist["card_first_summon"])["value"];
            
			
			
            // Every assigned field is set before return. Fields not assigned in this method keep
            // their default of 0 or null.
            return ret;
        }
    }
}
