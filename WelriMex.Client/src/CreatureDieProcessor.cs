/*
 * Handles a creature's final death state. The die sound is picked once at construction. In Begin,
 * characters play their second die animation, while other creatures have their object and property
 * UI hidden. It reports itself not interruptable.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;

using System;

public class CreatureDieProcessor : IStateProcessor {
	Creature m_parent;

	string m_dieSound;
	float m_dieSoundDelay;

	CreatureDieProcessor() {
		
	}

	public CreatureDieProcessor(Creature parent) {
		m_parent = parent;

		if (parent is Monster) {
			Monster monster = parent as Monster;
			// Only monsters whose data has appear_effect 2 get a die sound: a fixed name with no
			// delay.
			if (monster.GetMonsterData().appear_effect == 2) {
				m_dieSound = "boss_dragon_die";
				m_dieSoundDelay = 0f;
			}
		} else if (parent is Character) {
			Character character = parent as Character;
			// Characters take their sound name and delay from their character data, looked up by
			// id.
			m_dieSound =
				TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage
					.CharacterDataDict[character.GetInfo().id]
					.dieSound;

			m_dieSoundDelay =
				TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage
					.CharacterDataDict[character.GetInfo().id]
					.dieSoundDelay;
		}
	}

	public void Begin() {
		if (m_parent != null) {
			if (m_parent.GetCreatureType() == CreatureType.kCharacter) {
				m_parent.GetRenderer().Play(CreatureAnimationType.kDie2);
			} else {
				if (null != m_parent.GetRenderer().GetObject()) {
					m_parent.GetRenderer().SetActive(false);
				}

				if (null != m_parent.PropertyUI) {
					m_parent.PropertyUI.gameObject.SetActive(false);
				}
			}
		}

		// An empty name means no sound; a set name must match an InGameAudioClipType member for
		// Enum.Parse.
		if (!string.IsNullOrEmpty(m_dieSound)) {
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip((InGameAudioClipType)System.Enum.Parse(typeof(InGameAudioClipType), m_dieSound)), delay: m_dieSoundDelay);
		}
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
