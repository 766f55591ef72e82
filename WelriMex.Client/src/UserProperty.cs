/*
 * Carries account values as public fields with no logic of its own, so other code reads and writes
 * each member directly; the Serializable attribute lets serializers that work on public fields
 * include all of them.
 */
using System;
using UnityEngine;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;

using PelbeLor.Library;

/// <summary>
/// Plain serializable fields for the player's account state. Time values are stored as longs, which
/// this code converts through TimeUtility elsewhere.
/// </summary>
[Serializable]
public class UserProperty
{
    #region Data serialize fields

    public ulong uid;
    public long staminaLastCheckTimestamp;
    public string name;
    public ulong instanceId;
    public int level;
    public int exp;
    public int vip;
    public ulong gameCharacter;
    public ulong spinboard;
    public int monsterCardSlot;
    public int equipmentSlot;
    public int blackmarketAddGold;
    public int blackmarketAddCash;
    public int gold;
    public int cash;
    public int stamina;
    public int friendPoint;
    public int guildPoint;
    /// <summary>
    /// Each energy counter has its own last-check timestamp, so day-of-week energy and battle-week
    /// energy are tracked separately.
    /// </summary>
    public int dayOfWeekEnergy;
    public long dayOfWeekLastCheck;
    public int battleWeekEnergy;
    public long battleWeekLastCheck;
    public int cash_cumulative;
    public bool isNewbie;
    public ulong profileMonsterCardId;
    public int explorationEnergy;
    public SlotMachineInfo slotMachineInfo;
    public SlotMachineInfo feverSlotMachineInfo;
    #endregion
}
