/*
 * Run state for a character: Begin plays the move sound effect and then the run animation; Update,
 * End and Pause do nothing, and it is always interruptable.
 */
using PelbeLor.Library;
using UnityEngine;

public class CharacterRunProcessor : IStateProcessor {
	Character m_parent;

	CharacterRunProcessor() {
		
	}

	public CharacterRunProcessor(Character parent) {
		m_parent = parent;
	}

	public void Begin() {
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_move));
		m_parent.GetRenderer().Play(CreatureAnimationType.kRun);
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
