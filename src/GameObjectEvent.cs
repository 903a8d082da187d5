/*
 * Turns pointer click, down, enter, exit and up events on this object into parameterless
 * callbacks. The event data is dropped, and an unset callback makes that event a no-op.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class GameObjectEvent : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler
{
    public Action ClickAction;
    public Action DownAction;
    public Action EnterAction;
    public Action ExitAction;
    public Action UpAction;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (ClickAction != null)
        {
            ClickAction();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (DownAction != null)
        {
            DownAction();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (EnterAction != null)
        {
            EnterAction();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (ExitAction != null)
        {
            ExitAction();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (UpAction != null)
        {
            UpAction();
        }
    }
}
