/*
 * Exposes DragonBones.BaseFactory to Lua through ToLua. Register builds a Lua class whose names
 * map to the static callbacks below. Each callback reads its arguments from the Lua stack, calls
 * the matching factory member and pushes any result back. In every method callback, stack slot 1
 * holds the factory itself, so a Lua call factory:BuildArmature("a") arrives with a stack count of
 * 2. Overloaded methods choose a C# overload only from that count, while single-signature methods
 * assert the count up front. Exceptions from argument checks or from the factory are caught and
 * reported to Lua as errors instead of escaping into native code.
 */
using System;
using LuaInterface;


/// <summary>
/// Holds no state of its own, only static callbacks, so one registration serves every BaseFactory
/// instance that Lua code reaches.
/// </summary>
public class DragonBones_BaseFactoryWrap
{
	/// <summary>
	/// BeginClass and EndClass must bracket every RegFunction and RegVar call, because the entries
	/// are attached to whichever class is currently open. System.Object is given as the base type
	/// of the Lua-side class.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(DragonBones.BaseFactory), typeof(System.Object));
		L.RegFunction("ParseDragonBonesData", ParseDragonBonesData);
		L.RegFunction("ParseTextureAtlasData", ParseTextureAtlasData);
		L.RegFunction("UpdateTextureAtlasData", UpdateTextureAtlasData);
		L.RegFunction("GetDragonBonesData", GetDragonBonesData);
		L.RegFunction("AddDragonBonesData", AddDragonBonesData);
		L.RegFunction("RemoveDragonBonesData", RemoveDragonBonesData);
		L.RegFunction("GetTextureAtlasData", GetTextureAtlasData);
		L.RegFunction("AddTextureAtlasData", AddTextureAtlasData);
		L.RegFunction("RemoveTextureAtlasData", RemoveTextureAtlasData);
		L.RegFunction("GetArmatureData", GetArmatureData);
		L.RegFunction("Clear", Clear);
		L.RegFunction("BuildArmature", BuildArmature);
		L.RegFunction("ReplaceDisplay", ReplaceDisplay);
		L.RegFunction("ReplaceSlotDisplay", ReplaceSlotDisplay);
		L.RegFunction("ReplaceSlotDisplayList", ReplaceSlotDisplayList);
		L.RegFunction("ReplaceSkin", ReplaceSkin);
		L.RegFunction("ReplaceAnimation", ReplaceAnimation);
		L.RegFunction("GetAllDragonBonesData", GetAllDragonBonesData);
		L.RegFunction("GetAllTextureAtlasData", GetAllTextureAtlasData);
		// Lets Lua's tostring() on a factory use the shared ToLua formatting helper instead of a
		// type-specific one.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter callback with a setter callback, so the field can be both
		// read and assigned from Lua with plain field syntax.
		L.RegVar("autoSearch", get_autoSearch, set_autoSearch);
		L.RegVar("_dragonBones", get__dragonBones, set__dragonBones);
		// A null setter makes clock readable but not assignable from Lua, since there is no
		// callback to run on assignment.
		L.RegVar("clock", get_clock, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code invokes directly,
	/// which ahead-of-time compiled Mono targets need in order to marshal it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ParseDragonBonesData(IntPtr L)
	{
		try
		{
			// The count includes the factory in slot 1, so real arguments are count minus one;
			// factory:ParseDragonBonesData(data, "n") gives 3.
			int count = LuaDLL.lua_gettop(L);

			// Only the count picks the overload, so argument types are checked slot by slot
			// afterwards and a mismatch raises a Lua error instead of trying another branch.
			if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				// The data slot is read untyped, so any Lua value is passed on as the object it
				// converts to. Whether that object can be parsed is left to the factory.
				System.Object arg0 = ToLua.ToVarObject(L, 2);
				DragonBones.DragonBonesData o = obj.ParseDragonBonesData(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				System.Object arg0 = ToLua.ToVarObject(L, 2);
				// CheckString raises a Lua error if slot 3 cannot be read as a string, before the
				// factory is ever called.
				string arg1 = ToLua.CheckString(L, 3);
				DragonBones.DragonBonesData o = obj.ParseDragonBonesData(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				System.Object arg0 = ToLua.ToVarObject(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				// Lua numbers arrive as double and are narrowed to float here, so values needing
				// more precision than float are rounded before the factory sees them.
				float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
				DragonBones.DragonBonesData o = obj.ParseDragonBonesData(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			// Reached for any count other than 2, 3 or 4, including a call with no factory at all.
			// It raises a Lua error naming the method.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.ParseDragonBonesData");
		}
		catch (Exception e)
		{
			// Converts any .NET exception from the checks or the factory into a Lua error. The
			// return value is what the runtime expects from the callback at that point.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ParseTextureAtlasData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The smallest form needs three slots, the factory plus two arguments, because this
			// method has no one-argument overload.
			if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				// The raw-data argument must already be a .NET Dictionary<string, object> of
				// exactly this generic type; any other value fails the check with a Lua error.
				System.Collections.Generic.Dictionary<string, System.Object> arg0 = (System.Collections.Generic.Dictionary<string, System.Object>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, System.Object>));
				// Like the parse data in ParseDragonBonesData, this second object is untyped and
				// passed through as converted.
				System.Object arg1 = ToLua.ToVarObject(L, 3);
				DragonBones.TextureAtlasData o = obj.ParseTextureAtlasData(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				System.Collections.Generic.Dictionary<string, System.Object> arg0 = (System.Collections.Generic.Dictionary<string, System.Object>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, System.Object>));
				System.Object arg1 = ToLua.ToVarObject(L, 3);
				string arg2 = ToLua.CheckString(L, 4);
				DragonBones.TextureAtlasData o = obj.ParseTextureAtlasData(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				System.Collections.Generic.Dictionary<string, System.Object> arg0 = (System.Collections.Generic.Dictionary<string, System.Object>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, System.Object>));
				System.Object arg1 = ToLua.ToVarObject(L, 3);
				string arg2 = ToLua.CheckString(L, 4);
				// The fifth slot is narrowed from double to float in the same way as the numeric
				// argument of ParseDragonBonesData.
				float arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
				DragonBones.TextureAtlasData o = obj.ParseTextureAtlasData(arg0, arg1, arg2, arg3);
				ToLua.PushObject(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.ParseTextureAtlasData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateTextureAtlasData(IntPtr L)
	{
		try
		{
			// With only one signature, the exact count of 3 (factory, name, list) is asserted up
			// front instead of branching. Any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 3);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// Requires a .NET List<object> of exactly this type in slot 3.
			System.Collections.Generic.List<System.Object> arg1 = (System.Collections.Generic.List<System.Object>)ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<System.Object>));
			obj.UpdateTextureAtlasData(arg0, arg1);
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDragonBonesData(IntPtr L)
	{
		try
		{
			// Exactly the factory and one name string are accepted.
			ToLua.CheckArgsCount(L, 2);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			DragonBones.DragonBonesData o = obj.GetDragonBonesData(arg0);
			// Returning 1 tells Lua that one value, the pushed lookup result, is on the stack.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddDragonBonesData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// With two slots the data is added through the one-argument overload. With three, an
			// extra string from slot 3 selects the two-argument overload.
			if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.DragonBonesData arg0 = (DragonBones.DragonBonesData)ToLua.CheckObject<DragonBones.DragonBonesData>(L, 2);
				obj.AddDragonBonesData(arg0);
				return 0;
			}
			else if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.DragonBonesData arg0 = (DragonBones.DragonBonesData)ToLua.CheckObject<DragonBones.DragonBonesData>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.AddDragonBonesData(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.AddDragonBonesData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveDragonBonesData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				obj.RemoveDragonBonesData(arg0);
				return 0;
			}
			else if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				// luaL_checkboolean requires a real boolean in slot 3, and Lua values that would
				// merely be truthy fail the check.
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.RemoveDragonBonesData(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.RemoveDragonBonesData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTextureAtlasData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			System.Collections.Generic.List<DragonBones.TextureAtlasData> o = obj.GetTextureAtlasData(arg0);
			// The list is pushed as its generic .NET type, so Lua code works with the List object
			// through its bound members.
			ToLua.PushSealed<System.Collections.Generic.List<DragonBones.TextureAtlasData>>(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddTextureAtlasData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.TextureAtlasData arg0 = (DragonBones.TextureAtlasData)ToLua.CheckObject<DragonBones.TextureAtlasData>(L, 2);
				obj.AddTextureAtlasData(arg0);
				return 0;
			}
			else if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.TextureAtlasData arg0 = (DragonBones.TextureAtlasData)ToLua.CheckObject<DragonBones.TextureAtlasData>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				// Same count-based choice as AddDragonBonesData: slot 3, when present, must be a
				// string.
				obj.AddTextureAtlasData(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.AddTextureAtlasData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveTextureAtlasData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				obj.RemoveTextureAtlasData(arg0);
				return 0;
			}
			else if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				// The optional third slot must be a boolean, as in RemoveDragonBonesData.
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.RemoveTextureAtlasData(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.RemoveTextureAtlasData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetArmatureData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// One name argument uses the single-string overload, and two names use the two-string
			// overload. Both push one result.
			if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				DragonBones.ArmatureData o = obj.GetArmatureData(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				DragonBones.ArmatureData o = obj.GetArmatureData(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.GetArmatureData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// A count of 1 means Lua passed only the factory, as in factory:Clear(). That selects
			// the parameterless overload.
			if (count == 1)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				obj.Clear();
				return 0;
			}
			else if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				// The two-slot form forwards one boolean and must be a strict boolean, like the
				// other flag arguments in this class.
				bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.Clear(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.Clear");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuildArmature(IntPtr L)
	{
		try
		{
			// Four branches cover one to four string arguments. For example,
			// factory:BuildArmature("a", "b", "c", "d") has count 5 and reaches the last branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				DragonBones.Armature o = obj.BuildArmature(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				DragonBones.Armature o = obj.BuildArmature(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				string arg2 = ToLua.CheckString(L, 4);
				DragonBones.Armature o = obj.BuildArmature(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				string arg2 = ToLua.CheckString(L, 4);
				string arg3 = ToLua.CheckString(L, 5);
				DragonBones.Armature o = obj.BuildArmature(arg0, arg1, arg2, arg3);
				ToLua.PushObject(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.BuildArmature");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReplaceDisplay(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.Slot arg0 = (DragonBones.Slot)ToLua.CheckObject<DragonBones.Slot>(L, 2);
				DragonBones.DisplayData arg1 = (DragonBones.DisplayData)ToLua.CheckObject<DragonBones.DisplayData>(L, 3);
				obj.ReplaceDisplay(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.Slot arg0 = (DragonBones.Slot)ToLua.CheckObject<DragonBones.Slot>(L, 2);
				DragonBones.DisplayData arg1 = (DragonBones.DisplayData)ToLua.CheckObject<DragonBones.DisplayData>(L, 3);
				// The slot-4 number is truncated toward zero by the cast, so 2.9 becomes 2 and
				// -1.5 becomes -1. No range check happens before the factory is called.
				int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
				obj.ReplaceDisplay(arg0, arg1, arg2);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.ReplaceDisplay");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReplaceSlotDisplay(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The minimum is six slots: the factory, four strings and then a Slot object in slot
			// 6. Passing the Slot earlier fails its CheckObject.
			if (count == 6)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				string arg2 = ToLua.CheckString(L, 4);
				string arg3 = ToLua.CheckString(L, 5);
				DragonBones.Slot arg4 = (DragonBones.Slot)ToLua.CheckObject<DragonBones.Slot>(L, 6);
				bool o = obj.ReplaceSlotDisplay(arg0, arg1, arg2, arg3, arg4);
				// The boolean result returned by the factory is pushed as a Lua boolean, giving
				// one return value.
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 7)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				string arg2 = ToLua.CheckString(L, 4);
				string arg3 = ToLua.CheckString(L, 5);
				DragonBones.Slot arg4 = (DragonBones.Slot)ToLua.CheckObject<DragonBones.Slot>(L, 6);
				// The optional seventh slot is truncated to int in the same way as the optional
				// integer argument of ReplaceDisplay.
				int arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				bool o = obj.ReplaceSlotDisplay(arg0, arg1, arg2, arg3, arg4, arg5);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.ReplaceSlotDisplay");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReplaceSlotDisplayList(IntPtr L)
	{
		try
		{
			// Only one signature exists: the factory, three strings and a Slot in slot 5, so
			// exactly five slots are required.
			ToLua.CheckArgsCount(L, 5);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			DragonBones.Slot arg3 = (DragonBones.Slot)ToLua.CheckObject<DragonBones.Slot>(L, 5);
			bool o = obj.ReplaceSlotDisplayList(arg0, arg1, arg2, arg3);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReplaceSkin(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Three slots give the armature and skin. A fourth adds a boolean, and a fifth adds a
			// string list after that boolean.
			if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.Armature arg0 = (DragonBones.Armature)ToLua.CheckObject<DragonBones.Armature>(L, 2);
				DragonBones.SkinData arg1 = (DragonBones.SkinData)ToLua.CheckObject<DragonBones.SkinData>(L, 3);
				bool o = obj.ReplaceSkin(arg0, arg1);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 4)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.Armature arg0 = (DragonBones.Armature)ToLua.CheckObject<DragonBones.Armature>(L, 2);
				DragonBones.SkinData arg1 = (DragonBones.SkinData)ToLua.CheckObject<DragonBones.SkinData>(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				bool o = obj.ReplaceSkin(arg0, arg1, arg2);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 5)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.Armature arg0 = (DragonBones.Armature)ToLua.CheckObject<DragonBones.Armature>(L, 2);
				DragonBones.SkinData arg1 = (DragonBones.SkinData)ToLua.CheckObject<DragonBones.SkinData>(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				// The list argument must be a .NET List<string> of exactly this type, and the
				// boolean in slot 4 must come before it.
				System.Collections.Generic.List<string> arg3 = (System.Collections.Generic.List<string>)ToLua.CheckObject(L, 5, typeof(System.Collections.Generic.List<string>));
				bool o = obj.ReplaceSkin(arg0, arg1, arg2, arg3);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.ReplaceSkin");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReplaceAnimation(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Three slots pass the armature and the ArmatureData. A fourth slot adds a strict
			// boolean. Both forms push the boolean result.
			if (count == 3)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.Armature arg0 = (DragonBones.Armature)ToLua.CheckObject<DragonBones.Armature>(L, 2);
				DragonBones.ArmatureData arg1 = (DragonBones.ArmatureData)ToLua.CheckObject<DragonBones.ArmatureData>(L, 3);
				bool o = obj.ReplaceAnimation(arg0, arg1);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 4)
			{
				DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
				DragonBones.Armature arg0 = (DragonBones.Armature)ToLua.CheckObject<DragonBones.Armature>(L, 2);
				DragonBones.ArmatureData arg1 = (DragonBones.ArmatureData)ToLua.CheckObject<DragonBones.ArmatureData>(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				bool o = obj.ReplaceAnimation(arg0, arg1, arg2);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.BaseFactory.ReplaceAnimation");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllDragonBonesData(IntPtr L)
	{
		try
		{
			// Takes no arguments beyond the factory itself, so the count must be exactly 1.
			ToLua.CheckArgsCount(L, 1);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
			System.Collections.Generic.Dictionary<string, DragonBones.DragonBonesData> o = obj.GetAllDragonBonesData();
			// The whole dictionary is pushed as one typed .NET object, not as a Lua table.
			ToLua.PushSealed<System.Collections.Generic.Dictionary<string, DragonBones.DragonBonesData>>(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllTextureAtlasData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)ToLua.CheckObject<DragonBones.BaseFactory>(L, 1);
			// Same pattern with a nested generic type: each key maps to a List of atlas data, and
			// the pushed value keeps that nested type.
			System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DragonBones.TextureAtlasData>> o = obj.GetAllTextureAtlasData();
			ToLua.PushSealed<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DragonBones.TextureAtlasData>>>(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_autoSearch(IntPtr L)
	{
		// Declared outside the try so the catch block can hand whatever was read from slot 1 to
		// the error helper.
		object o = null;

		try
		{
			// ToObject does no type check, so a wrong value in slot 1 surfaces as an exception
			// from the cast or field access. The catch below reports it with the autoSearch
			// message.
			o = ToLua.ToObject(L, 1);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)o;
			bool ret = obj.autoSearch;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The error helper receives the object read from slot 1 along with a message naming
			// the field.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index autoSearch on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__dragonBones(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)o;
			// Reads the field directly each time, so Lua sees the factory's current value and not
			// one cached at registration.
			DragonBones.DragonBones ret = obj._dragonBones;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index _dragonBones on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_clock(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)o;
			// clock has only this getter registered, so Lua can read the WorldClock but has no
			// setter to assign it.
			DragonBones.WorldClock ret = obj.clock;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index clock on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_autoSearch(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)o;
			// The new value must be a strict boolean in slot 2, or luaL_checkboolean raises a Lua
			// error before any assignment.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.autoSearch = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index autoSearch on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__dragonBones(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DragonBones.BaseFactory obj = (DragonBones.BaseFactory)o;
			// The assigned value must be a DragonBones.DragonBones object, as checked by
			// CheckObject, and the field on the factory is replaced with it.
			DragonBones.DragonBones arg0 = (DragonBones.DragonBones)ToLua.CheckObject<DragonBones.DragonBones>(L, 2);
			obj._dragonBones = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Failures during the assignment, including a failed type check, are reported with the
			// same nil-index message as the getter, using the object read from slot 1.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index _dragonBones on a nil value");
		}
	}
}
