/*
 * Handles a defeat in a day dungeon. Begin asks DungeonManager for the result data with false, and
 * only when that callback returns does defeatProcess hide the monster cards, play the clear camera
 * and, one second later, reset the fast and auto buttons, hide the living enemies, play the lose
 * sound and open the defeat screen after the ending effect.
 */
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerDayDefeatProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;
	private Player m_enemy;

	#region getter, setter
 
	#endregion

	#region local method
    private SlotMachinePlayerDayDefeatProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerDayDefeatProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;
	}
	#endregion

	#region interface
	public void Begin()
	{
        // The UI work waits for the result data request to call back, so the defeat screen cannot
        // open before the result is known.
        TMonoSingleton<DungeonManager>.Instance.RequestDayDungeonResultData(false, () =>
        {
            this.defeatProcess();
        });
        
	}

    private void defeatProcess() 
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // The monster cards are hidden at once, before the one-second timer starts.
        gameui.GetMonsterCardView().gameObject.SetActive(false);
        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2.0f);

        UpdateTimer timer = new UpdateTimer();
        // Resetting fast and auto inside the timer means the player's speed and auto play are off
        // before the defeat screen appears.
        timer.Start(1f, () =>
            {
                gameui.GetBottomMenuView().ResetFast();
                gameui.GetBottomMenuView().ResetAuto();

                // 적 머리 숨김
                foreach (var item in  TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
                {
                    // Dead enemies are skipped, so only the living ones have their renderer
                    // objects hidden.
                    if (item.IsDie()) continue;
                    item.GetRenderer().GetObject().SetActive(false);
                }

                TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_lose),  null, 1f, -1f, false, 0.0f);
	            // The defeat screen is set up only after the ending sprite effect finishes, and
	            // false is passed as its first argument.
	            gameui.PlayEndingSpriteEffect(() => 
	            { 
		            gameui.GetInGameDefeat().Init( false, null);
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
