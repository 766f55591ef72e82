/// <summary>
/// Carries what a wheel renderer needs: the renderer type, the animation number, the owning slot
/// machine, the wheel's index and the fever flag.
/// </summary>
public class WheelRendererInfo : RendererInfo
{
	public int wheelIndex;
	public SlotMachine slotMachine;
	public bool isFever;

	public WheelRendererInfo(RendererType _rendererType, SlotMachine _slotMachine, int _animationNumber, int _wheelIndex, bool _isFever)
	{
		rendererType = _rendererType;
		slotMachine = _slotMachine;
		animationNumber = _animationNumber;
		wheelIndex = _wheelIndex;
		isFever = _isFever;
	}
}
