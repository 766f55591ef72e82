/*
 * Replays Open_1 from its start whenever the object is enabled.
 */
using UnityEngine;

public class ViewAnimation : MonoBehaviour
{
	private Animator m_animator;
	
	private void Awake()
	{
		m_animator = GetComponent<Animator>();
	}
	
	private void OnEnable()
	{
		m_animator.PlayInFixedTime("Open_1", 0, 0f);
	}
}
