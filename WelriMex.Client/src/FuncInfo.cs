/*
 * Wraps a callback as a RendererInfo: func to run, optional start and end delays, and an optional
 * endAction. Both delays default to zero and endAction to null.
 */
using System;
using UnityEngine;

using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;

public class FuncInfo : RendererInfo
{
	public System.Action func;
	public System.Action endAction;
	public float startDelay;
	public float endDelay;
	public FuncInfo(RendererType _rendererType, int _animationNumber, System.Action _func, float _startDelay = 0, float _endDelay = 0, System.Action _endAction = null)
	{
		rendererType = _rendererType;
		animationNumber = _animationNumber;
		func = _func;
		endDelay = _endDelay;
		startDelay = _startDelay;
		endAction = _endAction;
	}
}
