/*
 * Loads a monster's model from its data and maps animation types to clip names. In initPrefab,
 * motion_scale is a percent and texture_reverse sets a sign. Off cards, the x scale is the negated
 * sign; on cards, it is the sign itself, and a reversed card is rotated 180 degrees about y
 * instead.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class MonsterRenderer : CreatureRenderer {
	readonly MonsterData m_data;

	MonsterRenderer() {
		
	}

	public MonsterRenderer(int monsterId, bool isCard = false) {
		m_data = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[monsterId];
		initPrefab(monsterId, isCard);
		initializeAnimation();
	}

	void initPrefab(int monsterId, bool isCard) {
		// texture_reverse 1 gives a sign of -1; any other value gives 1.
		float textureReverse = m_data.texture_reverse == 1 ? -1 : 1;
		string textureName = m_data.texture;
		if (!isCard) {
			if (m_data.appear_effect == 2) {
				// For appear_effect 2 the model is scaled evenly and never mirrored; motion_scale
				// 150 gives 1.5 on x and y.
				Vector3 scale = new Vector3(1, 1, 1) * (m_data.motion_scale * 0.01f);
				scale.z = 1;
				loadPrefabObjectForAssetBundle(m_data.assetname, textureName, scale, 0.0f, true);
			} else {
				// z is set after the multiply, so it stays at the sign: with motion_scale 150 and
				// no reverse, the scale is (-1.5, 1.5, 1).
				Vector3 scale = new Vector3(textureReverse * -1, 1, 1) * (m_data.motion_scale * 0.01f);
				scale.z = textureReverse;
				loadPrefabObjectForAssetBundle(m_data.assetname, textureName, scale, 0.0f, true);
			}
		} else {
			if (textureReverse == -1) {
				Vector3 scale = new Vector3(1, 1, 1) * (m_data.motion_scale * 0.01f);
				// z works out to 1 here; the flip comes from the 180 degree turn about y below
				// rather than from a negative x.
				scale.z = (-1) * textureReverse ;
				loadPrefabObjectForAssetBundle(m_data.assetname, textureName, scale, 0.0f, true);
				m_prefabObject.transform.localEulerAngles = new Vector3(m_prefabObject.transform.localEulerAngles.x, m_prefabObject.transform.localEulerAngles.y + 180, m_prefabObject.transform.localEulerAngles.z);
			} else {
				Vector3 scale = new Vector3(textureReverse, 1, 1) * (m_data.motion_scale * 0.01f);
				scale.z = textureReverse;
				loadPrefabObjectForAssetBundle(m_data.assetname, textureName, scale, 0.0f, true);
			}
		}
	}

	/// <summary>
	/// Monsters use the kIdle and kDamage clips and add kReady; they map no win, second die, run or
	/// stand animation.
	/// </summary>
	protected override void initializeAnimation() {
		m_animations.Add(CreatureAnimationType.kIdle, "kIdle");
		m_animations.Add(CreatureAnimationType.kAttack, "kAttack1");
		m_animations.Add(CreatureAnimationType.kCombo2, "kAttack2");
		m_animations.Add(CreatureAnimationType.kCombo3, "kAttack3");
		m_animations.Add(CreatureAnimationType.kCombo4, "kAttack4");
		m_animations.Add(CreatureAnimationType.kCombo5, "kAttack5");
		m_animations.Add(CreatureAnimationType.kHit, "kDamage");
		m_animations.Add(CreatureAnimationType.kDie, "kDie");
		m_animations.Add(CreatureAnimationType.kSkill, "kSkill");
		m_animations.Add(CreatureAnimationType.kReady, "kReady");
	}
}
