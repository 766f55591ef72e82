/*
 * Victory state for a character: Begin plays the win animation; the other callbacks do nothing,
 * and it reports itself interruptable.
 */
using PelbeLor.Library;

public class CharacterVictoryProcessor : IStateProcessor {
	Character m_parent;

	CharacterVictoryProcessor() {
		
	}

	public CharacterVictoryProcessor(Character parent) {
		m_parent = parent;
	}

	public void Begin() {
		m_parent.GetRenderer().Play(CreatureAnimationType.kWin);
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
