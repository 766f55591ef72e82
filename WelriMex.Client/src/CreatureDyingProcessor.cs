/*
 * Plays the dying animation, kDie2 for characters and kDie otherwise, and forces the creature into
 * kDie once the animation ends plus half a second. It reports itself not interruptable.
 */
using PelbeLor.Library;

public class CreatureDyingProcessor : IStateProcessor {
	Creature m_parent;

	UpdateTimer m_timer;

	CreatureDyingProcessor() {
		
	}

	public CreatureDyingProcessor(Creature parent) {
		m_parent = parent;
		m_timer = new UpdateTimer();
	}

	public void Begin() {
		CreatureAnimationType type = CreatureAnimationType.kDie;
		if (m_parent.GetCreatureType() == WelriMex.Logic.CreatureType.kCharacter) {
			type = CreatureAnimationType.kDie2;
		}
		m_parent.GetRenderer().Play(type);

		// A 1.2 second animation gives a 1.7 second wait before kDie.
		float animLength = m_parent.GetRenderer().GetLenth(type) + 0.5f;
		m_timer.Start(animLength, () => {
			if (m_parent != null) {
				m_parent.ChangeState(CreatureState.kDie, true);
			}
		});
	}

	public void Update(float dt) {
	}

	public void End() {
	}

	public bool IsInterruptable() {
		return false;
	}

    public void Pause(float time) {

    }
}
