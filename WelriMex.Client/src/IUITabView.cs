/*
 * Declares the single Refresh hook that tab views expose.
 */
using UnityEngine;

public interface IUITabView{
	void Refresh();
}
