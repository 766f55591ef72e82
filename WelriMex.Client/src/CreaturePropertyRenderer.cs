/*
 * Loads the creature property bar prefab at unit scale on construction. Apply, SetPropertyType,
 * the combo number methods and initializeComponent have empty bodies, so the fields stay unset.
 */
using PelbeLor.Library;
using UnityEngine;
using DG.Tweening;

public class CreaturePropertyRenderer : PrefabObject {
	SpriteRenderer m_propertyBarRender;
	Transform m_animationBarRenderTransform;
	SpriteRenderer m_comboNumberRender;

	Task m_barAnimation;

	public CreaturePropertyRenderer () {
		loadPrefabObject("Prefabs/Dungeon/CreaturePropertyBar", new Vector3(1f, 1f, 1f), 0, true);
	}
	
	public void Apply(float per) {
	}

	public void SetPropertyType(CreaturePropertyRendererType type) {
		
	}

	public void EnableComboNumber(int attackTypeIndex, int comboNumber) {
	}

	public void DisableComboNumber() {
	}

	protected override void initializeComponent() {
	}
}
