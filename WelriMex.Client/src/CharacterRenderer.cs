/*
 * Character renderer that loads its model from the character asset bundle and maps animation types
 * to clip names.
 */
using System;

public class CharacterRenderer : CreatureRenderer {
	string m_textureString;

	CharacterRenderer() {
		
	}

	public CharacterRenderer(int characterId) {
		// The model name is the id less one, so id 3 loads Char2.
		m_textureString = string.Format("Char{0}", characterId - 1);

		float offsetX = 0.55f;
		// Uniform scale is 0.55, except 0.45 for id 1.
		if (characterId == 1) {
			offsetX = 0.45f;
		}
		loadPrefabObjectForAssetBundle("character", m_textureString, new UnityEngine.Vector3(offsetX, offsetX, offsetX), 0.0f, false);
		initializeAnimation();
	}

	protected override void initializeAnimation() {
		// kIdle and kStand both map to the kstand clip, which is the name
		// CharacterBattleIdleProcessor checks; kHit plays kDamage1.
		m_animations.Add(CreatureAnimationType.kIdle, "kstand");
		m_animations.Add(CreatureAnimationType.kAttack, "kAttack1");
		m_animations.Add(CreatureAnimationType.kCombo2, "kAttack2");
		m_animations.Add(CreatureAnimationType.kCombo3, "kAttack3");
		m_animations.Add(CreatureAnimationType.kCombo4, "kAttack4");
		m_animations.Add(CreatureAnimationType.kCombo5, "kAttack5");
		m_animations.Add(CreatureAnimationType.kWin, "kWin");
		m_animations.Add(CreatureAnimationType.kDie, "kDie");
		m_animations.Add(CreatureAnimationType.kDie2, "kDie2");
		m_animations.Add(CreatureAnimationType.kSkill, "kSkill");
		m_animations.Add(CreatureAnimationType.kRun, "kRun");
		m_animations.Add(CreatureAnimationType.kHit, "kDamage1");
		m_animations.Add(CreatureAnimationType.kStand, "kstand");
		m_animations.Add(CreatureAnimationType.kAttackFail, "kAttackFail");
	}
}
