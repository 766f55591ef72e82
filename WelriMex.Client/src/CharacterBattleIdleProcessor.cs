/*
 * Battle idle state for a character: Begin plays the stand animation only when the current clip is
 * not already kstand, so a standing pose is not restarted; the other callbacks do nothing.
 */
using PelbeLor.Library;
using UnityEngine;

public class CharacterBattleIdleProcessor : IStateProcessor {
	Character m_parent;

	CharacterBattleIdleProcessor() {
		
	}

	public CharacterBattleIdleProcessor(Character parent) {
		m_parent = parent;
	}

	public void Begin() {
				if (m_parent.GetRenderer().GetAnimationName().Equals("kstand") == false) {
					m_parent.GetRenderer().Play(CreatureAnimationType.kStand);
				}
	}

	public void Update(float dt) {
	}

	public void End() {
	}

	public bool IsInterruptable() {
		return true;
	}

    public void Pause(float time) {

    }
}
