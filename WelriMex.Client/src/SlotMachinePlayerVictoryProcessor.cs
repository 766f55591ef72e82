/*
 * Handles the player's victory. Each creature plays its win animation, then the dungeon result
 * data is requested with true. Only in that request's callback does resultUIOpen call ResetFast on
 * the bottom menu, play the Camera_ClearStart event camera for 2 s and open the result UI.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;
public class SlotMachinePlayerVictoryProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
    private Player m_enemy;

    private SlotMachinePlayerVictoryProcessor() { }
    public SlotMachinePlayerVictoryProcessor(SlotMachinePlayer parent)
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

        // 스토리 던전 결과 UI
        TMonoSingleton<DungeonManager>.Instance.RequestDungeonResultData(true, delegate ()
        {
            //계산이 다 될때까지 전보가 안된다;
            resultUIOpen();
        });
    }

    /// <summary>
    /// Runs only after the result request calls back, so the result UI opens once its data is
    /// ready.
    /// </summary>
    void resultUIOpen () {
        
        var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        ui.GetBottomMenuView().ResetFast();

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
}
