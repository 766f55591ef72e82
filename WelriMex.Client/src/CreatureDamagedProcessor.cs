/*
 * Plays the hit animation when a creature enters the damaged state; Update, End and Pause do
 * nothing, and it reports itself interruptable.
 */
using PelbeLor.Library;
using UnityEngine;

public class CreatureDamagedProcessor : IStateProcessor {
	Creature m_parent;

	GameObject effect;

	CreatureDamagedProcessor() {
		
	}

	public CreatureDamagedProcessor(Creature parent) {
		m_parent = parent;
	}

	public void Begin() {
		m_parent.GetRenderer().Play(CreatureAnimationType.kHit);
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
