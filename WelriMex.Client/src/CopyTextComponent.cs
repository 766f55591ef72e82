/*
 * Copies a Text component's contents once a press has been held for a set time. A press restarts a
 * coroutine that adds up frame time, and a release or the pointer leaving stops it. Only an
 * unbroken hold of m_delay seconds reaches CopyText, which passes the text to UniClipboard and
 * posts a localized confirmation message.
 */
using PelbeLor;
using PelbeLor.Library;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class CopyTextComponent : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler {
    [SerializeField]
    private Text m_text;
    private float m_timer;
    [SerializeField]
    private float m_delay = 1f;

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData) {
        // Stopping by name before starting means every new press restarts the count from zero
        // instead of running a second timer.
        StopCoroutine("timerCoroutine");
        StartCoroutine("timerCoroutine");
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData) {
        StopCoroutine("timerCoroutine");
    }

    void IPointerExitHandler.OnPointerExit(PointerEventData eventData) {
        StopCoroutine("timerCoroutine");
    }

    IEnumerator timerCoroutine() {
        m_timer = 0f;
        while (true) {
            yield return null;
            m_timer += Time.deltaTime;
            if (m_timer >= m_delay) {
                CopyText();
                break;
            }
        }
    }

    private void CopyText() {
        global::UniClipboard.SetText(m_text.text);
        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_clipboardcopied"));
    }
}
