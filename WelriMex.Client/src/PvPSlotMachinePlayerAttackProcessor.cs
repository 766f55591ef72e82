/*
 * Runs the user's attack phase. It hides the card animation object, queues a creature renderer for
 * each living user creature whose AttackFactor is above zero, starts renderer playback and then
 * disables attacking on the current dungeon. Update and End do nothing, and the state is always
 * interruptible.
 */
using UnityEngine;

using System.Collections.Generic;





using WelriMex.Logic;

using PelbeLor.Library;




public class PvPSlotMachinePlayerAttackProcessor : IStateProcessor

{

	private SlotMachinePlayer m_parent;



	private PvPSlotMachinePlayerAttackProcessor() { }



	public PvPSlotMachinePlayerAttackProcessor(SlotMachinePlayer parent)

	{

		this.m_parent = parent;

	}



	public void Begin()

	{

        UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        ui.GetMonsterCardAnimationObject().SetActive(false);

        this.tryAttack();

        TMonoSingleton<RendererManager>.Instance.Play(true);

        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableAttack(false);

	}

	

	private void tryAttack()
	{

		List<Creature> attackableCharacters = TMonoSingleton<DungeonManager>.Instance.
			GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();



		foreach (Creature attacker in attackableCharacters)

		{

			if (true == attacker.IsDie())

			{

				continue;

			}



			// Creatures with zero or negative AttackFactor get no renderer. If no creature
			// qualifies, Play still runs with an empty queue.
			if(0 < attacker.AttackFactor)

			{

                var info = new CreatureRendererInfo(RendererType.Creature, 1, attacker);

				TMonoSingleton<RendererManager>.Instance.AddRenderer(info);

			}

			else
			{

				continue;

			}





		}

	}





	public void Update(float dt) { }

	public void End() { }



	public bool IsInterruptable()

	{

		return true;

	}



    public void Pause(float time)

    { }

}
