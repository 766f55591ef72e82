/// <summary>
/// Holds a renderer type and animation number for scatter rendering.
/// </summary>
public class ScatterRendererInfo : RendererInfo
{
	public ScatterRendererInfo(RendererType _rendererType, int _animationNumber)
	{
		rendererType = _rendererType;
		animationNumber = _animationNumber;
	}
}
