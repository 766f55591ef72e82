/// <summary>
/// Carries only the inherited renderer type and animation number, nothing else.
/// </summary>
public class MonsterCardRendererInfo : RendererInfo
{
	public MonsterCardRendererInfo(RendererType _rendererType, int _animationNumber)
	{
		rendererType = _rendererType;
		animationNumber = _animationNumber;
	}
}
