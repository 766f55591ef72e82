using System;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Has no behaviour yet; both Unity callbacks are empty.
/// </summary>
public class MonsterSkill : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
