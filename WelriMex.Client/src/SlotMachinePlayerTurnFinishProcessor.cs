/*
 * Closes the player's turn on the slot machine. Begin sets each of the user's creatures to idle,
 * then starts a 0.5 s timer. When the timer fires, its callback checks the current dungeon for
 * living enemies. With none left, it clears enemy buffs in the in-game UI and moves the dungeon to
 * kTurnFinish; otherwise the turn controller's NextTurn passes control on.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerTurnFinishProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
	private Player m_enemy;
    
    private UpdateTimer m_updateTimer;
    private SlotMachinePlayerTurnFinishProcessor() { }
    public SlotMachinePlayerTurnFinishProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
        m_updateTimer = new UpdateTimer();
    }

    public void Begin()
    {
		// 메인 던전이 없으면 tunrOn을 건너 뛴다.
		if (null == DungeonManager.Instance.GetCurrentDungeon()) {
			return;
		}

		var myCreatures = DungeonManager.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();
		foreach (var creature in myCreatures)
		{
			creature.ChangeState (CreatureState.kIdle);
		}

		float delayTime = 0.5f;

		// The dungeon is looked up again inside the callback, so if it is gone after the wait,
		// nothing happens.
		m_updateTimer.Start(delayTime, () => {
            if (DungeonManager.Instance.GetCurrentDungeon() != null) {
                if (!DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(true)) {
                    var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
                    ui.GetBuffMenuView().ClearEnemyBuff();
                    DungeonManager.Instance.GetCurrentDungeon().ChangeState(DungeonState.kTurnFinish);
                }
                else {
                    DungeonManager.Instance.GetCurrentDungeon().GetTurnController().NextTurn();
                }
            }
        });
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
