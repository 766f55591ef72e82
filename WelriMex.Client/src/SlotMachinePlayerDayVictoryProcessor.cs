/*
 * Handles a win in a day dungeon. Begin plays the win animation on every creature of the player at
 * once, then asks for the result data with true, and its callback resets fast mode, plays the
 * clear camera and opens the result UI.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;

public class SlotMachinePlayerDayVictoryProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;
	private Player m_enemy;

	#region getter, setter
 
	#endregion

	#region local method
    private SlotMachinePlayerDayVictoryProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerDayVictoryProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;
	}
	#endregion

	#region interface
	public void Begin()
	{	
		// The win animation starts before the result request, so it plays while the request is
		// pending.
		foreach (var creature in m_parent.GetCreatureGroup ().GetCreatures ())
		{
			creature.GetRenderer ().Play (CreatureAnimationType.kWin, true);
		}    
        
        // resultUIOpen runs only from this callback, after the result data has arrived.
        TMonoSingleton<DungeonManager>.Instance.RequestDayDungeonResultData(true, () =>
            { 
            
                this.resultUIOpen();
            });

       
	}
    private void resultUIOpen() 
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // Only fast mode is reset here. Auto play is not reset, unlike the defeat processors.
        gameui.GetBottomMenuView().ResetFast();

        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2.0f);

	    TMonoSingleton<UIManager>.Instance.Open(UIType.kResult, 0, false);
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
