/*
 * Drives a single notification panel. SetDCNotificationData fills in the icon, title, message and
 * callbacks and starts a 1.2-second timeout, and DisplayAnimation slides the background in from
 * the right edge of the screen. A close, whether it comes from the timeout, the close button or
 * the select button, fades the canvas group out, calls the closed callback with the owning
 * notification and destroys the panel. The data reaches the panel through m_data, whose
 * notification field DefaultNotification sets before these calls.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

using System;
using System.Collections;

public class DefaultNotificationComponent : MonoBehaviour {

    [SerializeField]
    private Image m_imageIcon;
    [SerializeField]
    private Text m_textTitle;
    [SerializeField]
    private Text m_textTitleShadow;
    [SerializeField]
    private Text m_textMessage;
    [SerializeField]
    private Text m_textMessageShadow;
    [SerializeField]
    private Button m_buttonClose;
    [SerializeField]
    private RectTransform m_rectTransformBackground;
    [SerializeField]
    private CanvasGroup m_canvasGroup;

    private Action m_seleced;   // 선택
    private Action<DCNotification> m_displayed;
    private Action<DCNotification> m_closed;
    private DCNotificationData m_data;

    /// <summary>
    /// The displayed callback is only stored by SetDCNotificationData, so that method must be
    /// called first or the callback will not fire here.
    /// </summary>
    public void DisplayAnimation () {
        StartCoroutine ( "displayAnimation" );
        if ( null != m_displayed ) {
            m_displayed( m_data.notification );
        }
    }

    private IEnumerator displayAnimation () {
        Vector2 startingPosition = new Vector2 ( Screen.width, 0.0f );
        m_rectTransformBackground.anchoredPosition = startingPosition;

        yield return null;

        // At speed 4 the panel crosses one full screen width in about a quarter second on any
        // resolution. For example, 1000 px at 0.02 s per frame moves 80 px per frame.
        float speed = 4.0f;
        float margin = Time.deltaTime * Screen.width * speed;
        while ( 0.0f < startingPosition.x - margin ) {
            margin = Time.deltaTime * Screen.width * speed;
            startingPosition.x -= margin;
            m_rectTransformBackground.anchoredPosition = startingPosition;

            yield return null;
        }
        // The loop exits once the next step would reach or pass zero, which leaves a remainder, so
        // the position is snapped to exactly zero here.
        m_rectTransformBackground.anchoredPosition = Vector2.zero;
    }

    public void SetDCNotificationData ( DCNotificationData data ) {
        setData( data );
        setIconImage ( data.icon );
        setTitle ( data.title );
        setMessage ( data.message );
        setSelectedEvent ( data.selected );
        setClosedEvent ( data.closed );
        setDisplayedEvent ( data.displayed );
        StartCoroutine ( "Timeout" );
    }

    private void setData ( DCNotificationData data ) {
        m_data = data;
    }

    private void setIconImage ( Sprite sprite ) {
        m_imageIcon.EnableSprite( sprite );     // 이미지 스프라이트 변경
        // Scales the icon uniformly so its larger side becomes 60 units. For example, a size of
        // 120x80 gives a ratio of 0.5 and a result of 60x40.
        float ratio = 60.0f / Mathf.Max ( m_imageIcon.rectTransform.sizeDelta.x, m_imageIcon.rectTransform.sizeDelta.y );     // 비율 맞추기 용
        m_imageIcon.rectTransform.sizeDelta *= ratio;                                                                          // 이미지의 크기 변경
    }

    private void setTitle ( string title ) {
        m_textTitle.text = title;
        m_textTitleShadow.text = title;
    }

    private void setMessage ( string message ) {
        m_textMessage.text = message;
        m_textMessageShadow.text = message;
    }

    private void setSelectedEvent ( Action selected ) {
        m_seleced = selected;
    }

    private void setClosedEvent ( Action<DCNotification> closed ) {
        m_closed = closed;
    }

    private void setDisplayedEvent ( Action<DCNotification> displayed ) {
        m_displayed = displayed;
    }

    private IEnumerator Timeout () {
        // Closes the panel automatically 1.2 seconds after the data is set.
        yield return new WaitForSeconds( 1.2f );
        OnClickCloseButton();
    }

    /// <summary>
    /// The selected callback runs before the fade-out starts.
    /// </summary>
    public void OnClickSelectedButton() {       // 클릭함수
        if ( null != m_seleced ) {
            m_seleced();
        }
        OnClickCloseButton();
    }
    public void OnClickCloseButton () {
        StartCoroutine ( "FadeOut" );
    }

    private IEnumerator FadeOut () {
        float speed = 3.0f;
        float alphaColor = 1.0f;
        while ( 0.0f < alphaColor ) {
            // At speed 3 the alpha falls from 1 to zero or below in about a third of a second.
            alphaColor -= Time.deltaTime * speed;
            m_canvasGroup.alpha = alphaColor;

            yield return null;
        }
        if ( null != m_closed ) {
            m_closed( m_data.notification );
        }
        // The closed callback has already run, and this destroys the whole panel GameObject, so
        // the component cannot be reused.
        Destroy ( gameObject );
    }
}
