/// <summary>
/// Exposes the DragEvent component to Lua through ToLua. Register builds a Lua class table for
/// DragEvent, filling it with its methods, an __eq and __tostring metamethod, and getter/setter
/// pairs for its handler delegates and its raycast flag. Each callback reads its arguments from the
/// Lua stack at pointer L, calls the matching DragEvent member, pushes any result and returns how
/// many values it pushed. Any exception is caught and passed to toluaL_exception instead of
/// crossing back into native Lua code. Lua scripts only see these names after Register has run on
/// the LuaState.
/// </summary>
public class DragEventWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered between BeginClass and EndClass goes into the DragEvent table,
		// declared with MonoBehaviour as its base, so EndClass must close the block after the last
		// registration.
		L.BeginClass(typeof(DragEvent), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("IsRaycastLocationValid", new LuaInterface.LuaCSFunction(DragEventWrap.IsRaycastLocationValid));
		L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(DragEventWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(DragEventWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(DragEventWrap.OnEndDrag));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(DragEventWrap.OnPointerClick));
		// Binding __eq to op_Equality makes Lua's == on two of these objects use
		// UnityEngine.Object comparison instead of raw userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(DragEventWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter with a setter, so a Lua read such as d.BeginAction goes to
		// get_BeginAction and an assignment goes to set_BeginAction.
		L.RegVar("BeginAction", new LuaInterface.LuaCSFunction(DragEventWrap.get_BeginAction), new LuaInterface.LuaCSFunction(DragEventWrap.set_BeginAction));
		L.RegVar("DragAction", new LuaInterface.LuaCSFunction(DragEventWrap.get_DragAction), new LuaInterface.LuaCSFunction(DragEventWrap.set_DragAction));
		L.RegVar("EndAction", new LuaInterface.LuaCSFunction(DragEventWrap.get_EndAction), new LuaInterface.LuaCSFunction(DragEventWrap.set_EndAction));
		L.RegVar("ClickAction", new LuaInterface.LuaCSFunction(DragEventWrap.get_ClickAction), new LuaInterface.LuaCSFunction(DragEventWrap.set_ClickAction));
		L.RegVar("isRaycastLocationValid", new LuaInterface.LuaCSFunction(DragEventWrap.get_isRaycastLocationValid), new LuaInterface.LuaCSFunction(DragEventWrap.set_isRaycastLocationValid));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IsRaycastLocationValid(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly three stack slots are required: the component, the screen position and the
			// camera; a Lua colon call d:IsRaycastLocationValid(pos, cam) supplies the component
			// as slot 1.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DragEvent dragEvent = (DragEvent)LuaInterface.ToLua.CheckObject<DragEvent>(L, 1);
			UnityEngine.Vector2 screenPos = LuaInterface.ToLua.ToVector2(L, 2);
			// The camera is checked against the runtime type UnityEngine.Camera, and the cast
			// relies on that check.
			UnityEngine.Camera uiCam = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.Camera));
			bool b = dragEvent.IsRaycastLocationValid(screenPos, uiCam);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so one return value is reported to Lua.
			result = 1;
		}
		catch (System.Exception e)
		{
			// The exception is handed to toluaL_exception, and its return value becomes this
			// callback's result.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnBeginDrag(System.IntPtr L)
	{
		int result;
		try
		{
			// Two slots, the component and the PointerEventData, are required; OnDrag, OnEndDrag
			// and OnPointerClick below use the same argument layout.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragEvent dragEvent = (DragEvent)LuaInterface.ToLua.CheckObject<DragEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			dragEvent.OnBeginDrag(eventData);
			// Nothing is pushed, so the Lua call returns no values.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragEvent dragEvent = (DragEvent)LuaInterface.ToLua.CheckObject<DragEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			// This only forwards the event data to the component's own OnDrag.
			dragEvent.OnDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEndDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragEvent dragEvent = (DragEvent)LuaInterface.ToLua.CheckObject<DragEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			// The event data is passed straight to the component's OnEndDrag.
			dragEvent.OnEndDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragEvent dragEvent = (DragEvent)LuaInterface.ToLua.CheckObject<DragEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			// The component's OnPointerClick handles the event; this wrapper pushes nothing back.
			dragEvent.OnPointerClick(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here; a value that is not a UnityEngine.Object makes the
			// cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == is used, so a destroyed object compares equal to
			// null, not just by reference.
			bool b = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BeginAction(System.IntPtr L)
	{
		// obj is declared before the try so the catch can pass whatever was read from slot 1,
		// possibly null, to toluaL_exception along with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// A null slot 1 throws NullReferenceException and a non-DragEvent throws
			// InvalidCastException; both end in the catch below.
			System.Action<UnityEngine.EventSystems.PointerEventData> beginAction = ((DragEvent)obj).BeginAction;
			// The delegate is pushed as stored, so an unassigned handler reaches Lua as whatever
			// Push makes of null.
			LuaInterface.ToLua.Push(L, beginAction);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index BeginAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DragAction(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// Same read pattern as get_BeginAction, for the drag handler.
			System.Action<UnityEngine.EventSystems.PointerEventData> dragAction = ((DragEvent)obj).DragAction;
			LuaInterface.ToLua.Push(L, dragAction);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index DragAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndAction(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// Same read pattern, for the end-of-drag handler.
			System.Action<UnityEngine.EventSystems.PointerEventData> endAction = ((DragEvent)obj).EndAction;
			LuaInterface.ToLua.Push(L, endAction);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index EndAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ClickAction(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// Same read pattern, for the click handler.
			System.Action<UnityEngine.EventSystems.PointerEventData> clickAction = ((DragEvent)obj).ClickAction;
			LuaInterface.ToLua.Push(L, clickAction);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index ClickAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isRaycastLocationValid(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			bool isRaycastLocationValid = ((DragEvent)obj).isRaycastLocationValid;
			// The bool is pushed directly as a Lua boolean with no conversion object.
			LuaInterface.LuaDLL.lua_pushboolean(L, isRaycastLocationValid);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index isRaycastLocationValid on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_BeginAction(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Setters do not check the argument count; slot 1 is the component and slot 2 the new
			// value.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DragEvent dragEvent = (DragEvent)obj;
			// CheckDelegate converts slot 2 into an Action of PointerEventData; the plain
			// assignment below replaces any existing handler rather than adding to it.
			System.Action<UnityEngine.EventSystems.PointerEventData> beginAction = (System.Action<UnityEngine.EventSystems.PointerEventData>)LuaInterface.ToLua.CheckDelegate<System.Action<UnityEngine.EventSystems.PointerEventData>>(L, 2);
			// Assigning replaces the begin-drag handler wholesale.
			dragEvent.BeginAction = beginAction;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index BeginAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DragAction(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DragEvent dragEvent = (DragEvent)obj;
			// The drag handler is converted and then replaced the same way as in set_BeginAction.
			System.Action<UnityEngine.EventSystems.PointerEventData> dragAction = (System.Action<UnityEngine.EventSystems.PointerEventData>)LuaInterface.ToLua.CheckDelegate<System.Action<UnityEngine.EventSystems.PointerEventData>>(L, 2);
			dragEvent.DragAction = dragAction;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index DragAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_EndAction(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DragEvent dragEvent = (DragEvent)obj;
			System.Action<UnityEngine.EventSystems.PointerEventData> endAction = (System.Action<UnityEngine.EventSystems.PointerEventData>)LuaInterface.ToLua.CheckDelegate<System.Action<UnityEngine.EventSystems.PointerEventData>>(L, 2);
			// The end-of-drag handler is replaced, not combined with the previous one.
			dragEvent.EndAction = endAction;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index EndAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_ClickAction(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DragEvent dragEvent = (DragEvent)obj;
			System.Action<UnityEngine.EventSystems.PointerEventData> clickAction = (System.Action<UnityEngine.EventSystems.PointerEventData>)LuaInterface.ToLua.CheckDelegate<System.Action<UnityEngine.EventSystems.PointerEventData>>(L, 2);
			// The click handler is replaced, not combined with the previous one.
			dragEvent.ClickAction = clickAction;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index ClickAction on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isRaycastLocationValid(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DragEvent dragEvent = (DragEvent)obj;
			// luaL_checkboolean raises a Lua error if slot 2 is not a boolean, so the flag is only
			// assigned from a real Lua boolean.
			bool isRaycastLocationValid = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// This writes the component's isRaycastLocationValid field, which is separate from the
			// IsRaycastLocationValid method bound through the callback of the same name.
			dragEvent.isRaycastLocationValid = isRaycastLocationValid;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index isRaycastLocationValid on a nil value");
		}
		return result;
	}
}
