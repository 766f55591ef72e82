/*
 * Popup that shows a ClientItem's image and localized name and closes itself on any click. SetItem
 * loads the sprite from the item's resource path and the name through the string storage.
 * SetDestroyedEvent registers a callback that Close runs before destroying the object, so the
 * caller can restore its own state.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;
using DCClient.Data;
using PelbeLor;
using System;
using UnityEngine.EventSystems;

[RequireComponent(typeof(UITouchEvent))]
public class UIClientItemInformationView : MonoBehaviour {
    [SerializeField]
    private Image m_itemImage;
    [SerializeField]
    private Text m_itemNameText;
    private UITouchEvent m_touchEvent;
    private Action m_destroyedEvent;

    void Awake() {
        m_touchEvent = gameObject.GetComponent<UITouchEvent>();
    }

    void OnEnable() {
        m_touchEvent.onPointerClick += OnPointerClick;
    }

    void OnDisable() {
        m_touchEvent.onPointerClick -= OnPointerClick;
    }

    public void SetItem(ClientItem item) {
        m_itemImage.EnableSprite(CommonDCUILogic.GetItemResourcePath(item.Data.resource));
        m_itemNameText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(item.Data.name);
    }

    /// <summary>
    /// Holds one callback; a later call replaces the earlier one.
    /// </summary>
    public void SetDestroyedEvent(Action destroyedEvent) {
        m_destroyedEvent = destroyedEvent;
    }

    void OnPointerClick(PointerEventData data) {
        Close();
    }

    public void Close() {
        if (null != m_destroyedEvent) {
            m_destroyedEvent();
        }
        Destroy(gameObject);
    }
}
