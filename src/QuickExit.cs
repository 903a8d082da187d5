/*
 * Runs the assigned action when this object is clicked; with no action set, clicks are ignored.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class QuickExit : MonoBehaviour, IPointerClickHandler
{
    public Action action;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (action != null)
        {
            action();
        }
    }
}
