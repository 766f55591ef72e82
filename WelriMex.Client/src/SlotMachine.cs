/*
 * Base slot machine state shared by concrete machines. The constructor builds one wheel per id in
 * the machine's data, keyed by position. Subclasses implement Spin, which fills the shared
 * SlotMachineSpinResult with per-wheel slots and appends one payline dictionary per spin.
 * currentWheelNum and startSpinning track progress through the wheels, and ClearResult resets them
 * before a new round. RemoveDuplicatePayLine and GetResultTypeList post-process the accumulated
 * paylines, while a separate buff list counts down turns through CheckBuff, releasing fixed or
 * locked slot renderers when a buff's count reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Linq;

public abstract class SlotMachine
{
    protected SlotMachineInfo         m_info;
    protected SlotMachineData         m_data;
    protected Dictionary<int, Wheel>  m_wheels;
    protected Dictionary<int, Wheel>  m_eventWheels;
    protected SlotMachineSpinResult   m_result;
    /// <summary>
    /// Index of the next wheel to spin; subclasses advance it after each Spin, and ClearResult sets
    /// it back to 0.
    /// </summary>
    public    int                     currentWheelNum;
    public    bool                    startSpinning;

    /// <summary>
    /// After construction this equals the number of wheels, since the constructor leaves it one
    /// past the last position.
    /// </summary>
    public int pos;
    /// <summary>
    /// Each entry is (buff type, (remaining turns, affected renderers)) and is created lazily by
    /// CheckBuff or AddBuff. Entries are never removed, so expired ones stay in the list with a
    /// count of zero or below.
    /// </summary>
    private List<Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>>> m_buffList;
    private EffectBase m_effect;

    protected SlotMachine() {}
    public SlotMachine(SlotMachineInfo info)
    {
        m_info       = info;
        // The data entry is chosen by info.slotMachineType; a missing key throws
        // KeyNotFoundException.
        m_data       = TMonoSingleton<LogicDataManager>.Instance.SlotMachineDataStorage.SlotMachineDataDict[info.slotMachineType];
        m_wheels     = new Dictionary<int, Wheel>();
        m_result     = new SlotMachineSpinResult();

        m_eventWheels = new Dictionary<int, Wheel>();

        pos = 0;
        // Wheels are keyed 0, 1, 2 and so on in wheelList order; for example, a list of five ids
        // gives keys 0 to 4 and leaves pos at 5.
        foreach (int wheelInfo in m_data.wheelList)
        {
            addWheel(wheelInfo, pos);
            pos++;
        }

        currentWheelNum = 0;
        startSpinning = true;
    }

    public int WheelCount
    {
        get { return m_wheels.Count; }
    }

    protected void addWheel(int wheelId, int pos)
    {
        addWheel(WheelFactory.CreateWheel(wheelId), pos);
    }

    private void addWheel(Wheel wheel, int pos)
    {
        // Dictionary.Add throws if a wheel already sits at this position.
        m_wheels.Add(pos, wheel);
    }

    public SlotMachineSpinResult GetResult()
    {
        return m_result;
    }

    /// <summary>
    /// Scans every stored payline of every spin. For each combo of the requested type with more
    /// than one element, it adds one (position within comboArray, comboArray value) pair per
    /// element. Example: a matching combo {3,4,5} adds (0,3), (1,4), (2,5). Pairs from several
    /// combos are concatenated, so positions can repeat.
    /// </summary>
    public List<Tuple<int, int>> GetResultTypeList(SlotType type)
    {
        List<Dictionary<int, List<PayLineInfo>>> list = m_result.payLines;
        List<Tuple<int, int>> finalResultList = new List<Tuple<int, int>>();

        foreach (var payLineInfo in list)
        {
            foreach (var boardInfo in payLineInfo)
            {
                for (int i = 0; i < boardInfo.Value.Count; i++)
                {
                    PayLineInfo info = boardInfo.Value[i];


                    if (info.comboType == type && info.comboArray.Length > 1)
                    {
                        for (int j = 0; j < info.comboArray.Length; j++)
                        {
                            int slotType = info.comboArray[j];
                            finalResultList.Add(new Tuple<int, int>(j, slotType));
                        }
                    }
                }
            }
        }

        return finalResultList;
    }

    // slot type은 normal, wild,  scatter_luck, scatter_death 중 하나가 들어감
    // 한 페이라인이 다른 페이라인에 포함되어있으면 그 페이라인을 Flush해줌
    public void RemoveDuplicatePayLine()
    {
        // Works in two passes. First it groups every comboArray by comboType and drops, within
        // each group, any array that is a prefix of a longer one. Then it removes from the results
        // each PayLineInfo whose comboArray is a prefix of a longer array still in its group.
        // Traced: combos {5,6,7} and {5,6,7,8,9} of one type leave only {5,6,7,8,9} in the result.
        List<Dictionary<int, List<PayLineInfo>>> list = m_result.payLines;

        // payLine을 모은다.
        Dictionary<SlotType, List<int[]>> slotPayLineArray = new Dictionary<SlotType, List<int[]>>();

        // 초기화
        foreach(SlotType slotType in System.Enum.GetValues(typeof(SlotType)))
        {
            // Every SlotType gets an empty list, so the indexing by comboType below never misses a
            // key.
            slotPayLineArray.Add(slotType, new List<int[]>());
        }

        // 슬롯 타입에 맞는 PayLine을 모은다.
        foreach (var payLineInfo in list)
        {
            foreach (var boardInfo in payLineInfo)
            {

                for (int i = 0; i < boardInfo.Value.Count; i++)
                {
                    PayLineInfo info = boardInfo.Value[i];

                    slotPayLineArray[info.comboType].Add(info.comboArray);
                }
            }
        }

        // 짧은 payline에 포함된 긴 payline들은 전부 지워준다 ex) added 567 remove(flush) 56789
        {
            // Only SlotType values whose integer is 1 through 4 are pruned in this pass; the other
            // groups keep all their arrays.
            for (int i = 1; i < 5; i++)
            {
                slotPayLineArray[(SlotType)i].OrderBy(x => x.Length);
                for (int j = 0; j < slotPayLineArray[(SlotType)i].Count; j++)
                {
                    int[] indexArr1 = slotPayLineArray[(SlotType)i][j];
                    for (int k = 0; k < slotPayLineArray[(SlotType)i].Count; k++)
                    {
                        int[] indexArr2 = slotPayLineArray[(SlotType)i][k];

                        // Only a strictly shorter array can be removed, so arrays of equal length
                        // are never compared.
                        if (indexArr1.Length > indexArr2.Length)
                        {
                        
                            bool needRemove = true;
                            for (int l = 0; l < indexArr2.Length; l++)
                            {
                                if (indexArr1[l] != indexArr2[l])
                                {
                                    needRemove = false;
                                }
                            }

                            if (needRemove)
                            {
                                // The shorter array at k is removed, and k is stepped back so the
                                // element that shifts into its slot is still checked.
                                slotPayLineArray[(SlotType)i].RemoveAt(k--);
                                j--;
                            }
                        }
                    }
                }
            }
        }

        // payline을 비교하여 포함된 것은 지운다.
        foreach (var payLineInfo in list)
        {
            // Keys are probed as 0 to Count-1, so only a dictionary keyed contiguously from 0 is
            // fully visited; missing keys are skipped.
            for (int i = 0; i < payLineInfo.Count; i++)
            {
                if (payLineInfo.ContainsKey(i)==false)
                {
                    continue;
                }
                
                if (payLineInfo[i].Count <= 0)
                {
                    continue;
                }

                 // payLine
                for (int j = 0; j < payLineInfo[i].Count; j++)
                {
                    PayLineInfo info = payLineInfo[i][j];
                    for (int k = 0; k < slotPayLineArray[info.comboType].Count; k++)
                    {
                        // 있다면 컨테이너에서 지운다.
                        bool needRemove = true;

                        int[] arr = slotPayLineArray[info.comboType][k];
                        // An info is removed only when a strictly longer array has its combo as a
                        // prefix. After removal, j is stepped back and break moves on to the next
                        // info.
                        if (arr.Length > info.comboArray.Length)
                        {
                            for (int m = 0; m < info.comboArray.Length; m++)
                            {
                                if (arr[m] != info.comboArray[m])
                                {
                                    needRemove = false;
                                }
                            }

                            if (needRemove)
                            {
                                payLineInfo[i].RemoveAt(j--);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces any event wheel already stored at this position instead of throwing on the
    /// duplicate key.
    /// </summary>
    public void AddEventWheels(Wheel wheel, int pos)
    {
        if (m_eventWheels.ContainsKey(pos))
        {
            m_eventWheels.Remove(pos);
        }

        m_eventWheels.Add(pos, wheel);
    }

    public void ClearEventWheels()
    {
        m_eventWheels.Clear();
    }

    /// <summary>
    /// Clears slot results and paylines in place, keeping the same result object, and rewinds to
    /// wheel 0 so the next spin starts a new round.
    /// </summary>
    public void ClearResult()
    {
        m_result.wheels.Clear();
        m_result.payLines.Clear();

        startSpinning = true;
        currentWheelNum = 0;
    }

    public Wheel GetWheel(int index)
    {
        // Throws KeyNotFoundException for an index with no wheel.
        return m_wheels[index];
    }

    /// <summary>
    /// Returns true only when some WeaponType member has the same integer value as type and that
    /// value is not 0.
    /// </summary>
    public bool CheckWeaponType(SlotType type)
    {
        foreach (WeaponType otherType in System.Enum.GetValues(typeof(WeaponType)))
        {
            if ((int)otherType == (int)type)
            {
                if ((int)otherType != 0)
                {
                    return true;
                }
            }
        } // end foreach
        return false;
    }

    /// <summary>
    /// Call once per turn; it decrements every buff's remaining count. When a count reaches exactly
    /// 0, kSlotFix unfixes its renderers and plays SlotFix_End if an effect is set, and kSlotLock
    /// unlocks its renderers. Because the count keeps falling below 0 on later calls, each release
    /// happens once. Example: a buff added with turn 2 is released on the second call.
    /// </summary>
    public void CheckBuff()
    {
        if (m_buffList == null)
        {
            m_buffList = new List<Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>>>();
        }

        for (int i = 0; i < m_buffList.Count; i++)
        {
            Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>> tuple = m_buffList[i];
            int count = tuple.Item2.Item1;
            count--;

            if (count == 0)
            {
                switch (tuple.Item1)
                {
                    case SlotMachineBuffType.kSlotFix:
                        List<SlotRenderer> fixList = tuple.Item2.Item2;

                        foreach (SlotRenderer renderer in fixList)
                        {
                            renderer.UnFixSlot();
                        }
                        if (m_effect != null)
                        {
                            m_effect.Play("SlotFix_End", Vector3.zero, null, null, false);
                        }
                        break;

                    case SlotMachineBuffType.kSlotLock:
                        List<SlotRenderer> lockList = tuple.Item2.Item2;

                        foreach (SlotRenderer renderer in lockList)
                        {
                            renderer.UnLockSlot();
                        }
                        break;
                }
            }

            // Tuples are immutable, so the decremented count is stored by replacing the whole
            // entry with a new tuple.
            m_buffList[i] = new Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>>(tuple.Item1, new Tuple<int, List<SlotRenderer>>(count, tuple.Item2.Item2));
        }
    }

    /// <summary>
    /// 버프 추가 (return true 추가됐을때)
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="turn"></param>
    /// <param name="slotList"></param>
    public bool AddBuff(SlotMachineBuffType buffType, int turn, List<SlotRenderer> slotList)
    {
        // Returns false without adding when a buff of the same type still has turns left. An
        // expired entry of that type does not block the new buff, which is appended alongside it.
        if (m_buffList == null)
        {
            m_buffList = new List<Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>>>();
        }

        if (!isDuplicateBuff(buffType))
        {
            Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>> tuple =
                new Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>>(buffType, new Tuple<int, List<SlotRenderer>>(turn, slotList));


            m_buffList.Add(tuple);

            return true;
        }

        return false;
    }
    public void SetEffect(EffectBase effect)
    {
        m_effect = effect;
    }
    /// <summary>
    /// Only entries with a count above 0 are treated as active.
    /// </summary>
    private bool isDuplicateBuff(SlotMachineBuffType type)
    {
        for (int i = 0; i < m_buffList.Count; i++)
        {
            Tuple<SlotMachineBuffType, Tuple<int, List<SlotRenderer>>> tuple = m_buffList[i];

            if (tuple.Item1 == type)
            {
                if (tuple.Item2.Item1 > 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns (count − 1) × percentage × 0.01. The percentage comes from the PvP global value in
    /// PvP dungeons and from the regular one otherwise. Example: count 4 with a percentage of 10
    /// gives 3 × 10 × 0.01 = 0.3; count 1 gives 0, and count 0 gives a negative rate.
    /// </summary>
    public float GetFeverPower(int count)
    {

        int feverPerPercentage = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP ? TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_spinboard_combo_dragon : TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.spinboard_combo_dragon;
        float feverFillXRate;

        feverFillXRate = (count - 1) * feverPerPercentage * 0.01f;

        return feverFillXRate;
    }

    /// <summary>
    /// Implementations spin the wheel at currentWheelNum and return the shared result object.
    /// </summary>
    public abstract SlotMachineSpinResult Spin();
    public abstract SlotMachineRenderer   GetSlotMachineRenderer();
}
