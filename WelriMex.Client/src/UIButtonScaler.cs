/*
 * Gives button press feedback through a UITouchEvent relay. Touch events hooked while enabled are
 * forwarded to the Button's own pointer, move and select handlers. The rect is then scaled up
 * while pressed and reset on release, and the button image can swap between down and up sprites.
 * The Button found in Awake replaces any serialized reference, so a Button must sit on the same
 * object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using PelbeLor;
using PelbeLor.Library;
using System.Collections;

[RequireComponent(typeof(UITouchEvent))]
public class UIButtonScaler : MonoBehaviour {
    private UITouchEvent m_touchEvent;
    private RectTransform m_rectTransform;

    [SerializeField]
    private Button m_button;

    [SerializeField]
    private bool m_isScaleChange = true;
    [SerializeField]
    private float m_touchDownStateSize = 1.1f;

    [SerializeField]
    private bool m_isSpriteSwap;
    [SerializeField]
    private bool m_useSwapAnimation;
    [SerializeField]
    private Image m_buttonImage;
    [SerializeField]
    private Sprite m_pointDownSprite;
    [SerializeField]
    private Sprite m_pointUpSprite;

    void Awake() {
        m_touchEvent = GetComponent<UITouchEvent>();
        m_rectTransform = GetComponent<RectTransform>();
        m_button = GetComponent<Button>();
    }

    void OnEnable() {
        m_touchEvent.onPointerUp += OnPointerUp;
        m_touchEvent.onPointerDown += OnPointerDown;

        m_touchEvent.onMove += OnMove;
        m_touchEvent.onSelect += OnSelect;
    }

    void OnDisable() {
        m_touchEvent.onPointerUp -= OnPointerUp;
        m_touchEvent.onPointerDown -= OnPointerDown;

        m_touchEvent.onMove -= OnMove;
        m_touchEvent.onSelect -= OnSelect;
    }

    void OnSelect(BaseEventData data) {
        m_button.OnSelect(data);
    }

    void OnMove(AxisEventData data) {
        m_button.OnMove(data);
    }

    void OnPointerUp(PointerEventData data) {
        m_button.OnPointerUp(data);
        if (m_isScaleChange) {
            // Stopping the growth coroutine before snapping the scale to one keeps it from
            // overwriting that reset on a later frame.
            StopCoroutine("Scaler");
            m_rectTransform.localScale = Vector3.one;
        }

        if (m_isSpriteSwap) {
            if (m_useSwapAnimation) {
                StopCoroutine("PointUpAnimation");
                m_buttonImage.EnableSprite(m_pointUpSprite);
            } else {
                m_buttonImage.EnableSprite(m_pointUpSprite);
            }
        }
    }

    void OnPointerDown(PointerEventData data) {
        m_button.OnPointerDown(data);
        if (m_isScaleChange) {
            StopCoroutine("Scaler");
            StartCoroutine("Scaler");
        }

        if (m_isSpriteSwap) {
            StopCoroutine("PointUpAnimation");
            m_buttonImage.EnableSprite(m_pointDownSprite);
        }
    }

    /// <summary>
    /// Grows x and y from 1 at 3 units per second, whatever the current scale. At 60 fps with a
    /// target of 1.1, the first frame reaches 1.05 and the next one snaps to exactly 1.1; z stays
    /// 1.
    /// </summary>
    IEnumerator Scaler() {
        Vector3 vec3 = Vector3.one;
        float speed = 3f;

        while (vec3.x + Time.deltaTime * speed < m_touchDownStateSize) {
            vec3.x += Time.deltaTime * speed;
            vec3.y += Time.deltaTime * speed;

            m_rectTransform.localScale = vec3;

            yield return null;
        }

        m_rectTransform.localScale = new Vector3(m_touchDownStateSize, m_touchDownStateSize, 1f);
    }

    /// <summary>
    /// Fades the image alpha from 1 to 0 at 2 per second, about half a second in all, then sets the
    /// up sprite; both pointer up and pointer down stop it early.
    /// </summary>
    IEnumerator PointUpAnimation() {
        Color color = m_buttonImage.color;
        color.a = 1f;
        while (color.a > 0f) {
            color.a -= Time.deltaTime * 2f;

            m_buttonImage.color = color;

            yield return null;
        }

        m_buttonImage.EnableSprite(m_pointUpSprite);
    }
}
