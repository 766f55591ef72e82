/*
 * Records which wheel and slot to highlight, alongside the inherited renderer type and animation
 * number.
 */
using WelriMex.Logic;

public class HightLightRendererInfo : RendererInfo
{
	public int wheelIndex;
	public int slotIndex;

	public HightLightRendererInfo(RendererType _rendererType, int _animationNumber, int _wheelIndex, int _slotIndex)
	{
		rendererType = _rendererType;
		animationNumber = _animationNumber;
		wheelIndex = _wheelIndex;
		slotIndex = _slotIndex;
	}
}
