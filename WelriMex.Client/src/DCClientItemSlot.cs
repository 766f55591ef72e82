/*
 * Base behaviour for a slot that holds a ClientItem and can open an item information popup. Awake
 * fetches the required touch-event component, and its click event is hooked and unhooked with the
 * object's enable state, each step forwarding to the overridable onEnable/onDisable hooks. The
 * Timer coroutine counts m_appearInformationViewdelay seconds down by frame time and then
 * instantiates the information view under the slot's canvas. The slot button stays disabled while
 * the view is shown and is re-enabled from the view's destroyed callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using DCClient.Data;
using PelbeLor.Library;
using UnityEngine.UI;
using PelbeLor;

[RequireComponent(typeof(UITouchEvent))]
public abstract class DCClientItemSlot : MonoBehaviour {
    protected UITouchEvent m_touchEvent;
    [SerializeField]
    private Button m_slotButton;
    protected ClientItem m_clientItem;
    [SerializeField]
    private bool m_useItemInformationSlotView = true;
    public double m_appearInformationViewdelay = 1.0d;

    public ClientItem ClientItem {
        get {
            return m_clientItem;
        }
        set {
            m_clientItem = value;
        }
    }

    void Awake() {
        m_touchEvent = GetComponent<UITouchEvent>();
    }

    void OnEnable() {
        m_touchEvent.onPointerClick += OnClick;
        onEnable();
    }

    protected virtual void onEnable() { }

    void OnDisable() {
        m_touchEvent.onPointerClick -= OnClick;
        onDisable();
    }

    protected virtual void onDisable() { }

    IEnumerator Timer() {
        double delay = m_appearInformationViewdelay;
        while (delay > 0.0d) {
            delay -= Time.deltaTime;
            yield return null;
        }

        DisplayClientItemInformationView();
    }

    void OnClick(PointerEventData data) {
        // A click while an item is set stops any running Timer, so that timer does not open the
        // view.
        if (null != m_clientItem && m_useItemInformationSlotView) {
            //long pointer down cancel
            StopCoroutine("Timer");
        }
    }

    void DisplayClientItemInformationView() {
        //button disable
        EnableSlotButton(false);

        // Needs a MaskableGraphic on this object; its canvas becomes the parent, so the view is
        // drawn on the same canvas as the slot.
        GameObject view = InstantiationHelper.Instantiate(Resources.Load<GameObject>("Prefabs/ClientItem Information View"), gameObject.GetComponent<MaskableGraphic>().canvas.transform, false);
        var atView = view.GetComponent<UIClientItemInformationView>();
        atView.SetItem(m_clientItem);
        atView.SetDestroyedEvent(() => {
            //button able
            EnableSlotButton(true);
        });
    }

    void EnableSlotButton(bool enable) {
        if (null != m_slotButton) {
            m_slotButton.enabled = enable;
        }
    }
}
