/*
 * Spins the slot machine and judges the result by queuing timed steps on the shared
 * RendererManager. Begin flags the machine, hides monster cards and calls RendererCalc, which
 * spins five times and either judges at once (auto play or no event playing) or queues a wait and
 * enables spin stop. In the waiting case checkProcess runs from Update once all five wheel
 * renderers stop, or from stopWheelAllPlay, the stop action registered on the parent; clearing
 * m_canUpdate first keeps it to one run. checkProcess may bias the result, counts scatters and
 * queues scatter, lucky, pay line and follow-up play steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelbeLor.Library;
using WelriMex.Logic;
using UnityEngine;

public class SlotMachinePlayerTestJudgeProcessor : IStateProcessor
{
	/// <summary>
	/// Static, so shared by all instances; infoProcess sets it after spinning and checkProcess
	/// clears it on its next run, so the auto-balance change is applied at most once per set.
	/// </summary>
	public static bool BalanceSpinboard = false;
	#region Instance Method
	private SlotMachinePlayer m_parent;
	private UIInGame m_gameUI;
	/// <summary>
	/// True only while a wait for the wheels is pending; Update and stopWheelAllPlay each clear it
	/// before calling checkProcess, so only one of them judges a given spin.
	/// </summary>
	private bool m_canUpdate;

	private SlotMachinePlayerTestJudgeProcessor() {}

	public SlotMachinePlayerTestJudgeProcessor(SlotMachinePlayer parent)
	{
		m_parent = parent;
		m_canUpdate = false;
		// Registered at construction, so the stop action exists before the first Begin.
		m_parent.SetSpinStopAction(stopWheelAllPlay);
	}

	private void reset()
	{
	}

	public void Begin()
	{
		// Cleared up front so a wait left from an earlier spin cannot make Update judge this one.
		m_canUpdate = false;

		//스핀보드.
		m_parent.SlotMachine.CurrentStopWheelIndex = 1;

		//스핀보드측정동안 동작중지
		m_parent.SlotMachine.IsCombo = true;

		m_gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

		// Without the in-game UI this returns before RendererCalc, after CurrentStopWheelIndex and
		// IsCombo have already been set.
		if (m_gameUI == null)
		{
			return;
		}

		m_gameUI.GetMonsterCardView().DisableMonsterCard();

		RendererCalc();
	}

	public void RendererCalc()
	{
		// With no current dungeon nothing is spun or queued.
		if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
		{
			return;
		}

		infoProcess();
		TMonoSingleton<RendererManager>.Instance.Play();
	}

	private void scatterCalc()
	{
		// Counts luck and death scatters over every slot of every wheel; a count is added to
		// ScatterBonusCount or ScatterBettingCount only when it is at least 2, e.g. three luck
		// scatters add 3, a single one adds nothing.
		int luckyCount = 0;
		int deathCount = 0;
		int index = 0;
		foreach (KeyValuePair<int, WheelSpinResult> wheel in m_parent.SlotMachine.GetResult().wheels)
		{
			Dictionary<int, List<PayLineInfo>> payLinesInWheel = m_parent.SlotMachine.GetResult().payLines[index];
			for (int j = 0; j < wheel.Value.slots.Count; j++)
			{
				if (wheel.Value.slots[j] == SlotType.kScatterLuck)
				{
					luckyCount++;
				}
				else if (wheel.Value.slots[j] == SlotType.kScatterDeath)
				{
					deathCount++;
				}
			}
			index++;
		}
		if (luckyCount > 1)
		{
			TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount += luckyCount;
		}
		if (deathCount > 1)
		{
			TMonoSingleton<DungeonManager>.Instance.ScatterBettingCount += deathCount;
		}
	}

	private void infoProcess()
	{
		TMonoSingleton<RendererManager>.Instance.ResetPoint();
		for (int i = 0; i<5; ++i)
		{
			m_parent.SlotMachine.Spin();
		}

		BalanceSpinboard = true;

		// Auto play, or no event playing, queues all five wheel renderers and judges right away;
		// otherwise a wait step is queued, spin stop is enabled and judging is left to Update or
		// stopWheelAllPlay.
		if (TMonoSingleton<DungeonManager>.Instance.AutoPlay ||
			!m_parent.IsEventPlaying)
		{
			m_parent.SlotMachine.IsCombo = false;
			addWheelRender();
			checkProcess();
		}
		else
		{
			m_canUpdate = true;
			addWaitRender();
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableSpinStop(true);
		}
	}

	private void addWaitRender()
	{
		FuncInfo info = new FuncInfo(
			RendererType.Func,
			0,
			null,
			0,
			0,
			()=>{});
		TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
	}

	private void addWheelRender()
	{
		// Queues one wheel renderer for each wheel index 0 to 4.
		for (int i = 0; i < 5; i++)
		{
			WheelRendererInfo info = new WheelRendererInfo(
				RendererType.SlotMachine,
				m_parent.SlotMachine,
				1,
				i,
				false);
			TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
		}
	}

	private void addDisplayPayLineBackgroundRender(bool display)
	{
		// The display flag is captured by the lambda, so checkProcess queues one step that shows
		// the pay line background and a later one that hides it.
		FuncInfo func = new FuncInfo(
				RendererType.Func,
				0,
				()=>{
					m_parent.SlotMachine.GetSlotMachineRenderer().DisplayPayLineBackground(display);
				},
				0.5f);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(func);	
	}

	private void applyMonsterSkillTurn()
	{
		// A respin or one-more-spin consumes its flag instead of advancing monster card cool
		// times; IsRespin is checked first, so when both are set only IsRespin is cleared on this
		// call.
		if(!TMonoSingleton<DungeonManager>.Instance.IsRespin)
		{
			if(!TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin)
			{		
				if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP)
				{
					// In PvP the PvP user takes the regular monster card view and any other player
					// type the PvP view; outside PvP the regular view is used.
					MonsterCardView view = m_parent.GetPlayerType() == PlayerType.kPvPUser ? m_gameUI.GetMonsterCardView() : m_gameUI.GetPvPMonsterCardView();
					foreach(MonsterCardSlot slot in view.GetSlots())
					{
						slot.SetCoolTime();
					}
				}
				else
				{
					foreach(MonsterCardSlot slot in m_gameUI.GetMonsterCardView().GetSlots())
					{
						slot.SetCoolTime();
					}
				}
			}
			else
			{
				TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin = false;
			}
		}
		else
		{
			TMonoSingleton<DungeonManager>.Instance.IsRespin = false;
		}
	}

	private void addScatterIconRender(SlotType slotType)
	{
		SlotMachineSpinResult result = m_parent.SlotMachine.GetResult();

		// Keys are the match order 0, 1, 2 and so on, so the loop below can index it like a list;
		// each value holds the wheel index and slot index.
		Dictionary<int, Tuple<int, int>> scatterIconIndex = new Dictionary<int, Tuple<int,int>>();

		int count = 0;
		for(int i = 0; i < result.wheels.Count; i++)
		{
			for(int j = 0; j < result.wheels[i].slots.Count; j++)
			{
				if(result.wheels[i].slots[j] == slotType)
				{
					Tuple<int, int> tuple = new Tuple<int, int> (i, j);
					scatterIconIndex.Add(count, tuple);
					count++;
				}
			}
		}

		// Icon animations and a trailing 1.4 delay step are queued only for two or more matches,
		// the same threshold scatterCalc uses.
		if(count > 1)
		{
			for(int i=0; i<scatterIconIndex.Count; i++)
			{
				ComboIconRendererInfo info = new ComboIconRendererInfo(
					RendererType.SlotMachine,
					null,
					5,
					scatterIconIndex[i].Item2, //slotIndex
					scatterIconIndex[i].Item1, //wheelIndex
					slotType,
					m_parent.SlotMachine);
				TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
			}

			FuncInfo func = new FuncInfo(
				RendererType.Func,
				0,
				null,
				1.4f
			);
			TMonoSingleton<RendererManager>.Instance.AddRenderer(func);
		}
	}

	/// <summary>
	/// 자동밸런스
	/// </summary>
	private void changeSlotMachineResultForAutoBalance()
	{
		// Writes a random symbol from kHammer to kWand into a random free slot of wheel 0, then
		// extends it through wheels 1 to 4. Each wheel must pass a 1 to 100 roll against
		// auto_combo_success_rate[wheelIndex] and have a free slot within one row of the previous
		// one; the first failure ends the chain. With a rate of 70, a roll of 71 to 100 stops it
		// at that wheel. The array is read at indexes 1 to 4.
		int[] autoComboSuccessRate = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.auto_combo_success_rate;
		// Random.Range with int arguments excludes the upper bound, so +1 makes kWand possible.
		var randomSlotType = (SlotType)UnityEngine.Random.Range((int)SlotType.kHammer, (int)SlotType.kWand + 1);
		int slotIndex = getRandomSlotIndex();

		// -1 means all four candidate slots of wheel 0 are fixed or locked, so the result is left
		// unchanged.
		if(slotIndex == -1)
		{
			return;
		}

		changeSlotMachineResult(0, slotIndex, randomSlotType);

		for(int wheelIndex = 1; wheelIndex < 5; ++wheelIndex)
		{
			if(UnityEngine.Random.Range(1, 101) > autoComboSuccessRate[wheelIndex])
			{
				return;
			}

			int findedSlotIndex;
			if(findRandomSlotIndexForCombo(wheelIndex, slotIndex, out findedSlotIndex))
			{
				changeSlotMachineResult(wheelIndex, findedSlotIndex, randomSlotType);
				slotIndex = findedSlotIndex;
				continue;
			}

			return;
		}
	}

	private void changeSlotMachineResult(int wheelIndex, int slotIndex, SlotType slotType)
	{
		// Edits one slot in the current result and passes the result back through ChangeResult.
		SlotMachineSpinResult result = m_parent.SlotMachine.GetResult();
		result.wheels[wheelIndex].slots[slotIndex] = slotType;
		m_parent.SlotMachine.ChangeResult(result);
	}

	private int getRandomSlotIndex()
	{
		List<int> generic = new List<int>();
		WheelRenderer firstWheelRenderer = m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(0);

		// Only slot indexes 0 to 3 are candidates; fixed or locked slots are skipped and -1 comes
		// back when none remain.
		for(int slotIndex = 0; slotIndex < 4; ++slotIndex)
		{
			if(!firstWheelRenderer.GetSlot(slotIndex).GetIsFixOrLock())
			{
				generic.Add(slotIndex);
			}
		}

		if(generic.Count > 0)
		{
			int randomIndex = UnityEngine.Random.Range (0, generic.Count);			
			return generic [randomIndex];
		}

		return -1;
	}

	private bool findRandomSlotIndexForCombo(int currentWheelIndex, int beforeSlotIndex, out int nextSlotIndex)
	{
		List<int> generic = new List<int>();
		WheelRenderer wheelRenderer = m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(currentWheelIndex);

		for(int slotIndex = 0; slotIndex < 4; ++slotIndex)
		{
			// A candidate must lie within one row of the previous wheel's slot and be free, e.g.
			// beforeSlotIndex 0 allows 0 and 1, beforeSlotIndex 2 allows 1, 2 and 3.
			if(Mathf.Abs(beforeSlotIndex - slotIndex) <= 1 && !wheelRenderer.GetSlot(slotIndex).GetIsFixOrLock())
			{
				generic.Add(slotIndex);
			}
		}

		if(generic.Count > 0)
		{
			int randomIndex = UnityEngine.Random.Range (0, generic.Count);
			nextSlotIndex = generic[randomIndex];
			return true;
		}

		nextSlotIndex = -1;
		return false;
	}


	private void checkProcess()
	{
		// The flag is cleared before the tutorial check, so while a main tutorial plays the
		// auto-balance chance for this spin is dropped rather than deferred.
		if( BalanceSpinboard )
		{
			BalanceSpinboard = false;

			// Tutorial
			if(TutorialType.kNotPlaying == TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial())
			{
				changeSlotMachineResultForAutoBalance();
			}
		}

		// Counted after any auto-balance change, so scatter totals reflect the final result.
		scatterCalc();

		m_parent.SlotMachine.RemoveDuplicatePayLine();
		m_parent.SlotEffectOff();

		//결과 스캐터 아이콘 애니메이션 재생 
		addScatterRender();

		// With no scatter bonus count the full sequence is queued: background on, lucky or perfect
		// effect, border clear, pay lines, background off, then the follow-up play step; otherwise
		// only the border clear is queued.
		if(TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount == 0)
		{
			addDisplayPayLineBackgroundRender(true);

			//Lucky Slot에 대한 처리를 기존 표현보다 간소화 2/10 UI개편//
			if(m_parent.CheckLuckySlot())
			{
				if(!m_parent.IsPerfect)
				{
					addLuckyRender();
				}
				else // 퍼펙트 베팅일경우 연출 생략 + 파티클 재생만 2/12
				{
					addEffectRender();
				}
			}
			addDisableRender(0.4f);

			addPayLineRender();

			addDisplayPayLineBackgroundRender(false);

			//스핀보드 완료 후!
			if (TMonoSingleton<DungeonManager>.Instance.AutoPlay)
			{
				addAutoPlayRender();
			}
			else
			{
				addPlayRender();
			}
		}
		else
		{
			addDisableRender(0f);
		}

		// Every path through judging disables spin stop and starts the queued steps.
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableSpinStop(false);
		TMonoSingleton<RendererManager>.Instance.Play();
	}

	public void Update(float dt)
	{
		// Polled each frame; judging happens once, on the first update after all five wheels stop
		// while a wait is pending.
		if (m_canUpdate && isAllSpinStop())
		{
			m_canUpdate = false;
			m_parent.SlotMachine.IsCombo = false;
			checkProcess();
		}
	}

	private void addScatterRender()
	{
		// The loop bounds cover only kScatterLuck, so icon animations are queued for luck scatters
		// alone, followed by one scatter renderer.
		for (int i = (int)SlotType.kScatterLuck; i < (int)SlotType.kScatterLuck+1; i++)
		{
			addScatterIconRender((SlotType)i);
		}

		ScatterRendererInfo info = new ScatterRendererInfo(RendererType.SlotMachine, 6);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
	}

	private void addPayLineRender()
	{
		// Covers every symbol from kHammer to kWand inclusive, the same range auto-balance draws
		// from.
		for (int i = (int)SlotType.kHammer; i <= (int)SlotType.kWand; i++)
		{
			TMonoSingleton<RendererManager>.Instance.AddPayLineAndIconRender((SlotType)i, m_parent.SlotMachine);
		}
	}

	/// <summary>
	/// Sums, per wheel index i, the pay line entries of slotType under keys 0 to 3 times
	/// getComboPower(i), then scales by attackDamage; with default 100 and add 50, two matches on
	/// wheel 1 and one on wheel 2 give (2 × 1.0 + 1 × 1.5) × attackDamage.
	/// </summary>
	private float getTypeComboAttackFactor(SlotType slotType, List<Dictionary<int, List<PayLineInfo>>> payLines, float attackDamage)
	{
		float result = 0;
		for (int i = 0; i < payLines.Count; i++)
		{
			int comboCount = 0;
			for (int j = 0; j < 4; j++)
			{
				if (payLines[i].ContainsKey(j))
				{
					comboCount += payLines[i][j].FindAll(x => x.comboType == slotType).Count;	
				}

			}
			result += (getComboPower(i) * comboCount);
		}
		return (result*attackDamage);
	}

	private float getComboPower(int wheelIndex)
	{
		// Wheel 0 contributes nothing, wheel 1 gets spinboard_combo_default percent, and each
		// later wheel adds spinboard_combo_add percent more; default 100 and add 50 give 0, 1.0,
		// 1.5, 2.0 and 2.5 for wheels 0 to 4.
		if (wheelIndex < 2)
		{
			if (wheelIndex == 0) { return 0; }
			return (TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.spinboard_combo_default) * 0.01f;
		}
		float comboPower = (TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.spinboard_combo_default + (wheelIndex-1) * TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.spinboard_combo_add) * 0.01f;
		return comboPower;
	}

	private void addDisableRender(float delay)
	{
		FuncInfo info = new FuncInfo(RendererType.Func, 0, 
			()=>{
				m_parent.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableAllBorder();
				m_parent.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisablePayLine(0);
				},
			delay);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
	}

	private void addPlayRender()
	{
		// Applies the monster skill turn and re-enables monster cards; in the finish callback
		// AutoPlay is read again, so an auto attack or the switch to kEnablePlay depends on the
		// mode at that moment, not when the step was queued.
		FuncInfo info = new FuncInfo(RendererType.Func, 0,
			() => {
				applyMonsterSkillTurn();
				m_gameUI.GetMonsterCardView().EnableMonsterCard();
			},
			0,
			1f,
			() => {
				if (TMonoSingleton<DungeonManager>.Instance.AutoPlay)
				{
					m_gameUI.PlayAutoAttack();
				}
				else
				{
					m_parent.ChangeState(PlayerState.kEnablePlay, false);
				}
			});
		TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
	}

	private void addAutoPlayRender()
	{
		// Like addPlayRender, except the finish callback always starts an auto attack.
		FuncInfo info = new FuncInfo(RendererType.Func, 0,
			() => {
				applyMonsterSkillTurn();
				m_gameUI.GetMonsterCardView().EnableMonsterCard();
			},
			0,
			1f,
			() => {
				m_gameUI.PlayAutoAttack();
			});
		TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
	}

	private void addLuckyRender()
	{
		FuncInfo info = new FuncInfo(RendererType.Func, 0,
			() => {
				(m_parent.SlotMachine.GetSlotMachineRenderer() as SlotMachineNormalRenderer).EnableTouchLucky();
				m_parent.DrawAllBoarder();
			},
			0.1f,
			0.4f);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
	}

	private void addEffectRender()
	{
		// Needs at least five indexes, one slot for each wheel 0 to 4; five steps spawn a
		// Combo_Finish effect on those slots with rising combo sounds, and a sixth plays the fever
		// sound.
		List<int> slotIndexList = m_parent.GetEventSlotIndexList();

		FuncInfo slotInfo = new FuncInfo(RendererType.Func, 0, () => {
			EffectType type = EffectType.Combo_Finish;
			EffectBase effectObject = TMonoSingleton<EffectManager>.Instance.Spawn(type);
			effectObject.Play(type.ToString(), Vector3.zero, m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(0).GetSlot(slotIndexList[0]).transform);
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.comboEffect1));
		}, 0.1f);
		FuncInfo slotInfo1 = new FuncInfo(RendererType.Func, 0, () => {
			EffectType type = EffectType.Combo_Finish;
			EffectBase effectObject = TMonoSingleton<EffectManager>.Instance.Spawn(type);
			effectObject.Play(type.ToString(), Vector3.zero, m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(1).GetSlot(slotIndexList[1]).transform);
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.comboEffect2));
		}, 0.1f);
		FuncInfo slotInfo2 = new FuncInfo(RendererType.Func, 0, () => {
			EffectType type = EffectType.Combo_Finish;
			EffectBase effectObject = TMonoSingleton<EffectManager>.Instance.Spawn(type);
			effectObject.Play(type.ToString(), Vector3.zero, m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(2).GetSlot(slotIndexList[2]).transform);
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.comboEffect3));
		}, 0.1f);
		FuncInfo slotInfo3 = new FuncInfo(RendererType.Func, 0, () => {
			EffectType type = EffectType.Combo_Finish;
			EffectBase effectObject = TMonoSingleton<EffectManager>.Instance.Spawn(type);
			effectObject.Play(type.ToString(), Vector3.zero, m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(3).GetSlot(slotIndexList[3]).transform);
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.comboEffect4));
		}, 0.1f);
		FuncInfo slotInfo4 = new FuncInfo(RendererType.Func, 0, () => {
			EffectType type = EffectType.Combo_Finish;
			EffectBase effectObject = TMonoSingleton<EffectManager>.Instance.Spawn(type);
			effectObject.Play(type.ToString(), Vector3.zero, m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(4).GetSlot(slotIndexList[4]).transform);			
			// Cleared only in the fifth step, after the earlier steps have read their indexes,
			// since all the lambdas share this list.
			slotIndexList.Clear();
			m_parent.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableAllBorder();
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.comboEffect5));
		}, 0.1f, 0.4f);
		FuncInfo slotInfo5 = new FuncInfo(RendererType.Func, 0, () => {
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(SlotMachineAudioClipType.feverSet));
		}, 0.1f, 0.4f);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(slotInfo);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(slotInfo1);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(slotInfo2);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(slotInfo3);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(slotInfo4);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(slotInfo5);
	}

	private void stopWheelAllPlay()
	{
		// Ignored unless a wait is pending, so a stop request after Update has already judged does
		// nothing.
		if (!m_canUpdate)
		{
			return;
		}
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableSpinStop(false);
		m_parent.SlotMachine.IsCombo = false;
		m_canUpdate = false;
		for (int i = 0; i < 5; i++)
		{
			WheelRenderer wheel = m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(i);
			if (!wheel.IsStop())
			{
				// Each wheel not yet stopped is told to stop, passing its own index.
				wheel.AutoStop(i);
			}
		}

		float waitTime = 0.5f;

		// The wait queued before judging is 0.5 normally and 4 when CheckLuckySlot reports a lucky
		// slot.
		if (m_parent.CheckLuckySlot())
			waitTime = 4f;

		FuncInfo wait = new FuncInfo(RendererType.Func, 0, null, 0, waitTime);
		TMonoSingleton<RendererManager>.Instance.AddRenderer(wait);
		checkProcess();
	}

	private bool isAllSpinStop()
	{
		// False as soon as any of the five wheels is still moving.
		for (int i = 0; i < 5; i++)
		{
			WheelRenderer wheel = m_parent.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(i);
			if (!wheel.IsStop())
			{
				return false;
			}
		}
		return true;
	}

	public void End()
	{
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
