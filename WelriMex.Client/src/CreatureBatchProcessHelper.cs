using System;
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// Builds the processes that land a hit or a drain on a creature.
/// </summary>
public class CreatureBatchProcessHelper
{
    /// <summary>
    /// The attacker's hit on the target for damage already past the target's defence: the effect
    /// and damage text are shown, the target loses the Hp (hpDamage in place of damage when given)
    /// and plays its hit, the Hp a hit by the player's side takes adds to the battle's damage totals, and
    /// the target's Reflect share goes back to the attacker.
    /// </summary>
    public static IProcess GenerateAttackSet(Creature attacker, Creature target, bool playHit, bool showDamage, EffectType effectType, float damage, float hpDamage = -1f)
    {
        return new ActionProcess(() =>
        {
            float amount = hpDamage >= 0f ? hpDamage : damage;
            Transform hitTransform = target.GetRenderer().hit_dummy != null ? target.GetRenderer().hit_dummy : target.GetRenderer().GetTransform();

            if (effectType != EffectType.None)
            {
                EffectBase effect = TMonoSingleton<EffectManager>.Instance.Spawn(effectType);
                if (effect != null)
                {
                    effect.Play(effectType.ToString(), Vector3.zero, hitTransform, null, true);
                }
            }

            UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
            if (showDamage && gameUI != null)
            {
                gameUI.DrawDamageText(hitTransform.gameObject, Vector2.zero, amount);
            }

            bool byPlayer = attacker is Character || (attacker != null && attacker.GetCreatureType() == CreatureType.kMonsterPvP);
            float hpBefore = target.Hp;
            target.DecreaseHp(amount, true, byPlayer);
            Dungeon dungeon = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon();
            if (byPlayer && dungeon != null)
            {
                dungeon.AllDamage += hpBefore - target.Hp;
                dungeon.LastWaveDamage += hpBefore - target.Hp;
            }

            if (playHit && target.IsDie() == false)
            {
                target.ChangeState(CreatureState.kDamaged);
            }

            if (attacker != null && target.Reflect > 0f)
            {
                attacker.DecreaseHp(amount * target.Reflect);
            }
        });
    }

    /// <summary>
    /// The creature heals drainValue.
    /// </summary>
    public static IProcess GenerateDrainSet(Creature creature, float drainValue)
    {
        return new ActionProcess(() => creature.HealHp(drainValue));
    }

    class ActionProcess : IProcess
    {
        readonly Action m_action;

        public ActionProcess(Action action)
        {
            m_action = action;
        }

        public void Process(Action callback = null)
        {
            m_action();
            if (callback != null)
            {
                callback();
            }
        }

        public void Stop()
        {
        }

        public void Pause(float time)
        {
        }
    }
}
