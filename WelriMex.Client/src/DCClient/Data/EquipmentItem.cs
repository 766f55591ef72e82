/*
 * Client view of one owned equipment piece, built from a server EquipmentInfo. The constructor
 * copies id, level, abilities and the equipped flag, then looks up the static EquipmentData by
 * data id. Level, grade and craft or enhance ids from that data drive the displayed level, the
 * max-level check and the upgrade and enhance material lookups. The static Sort methods are
 * Comparison delegates for lists of items. Each one falls back to SortByGrade on a tie, and
 * SortByGrade ends on sequence, so two items with different sequences never compare equal.
 */
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Text;

namespace DCClient.Data
{
    public class EquipmentItem
    {
        public const int kMaxRandomStatCount = 4;

        /// <summary>
        /// Values match an ability id divided by 100. For example, ability id 1105 gives 11, which
        /// is kAttackRate. Values of 10 and above are the rate-type stats that SortBySpecialStat
        /// counts.
        /// </summary>
        public enum AbilityType
        {
            kInvalid = 0,

            kAttackPower = 1,
            kDefencePower = 2,
            kHealth = 3,

            kAttackRate = 11,
            kDefenceRate = 12,
            kHealthRate = 13,
            kHealthStealRate = 14,
            kDodgeRate = 15,
            kHealthRegain = 16
        }

        protected int sequence;

        private uint                                dataId;
        private ulong                               equipmentId;

        readonly EquipmentData                      equipmentData;

        private int                                 level;

        private List<EquipmentAbilityInfo>          abilityInfos;

        private bool                                equipped;

        public EquipmentItem(int sequence, EquipmentInfo equipmentInfo)
        {
            this.equipmentId    = equipmentInfo.equipId;
            this.sequence       = sequence;
            this.level          = (int)equipmentInfo.level;
            this.dataId         = equipmentInfo.dataId;

            this.abilityInfos   = equipmentInfo.ability;

            this.equipped       = equipmentInfo.equiped;

            // The data id is cast to int to index the equipment table. This lookup runs on every
            // construction, so the table must already be loaded and must contain that id.
            this.equipmentData  = TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[(int)dataId];
        }

        public int Sequence
        {
            get { return sequence; }
        }

        public uint DataId
        {
            get { return dataId; }
        }

        public ulong EquipmentId
        {
            get { return equipmentId; }
        }

        public EquipmentData EquipmentData
        {
            get { return equipmentData; }
        }

        public int Level
        {
            get { return level; }
        }

        /// <summary>
        /// Grade adds ten levels per step above 1. For example, grade 3 at level 4 shows as (3 - 1)
        /// * 10 + 4 = 24.
        /// </summary>
        public int ShowingLevel
        {
            get { return (equipmentData.grade - 1) * 10 + level; }
        }

        public List<EquipmentAbilityInfo> AbilityInfos
        {
            get { return abilityInfos; }
        }

        public bool Equipped
        {
            get { return equipped; }
            set { equipped = value; }
        }

        /// <summary>
        /// Compares the per-grade level against the data's enhance_level_max, not against
        /// ShowingLevel.
        /// </summary>
        public bool IsMaxLevel()
        {
            return level >= equipmentData.enhance_level_max;
        }

        public void Levelup()
        {
            level++;
        }

        public void IncreaseExp(int exp)
        {
            exp += exp;

            checkLevelup();
        }

        private void checkLevelup()
        {
            
        }

        public string GetDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("[EquipmentItem]");
            builder.AppendLine(string.Format("DataId : {0}", dataId));
            builder.AppendLine(string.Format("Level : {0}", Level));

            return builder.ToString();
        }

        public void GetUpgradeMaterials(out List<System.Tuple<int, int>> materials, out int cost)
        {
            // Upgrade cost comes from the craft table entry that craft_ID names. It does not
            // depend on the item's level.
            CraftData       craftData     =  TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict[equipmentData.craft_ID];

            cost        = craftData.cost;
            materials   = craftData.materialList;
        }

        public void GetEnhanceMaterials(out List<System.Tuple<int, int>> materials, out int cost)
        {
            EquipEnhanceData equipEnhanceData = TMonoSingleton<LogicDataManager>.Instance.EquipEnhanceDataStorage.EquipEnhanceDataDict[equipmentData.enhance_ID];
            // The enhance level list is indexed by the current level itself. For example, an item
            // at level 2 reads entry 2, so the list needs an entry for every level below max.
            EquipEnhanceLevelData equipLevelData = equipEnhanceData.levelList[level];

            cost        = equipLevelData.gold_cost;
            materials   = equipLevelData.materialList;
        }

