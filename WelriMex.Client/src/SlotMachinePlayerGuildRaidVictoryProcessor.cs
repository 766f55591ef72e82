/*
 * Plays the looping win animation on every creature of the parent player, then requests the guild
 * raid result data as a win. When that request invokes its callback, it calls ResetFast on the
 * in-game bottom menu, plays the clear camera event for 2 seconds and opens the result UI.
 */
using PelbeLor.Library;
using UnityEngine;

public class SlotMachinePlayerGuildRaidVictoryProcessor : IStateProcessor
{
	#region Instance Method
	private SlotMachinePlayer m_parent;
	private Player m_enemy;

	private SlotMachinePlayerGuildRaidVictoryProcessor() {}

	public SlotMachinePlayerGuildRaidVictoryProcessor(SlotMachinePlayer parent)
	{
		m_parent = parent;
	}

	public void Begin()
	{
		foreach (Creature creature in m_parent.GetCreatureGroup().GetCreatures())
		{
			creature.GetRenderer().Play(CreatureAnimationType.kWin, true);
		}

		// The result UI is opened only inside this callback, so nothing is shown until the request
		// calls back.
		TMonoSingleton<DungeonManager>.Instance.RequestGuildRaidDungeonResultData(true, delegate
		{
			resultUIOpen();
		});
	}

	private void resultUIOpen()
	{
		UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		gameUI.GetBottomMenuView().ResetFast();
		TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2f);
		TMonoSingleton<UIManager>.Instance.Open(UIType.kResult);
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
	#endregion
}
