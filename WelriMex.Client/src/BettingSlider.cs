/*
 * Wraps one Slider and its Text label so callers can set the fill value, label and UI parent, or
 * reset both to zero and empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class BettingSlider : MonoBehaviour {
	[SerializeField]
	private Slider m_slider;
	
	[SerializeField]
	private Text m_text;
	
	public void SetDescription(string description) {
		m_text.text = description;
	}
	
	public void SetValue(float value) {
		m_slider.value = value;
	}

	public void SetParent(Transform parent) {
		transform.SetParent (parent);
	}

	public void Clear() {
		m_slider.value = 0.0f;
		m_text.text = string.Empty;
	}
}