        /// <summary>
        /// Orders by higher grade first, then higher level, then lower dataId, then lower sequence.
        /// For example, grade 2 beats grade 1 whatever the levels are.
        /// </summary>
        public static int SortByGrade(EquipmentItem equipment1, EquipmentItem equipment2)
        {
            return equipment1.EquipmentData.grade == equipment2.EquipmentData.grade
                ? (equipment1.level == equipment2.level
                    ? (equipment1.dataId == equipment2.dataId
                        ? equipment1.sequence.CompareTo(equipment2.sequence)
                        : equipment1.dataId.CompareTo(equipment2.dataId))
                    : equipment2.level.CompareTo(equipment1.level))
                : equipment2.EquipmentData.grade.CompareTo(equipment1.EquipmentData.grade);
        }

        /// <summary>
        /// Higher level first. Equal levels defer to the full grade ordering.
        /// </summary>
        public static int SortByLevel(EquipmentItem equipment1, EquipmentItem equipment2)
        {
            return equipment1.level == equipment2.level 
                ? SortByGrade(equipment1, equipment2)
                : equipment2.level.CompareTo(equipment1.level);
        }

        /// <summary>
        /// Lower sequence first, so an ascending Sort lists lower sequences first.
        /// </summary>
        public static int SortByDate(EquipmentItem equipment1, EquipmentItem equipment2)
        {
            return equipment1.sequence == equipment2.sequence 
                ? SortByGrade(equipment1, equipment2)
                : equipment1.sequence.CompareTo(equipment2.sequence);
        }

        public static int SortByAttack(EquipmentItem equipment1, EquipmentItem equipment2)
        {
            return sortEquipmentStatType(AbilityType.kAttackPower, equipment1, equipment2);
        }

        /// <summary>
        /// Higher stat value first, where the stat comes from the first ability whose id / 100
        /// matches the type. An item with no such ability counts as 0. For example, stats of 0
        /// versus 0 fall back to SortByGrade.
        /// </summary>
        private static int sortEquipmentStatType(AbilityType abilityType, EquipmentItem equipment1, EquipmentItem equipment2)
        {
            int statTypeIndex = (int)abilityType;

            uint attackPower1 = 0;
            uint attackPower2 = 0;

            // Find returns only the first matching ability, so a second ability of the same type
            // on an item is ignored.
            var equipmentAbility1 = equipment1.abilityInfos.Find(ability => ability.abilityId / 100 == statTypeIndex);
            var equipmentAbility2 = equipment2.abilityInfos.Find(ability => ability.abilityId / 100 == statTypeIndex);

            if(equipmentAbility1 != null)
            {
                attackPower1 = equipmentAbility1.stat;
            }

            if(equipmentAbility2 != null)
            {
                attackPower2 = equipmentAbility2.stat;
            }

            return attackPower1 == attackPower2
                ? SortByGrade(equipment1, equipment2)
                : attackPower2.CompareTo(attackPower1);
        }

        public static int SortByDefence(EquipmentItem equipment1, EquipmentItem equipment2)
        {
            return sortEquipmentStatType(AbilityType.kDefencePower, equipment1, equipment2);
        }

        public static int SortByHealth(EquipmentItem equipment1, EquipmentItem equipment2)
        {
            return sortEquipmentStatType(AbilityType.kHealth, equipment1, equipment2);
        }

        /// <summary>
        /// Counts abilities whose type is 10 or more and puts items with more of them first. For
        /// example, 2 rate stats sort before 1.
        /// </summary>
        public static int SortBySpecialStat(EquipmentItem equipment1, EquipmentItem equipment2)
        {
            var spcialStatCount1 = equipment1.abilityInfos.FindAll(ability => ability.abilityId / 100 >= 10);
            var spcialStatCount2 = equipment2.abilityInfos.FindAll(ability => ability.abilityId / 100 >= 10);

            return spcialStatCount1.Count == spcialStatCount2.Count
                ? SortByGrade(equipment1, equipment2)
                : spcialStatCount2.Count.CompareTo(spcialStatCount1.Count);
        }
    }
}
