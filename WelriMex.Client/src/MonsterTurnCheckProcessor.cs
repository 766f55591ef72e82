using System.Collections.Generic;
using PelbeLor.Library;

/// <summary>
/// A dungeon monster's turn: its attack count goes down by one (a held count is kept once). At 0
/// it attacks the user's first creature for its Attack times the pattern's damage percent, past
/// that creature's defence and damage reduction, then runs the pattern's skill, picks its next
/// pattern and starts counting again. The renderer queue then moves on.
/// </summary>
public class MonsterTurnCheckProcessor : IStateProcessor
{
    readonly Monster m_parent;
    UpdateTimer m_timer;

    MonsterTurnCheckProcessor()
    {
    }

    public MonsterTurnCheckProcessor(Monster parent)
    {
        m_parent = parent;
        m_timer = new UpdateTimer();
    }

    public void Begin()
    {
        if (m_parent.RetainAttackTrun)
        {
            m_parent.RetainAttackTrun = false;
        }
        else
        {
            m_parent.RemainAttackTurn--;
        }

        if (m_parent.IsDie() || m_parent.RemainAttackTurn > 0 || m_parent.GetPattern() == null
            || TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(false) == false)
        {
            stop();
            return;
        }

        attack();
    }

    void attack()
    {
        Creature target = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0];
        float damage = m_parent.Attack * m_parent.GetPattern().damage * 0.01f;
        damage = target.DecreaseDefence(damage) * (1f - target.DamageReduction);

        m_parent.GetRenderer().Play(CreatureAnimationType.kAttack, true);
        float hitTime = 0f;
        List<float> hitTimes;
        if (m_parent.GetMonsterData().motionData.TryGetValue((int)CreatureAnimationType.kAttack, out hitTimes) && hitTimes.Count > 0)
        {
            hitTime = hitTimes[0];
        }

        m_timer.Start(hitTime, () =>
        {
            if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
            {
                return;
            }

            if (damage > 0f && target.CheckDodge() == false)
            {
                m_parent.AttackFactorTotal += damage;
                TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateAttackSet(m_parent, target, true, true, WelriMex.Logic.EffectType.None, damage));
            }

            SkillMonsterHelper.ApplyMonsterSkill(m_parent, () =>
            {
                m_parent.SetNextPattern();
                m_parent.ResetAttackTurn();
                stop();
            });
        });
    }

    void stop()
    {
        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
        {
            return;
        }

        TMonoSingleton<RendererManager>.Instance.Remove(m_parent.GetRenderer().creatureInfo);
        TMonoSingleton<RendererManager>.Instance.Play(false);
    }

    public void Update(float dt)
    {
    }

    public void End()
    {
    }

    public bool IsInterruptable()
    {
        return true;
    }

    public void Pause(float time)
    {
    }
}
