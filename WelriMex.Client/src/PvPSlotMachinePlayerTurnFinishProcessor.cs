/*
 * Ends the user's turn. Begin sets every user creature to idle and then waits half a second. If no
 * enemy remains, it clears enemy buffs and moves the dungeon to kTurnFinish; otherwise it runs the
 * back-of-turn buff check and passes control to the next turn. Both steps are skipped when no
 * dungeon is current, at the start or when the timer fires.
 */
using UnityEngine;

using System.Collections.Generic;





using WelriMex.Logic;

using PelbeLor.Library;



public class PvPSlotMachinePlayerTurnFinishProcessor : IStateProcessor

{

	private SlotMachinePlayer m_parent;

	private Player m_enemy;



    /// <summary>
    /// Created once in the constructor and restarted by every Begin call.
    /// </summary>
    private UpdateTimer m_updateTimer;



	private PvPSlotMachinePlayerTurnFinishProcessor() { }



	public PvPSlotMachinePlayerTurnFinishProcessor(SlotMachinePlayer parent)

	{

        this.m_parent = parent;

        this.m_updateTimer = new UpdateTimer();

    }



	public void Begin()

	{

        if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)

        {

            return;

        }

        foreach(Creature member in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures())

        {

            member.ChangeState(CreatureState.kIdle, false);

        }



        float time = 0.5f;

        this.m_updateTimer.Start(time, () =>

        {

            if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null)

            {

                // CheckExistEnemy(true) returning false ends the battle turn instead of advancing
                // it, and enemy buffs are cleared first.
                if(!TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(true))

                {

                    UIInGame gameui = (UIManager.Instance.GetUI(UIType.kInGame) as UIInGame);

                    gameui.GetBuffMenuView().ClearEnemyBuff();

                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().ChangeState(DungeonState.kTurnFinish, false);

                }

                else

                {

                    // Buffs tick before NextTurn, so the next player starts with the user's
                    // back-of-turn effects already applied.
                    buffcheck();

                    TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetTurnController().NextTurn(null);

                }

            }

        });

	}

    /// <summary>
    /// Mirrors the enemy processor's front check: BackCheckBuff runs on each monster card slot and
    /// each user creature, then the PvP buff view runs the player back-turn check.
    /// </summary>
    private void buffcheck()
    {

        UIInGame gameui = (UIManager.Instance.GetUI(UIType.kInGame) as UIInGame);

        List<MonsterCardSlot> cardsMine = gameui.GetMonsterCardView().GetSlots();

        foreach (MonsterCardSlot card in cardsMine)
        {

            card.GetMonsterCard().BackCheckBuff();

        }



        List<Creature> playerchar = TMonoSingleton<DungeonManager>.Instance

                .GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();



        // Each user creature is cast to Monster; one that is not a Monster yields null and the
        // call throws.
        foreach (Creature member in playerchar)
        {

            (member as Monster).BackCheckBuff();

        }

        gameui.GetPvPBuffView().CheckPlayerBackTurn();
    }



    // 프로세서에서 사용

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



	public void Pause(float time) { }

}
