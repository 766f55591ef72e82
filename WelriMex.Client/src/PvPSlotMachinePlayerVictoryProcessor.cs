/*
 * Enters PvP victory by requesting the PvP result data with a true flag. When the request calls
 * back, it resets the bottom menu, plays the Camera_ClearStart event camera for 2 seconds and
 * opens the PvP result UI; Update, End and Pause do nothing.
 */
using PelbeLor.Library;
using UnityEngine;

public class PvPSlotMachinePlayerVictoryProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
    private Player m_enemy;

    private PvPSlotMachinePlayerVictoryProcessor() { }
    public PvPSlotMachinePlayerVictoryProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }

    public void Begin()
    {
        // The result screen opens only from this callback, so nothing is shown until the request
        // completes.
        TMonoSingleton<DungeonManager>.Instance.RequestPvPResultData(true, delegate
        {
            resultUIOpen();
        });
    }

    private void resultUIOpen()
    {
        UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        gameUI.GetBottomMenuView().ResetFast();

        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2f);
        TMonoSingleton<UIManager>.Instance.Open(UIType.kPvPResult);
    }

    public void Update(float dt)
    {}

	public void End()
    {}

    public bool IsInterruptable()
    {
        return true;
    }
    public void Pause(float time)
    {
    }
}
