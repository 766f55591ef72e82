/*
 * Concrete slot machine that spins one wheel per Spin call, cycling through wheels 0 to 4. Each
 * spin starts from the current dungeon's additive probability table and suppresses scatter slots
 * after a wild combo. It then either replays a tutorial story or spins the real wheel, with
 * corrections derived from earlier wheels' slot counts. Next it overwrites fixed or locked slots
 * with what the renderer holds and appends the payline for the wheel just spun. ChangeResult
 * instead installs a complete result and rebuilds all five paylines and the renderer's display.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;

public class SlotMachineNormal : SlotMachine
{
    protected SlotMachineRenderer m_renderer;
    public int CurrentStopWheelIndex;
    public bool IsCombo;

    // 정규화된 값에서 변경해야하는 값
    private int increaseNormalSlotProb = 4;
    /// <summary>
    /// A normal slot type that appeared on an earlier wheel adds this value, times its count, to
    /// its own probability; see getBalanceProbDict.
    /// </summary>
    private int decreaseNormalSlotProb = -12;
    /// <summary>
    /// When wilds appeared earlier, this value times the wild count is added to each normal slot
    /// type; decreaseWildSlotProb is likewise multiplied and added to wild itself.
    /// </summary>
    private int increaseWildSlotAppearedNormalSlotProb = 1;
    private int decreaseWildSlotProb = -4;

    protected SlotMachineNormal()
    {

    }

    public SlotMachineNormal(SlotMachineInfo info)
        : base(info)
    {
        m_renderer = new SlotMachineNormalRenderer();
    }

    public override SlotMachineRenderer GetSlotMachineRenderer()
    {
        return m_renderer;
    }

    public override SlotMachineSpinResult Spin()
    {
        // Copied so the per-spin adjustments below leave the dungeon's own table unchanged.
        Dictionary<SlotType, int> addProbDict = new Dictionary<SlotType, int>(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().SlotAddProbDic);

        // checkPayLineWild returns false when the previous spin's payline holds a wild combo. Only
        // then are both scatter additions forced to −100, which lowers their weights by 100,
        // clamped at zero in GenerateProb.
        if (!checkPayLineWild()) // 스핀전 와일드 타임을 체크. 와일드가 페이라인에 적용되어야 있다면 스캐터를 구하지 않는다.
        {
            addProbDict = setScatterLuckProb(addProbDict);
            addProbDict = setScatterDeathProb(addProbDict);
        }

        // tutorial이면 절차적으로 슬롯을 결정해준다.
        TutorialType tutorialType = TMonoSingleton<TutorialManager>.Instance.GetCurrentTutorial();

        WheelSpinResult result = new WheelSpinResult();
        // The scripted path is taken only while a tutorial is playing, the tutorial has data, and
        // its slot_story is nonzero; on a respin a fixed story id replaces it. Slots come from the
        // story entry for the dungeon's current slot turn and this wheel, in list order.
        if (TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial &&
            TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict.ContainsKey((int)tutorialType) &&
            TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict[(int)tutorialType].slot_story != 0)
        {

            int tutorialStory = TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict[(int)tutorialType].slot_story;
            if (TMonoSingleton<DungeonManager>.Instance.IsRespin)
            {
                tutorialStory = 101;
            }

            List<int> storyData = TMonoSingleton<LogicDataManager>.Instance.SlotMachineStoryDataStorage.SlotMachineStoryDataDict[tutorialStory].storyDic[TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex].wheelList[currentWheelNum].slotList;
            for (int i = 0; i < storyData.Count; i++) 
            {
                result.slots.Add(i, (SlotType)storyData[i]);
            }

            // Stored by wheel index, overwriting any result left from an earlier round.
            if (m_result.wheels.ContainsKey(currentWheelNum))
            {
                m_result.wheels[currentWheelNum] = result;
            }
            else
            {
                m_result.wheels.Add(currentWheelNum, result);
            }            
        }
        else
        {
            Wheel wheel = m_wheels[currentWheelNum];

            if (currentWheelNum > 0) // 이전 슬롯 등장빈도에따른 이번 슬롯 확률보정
            {
                for (int i = currentWheelNum - 1; i > 0; i--) // 베팅기가 n개면 처음 슬롯(각 베팅기별 첫번째 슬롯) 등장 확률은 보정하지 않음
                {
                    // Example: with currentWheelNum 3, wheels 2 and 1 are counted. If wheel 2
                    // showed kSword twice, kSword gets −12 × 2 = −24, and kHammer, kBow and kWand
                    // each get +4. Adjustments from every counted wheel accumulate in addProbDict.
                    Dictionary<SlotType, int> slotAppearanceDict = getSlotAppearanceDict(m_wheels[i].SpinResult); // (슬롯타입,등장빈도) 불러옴
                    foreach (KeyValuePair<SlotType, int> slotAppearenceInfo in slotAppearanceDict)
                    {
                        Dictionary<SlotType, int> balanceProbDict = getBalanceProbDict(slotAppearenceInfo.Key, slotAppearenceInfo.Value); // (다른 슬롯 타입,확률) 불러옴
                        foreach (KeyValuePair<SlotType, int> balanceProbInfo in balanceProbDict)
                        {
                            if (addProbDict.ContainsKey(balanceProbInfo.Key))
                            {
                                addProbDict[balanceProbInfo.Key] += balanceProbInfo.Value;
                            }
                            else
                            {
                                 addProbDict.Add(balanceProbInfo.Key, balanceProbInfo.Value);
                            }
                        }
                    }
                }
            }


            // A normal wheel also keeps this result as its SpinResult, which later spins read back
            // in the loop above.
            result = wheel.Spin(null, addProbDict);

            if (m_result.wheels.ContainsKey(currentWheelNum))
            {
                m_result.wheels[currentWheelNum] = result;
            }
            else
            {
                m_result.wheels.Add(currentWheelNum, result);
            }
        }


        // Runs after the new result is stored, so fixed or locked slots override freshly spun ones
        // on every wheel spun so far.
        checkFixOrLock();

        // The payline is built for the wheel just spun, excluding the player's disabled slot
        // types. It is copied into a new dictionary before being appended, so payLines gains one
        // entry per spin, in order.
        Dictionary<int, List<PayLineInfo>> payLine = new Dictionary<int, List<PayLineInfo>>(PayLineHelper.GeneratePayLine(m_result, currentWheelNum, (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer).GetDisableSlotTypes()));
        m_result.payLines.Add(payLine);

        currentWheelNum++;

        // After the fifth wheel the index wraps to 0. The result is not cleared here, so payLines
        // keeps growing until ClearResult is called.
        if(this.currentWheelNum >= 5)
        {//슬롯은 5줄
            this.currentWheelNum = 0;
        }

        return m_result;
    }

    /// <summary>
    /// Counts how many slots of each type a wheel result holds; for example, Sword, Sword, Wand
    /// gives {Sword: 2, Wand: 1}.
    /// </summary>
    private Dictionary<SlotType, int> getSlotAppearanceDict(WheelSpinResult result)
    {
        Dictionary<SlotType, int> slotAppearanceDict = new Dictionary<SlotType, int>();

        foreach (KeyValuePair<int, SlotType> slot in result.slots)
        {
            if (slotAppearanceDict.ContainsKey(slot.Value))
            {
                slotAppearanceDict[slot.Value]++;
            }
            else
            {
                slotAppearanceDict.Add(slot.Value, 1);
            }
        }

        return slotAppearanceDict;
    }

    /// <summary>
    /// For a normal type, that same type gets decreaseNormalSlotProb × count, while each other
    /// normal type gets increaseNormalSlotProb unscaled, because the multiplication binds only to
    /// the false branch of the conditional. For wild, wild gets −4 × count and each normal type +1
    /// × count. Any other type returns an empty dictionary.
    /// </summary>
    private Dictionary<SlotType, int> getBalanceProbDict(SlotType type, int appearanceCount)
    {
        Dictionary<SlotType, int> balanceProbDict = new Dictionary<SlotType, int>();

        if (isNormalSlotType(type))
        {
            balanceProbDict.Add(SlotType.kHammer, calculateBalanceProb(type != SlotType.kHammer ? increaseNormalSlotProb : decreaseNormalSlotProb * appearanceCount));
            balanceProbDict.Add(SlotType.kSword, calculateBalanceProb(type != SlotType.kSword ? increaseNormalSlotProb : decreaseNormalSlotProb * appearanceCount));
            balanceProbDict.Add(SlotType.kBow, calculateBalanceProb(type != SlotType.kBow ? increaseNormalSlotProb : decreaseNormalSlotProb * appearanceCount));
            balanceProbDict.Add(SlotType.kWand, calculateBalanceProb(type != SlotType.kWand ? increaseNormalSlotProb : decreaseNormalSlotProb * appearanceCount));
        }
        else if (type == SlotType.kWild)
        {
            balanceProbDict.Add(SlotType.kWild, calculateBalanceProb(decreaseWildSlotProb * appearanceCount));
            balanceProbDict.Add(SlotType.kHammer, calculateBalanceProb(increaseWildSlotAppearedNormalSlotProb * appearanceCount));
            balanceProbDict.Add(SlotType.kSword, calculateBalanceProb(increaseWildSlotAppearedNormalSlotProb * appearanceCount));
            balanceProbDict.Add(SlotType.kBow, calculateBalanceProb(increaseWildSlotAppearedNormalSlotProb * appearanceCount));
            balanceProbDict.Add(SlotType.kWand, calculateBalanceProb(increaseWildSlotAppearedNormalSlotProb * appearanceCount));
        }

        return balanceProbDict;
    }

    private bool isNormalSlotType(SlotType type)
    {
        return type == SlotType.kHammer || type == SlotType.kSword || type == SlotType.kBow || type == SlotType.kWand;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    private int calculateBalanceProb(int increase)
    {
        return increase;
    }

    /// <summary>
    /// Walks wheel results by index 0 to Count−1. For every slot whose renderer reports it fixed or
    /// locked, it replaces the stored slot type with the renderer's current one. It relies on
    /// results being keyed contiguously from 0 and on the renderer having a wheel and slot for each
    /// index.
    /// </summary>
    private void checkFixOrLock()
    {
        if (m_result.wheels.Count > 0)
        {
            for (int i = 0; i < m_result.wheels.Count; i++) // 휠
            {
                WheelSpinResult list = m_result.wheels[i];

                for (int j = 0; j < list.slots.Count; j++) // 줄
                {
                    SlotRenderer slot = GetSlotMachineRenderer().GetWheelRenderer(i).GetSlot(j);

                    if (slot.GetIsFixOrLock())
                    {
                        list.slots[j] = slot.GetSlotType(); // 현재 고정된 슬롯의 slotType을 가져옴
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns false only when the most recent payline dictionary contains a combo of type kWild;
    /// with no paylines yet it returns true.
    /// </summary>
    private bool checkPayLineWild()
    {
        if (m_result.payLines.Count > 0)
        {
            int lastIndex = m_result.payLines.Count - 1;
            Dictionary<int, List<PayLineInfo>> lastPayLine = m_result.payLines[lastIndex];
            int j = 0;

            foreach (KeyValuePair<int, List<PayLineInfo>> keyInfo in lastPayLine)
            {
                foreach (PayLineInfo info in keyInfo.Value)
                {
                    // 앞 슬롯페이라인에 와일드 타임이 존재하냐 (영향을 주냐)
                    if (info.comboType == SlotType.kWild)
                    {
                        return false;
                    }
                }

                j++;
            }
        }

        return true;
    }

    private Dictionary<SlotType, int> setWildProb(Dictionary<SlotType, int> addProb)
    {
        if (addProb.ContainsKey(SlotType.kScatterLuck))
        {
            addProb[SlotType.kWild] = -100;
        }
        else
        {
            addProb.Add(SlotType.kScatterLuck, -100);
        }

        return addProb;
    }

    /// <summary>
    /// Forces both scatter additions to −100, adding the keys when absent.
    /// </summary>
    private Dictionary<SlotType, int> setScatterLuckProb(Dictionary<SlotType, int> addProb)
    {
        if (addProb.ContainsKey(SlotType.kScatterLuck))
        {
            addProb[SlotType.kScatterLuck] = -100;
        }
        else
        {
            addProb.Add(SlotType.kScatterLuck, -100);
        }

        if (addProb.ContainsKey(SlotType.kScatterDeath))
        {
            addProb[SlotType.kScatterDeath] = -100;
        }
        else
        {
            addProb.Add(SlotType.kScatterDeath, -100);
        }

        return addProb;
    }

    /// <summary>
    /// Forces the kScatterDeath addition to −100, adding the key when absent.
    /// </summary>
    private Dictionary<SlotType, int> setScatterDeathProb(Dictionary<SlotType, int> addProb)
    {
        if (addProb.ContainsKey(SlotType.kScatterDeath))
        {
            addProb[SlotType.kScatterDeath] = -100;
        }
        else
        {
            addProb.Add(SlotType.kScatterDeath, -100);
        }

        return addProb;
    }

    /// <summary>
    /// Installs an externally built result. Fixed or locked slots are reapplied and all paylines
    /// discarded; then one payline per wheel 0 to 4 is regenerated in order, and each wheel is
    /// pushed to the renderer. The given object becomes the shared result, so later spins and
    /// ClearResult modify it.
    /// </summary>
    public void ChangeResult(SlotMachineSpinResult result)
    {
        m_result = result;

        checkFixOrLock();

        m_result.payLines.Clear();

        for (int i = 0; i < 5; i++) // 5줄짜리 테스트 결과값
        {
            Dictionary<int, List<PayLineInfo>> payLine = new Dictionary<int, List<PayLineInfo>>(PayLineHelper.GeneratePayLine(m_result, i, (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer).GetDisableSlotTypes()));
            m_result.payLines.Add(payLine);
            m_renderer.ChangeResult(m_result, i);
        }
    }
}
