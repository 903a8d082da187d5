/*
 * Calls action when a drag ends with the ScrollRect on this object at or past its bottom edge.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectOperation : MonoBehaviour, IEndDragHandler
{
    public Action action;

    /// <param name="eventData">当前触发的事件数据</param>
    public void OnEndDrag(PointerEventData eventData)
    {
        // A vertical normalized position of 0 is the bottom, and elastic overscroll gives negative
        // values. So 0 or -0.1 fires and 0.3 does not. A ScrollRect must be on the same object.
        if (gameObject.GetComponent<ScrollRect>().normalizedPosition.y <= 0)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
