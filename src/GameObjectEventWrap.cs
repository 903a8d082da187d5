/// <summary>
/// Exposes the GameObjectEvent component to Lua, so scripts can fire its five pointer handlers
/// directly and read or replace the System.Action callbacks it holds. Register builds a Lua class
/// with MonoBehaviour as its base. Each callback takes the component from stack slot 1 and the
/// argument or new value from slot 2, then returns the number of results it pushed. Handler calls
/// and equality are plain forwards, while the delegate properties convert between Lua values and
/// System.Action through Push and CheckDelegate. Nothing is cached in this class, so every call
/// reaches the live component.
/// </summary>
public class GameObjectEventWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The MonoBehaviour base lets Lua code reach members registered for the base types through
		// this class.
		L.BeginClass(typeof(GameObjectEvent), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(OnPointerDown));
		L.RegFunction("OnPointerEnter", new LuaInterface.LuaCSFunction(OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaInterface.LuaCSFunction(OnPointerExit));
		L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(OnPointerUp));
		// __eq is bound to op_Equality so that Lua's == on two wrapped components uses Unity
		// object equality instead of raw userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each action property pairs a getter and a setter, so reading obj.ClickAction in Lua
		// calls get_ClickAction and assigning to it calls set_ClickAction.
		L.RegVar("ClickAction", new LuaInterface.LuaCSFunction(get_ClickAction), new LuaInterface.LuaCSFunction(set_ClickAction));
		L.RegVar("DownAction", new LuaInterface.LuaCSFunction(get_DownAction), new LuaInterface.LuaCSFunction(set_DownAction));
		L.RegVar("EnterAction", new LuaInterface.LuaCSFunction(get_EnterAction), new LuaInterface.LuaCSFunction(set_EnterAction));
		L.RegVar("ExitAction", new LuaInterface.LuaCSFunction(get_ExitAction), new LuaInterface.LuaCSFunction(set_ExitAction));
		L.RegVar("UpAction", new LuaInterface.LuaCSFunction(get_UpAction), new LuaInterface.LuaCSFunction(set_UpAction));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerClick(System.IntPtr L)
	{
		try
		{
			// A colon call such as ev:OnPointerClick(data) supplies the component and the event
			// data, which makes two stack values.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameObjectEvent obj = (GameObjectEvent)LuaInterface.ToLua.CheckObject<GameObjectEvent>(L, 1);
			// The event data must be a wrapped PointerEventData. A Lua table or nil does not
			// convert, and the resulting exception becomes a Lua error in the catch.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerClick(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerDown(System.IntPtr L)
	{
		try
		{
			// Same two-value shape as OnPointerClick, forwarding to the component's pointer-down
			// handler.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameObjectEvent obj = (GameObjectEvent)LuaInterface.ToLua.CheckObject<GameObjectEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerDown(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerEnter(System.IntPtr L)
	{
		try
		{
			// Same two-value shape, forwarding a pointer-enter event.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameObjectEvent obj = (GameObjectEvent)LuaInterface.ToLua.CheckObject<GameObjectEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerEnter(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerExit(System.IntPtr L)
	{
		try
		{
			// Same two-value shape, forwarding a pointer-exit event.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameObjectEvent obj = (GameObjectEvent)LuaInterface.ToLua.CheckObject<GameObjectEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerExit(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerUp(System.IntPtr L)
	{
		try
		{
			// Same two-value shape, forwarding a pointer-up event.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameObjectEvent obj = (GameObjectEvent)LuaInterface.ToLua.CheckObject<GameObjectEvent>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerUp(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject so that either operand may be nil. A value
			// that is not a UnityEngine.Object throws an InvalidCastException here, which is
			// reported through the catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's == operator, which treats a destroyed object as equal
			// to null. So a Lua comparison of a destroyed component with nil can come out true.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ClickAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			// o is kept outside the try so the catch receives the object read from slot 1, even
			// when it is null, along with a message naming ClickAction.
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			System.Action ret = obj.ClickAction;
			// The delegate is pushed as it is, and a null delegate reaches Lua as whatever Push
			// produces for null.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ClickAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DownAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			// Same pattern as get_ClickAction, for DownAction.
			System.Action ret = obj.DownAction;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DownAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnterAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			System.Action ret = obj.EnterAction;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnterAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExitAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			System.Action ret = obj.ExitAction;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ExitAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			System.Action ret = obj.UpAction;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index UpAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ClickAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			// CheckDelegate converts the Lua value in slot 2 into a System.Action, and a value
			// that cannot convert throws and becomes a Lua error.
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
			// The property is assigned here rather than combined, so a Lua write replaces the
			// whole callback and this binding offers no way to add one alongside it.
			obj.ClickAction = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ClickAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DownAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			// Same conversion and replacement as set_ClickAction, for DownAction.
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
			obj.DownAction = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DownAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnterAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			// Same conversion and replacement, for EnterAction.
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
			obj.EnterAction = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnterAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ExitAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			// Same conversion and replacement, for ExitAction.
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
			obj.ExitAction = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ExitAction on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_UpAction(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameObjectEvent obj = (GameObjectEvent)o;
			// Same conversion and replacement, for UpAction.
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
			obj.UpAction = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index UpAction on a nil value");
		}
	}

}
