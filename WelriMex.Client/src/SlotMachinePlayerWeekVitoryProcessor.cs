/*
 * Handles a weekly dungeon victory. Each player creature plays its win animation, then the week
 * result data is requested with true, and the result screen opens from that request's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;
public class SlotMachinePlayerWeekVitoryProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;

    private SlotMachinePlayerWeekVitoryProcessor() { }
    public SlotMachinePlayerWeekVitoryProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }

    public void Begin()
    {
        var myCreatures = m_parent.GetCreatureGroup().GetCreatures();
        foreach (var creature in myCreatures)
        {
            creature.GetRenderer().Play(CreatureAnimationType.kWin);
        }

        TMonoSingleton<DungeonManager>.Instance.RequestWeekDucgeonResultData(true, delegate () {
            //계산이 다 될때까지 전보가 안된다;
            resultUIOpen();
        });
    }

    /// <summary>
    /// Runs only once the week result request calls back: calls ResetFast on the bottom menu, plays
    /// the event camera for 2 s, then opens the result UI.
    /// </summary>
    void resultUIOpen () {

        var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        ui.GetBottomMenuView().ResetFast();

        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2f);

        TMonoSingleton<UIManager>.Instance.Open(UIType.kResult);
    }

    public bool IsInterruptable()
    {
        return true;
    }

    public void Pause(float time)
    {
    }

    public void Update(float dt)
    {
    }

    public void End()
    {
    }
}
