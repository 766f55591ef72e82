/*
 * Runs one reel: it builds six symbol cells, tracks the animator clip it last played and decides
 * when the spin ends. Stop, TouchStop, AutoStop, PerfactStop and SlowStop only set a counter or a
 * flag. CheckShouldStop counts that counter down on each call and then plays the chosen stop clip.
 * Until the flag is set, changeRandomSlot shows random spinning symbols, and after that it shows
 * the result symbols. AnimationStopped fires the callback given to Stop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TMPro;
using PelbeLor.Library;
using WelriMex.Logic;

public class WheelRenderer : MonoBehaviour
{
	protected Animator m_animator;
	protected List<SlotRenderer> m_slotRenderers;
	protected Action m_spinningStopped;
	/// <summary>
	/// Drives IsStop; it stays empty until the first PlayAnimation.
	/// </summary>
	protected string m_lastPlayAnimationName;
	private string m_stopAnimationName;
	/// <summary>
	/// Set once the reel is on its final pass. From then on, changeRandomSlot draws results and
	/// CheckShouldStop plays m_stopAnimationName.
	/// </summary>
	private bool m_lastAnimation;
	[SerializeField]
	protected TextMeshProUGUI m_text;
	[SerializeField]
	protected Animator m_wheelComboEffectAnimator;
	/// <summary>
	/// -1 means no stop has been requested; any other value counts the CheckShouldStop calls left
	/// before the final pass.
	/// </summary>
	private int m_shouldDisplayResult = -1;

	public void Initialize(WheelRenderer nextWheel, int spinboardDataId)
	{
		m_lastPlayAnimationName = string.Empty;
		m_stopAnimationName = "Stop";
		m_animator = GetComponent<Animator>();
		setSlotRenderers(spinboardDataId);
		Reset();
	}

	virtual protected void setSlotRenderers(int spinboardDataId)
	{
		m_slotRenderers = new List<SlotRenderer>();

		// The children must be named Slot1 to Slot6. Each gets the same five-symbol pool before
		// Initialize.
		for (int i = 0; i < 6; ++i)
		{
			SlotRenderer slot = transform.FindChild(string.Format("Slot{0}", (i + 1))).GetComponent<SlotRenderer>();
			slot.SetRandomSlotTypeArray(new SlotType[] { SlotType.kHammer, SlotType.kSword, SlotType.kBow, SlotType.kWand, SlotType.kWild });
			slot.Initialize();

			if(PlayType.kPvP == TMonoSingleton<DungeonManager>.Instance.playType)
			{
				slot.SetPvPDefaultSlotImage();
			}
			else
			{
				slot.SetDefaultSlotImage(spinboardDataId);
			}

			m_slotRenderers.Add(slot);
		}
	}

	public void Reset()
	{
		m_lastAnimation = false;
		m_shouldDisplayResult = -1;
		m_animator.speed = 1.0f;
		m_text.text = string.Empty;
	}

	public bool IsStop()
	{
		if (m_lastPlayAnimationName.Equals("Start") || m_lastPlayAnimationName.Equals(string.Empty) || m_lastPlayAnimationName.Equals("Spinning"))
			return false;
		else
			return true;
	}

	public void Spin(int stopIndex = 0)
	{
		Reset();

		// A non-zero stopIndex is shown on the reel's label, except in auto play.
		if (stopIndex != 0 && !TMonoSingleton<DungeonManager>.Instance.AutoPlay)
			m_text.text = stopIndex.ToString();

		PlayAnimation("Start");
	}

    public void AutoStop(int index)
    {
        m_spinningStopped = null;

        SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
        SlotMachineNormal slotMachine = player.SlotMachine;

        // Skips reels that are already stopping, touch-stopped or on their final pass, and wheels
        // missing from the spin result.
        if (m_lastPlayAnimationName.Equals("Stop") || m_lastPlayAnimationName.Equals("PerfectStop") || m_shouldDisplayResult == 1 || m_lastAnimation)
            return;
        if (player.SlotMachine.GetResult() == null || !player.SlotMachine.GetResult().wheels.ContainsKey(index))
            return;

        m_text.text = string.Empty;

        SetResult(slotMachine.GetResult().wheels[index], player.GetDisableSlotTypes());

        // A lucky slot gets the slow stop clip and immediate result images; otherwise the reel
        // stops after one more counted pass.
        if (player.CheckLuckySlot())
        {
            SlowStop();
        }
        else
        {
            Stop(null, 1);
        }
    }

	/// <summary>
	/// Sets the same count as Stop with a count of 1, but keeps the stored callback and stop clip,
	/// and makes AutoStop skip this reel.
	/// </summary>
	public void TouchStop(int index)
	{
		m_shouldDisplayResult = 1;
	}

	public void Stop(Action spinningStopped, int remainingSpinningCount)
	{
		m_text.text = string.Empty;
		m_stopAnimationName = "Stop";
		m_spinningStopped = spinningStopped;
		m_shouldDisplayResult = remainingSpinningCount;
	}

	/// <summary>
	/// Skips the countdown, so the next CheckShouldStop plays "PerfectStop".
	/// </summary>
	public void PerfactStop()
	{
		m_text.text = string.Empty;
		m_stopAnimationName = "PerfectStop";
		m_spinningStopped = null;
		m_shouldDisplayResult = -1;
		m_lastAnimation = true;
	}

	public void SlowStop()
	{
		m_text.text = string.Empty;
		m_stopAnimationName = "LuckyStop";
		m_spinningStopped = null;
		m_shouldDisplayResult = -1;
		m_lastAnimation = true;
		ApplyResultSlotImages();		
	}

	/// <summary>
	/// Cells whose symbol is in disableSlotTypes get isEnable false; fixed or locked cells ignore
	/// the call.
	/// </summary>
	virtual public void SetResult(WheelSpinResult result, List<SlotType> disableSlotTypes)
	{
		for (int i = 0; i < result.slots.Count; ++i)
			m_slotRenderers[i].SetResult(result.slots[i], !disableSlotTypes.Contains(result.slots[i]));
	}

	public void ApplyResultSlotImages()
	{
		for (int i = 0; i < m_slotRenderers.Count; ++i)
		{
			m_slotRenderers[i].SetResultSlotImage();
		}
	}

	private void playSound()
	{

	}

	public SlotRenderer GetSlot(int slotIndex)
	{
		return m_slotRenderers[slotIndex];
	}

	public void PlayAnimation(string clipName)
	{
		m_lastPlayAnimationName = clipName;
		m_animator.Play(clipName);
	}

    public void CheckShouldStop()
    {
        if (m_lastAnimation)
        {
            PlayAnimation(m_stopAnimationName);
        }
        else
        {
            // Trace with a count of 1: the first call tests 1 <= 0, fails and leaves 0. The second
            // tests 0 <= 0 and sets the final pass. The third plays the stop clip. Speed-up mode
            // skips the count and doubles the animator speed.
            if (m_shouldDisplayResult != -1)
            {
                if (TMonoSingleton<RendererManager>.Instance.IsPaylineSpeedUpMode)
                {
                    m_animator.speed = 2;
                    m_lastAnimation = true;
                }
                else if (m_shouldDisplayResult-- <= 0)
                {
                    m_lastAnimation = true;
                }
            }
        }
    }

    public void AnimationStopped()
    {
        if (m_spinningStopped != null)
            m_spinningStopped();
    }

	/// <summary>
	/// Each wrapper forwards a fixed zero-based index, so ChangeRandomSlot3 updates the third cell.
	/// </summary>
	public void ChangeRandomSlot1()
	{
		changeRandomSlot(0);
	}

	public void ChangeRandomSlot2()
	{
		changeRandomSlot(1);
	}

	public void ChangeRandomSlot3()
	{
		changeRandomSlot(2);
	}

	public void ChangeRandomSlot4()
	{
		changeRandomSlot(3);
	}

	public void ChangeRandomSlot5()
	{
		changeRandomSlot(4);
	}

	public void ChangeRandomSlot6()
	{
		changeRandomSlot(5);
	}

    private void changeRandomSlot(int slotIndex)
    {
        if (m_lastAnimation)
        {
            m_slotRenderers[slotIndex].SetResultSlotImage();
        }
        else
        {
            m_slotRenderers[slotIndex].ChangeRandomSpinningSlotIcon();
        }
    }

    /// <summary>
    /// Returns the first cell currently marked as the event target, or null if there is none.
    /// </summary>
    public SlotRenderer GetStopSlot()
    {
        foreach(var slot in m_slotRenderers)
        {
            if (slot.GetEventSlot())
                return slot;
        }

        return null;
    }
}
