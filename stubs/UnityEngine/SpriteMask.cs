// Stand-in for the Sprite Mask plugin the client's scenes carry (a component masking the sprites
// under it, global namespace; not Unity's own UnityEngine.SpriteMask): nothing is drawn, so
// updateSprites has nothing to re-apply.
using UnityEngine;

public class SpriteMask : MonoBehaviour
{
	public void updateSprites()
	{
	}
}
