/*
 * Ends a PvP turn. Begin rechecks the current dungeon's buffs and the user's slot machine buffs,
 * may show a wave's after-story in normal dungeons, and then lets nextPlay choose what follows. If
 * CheckExistEnemy(true) is false, the wave advances and the dungeon returns to kPlay. If only
 * CheckExistEnemy(false) is false, the user goes to kPvPDefeat, and in any other case the turn
 * controller moves to the next turn.
 */
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

public class PvPDungeonTurnBaseTurnFinishProcessor : IStateProcessor
{
	private DungeonTurnBase m_parent;

	private PvPDungeonTurnBaseTurnFinishProcessor()
	{
	}

	public PvPDungeonTurnBaseTurnFinishProcessor(DungeonTurnBase parent)
	{
		m_parent = parent;
	}

	public void Begin()
	{
		buffCheck();
		playStory();
	}

	void buffCheck()
	{
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckBuff();
		(m_parent.GetUser() as SlotMachinePlayer).SlotMachine.CheckBuff();
	}

	void playStory()
	{
		if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
			int dungeonType, backVersion;
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out dungeonType, out backVersion);

			// Reads the after_story of the next wave entry, so at Wave 0 this is waveList[1].
			int endStoryID = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[dungeonType].stageList[backVersion].waveList[TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().Wave + 1].after_story;
			// The story is offered only when the wave is cleared and the stage has no clear
			// record. When CheckStory returns true, its callback is what continues.
			if(!TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(true) && TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(dungeonType, backVersion) == null)
			{
				if(!TMonoSingleton<StoryManager>.Instance.CheckStory(endStoryID, () => {
					nextPlay();
				}))
				{
					nextPlay();
				}
			}
			else
			{
				nextPlay();
			}
		}
		else
		{
			nextPlay();
		}
	}

	void nextPlay()
	{
		if (!m_parent.CheckExistEnemy(true))
		{
			// Wave is advanced before IsEndWave, so DefeatEnemy runs only when the new wave number
			// is not the end wave.
			m_parent.Wave++;
			
			if (!m_parent.IsEndWave())
			{
				m_parent.DefeatEnemy();
			}
			// The next wave starts with the owner's turn and with every slot machine renderer
			// stopped.
			m_parent.GetTurnController().SetFirstOwnerTurn();
			SlotMachinePlayer slotMachinePlayer = (SlotMachinePlayer)m_parent.GetUser();
			slotMachinePlayer.SlotMachine.GetSlotMachineRenderer().AllStop();
			m_parent.ChangeState(DungeonState.kPlay);
		}
		else if (!m_parent.CheckExistEnemy(false))
		{
			SlotMachinePlayer slotMachinePlayer = (SlotMachinePlayer)m_parent.GetUser();
			slotMachinePlayer.ChangeState(PlayerState.kPvPDefeat);
		}
		else
		{
			m_parent.GetTurnController().NextTurn();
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
