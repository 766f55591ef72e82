/*
 * Starts a spin for the parent player. Begin sets the current wheel index to 0 and calls
 * MakeSlotIndex. Only when the slot machine's startSpinning flag is set does it disable the slot
 * images in the in-game slot view, queue one wheel renderer for the slot machine and start the
 * renderer manager; otherwise nothing is queued or played.
 */
using PelbeLor.Library;
using UnityEngine;

public class SlotMachinePlayerSpinProcessor : IStateProcessor
{
	private SlotMachineRenderer slotMachineRenderer;

	#region Instance Method
	protected SlotMachinePlayer m_parent;
	protected SlotMachineSpinResult m_result;

	private SlotMachinePlayerSpinProcessor(){}

	public SlotMachinePlayerSpinProcessor(SlotMachinePlayer parent)
	{
		m_parent = parent;
	}

	public void Begin()
	{
		m_parent.SetCurrentWheelIndex(0);
		m_parent.MakeSlotIndex();
		if (m_parent.SlotMachine.startSpinning)
		{
			UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
			gameUI.GetSlotView().DisableSlotImage();

			// Wheel Rendering
			WheelRendererInfo info = new WheelRendererInfo(
				RendererType.SlotMachine,
				m_parent.SlotMachine,
				1,
				0,
				false
			);
			TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
			TMonoSingleton<RendererManager>.Instance.Play();
		}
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
