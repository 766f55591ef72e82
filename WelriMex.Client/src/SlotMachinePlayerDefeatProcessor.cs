/*
 * Handles a defeat in a normal dungeon. It asks for the dungeon result with false, and the
 * callback hides the monster cards, plays the clear camera and, one second later, resets fast and
 * auto, plays the lose sound and opens the defeat screen after the ending effect. Unlike the day
 * and guild raid versions, it does not hide enemy creatures.
 */
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerDefeatProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;
	private Player m_enemy;

	#region getter, setter
 
	#endregion

	#region local method
    private SlotMachinePlayerDefeatProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerDefeatProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;
	}
	#endregion

	#region interface
	public void Begin()
	{
        // defeatProcess runs only after the result data request calls back.
        TMonoSingleton<DungeonManager>.Instance.RequestDungeonResultData(false, () =>
        {
            this.defeatProcess();
        });
        
	}

    private void defeatProcess() 
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        gameui.GetMonsterCardView().gameObject.SetActive(false);
        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2.0f);

        UpdateTimer timer = new UpdateTimer();
        // A one-second delay puts the clear camera before the button resets and the lose sound.
        timer.Start(1f, () =>
	        {
		        gameui.GetBottomMenuView().ResetFast();
		        gameui.GetBottomMenuView().ResetAuto();

		        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_lose),  null, 1f, -1f, false, 0.0f);
		        gameui.PlayEndingSpriteEffect(() =>
			        {
				        // false is passed to the defeat screen, the same as in the day dungeon
				        // defeat.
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
