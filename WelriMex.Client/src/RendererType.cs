/*
 * Renderer kinds, from None (0) through Monster (6), numbered in order.
 */
using System;

public enum RendererType
{
	None = 0,
	SlotMachine,
	Creature,
	Skill,
	Buff,
	Func,
	Monster,
}
