/*
 * Tells a plain tap from a hard press on this object and reports each to its own Lua function. A
 * pointer down arms pressure checking, which Update performs every frame on the first touch.
 * Crossing 70% of the maximum pressure fires the hard-press function once, optionally vibrates,
 * and marks the press so its click is not reported. Pointer up or exit disarms the check.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;

public class ThreeDTouch : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler, IPointerExitHandler
{
    private bool hasVibrate = true;
    private bool Enabled3DTouch;
    private bool Trigger3DTouch;
    private LuaFunction ClickAction;
    private LuaFunction ThreeDTouchAction;

    public void setTouchHandle(LuaFunction _clickAction, LuaFunction _threeDTouchAction, bool _hasVibrate = true)
    {
        hasVibrate = _hasVibrate;
        ClickAction = _clickAction;
        ThreeDTouchAction = _threeDTouchAction;
    }

    private void Update()
    {
        //3DTouch支持
        if (Input.touchPressureSupported == false) return;
        if (!Enabled3DTouch) return;
        // Example: with a maximum pressure of 4, the threshold is 2.8. Disarming right after
        // firing keeps one press from firing twice.
        if (Input.GetTouch(0).pressure > (Input.GetTouch(0).maximumPossiblePressure * 0.7f))
        {
            Trigger3DTouch = true;
            Enabled3DTouch = false;
            if (hasVibrate)
            {
                Handheld.Vibrate();
            }
            if (ThreeDTouchAction != null)
            {
                ThreeDTouchAction.Call();
            }
        }
    }

    public void Vibrate()
    {
        Handheld.Vibrate();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Enabled3DTouch = true;
        Trigger3DTouch = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Enabled3DTouch = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Enabled3DTouch = false;
    }
    /// <summary>
    /// Unity sends pointer up before click, so Trigger3DTouch is still set here and suppresses the
    /// tap. It is then reset for the next press.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (ClickAction != null)
        {
            if (Trigger3DTouch == false)
            {
                ClickAction.Call();
            }
        }
        Enabled3DTouch = false;
        Trigger3DTouch = false;
    }
}
