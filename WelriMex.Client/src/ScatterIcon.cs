/*
 * Base for scatter icons: holds an index, a slot type and a state that starts at Hide.
 * StartIconAnimation invokes the end callback immediately, with no animation.
 */
using UnityEngine;
using WelriMex.Logic;

public abstract class ScatterIcon : MonoBehaviour 
{
	public enum ScatterState 
	{
        None,
		Show,
		Hide,
		Ready,
        Count,
	}

	public int index;
	public SlotType type;
	public ScatterState state = ScatterState.Hide;

	public virtual GameObject GetObject()
	{
		return gameObject;
	}

	public void StartIconAnimation(System.Action endAction)
	{
		if (endAction != null)
			endAction();
	}
}
