/*
 * Calls the serialized test term's Init and reports success with full progress.
 */
using UnityEngine;
using System;

public class SGSTest : MonoBehaviour {

	[SerializeField]
	testTerm	test;

	void InitTerm (Action<bool,float> taskDone) {
		test.Init();
		taskDone(true,1.0f);
	}
}
