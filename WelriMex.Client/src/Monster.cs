/*
 * A monster adds attack patterns to a creature. Patterns come from its data in numbered groups.
 * SetNextPattern follows the current pattern's next_pattern group or falls back to group 1, keeps
 * the patterns whose life_repeat limit is not used up, and lets FormulaManager choose one by the
 * Hp ratio; each choice it makes is recorded for that limit. RemainAttackTurn is set from the
 * chosen pattern's delay and reports every set through RemainAttackTurnAction.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using static DCEvent;
using PelbeLor.Library;
using Action = System.Action;

public class Monster : Creature
{
    public Action<int> RemainAttackTurnAction;
    private readonly MonsterData m_data;
    private MonsterPatternData m_currentPattern;
    private int m_remainAttackTurn;

    private int m_attackTurn;

    public bool RetainAttackTrun;

    private List<MonsterPatternData> m_usedPatterns;

    Monster()
    {
    }

    /// <summary>
    /// The base constructor calls the virtual UpdateStat, so the override runs before m_data and
    /// m_usedPatterns are set; it must only read m_info.
    /// </summary>
    public Monster(CreatureRenderer renderer, CreatureInfo info) : base(renderer, info)
    {
        m_usedPatterns = new List<MonsterPatternData>();
        m_data = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[info.id];

        initializeProperty();
    }
    
    public override int Type
    {
        get
        {
            if (m_buffType != 0)
                return m_buffType;
            return m_property.stat.type;
        }
    }

    public int RemainAttackTurn
    {
        get { return m_remainAttackTurn; }

        set
        {
            // The action is called on every set, even when the value is unchanged.
            m_remainAttackTurn = value;
            if (RemainAttackTurnAction != null)
                RemainAttackTurnAction(value);
        }
    }

    public void InitializePattern()
    {
        // The pattern is chosen first because ResetAttackTurn reads its delay.
        SetNextPattern();
        ResetAttackTurn();
    }

    public override string GetName()
    {
        return m_data.name;
    }

    protected override void initializeProperty()
    {
    }

    /// <summary>
    /// Unlike the base version, this does not clamp Hp to the new MaxHp.
    /// </summary>
    public override void UpdateStat()
    {
        m_property.stat = CreatureHelper.CalCulateCreatureStat(m_info);
    }

    public MonsterData GetMonsterData()
    {
        return m_data;
    }

    public MonsterPatternData GetPattern()
    {
        return m_currentPattern;
    }

    public void SetNextPattern()
    {
        int currnetPatternIndex = 1;

        // A next_pattern group is used only if it exists and still has a pattern within its
        // life_repeat limit; otherwise group 1 is used.
        if (m_currentPattern != null && m_data.patternData.ContainsKey(m_currentPattern.next_pattern)) {
            currnetPatternIndex = m_currentPattern.next_pattern;

            if (!checkUseablePatternIndex(currnetPatternIndex)) {
                currnetPatternIndex = 1;
            }
        }

        List<Tuple<MonsterPatternData, int>> useablePatternList = new List<Tuple<MonsterPatternData, int>>();
        // With no pattern data at all, the current pattern stays as it was.
        if (m_data.patternData.Count == 0) {
            return;
        }

        for (int i = 0; i < m_data.patternData[currnetPatternIndex].Count; i++) {
            if (checkUseablePattern(m_data.patternData[currnetPatternIndex][i].Item1))
                useablePatternList.Add(m_data.patternData[currnetPatternIndex][i]);
        }

        // FormulaManager picks from the usable patterns by Hp over MaxHp; 50 of 200 Hp passes
        // 0.25.
        MonsterPatternData data =
            TMonoSingleton<FormulaManager>.Instance.CalculateMonsterPattern(Hp / MaxHp, useablePatternList);

        m_currentPattern = data;

        // Recorded so that checkUseablePattern can count how often a pattern has been chosen.
        m_usedPatterns.Add(data);
    }

    bool checkUseablePatternIndex(int patternIndex) {
        for (int i = 0; i < m_data.patternData[patternIndex].Count; i++) {
            if (checkUseablePattern(m_data.patternData[patternIndex][i].Item1))
                return true;
        }

        return false;
    }


    /// <summary>
    /// A life_repeat of 0 means no limit. Otherwise past choices are counted by comparing field
    /// values, not references, and null entries are not counted. With life_repeat 2 and two
    /// matching entries already used, the pattern is refused.
    /// </summary>
    bool checkUseablePattern(MonsterPatternData data) {
        if (data.life_repeat == 0) {
            return true;
        }

        List<MonsterPatternData> svaedPatterns = m_usedPatterns.FindAll((MonsterPatternData pattern) => {
            return pattern != null
                   && pattern.pattern == data.pattern
                   && pattern.life_condition == data.life_condition
                   && pattern.prob == data.prob
                   && pattern.delay == data.delay
                   && pattern.skill_id == data.skill_id
                   && pattern.level == data.level
                   && pattern.motion == data.motion
                   && pattern.damage == data.damage;
        });

        if (svaedPatterns.Count >= data.life_repeat) {
            return false;
        }

        return true;
    }


    public void ResetPattern()
    {
        int currnetPatternIndex = 1;

        // Always draws from group 1, without the life_repeat filter and without recording the
        // choice.
        m_currentPattern = TMonoSingleton<FormulaManager>.Instance.CalculateMonsterPattern(Hp / MaxHp, m_data.patternData[currnetPatternIndex]);

        // Current Pattern의 Delay만큼 RemainTurn Setting
        ResetAttackTurn();
    }

    public void SetForceSuddenAttackPattern()
    {
        // A pattern built in code rather than taken from data. Its delay of 1 makes
        // RemainAttackTurn 1 after the reset, and it is not recorded in m_usedPatterns.
        MonsterPatternData data = new MonsterPatternData();
        data.life_condition = 100;
        data.delay = 1;
        data.skill_id = 10101;
        data.level = 1;
        data.motion = 1;
        data.damage = 100;

        m_currentPattern = data;

        // Current Pattern의 Delay만큼 RemainTurn Setting
        ResetAttackTurn();
    }

    public void ResetAttackTurn()
    {
        // Without a pattern, the monster waits one turn.
        RemainAttackTurn = m_currentPattern == null ? 1 : m_currentPattern.delay;
    }
}
