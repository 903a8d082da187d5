/*
 * Exposes Unity UI drag and click events on this object as assignable callbacks that receive the
 * PointerEventData. An unset callback makes its event a no-op.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class DragEvent : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, ICanvasRaycastFilter,IPointerClickHandler
{
    /// <summary>
    /// When false, the object's graphic ignores raycasts, so it receives none of these events and
    /// pointers reach whatever lies behind it.
    /// </summary>
    public bool isRaycastLocationValid = true;
    public Action<PointerEventData> BeginAction;
    public Action<PointerEventData> DragAction;
    public Action<PointerEventData> EndAction;
    public Action<PointerEventData> ClickAction;
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return isRaycastLocationValid;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (BeginAction != null)
        {
            BeginAction(eventData);
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (DragAction != null)
        {
            DragAction(eventData);
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (EndAction != null)
        {
            EndAction(eventData);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (ClickAction != null)
        {
            ClickAction(eventData);
        }
    }
}
