using PelbeLor.Library;
using UnityEngine;

/// <summary>
/// The player's character in a story dungeon. Its stats are those of the deck it leads, it attacks
/// with a combo motion chosen by the turn's combo score, and a leader skill can revive it once.
/// </summary>
public class Character : Creature {
	float m_autoReviveHealthPointPercent;

	/// <summary>
	/// Set once the attack has chosen its combo motion this turn.
	/// </summary>
	public int PlayedComboMotion;

	public Character(CreatureRenderer renderer, CreatureInfo info) : base(renderer, info) {
	}

	protected override void addStates(TStateController<CreatureState> controller) {
		base.addStates(controller);
		controller.AddState(CreatureState.kAttack, new CreatureAttackProcessor(this));
		controller.AddState(CreatureState.kRun, new CharacterRunProcessor(this));
		controller.AddState(CreatureState.kBattleIdle, new CharacterBattleIdleProcessor(this));
		controller.AddState(CreatureState.kWin, new CharacterVictoryProcessor(this));
	}

	public override string GetName() {
		return TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[Id].name;
	}

	/// <summary>
	/// Attack motion for a combo score in percent: kAttack, or kCombo2 to kCombo5 once the score
	/// reaches motion2_combo_cnt to motion5_combo_cnt.
	/// </summary>
	public int GetAnimationNumber(float comboScore) {
		var values = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
		if (comboScore >= values.motion5_combo_cnt) {
			return (int)CreatureAnimationType.kCombo5;
		}
		if (comboScore >= values.motion4_combo_cnt) {
			return (int)CreatureAnimationType.kCombo4;
		}
		if (comboScore >= values.motion3_combo_cnt) {
			return (int)CreatureAnimationType.kCombo3;
		}
		if (comboScore >= values.motion2_combo_cnt) {
			return (int)CreatureAnimationType.kCombo2;
		}
		return (int)CreatureAnimationType.kAttack;
	}

	/// <summary>
	/// The next time the character falls it comes back once with this share of its MaxHp.
	/// </summary>
	public void SetAutoReviveHealthPointPercent(float percent) {
		m_autoReviveHealthPointPercent = percent;
	}

	protected override void die() {
		if (m_autoReviveHealthPointPercent > 0f) {
			float percent = m_autoReviveHealthPointPercent;
			m_autoReviveHealthPointPercent = 0f;
			revive(percent);
			return;
		}
		base.die();
	}
}
