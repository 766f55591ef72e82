/*
 * A tab view whose Refresh is empty, so it satisfies IUITabView without updating any content.
 */
using UnityEngine;

public class UIProfileInfoView : MonoBehaviour, IUITabView 
{
	public void Refresh () 
	{
	
	}
}
