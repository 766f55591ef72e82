/*
 * Switches one Image between an enabled and a disabled sprite set in the inspector, shows or hides
 * a separate reward box object, and exposes the image to other code.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIEnableDisableImage : MonoBehaviour {
	
	#region Variable
	
	[SerializeField] private Image m_image;
	[SerializeField] private Sprite m_spriteEnabled;
	[SerializeField] private Sprite m_spriteDisabled;
	
	[SerializeField] private GameObject m_objectRewardBox;

	#endregion
	#region Function
	
	public void Enable() {
	
		m_image.EnableSprite (m_spriteEnabled, true);
	}
	
	public void Disable() {
	
		m_image.EnableSprite (m_spriteDisabled, true);
	}
	
	public void SetRewardBox(bool enable) {
	
		m_objectRewardBox.SetActive (enable);
	}

	public Image Image {
	
		get {
		
			return m_image;
		}
	}
	
	#endregion
}
