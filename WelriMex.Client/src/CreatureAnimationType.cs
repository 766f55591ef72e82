/*
 * Lists creature animation kinds; kInvalid is zero, so a default value means unset.
 */
using UnityEngine;

public enum CreatureAnimationType
{
	kInvalid = 0,

	kAttack,
	kCombo2,
	kCombo3,
	kCombo4,
	kCombo5,

	kIdle,

	kRun,
	kHit,

	kDie,
	kDie2,

	kSkill,

	kWin,
	kBattleIdle,
	kStand,
	kReady,
	kAttackFail,
};
