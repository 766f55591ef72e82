/*
 * Base renderer for characters and monsters. It holds the spawn position SetBatch sets, the dummy
 * transforms, and the info RendererManager removes when an attack stops.
 */
using System;
using PelbeLor.Library;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public abstract class CreatureRenderer : TMonoRenderer<CreatureAnimationType>, IDisposable {
	public Vector3 initPos;
	public Transform attack_dummy;
	public Transform hit_dummy;
	public MovePositionComponent movePositionComponent;

	public CreatureRendererInfo creatureInfo;

	public int comboValue = 0;

	public CreatureRenderer() {

	}
	
	public GameObject GetObject() {
		return m_prefabObject;
	}

	~CreatureRenderer() {
	}
}
