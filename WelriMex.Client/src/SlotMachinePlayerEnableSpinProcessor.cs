/*
 * Prepares the slot machine for a spin. Begin clears the last result, and under auto play, fever
 * or respin it logs an analytics event, clears the fever flag and presses the slot button itself.
 * Otherwise it only enables the slot image so the player can spin. Update starts the kSpinEnable
 * tutorial step once.
 */
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerEnableSpinProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
    private bool m_tutorialCheck;

    #region getter, setter
 
    #endregion

    #region local method
    private SlotMachinePlayerEnableSpinProcessor() { }
    #endregion

    #region public method
    public SlotMachinePlayerEnableSpinProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }
    #endregion

    #region interface
    public void Begin()
    {
        // The cast uses "as", so gameui is null if the UI is not UIInGame, and the calls below
        // would then throw.
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        // The previous result is cleared before any spin, including the automatic one just below.
        m_parent.SlotMachine.ClearResult();
        if (TMonoSingleton<DungeonManager>.Instance.AutoPlay || 
            TMonoSingleton<DungeonManager>.Instance.IsFever ||
            TMonoSingleton<DungeonManager>.Instance.IsRespin)
        {
            GoogleAnalyticsLS.LogEvent("Data", "Battle", "DataBattleComboAuto");
            // IsFever is cleared so that the fever spin happens once. IsRespin and AutoPlay are
            // not changed here.
            TMonoSingleton<DungeonManager>.Instance.IsFever = false;
            // Calling OnClickSlot starts the spin the same way a player tap would.
            gameui.GetSlotView().OnClickSlot();
        }
        else
        {
            gameui.GetSlotView().EnableSlotImage();
        }

        // The flag is reset after the branch, so the tutorial check in Update can fire again in
        // this state.
        m_tutorialCheck = false;
    }
 
    public void Update(float dt)
    {
        if (TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial)
        {
            if (TMonoSingleton<TutorialManager>.Instance.isWait)
            {
                // Only a tutorial waiting on kSpinEnable is started here. Other wait types are
                // handled by other processors.
                if (TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().GetWaitType() == TutorialWaitType.kSpinEnable)
                {
                    if (m_tutorialCheck == false)
                    {
                        m_tutorialCheck = true;
                        TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().StartTutorial();
                    }
                }
            }
        }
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
