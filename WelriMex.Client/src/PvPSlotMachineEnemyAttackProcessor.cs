/*
 * Runs the enemy's attack in a PvP slot-machine turn. Begin hides the monster card animation and
 * lets tryAttack compute each live enemy's damage and queue a renderer for it. It then plays the
 * renderer manager and turns off attacking on the dungeon. tryAttack splits a global percent
 * budget into random shares, one per enemy, and spreads each enemy's scaled attack across the
 * user's creatures, carrying overflow from one target to the next.
 */
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

public class PvPSlotMachineEnemyAttackProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;

    private PvPSlotMachineEnemyAttackProcessor() { }

    public PvPSlotMachineEnemyAttackProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }

    public void Begin()
    {
        UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        ui.GetMonsterCardAnimationObject().SetActive(false);
        tryAttack();

        TMonoSingleton<RendererManager>.Instance.Play(false);
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableAttack(false);
    }

    void tryAttack()
    {
        // Percent budget split across the enemies. Each of the first three draws from 100 up to
        // total + 1 - count * 100 (100 and 701 for a budget of 1000), and the fourth takes
        // whatever is left.
        int totalAttackMultiplier = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_def_board_max;

        int count = 3;
        foreach (var enemy in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
        {
            int f;
            if (count == 0)
                f = totalAttackMultiplier;
            else
                f = RandomUtility.GenerateRange(100, totalAttackMultiplier + 1 - count * 100);
            count--;

            float f2 = f * 0.01f;

            totalAttackMultiplier -= f;

            // The share is drawn and subtracted before this check, so a dead enemy still uses up
            // its part of the budget.
            if (enemy.IsDie())
                continue;


            float attack = enemy.Attack * f2;
            float totalDamage = 0;

            var crearues = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();

            int cCount = 0;
            var damage = attack;
            foreach (var target in crearues)
            {
                if (target.IsDie() || target.Hp < enemy.AttackFactor)
                {
                    cCount++;
                    continue;
                }

                var t = Mathf.Clamp(target.DecreaseDefence(damage) - target.DecreaseDefence(damage) * target.DamageReduction, 0, float.MaxValue);

                if (cCount == crearues.Count - 1)
                    totalDamage += t;
                else if (target.Hp < enemy.AttackFactor + t)
                {
                    // Overflow: this target absorbs Hp - AttackFactor, and the rest carries on to
                    // the next target, where defence reduces it again. A target that absorbs all
                    // of it ends the loop.
                    damage = enemy.AttackFactor + t - target.Hp;
                    totalDamage += target.Hp - enemy.AttackFactor;
                }
                else
                {

                    totalDamage += t;
                    break;
                }

                cCount++;

            }

            attack = totalDamage;
            enemy.AttackFactor = attack;
            CreatureRendererInfo info = new CreatureRendererInfo(RendererType.Creature, 1, enemy);
            TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
        }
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
