/// <summary>
/// Exposes a DragonBones event dispatcher, specialised to EventObject, to Lua through ToLua.
/// Register builds the Lua class table and binds each Lua name to one of the static callbacks
/// below. Each callback follows the same path: check the argument count on the Lua stack, read the
/// receiver at index 1 and the remaining arguments, call the C# method, push any result, and return
/// how many values were pushed. Any exception is turned into a Lua error instead of crossing back
/// into native code.
/// </summary>
public class DragonBones_UnityEventDispatcher_DragonBones_EventObjectWrap
{
	/// <summary>
	/// BeginClass declares MonoBehaviour as the base type, and every RegFunction call has to come
	/// between BeginClass and EndClass to land in this class table.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DragonBones.UnityEventDispatcher<DragonBones.EventObject>), typeof(UnityEngine.MonoBehaviour), "UnityEventDispatcher_DragonBones_EventObject");
		L.RegFunction("DispatchEvent", new LuaInterface.LuaCSFunction(DispatchEvent));
		L.RegFunction("HasEventListener", new LuaInterface.LuaCSFunction(HasEventListener));
		L.RegFunction("AddEventListener", new LuaInterface.LuaCSFunction(AddEventListener));
		L.RegFunction("RemoveEventListener", new LuaInterface.LuaCSFunction(RemoveEventListener));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DispatchEvent(System.IntPtr L)
	{
		try
		{
			// The count includes the receiver, so Lua's colon syntax
			// dispatcher:DispatchEvent(type, evt) supplies exactly 3.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DragonBones.UnityEventDispatcher<DragonBones.EventObject> obj = (DragonBones.UnityEventDispatcher<DragonBones.EventObject>)LuaInterface.ToLua.CheckObject<DragonBones.UnityEventDispatcher<DragonBones.EventObject>>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			DragonBones.EventObject arg1 = (DragonBones.EventObject)LuaInterface.ToLua.CheckObject<DragonBones.EventObject>(L, 3);
			obj.DispatchEvent(arg0, arg1);
			// Zero tells Lua that no return values were pushed.
			return 0;
		}
		catch (System.Exception e)
		{
			// The exception is reported as a Lua error, and the value from toluaL_exception is
			// handed back to the Lua runtime as this callback's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HasEventListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragonBones.UnityEventDispatcher<DragonBones.EventObject> obj = (DragonBones.UnityEventDispatcher<DragonBones.EventObject>)LuaInterface.ToLua.CheckObject<DragonBones.UnityEventDispatcher<DragonBones.EventObject>>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			bool o = obj.HasEventListener(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One value, the boolean pushed just above, is returned to Lua.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddEventListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DragonBones.UnityEventDispatcher<DragonBones.EventObject> obj = (DragonBones.UnityEventDispatcher<DragonBones.EventObject>)LuaInterface.ToLua.CheckObject<DragonBones.UnityEventDispatcher<DragonBones.EventObject>>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// CheckDelegate turns the Lua value at index 3 into a ListenerDelegate, so a Lua
			// function can be registered as a listener.
			DragonBones.ListenerDelegate<DragonBones.EventObject> arg1 = (DragonBones.ListenerDelegate<DragonBones.EventObject>)LuaInterface.ToLua.CheckDelegate<DragonBones.ListenerDelegate<DragonBones.EventObject>>(L, 3);
			obj.AddEventListener(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveEventListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DragonBones.UnityEventDispatcher<DragonBones.EventObject> obj = (DragonBones.UnityEventDispatcher<DragonBones.EventObject>)LuaInterface.ToLua.CheckObject<DragonBones.UnityEventDispatcher<DragonBones.EventObject>>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The listener is converted the same way as in AddEventListener before being passed to
			// RemoveEventListener.
			DragonBones.ListenerDelegate<DragonBones.EventObject> arg1 = (DragonBones.ListenerDelegate<DragonBones.EventObject>)LuaInterface.ToLua.CheckDelegate<DragonBones.ListenerDelegate<DragonBones.EventObject>>(L, 3);
			obj.RemoveEventListener(arg0, arg1);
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
			// ToObject is used rather than a checked read, so either side may be nil. A non-Unity
			// object makes the cast throw, and the catch block reports that error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to nil.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
