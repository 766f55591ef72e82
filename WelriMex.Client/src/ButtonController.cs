using UnityEngine;
using PelbeLor.Library;

using UnityEngine.UI;
#if UNITY_5_4_OR_NEWER
using UnityEngine.SceneManagement;
#endif
[RequireComponent(typeof(Button))]
public class ButtonController : MonoBehaviour {
    [SerializeField]
    private UnityEngine.UI.Button m_button;
    Sprite m_enableSprite;
    [SerializeField] Sprite m_disableSprite;

    static public Color EnableButtonTextColor = Color.white;
    static public Color DisableButtonTextColor = new Color(0.75f, 0.75f, 0.75f);

    Image m_buttonImage;
    [SerializeField] Text m_text;

    public bool changeTextColor = false;

    private void cachingEnableSprite()
    {
        if (null == m_enableSprite) {
            if (null == m_button.image) {
                m_buttonImage = GetComponent<Image> ();
				if (null != m_buttonImage)
					m_enableSprite = m_buttonImage.sprite;
            }
            else {
                m_buttonImage = m_button.image;
                m_enableSprite = m_buttonImage.sprite;
            }
        }
    }

    public void DisableButton()
    {
        cachingEnableSprite ();
        m_buttonImage.EnableSprite (m_disableSprite, false);
        m_button.enabled = false;

        if (changeTextColor)
            m_text.color = DisableButtonTextColor;
    }

    public void EnableButton()
    {
        cachingEnableSprite ();
        m_buttonImage.EnableSprite (m_enableSprite, false);
        m_button.enabled = true;

        if (changeTextColor)
            m_text.color = EnableButtonTextColor;
    }
}
