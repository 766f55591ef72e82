// Stand-in for DOTween (DG.Tweening). The client only imports the namespace and starts no tween.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
