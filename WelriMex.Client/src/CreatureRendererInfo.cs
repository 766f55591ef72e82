/// <summary>
/// Pairs one creature with the inherited renderer type and animation number, all set in the
/// constructor.
/// </summary>
public class CreatureRendererInfo : RendererInfo
{
	public Creature creature;

	public CreatureRendererInfo(RendererType _rendererType, int _animationNumber, Creature _creature)
	{
		rendererType = _rendererType;
		animationNumber = _animationNumber;
		creature = _creature;
	}
}
