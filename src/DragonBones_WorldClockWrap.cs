/// <summary>
/// Exposes DragonBones.WorldClock to Lua as a class whose functions and properties are static
/// callbacks working on the native Lua stack. Register must run on a LuaState before Lua code can
/// call WorldClock.New or any clock method. Each callback reads self from stack slot 1 and any
/// argument from slot 2, forwards the call to the C# clock, and returns how many values it pushed
/// back. Lua numbers are doubles and are narrowed to float before they reach the clock.
/// </summary>
public class DragonBones_WorldClockWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the registration scope with System.Object as the Lua-side base. Every
		// RegFunction and RegVar until EndClass attaches to this class, so new entries must go
		// between the two calls.
		L.BeginClass(typeof(DragonBones.WorldClock), typeof(System.Object), null);
		L.RegFunction("AdvanceTime", new LuaInterface.LuaCSFunction(AdvanceTime));
		L.RegFunction("Contains", new LuaInterface.LuaCSFunction(Contains));
		L.RegFunction("Add", new LuaInterface.LuaCSFunction(Add));
		L.RegFunction("Remove", new LuaInterface.LuaCSFunction(Remove));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(Clear));
		// New is the Lua-side constructor, and its callback picks an overload by argument count.
		L.RegFunction("New", _CreateDragonBones_WorldClock);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("time", get_time, set_time);
		L.RegVar("timeScale", get_timeScale, set_timeScale);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDragonBones_WorldClock(System.IntPtr L)
	{
		try
		{
			// WorldClock.New is called without a self, so the stack height equals the argument
			// count: New() gives 0 and New(0.5) gives 1.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// With no argument the clock is built with -1f, the same value a caller could pass
				// explicitly through the one-argument branch.
				DragonBones.WorldClock obj = new DragonBones.WorldClock(-1f);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1)
			{
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				DragonBones.WorldClock obj = new DragonBones.WorldClock(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Two or more arguments match no overload and raise a Lua error that names the
				// constructor.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DragonBones.WorldClock.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AdvanceTime(System.IntPtr L)
	{
		try
		{
			// Exactly two values are expected because clock:AdvanceTime(dt) puts the clock in slot
			// 1 and dt in slot 2. Calling clock.AdvanceTime(dt) without the colon pushes only one
			// value and fails this count.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)LuaInterface.ToLua.CheckObject<DragonBones.WorldClock>(L, 1);
			// The Lua double is narrowed here, so 0.1 reaches the clock as the nearest float,
			// about 0.100000001.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.AdvanceTime(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Contains(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)LuaInterface.ToLua.CheckObject<DragonBones.WorldClock>(L, 1);
			DragonBones.IAnimatable arg0 = (DragonBones.IAnimatable)LuaInterface.ToLua.CheckObject<DragonBones.IAnimatable>(L, 2);
			bool o = obj.Contains(arg0);
			// Pushing the boolean and returning 1 gives Lua a single true or false result.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)LuaInterface.ToLua.CheckObject<DragonBones.WorldClock>(L, 1);
			DragonBones.IAnimatable arg0 = (DragonBones.IAnimatable)LuaInterface.ToLua.CheckObject<DragonBones.IAnimatable>(L, 2);
			obj.Add(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)LuaInterface.ToLua.CheckObject<DragonBones.WorldClock>(L, 1);
			DragonBones.IAnimatable arg0 = (DragonBones.IAnimatable)LuaInterface.ToLua.CheckObject<DragonBones.IAnimatable>(L, 2);
			obj.Remove(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)LuaInterface.ToLua.CheckObject<DragonBones.WorldClock>(L, 1);
			obj.Clear();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_time(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever came from slot 1, including
		// null, to the exception helper along with a nil-index message. Accessors use ToObject,
		// not CheckObject, so a nil self only fails when obj.time is read.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)o;
			float ret = obj.time;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index time on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_timeScale(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)o;
			float ret = obj.timeScale;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index timeScale on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_time(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)o;
			// The new value comes from slot 2 and is narrowed to float in the same way as method
			// arguments.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.time = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index time on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_timeScale(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.WorldClock obj = (DragonBones.WorldClock)o;
			// No range check is made here, so any Lua number, including a negative one, goes to
			// the property as given.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.timeScale = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index timeScale on a nil value");
		}
	}

}
