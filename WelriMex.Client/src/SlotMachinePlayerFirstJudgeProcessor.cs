/*
 * Judges a normal spin and queues its animations. Begin disables the monster cards, and
 * RendererCalc resets the renderer points, spins the machine five times, queues five wheel
 * renderers, counts the scatter symbols and adds them to DungeonManager, removes duplicate pay
 * lines, then queues scatter icons and a scatter renderer. If ScatterBonusCount is still 0, it
 * also queues the pay line background, the pay line and icon renders for SlotType 1 to 4, and a
 * final callback. That callback sets monster skill cooldowns, moves the player to kEnablePlay and
 * either auto-attacks or enables the monster cards. When the count is not 0, none of this is
 * queued.
 */
using WelriMex.Logic;
using System;
using System.Collections.Generic;
using PelbeLor.Library;

public class SlotMachinePlayerFirstJudgeProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;
	private UIInGame m_gameUI;

	#region getter, setter
 
	#endregion

	#region local method
    private SlotMachinePlayerFirstJudgeProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerFirstJudgeProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;
	}

    private void reset()
    {
    }
	#endregion

	#region interface
	public void Begin()
	{
        m_gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        if (m_gameUI == null)
        {
            return;
        }
        
        // The cards stay disabled until the final callback in infoProcess enables them again, or
        // until auto attack runs in their place.
        m_gameUI.GetMonsterCardView().DisableMonsterCard();

        RendererCalc();
	}

    public void RendererCalc()
    {
        // If there is no dungeon, nothing is queued and Play is not called.
        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
        {
            return;
        }

        infoProcess();
        TMonoSingleton<RendererManager>.Instance.Play(true);
    }

    private void bonusInfoProcess()
    {
        // Scatter symbols are counted over all the wheels of the current result.
        var scatterCountLuck = 0;
        var scatterCountDeath = 0;
        var wheelIndex = 0;
        foreach (var wheelItor in m_parent.SlotMachine.GetResult().wheels)
        {
            var payLines = m_parent.SlotMachine.GetResult().payLines[wheelIndex];

            for (var i = 0; i < wheelItor.Value.slots.Count; i++)
            {
                if (wheelItor.Value.slots[i] == SlotType.kScatterLuck)
                {
                    scatterCountLuck += 1;
                }
                else if (wheelItor.Value.slots[i] == SlotType.kScatterDeath)
                {
                    scatterCountDeath += 1;
                }
            }

            wheelIndex += 1;
        }

        // A count of one is ignored. For example, 3 luck scatters add 3 to ScatterBonusCount, but
        // 1 adds nothing. Death scatters follow the same rule for ScatterBettingCount.
        if (scatterCountLuck > 1)
        {
            TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount += scatterCountLuck;
        }

        if (scatterCountDeath > 1)
        {
            TMonoSingleton<DungeonManager>.Instance.ScatterBettingCount += scatterCountDeath;
        }
    }

    private void infoProcess() 
    { 
        // The renderer points are reset before any renderer is added for this judge.
        TMonoSingleton<RendererManager>.Instance.ResetPoint();

		for (int i = 0; i < 5; i++)
		{
            // The machine is spun five times here, and the result the renderers read is the result
            // held after these spins.
            m_parent.SlotMachine.Spin();
		}

        for (int i = 0; i < 5; i++)
        {

            // One wheel renderer is added for each wheel index from 0 to 4.
            WheelRendererInfo spinMachineInfo = new WheelRendererInfo(RendererType.SlotMachine, m_parent.SlotMachine, 1, i, false);
            TMonoSingleton<RendererManager>.Instance.AddRenderer(spinMachineInfo);

        }

        // The scatter counts are taken before duplicate pay lines are removed. The check further
        // down reads the ScatterBonusCount that this call may have raised.
        bonusInfoProcess();

        m_parent.SlotMachine.RemoveDuplicatePayLine();
        // The loop runs once, casting 111 to SlotType.
        for (int i = 111; i < 112; i++)
        {
            scatterIconAdd((SlotType)i);    
        }

        ScatterRendererInfo scatterInfo = new ScatterRendererInfo(RendererType.SlotMachine, 6);
        TMonoSingleton<RendererManager>.Instance.AddRenderer(scatterInfo);

        // ScatterBonusCount builds up across spins, so any earlier scatter bonus that has not been
        // cleared also skips this block.
        if (TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount == 0)
        {
            // The background is switched on, the four pay line renders are queued, and then the
            // background is switched off, in that order.
            displayPayLineBackground(true);
            for (int i = 1; i <= 4; i++)
            {
                TMonoSingleton<RendererManager>.Instance.AddPayLineAndIconRender((SlotType)i, m_parent.SlotMachine);
            }
            displayPayLineBackground(false);

            // This callback only runs after everything queued before it, so the state moves to
            // kEnablePlay only after the spin animations.
            FuncInfo funcInfo2 = new FuncInfo(RendererType.Func, 0, () =>
                {
                    applyMonsterSkillTurn();
                    m_parent.ChangeState(PlayerState.kEnablePlay, false);
                    if (TMonoSingleton<DungeonManager>.Instance.AutoPlay)
                    {
                        m_gameUI.PlayAutoAttack();
                    }
                    else
                    {
                        m_gameUI.GetMonsterCardView().EnableMonsterCard();
                    }
                }, 0f, 0f, () =>
                {
                });
            TMonoSingleton<RendererManager>.Instance.AddRenderer(funcInfo2);
        }
    }

    private void displayPayLineBackground(bool display)
    {
        // Each call queues a renderer rather than toggling the background at once, so the change
        // happens at its place in the queue.
        FuncInfo funcInfo2 = new FuncInfo(RendererType.Func, 0, () =>
        {
            m_parent.SlotMachine.GetSlotMachineRenderer().DisplayPayLineBackground(display);
        }, 0.5f, 0f, null);
        TMonoSingleton<RendererManager>.Instance.AddRenderer(funcInfo2);
    }

    private void applyMonsterSkillTurn()
    {
        // Every monster card slot gets a cooldown of 1.
        foreach (var slot in m_gameUI.GetMonsterCardView().GetSlots())
        {
            slot.SetCoolTime(1);
        }
    }

    private void scatterIconAdd(SlotType slotType)
    {
        SlotMachineSpinResult result = m_parent.SlotMachine.GetResult();

        // Matching positions are stored under keys 0 to n-1 in the order found, so the loop below
        // can read them by index.
        Dictionary<int, Tuple<int, int>> scatterIndexs = new Dictionary<int, Tuple<int, int>>();
        int sIndexsLength = 0;
        for (int i = 0; i < result.wheels.Count; i++)
        {
            // The wheels are read in index order from 0 and their slots from 0, so positions are
            // ordered by wheel and then by slot.
            for (int j = 0; j < result.wheels[i].slots.Count; j++)
            {
                if (result.wheels[i].slots[j] == slotType)
                {
                    Tuple<int, int> indexs = new Tuple<int, int>(i, j);
                    scatterIndexs.Add(sIndexsLength, indexs);
                    ++sIndexsLength;
                }
            }
        }

        // A single match adds no icons, the same threshold bonusInfoProcess uses. For example,
        // matches at wheel 0 slot 2 and wheel 3 slot 1 add two icon renderers and then the 1.4
        // pause renderer.
        if (sIndexsLength > 1)
        {
            for (int i = 0; i < scatterIndexs.Count; i++)
            {
                // The slot index (Item2) is passed before the wheel index (Item1).
                ComboIconRendererInfo info = new ComboIconRendererInfo(RendererType.SlotMachine, null, 5, scatterIndexs[i].Item2, scatterIndexs[i].Item1, slotType, m_parent.SlotMachine);
                TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
            }

            FuncInfo funcInfo2 = new FuncInfo(RendererType.Func, 0, null, 1.4f, 0f, null);
            TMonoSingleton<RendererManager>.Instance.AddRenderer(funcInfo2);
        }
    }

    public void Update(float dt)
    { 

    }
 
    public void End()
    {
        // reset has no body, so End has no effect.
        reset();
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
