/*
 * Runs the state in which the player may attack. Begin turns attack input on only if an enemy
 * exists, and Update starts the tutorial step once, then loops the slot result lines. After one
 * second the lines are shown at full alpha, from 1.5 seconds they fade, and after 2.5 seconds they
 * are hidden and the timer goes back to zero. End hides any lines still shown.
 */
using WelriMex.Logic;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachinePlayerEnablePlayProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
    /// <summary>
    /// This list is filled once per Begin by ShowResultLine, and the same objects are reused in
    /// each cycle.
    /// </summary>
    private List<GameObject> m_resultList;
    /// <summary>
    /// m_active is true once the result lines have been fetched for this Begin.
    /// </summary>
    private bool m_active = false;
    /// <summary>
    /// m_time counts the seconds in the current show-and-fade cycle and is reset to 0 after 2.5
    /// seconds.
    /// </summary>
    private float m_time = 0f;
    /// <summary>
    /// m_tutorialCheck makes sure StartTutorial is called only once for each Begin.
    /// </summary>
    private bool m_tutorialCheck;
    private bool m_attackCheck;
    

    #region getter, setter
    #endregion

    #region local method
    private SlotMachinePlayerEnablePlayProcessor() { }
    #endregion

    #region public method
    public SlotMachinePlayerEnablePlayProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }
    #endregion

    #region interface
    public void Begin()
    {
        m_tutorialCheck = false;
        // Attack input is turned on only when CheckExistEnemy(true) returns true. Otherwise it
        // keeps its previous setting.
        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(true))
        {
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableAttack(true);
        }
        m_time = 0f;
        m_active = false;
    }
 
    public void Update(float dt)
    {
        // The early returns come before m_time += dt, so the cycle timer does not run while there
        // is no dungeon or no slot machine.
        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
        {
            return;
        }

        if (m_parent.SlotMachine == null)
        {
            return;
        }

        if (TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial)
        {
            if (TMonoSingleton<TutorialManager>.Instance.isWait)
            {
                // The tutorial starts here only when it is waiting on a spin or a skill step.
                if (TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().GetWaitType() == TutorialWaitType.kSpin
                    || TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().GetWaitType() == TutorialWaitType.kSkill)
                {
                    if (m_tutorialCheck == false)
                    {
                        m_tutorialCheck = true;
                        TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().StartTutorial();
                    }
                }
            }
        }
        
        m_time += dt;
        // On the first frame past one second the result lines are fetched. The next block then
        // shows them on that same frame, because m_active is already true.
        if (m_active == false && m_time > 1.0f)
        {
            m_resultList = m_parent.SlotMachine.GetSlotMachineRenderer().ShowResultLine(m_parent.SlotMachine.GetResult());
            m_active = true;
        }

        // Between 1.0 and 1.5 seconds each line is set to full alpha and shown again. This also
        // undoes the fade from the previous cycle.
        if (m_active && m_time > 1.0f && m_time < 1.5f)
        {
            var resultCount = m_resultList.Count;
            for (var i = 0; i < resultCount; i++)
            {
                var image = m_resultList[i].GetComponent<Image>();
                var color = image.color;
                color.a = 1.0f;
                image.color = color;
                m_resultList[i].SetActive(true);
            }
        }

        // The alpha falls by dt each frame, about 1 per second. For example, starting at 1.0 with
        // dt 0.1 it reaches about 0 after ten frames, close to the 2.5 second mark.
        if (m_active && m_time > 1.50f)
        {
            var resultCount = m_resultList.Count;
            for (var i = 0; i < resultCount; i++)
            {
                var image = m_resultList[i].GetComponent<Image>();
                var color = image.color;
                color.a -= dt;
                image.color = color;
            }
        }

        // After 2.5 seconds the lines are hidden and m_time goes to 0. m_active stays true, so the
        // lines come back at 1.0 seconds without being fetched again.
        if (m_active && m_time > 2.5f)
        {
            var resultCount = m_resultList.Count;
            for (var i = 0; i < resultCount; i++)
            {
                m_resultList[i].SetActive(false);
            }
            m_time = 0.0f;
        }
    }

    public void End()
    {
        // The null check covers an End that comes before Update has fetched the lines.
        if (m_resultList != null)
        {
            var resultCount = m_resultList.Count;
            for (var i = 0; i < resultCount; i++)
            {
                m_resultList[i].SetActive(false);
            }
        }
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
