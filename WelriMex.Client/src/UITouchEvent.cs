using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes the pointer events of this object on to whoever listens, so several components on one
/// object (button scaler, item slot) can react to the same touch. Nothing sends move or select.
/// </summary>
public class UITouchEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public event Action<PointerEventData> onPointerDown;
    public event Action<PointerEventData> onPointerUp;
    public event Action<PointerEventData> onPointerClick;
    public event Action<AxisEventData> onMove;
    public event Action<BaseEventData> onSelect;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
            onPointerDown(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
            onPointerUp(eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onPointerClick != null)
            onPointerClick(eventData);
    }
}
