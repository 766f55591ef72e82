/*
 * Ends the enemy's PvP turn after a delay of 0.5 on m_updateTimer. If no enemy remains, it clears
 * the enemy buff display. Otherwise it runs buffcheck on the PvP cards, the enemy monsters and the
 * PvP buff view. Either way it moves the dungeon to kTurnFinish.
 */
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;


public class PvPSlotMachineEnemyTurnFinishProcessor : IStateProcessor
{
    SlotMachinePlayer m_parent;
    Player m_enemy;
    UpdateTimer m_updateTimer;


    private PvPSlotMachineEnemyTurnFinishProcessor() { }

    public PvPSlotMachineEnemyTurnFinishProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
        m_updateTimer = new UpdateTimer();
    }

    public void Begin()
    {
        // Without a dungeon no timer is started, so this processor never advances the state.
        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
            return;

        float processingTime = 0.5f;

        m_updateTimer.Start(processingTime, () =>
        {
            // Checked again because the dungeon may be gone by the time the delay ends; in that
            // case no state change happens.
            if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)
            {
                if (!TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(true))
                {
                    UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

                    ui.GetBuffMenuView().ClearEnemyBuff();

                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().ChangeState(DungeonState.kTurnFinish);
                    return;
                }

                buffcheck();

                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().ChangeState(DungeonState.kTurnFinish);
            }
        });
    }

    void buffcheck()
    {
        UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        var slots = ui.GetPvPMonsterCardView().GetSlots();


        foreach (var slot in slots)
        {
            slot.GetMonsterCard().BackCheckBuff();
        }

        var crearues = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();

        // Casts with as, so every enemy creature must be a Monster or the call inside throws.
        foreach (var crearue in crearues)
        {
            (crearue as Monster).BackCheckBuff();
        }

        ui.GetPvPBuffView().CheckEnemyBackTurn();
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
