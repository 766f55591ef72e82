/*
 * Describes one pay-line drawing step: the slot and wheel position, which pay line it is out of
 * payLineCount, the slot type and slot machine, plus the inherited renderer type and animation
 * number.
 */
using WelriMex.Logic;

public class PayLineRendererInfo : RendererInfo
{
	public int slotIndex;
	public int wheelIndex;
	public int payLineIndex;
	public SlotType slotType;
	public SlotMachine slotMachine;

	public int payLineCount;
	
	public PayLineRendererInfo(RendererType _rendererType, int _animationNumber, int _slotIndex, int _wheelIndex ,int _payLineIndex, int _payLineCount, SlotType _slotType, SlotMachine _slotMachine)
	{
		rendererType = _rendererType;
		animationNumber = _animationNumber;
		slotIndex = _slotIndex;
		wheelIndex = _wheelIndex;
		payLineIndex = _payLineIndex;
		slotType = _slotType;
		slotMachine = _slotMachine;
		payLineCount = _payLineCount;
	}
}
