/*
 * Base renderer payload; Casting<T> uses as, so a mismatched subtype returns null rather than
 * throwing.
 */
using UnityEngine;

using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;

public class RendererInfo
{
	public RendererType rendererType;
	public int animationNumber;

	public RendererInfo()
	{
	}

	public T Casting<T>() where T : RendererInfo
	{
		return this as T;
	}
}
