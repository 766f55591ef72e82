using System.Collections.Generic;
using System.Runtime.CompilerServices;
using WelriMex.Logic;

/// <summary>
/// The battle side of the protocol's PlayerInfo: the creature and slot machine infos a Player is
/// built from. The protocol library cannot name these client types, so they are kept beside each
/// PlayerInfo instance; name and instanceId are its nickname and uid.
/// </summary>
public static class PlayerInfoBattle
{
    class BattleFields
    {
        public List<CreatureInfo> creatureInfos;
        public CreatureInfo characterInfo;
        public SlotMachineInfo slotmachineInfo;
        public SlotMachineInfo feverSlotmachineInfo;
    }

    static readonly ConditionalWeakTable<PlayerInfo, BattleFields> s_fields = new ConditionalWeakTable<PlayerInfo, BattleFields>();

    extension(PlayerInfo info)
    {
        public List<CreatureInfo> creatureInfos
        {
            get { return s_fields.GetOrCreateValue(info).creatureInfos; }
            set { s_fields.GetOrCreateValue(info).creatureInfos = value; }
        }

        public CreatureInfo characterInfo
        {
            get { return s_fields.GetOrCreateValue(info).characterInfo; }
            set { s_fields.GetOrCreateValue(info).characterInfo = value; }
        }

        public SlotMachineInfo slotmachineInfo
        {
            get { return s_fields.GetOrCreateValue(info).slotmachineInfo; }
            set { s_fields.GetOrCreateValue(info).slotmachineInfo = value; }
        }

        public SlotMachineInfo feverSlotmachineInfo
        {
            get { return s_fields.GetOrCreateValue(info).feverSlotmachineInfo; }
            set { s_fields.GetOrCreateValue(info).feverSlotmachineInfo = value; }
        }

        public string name
        {
            get { return info.nickname; }
            set { info.nickname = value; }
        }

        public ulong instanceId
        {
            get { return info.uid; }
            set { info.uid = value; }
        }
    }
}
