using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so this component adds no per-frame work.
/// </summary>
public class ReadLogicData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
