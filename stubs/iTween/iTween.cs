// Stand-in for iTween: each tween sets its end value at once (no delay, no frames) and then sends
// its "oncomplete" message, so nothing is ever left running for Stop.
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		// A trailing odd argument is dropped here; iTween instead logs an error and returns null
		// for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (IsLocal(args))
		{
			t.localPosition = Axes(t.localPosition, args);
		}
		else
		{
			t.position = Axes(t.position, args);
		}
		Complete(target, args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (IsLocal(args))
		{
			t.localEulerAngles = Axes(t.localEulerAngles, args);
		}
		else
		{
			t.eulerAngles = Axes(t.eulerAngles, args);
		}
		Complete(target, args);
	}

	// Amounts are whole turns, as in iTween.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		target.transform.localEulerAngles += Axes(Vector3.zero, args) * 360f;
		Complete(target, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = Axes(target.transform.localScale, args);
		Complete(target, args);
	}

	public static void Stop(GameObject target)
	{
	}

	static bool IsLocal(Hashtable args)
	{
		return args.Contains("islocal") && (bool)args["islocal"];
	}

	/// <summary>
	/// Only the x, y and z keys are read; iTween also takes a whole "position", "rotation" or
	/// "scale" value.
	/// </summary>
	static Vector3 Axes(Vector3 v, Hashtable args)
	{
		return new Vector3(Axis("x", v.x, args), Axis("y", v.y, args), Axis("z", v.z, args));
	}

	static float Axis(string key, float value, Hashtable args)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : value;
	}

	static void Complete(GameObject target, Hashtable args)
	{
		if (args.Contains("oncomplete"))
		{
			GameObject receiver = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
			receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}
}
