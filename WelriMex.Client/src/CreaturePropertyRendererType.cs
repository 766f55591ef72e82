/*
 * Lists creature property renderer kinds; kInvalid is zero, so it is the default.
 */
using UnityEngine;

public enum CreaturePropertyRendererType
{
	kInvalid = 0,
	kHp,
	kStamina,
}
