/*
 * Lets Lua scripts call into DragonBones.Slot through ToLua. Register opens a class entry for Slot
 * with TransformObject as its base, binds four methods, a tostring handler and twelve properties
 * to the static callbacks below, then closes the entry. Each callback gets the raw Lua state,
 * reads the Slot from stack slot 1 and any further arguments after it, then calls the C# member.
 * It pushes any result and returns how many values it pushed. Any C# exception is caught and
 * turned into a Lua error through toluaL_exception, so no exception escapes back into native code.
 */
using System;
using System.Collections.Generic;

public class DragonBones_SlotWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// All RegFunction and RegVar calls attach to the class opened here, so they must stay
		// between BeginClass and EndClass.
		L.BeginClass(typeof(DragonBones.Slot), typeof(DragonBones.TransformObject), null);
		L.RegFunction("UpdateTransformAndMatrix", UpdateTransformAndMatrix);
		L.RegFunction("ContainsPoint", ContainsPoint);
		L.RegFunction("IntersectsSegment", IntersectsSegment);
		L.RegFunction("InvalidUpdate", InvalidUpdate);
		// Tostring is handled by ToLua's shared op_ToString, not by a Slot-specific callback.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("displayController", get_displayController, set_displayController);
		L.RegVar("visible", get_visible, set_visible);
		L.RegVar("displayIndex", get_displayIndex, set_displayIndex);
		// A null setter makes the property read-only from Lua; name, slotData, boundingBoxData,
		// rawDisplay and meshDisplay are registered this way.
		L.RegVar("name", get_name, null);
		L.RegVar("displayList", get_displayList, set_displayList);
		L.RegVar("slotData", get_slotData, null);
		L.RegVar("rawDisplayDatas", get_rawDisplayDatas, set_rawDisplayDatas);
		L.RegVar("boundingBoxData", get_boundingBoxData, null);
		L.RegVar("rawDisplay", get_rawDisplay, null);
		L.RegVar("meshDisplay", get_meshDisplay, null);
		L.RegVar("display", get_display, set_display);
		L.RegVar("childArmature", get_childArmature, set_childArmature);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback that native Lua code invokes through a function
	/// pointer, which ahead-of-time compiled platforms need.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateTransformAndMatrix(System.IntPtr L)
	{
		try
		{
			// Lua passes the receiver as the first stack value, so a call like
			// slot:UpdateTransformAndMatrix() has exactly one value; any other count raises an
			// error before the Slot is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)LuaInterface.ToLua.CheckObject<DragonBones.Slot>(L, 1);
			obj.UpdateTransformAndMatrix();
			// Returning 0 tells Lua that no values were pushed.
			return 0;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error; the value toluaL_exception returns is handed back
			// to Lua as this callback's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ContainsPoint(System.IntPtr L)
	{
		try
		{
			// Receiver plus x and y: slot:ContainsPoint(10, 20) leaves three values on the stack.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DragonBones.Slot obj = (DragonBones.Slot)LuaInterface.ToLua.CheckObject<DragonBones.Slot>(L, 1);
			// luaL_checknumber yields a double, so the cast to float can drop precision on large
			// or very fine coordinates.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			bool o = obj.ContainsPoint(arg0, arg1);
			// The bool result goes back as a Lua boolean, and the return of 1 reports one pushed
			// value.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IntersectsSegment(System.IntPtr L)
	{
		try
		{
			// The stack count includes the receiver, so it is one more than the number of
			// arguments written in Lua.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The count picks the overload shape: slot:IntersectsSegment(0, 0, 100, 100) gives 5
			// and lands here. Stack values 6 to 8, when present, fill the three trailing Point
			// parameters in order; positions not supplied are passed as null.
			if (count == 5)
			{
				DragonBones.Slot obj = (DragonBones.Slot)LuaInterface.ToLua.CheckObject<DragonBones.Slot>(L, 1);
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				// The integer result is pushed as a Lua integer in every branch.
				int o = obj.IntersectsSegment(arg0, arg1, arg2, arg3, null, null, null);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 6)
			{
				DragonBones.Slot obj = (DragonBones.Slot)LuaInterface.ToLua.CheckObject<DragonBones.Slot>(L, 1);
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				// CheckObject raises an error unless this stack value is a DragonBones.Point.
				DragonBones.Point arg4 = (DragonBones.Point)LuaInterface.ToLua.CheckObject<DragonBones.Point>(L, 6);
				int o = obj.IntersectsSegment(arg0, arg1, arg2, arg3, arg4, null, null);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 7)
			{
				DragonBones.Slot obj = (DragonBones.Slot)LuaInterface.ToLua.CheckObject<DragonBones.Slot>(L, 1);
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				DragonBones.Point arg4 = (DragonBones.Point)LuaInterface.ToLua.CheckObject<DragonBones.Point>(L, 6);
				DragonBones.Point arg5 = (DragonBones.Point)LuaInterface.ToLua.CheckObject<DragonBones.Point>(L, 7);
				int o = obj.IntersectsSegment(arg0, arg1, arg2, arg3, arg4, arg5, null);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 8)
			{
				DragonBones.Slot obj = (DragonBones.Slot)LuaInterface.ToLua.CheckObject<DragonBones.Slot>(L, 1);
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				DragonBones.Point arg4 = (DragonBones.Point)LuaInterface.ToLua.CheckObject<DragonBones.Point>(L, 6);
				DragonBones.Point arg5 = (DragonBones.Point)LuaInterface.ToLua.CheckObject<DragonBones.Point>(L, 7);
				DragonBones.Point arg6 = (DragonBones.Point)LuaInterface.ToLua.CheckObject<DragonBones.Point>(L, 8);
				int o = obj.IntersectsSegment(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}

			// Any other count, such as fewer than four coordinates or more than three points, ends
			// in this Lua error naming the method.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DragonBones.Slot.IntersectsSegment");
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InvalidUpdate(System.IntPtr L)
	{
		try
		{
			// Same single-receiver rule as UpdateTransformAndMatrix; the call returns nothing to
			// Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)LuaInterface.ToLua.CheckObject<DragonBones.Slot>(L, 1);
			obj.InvalidUpdate();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_displayController(System.IntPtr L)
	{
		// o is declared outside the try so the catch block can hand it to toluaL_exception
		// together with the nil-index message.
		object o = null;

		try
		{
			// ToObject does no type check. If o is not a Slot, the cast on the next line throws
			// InvalidCastException; if o is null, the member access throws NullReferenceException.
			// Both end in the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			string ret = ((DragonBones.Slot)o).displayController;
			// The string is pushed as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index displayController on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_visible(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			bool ret = ((DragonBones.Slot)o).visible;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index visible on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_displayIndex(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// Pushed as a Lua integer, so Lua reads the same whole number that Slot holds.
			int ret = ((DragonBones.Slot)o).displayIndex;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index displayIndex on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			string ret = ((DragonBones.Slot)o).name;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_displayList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			var ret = ((DragonBones.Slot)o).displayList;
			// The list is pushed through PushSealed rather than copied element by element into a
			// Lua table.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index displayList on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_slotData(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.SlotData ret = ((DragonBones.Slot)o).slotData;
			// PushObject hands the reference to Lua as userdata for the SlotData class.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index slotData on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_rawDisplayDatas(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			var ret = ((DragonBones.Slot)o).rawDisplayDatas;
			// Pushed the same way as displayList, as a list object reference.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index rawDisplayDatas on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_boundingBoxData(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.BoundingBoxData ret = ((DragonBones.Slot)o).boundingBoxData;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index boundingBoxData on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_rawDisplay(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			object ret = ((DragonBones.Slot)o).rawDisplay;
			// The property is typed object, so the general Push is used, which picks the Lua form
			// from the value's runtime type.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index rawDisplay on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_meshDisplay(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// Same handling as rawDisplay: general Push on an object-typed value.
			object ret = ((DragonBones.Slot)o).meshDisplay;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index meshDisplay on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_display(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// The getter for display also goes through the general Push; its setter accepts any
			// Lua value.
			object ret = ((DragonBones.Slot)o).display;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index display on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_childArmature(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Armature ret = ((DragonBones.Slot)o).childArmature;
			// The Armature reference is pushed like slotData.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index childArmature on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_displayController(System.IntPtr L)
	{
		object o = null;

		try
		{
			// In setter callbacks Lua places the receiver at index 1 and the assigned value at
			// index 2.
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)o;
			// CheckString raises an error if the assigned value cannot be read as a string.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.displayController = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index displayController on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_visible(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)o;
			// luaL_checkboolean raises an error if the assigned value is not a Lua boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.visible = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index visible on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_displayIndex(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)o;
			// The double from Lua is truncated toward zero by the cast, so 2.7 becomes 2 and -1.5
			// becomes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.displayIndex = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index displayIndex on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_displayList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)o;
			// The assigned value must be a List<object> userdata; a plain Lua table fails this
			// type check.
			System.Collections.Generic.List<object> arg0 = (System.Collections.Generic.List<object>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<object>));
			obj.displayList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index displayList on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_rawDisplayDatas(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)o;
			// Same as displayList but typed as a list of DisplayData; a list of another element
			// type raises an error.
			System.Collections.Generic.List<DragonBones.DisplayData> arg0 = (System.Collections.Generic.List<DragonBones.DisplayData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<DragonBones.DisplayData>));
			obj.rawDisplayDatas = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index rawDisplayDatas on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_display(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)o;
			// ToVarObject takes any Lua value and converts it to a C# object, so no type is
			// enforced before assignment to display.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.display = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index display on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_childArmature(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DragonBones.Slot obj = (DragonBones.Slot)o;
			// The assigned value must be an Armature; CheckObject raises an error for any other
			// type.
			DragonBones.Armature arg0 = (DragonBones.Armature)LuaInterface.ToLua.CheckObject<DragonBones.Armature>(L, 2);
			obj.childArmature = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Same error path as the other setters: a nil receiver is reported with the
			// childArmature message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index childArmature on a nil value");
		}
	}
}
