/*
 * Handles a lost infinite dungeon. Begin requests the infinite dungeon result data with a loss
 * flag, and its callback runs defeatProcess. That resets remaining attack turns on the monster and
 * boss views, hides the monster card view and plays the clear camera. After a one-second timer it
 * resets the bottom menu, hides still-living enemy creatures, plays the lose sound and, once the
 * ending sprite effect finishes, initialises the defeat view with false.
 */
using PelbeLor.Library;
using UnityEngine;

public class SlotMachinePlayerInfiniteDefeatProcessor : IStateProcessor
{
	#region Instance Method
	private SlotMachinePlayer m_parent;
	private Player m_enemy;

	private SlotMachinePlayerInfiniteDefeatProcessor() {}

	public SlotMachinePlayerInfiniteDefeatProcessor(SlotMachinePlayer parent)
	{
		m_parent = parent;
	}

	public void Begin()
	{
		TMonoSingleton<DungeonManager>.Instance.RequestInifiteDungeonResultData(false, delegate
		{
			defeatProcess();
		});
	}
	private void defeatProcess()
	{
		UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

		gameUI.GetCreatureInfoView().GetMonsterView().ResetRemainAttackTurn();
		gameUI.GetCreatureInfoView().GetBossView().ResetRemainAttackTurn();

		gameUI.GetMonsterCardView().gameObject.SetActive(false);

		TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2f);
		// The delayed steps run from the timer's callback, so the camera event starts a second
		// before the enemies vanish.
		UpdateTimer timer = new UpdateTimer();
		timer.Start(1f, () =>
		{
			gameUI.GetBottomMenuView().ResetFast();
			gameUI.GetBottomMenuView().ResetAuto();
			foreach (Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
			{
				// Dead enemy creatures are left untouched; only living ones have their render
				// object deactivated.
				if (false == creature.IsDie())
				{
					creature.GetRenderer().GetObject().SetActive(false);
				}
			}
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_lose));
			gameUI.PlayEndingSpriteEffect(delegate {
				gameUI.GetInGameDefeat().Init(false, null);
			});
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
	#endregion
}
