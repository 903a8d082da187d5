/// <summary>
/// Exposes IOSGameCenterManager, a MonoBehaviour, to Lua so scripts can log in, open the
/// leaderboard and achievements screens, report scores and progress, and load scores. Each callback
/// checks the argument count, takes the manager from stack slot 1, converts the remaining slots to
/// C# types, and calls the matching method. Calls that finish later take a LuaFunction, which the
/// manager holds and calls back into Lua. The GameCenterState property and isIos hand booleans back
/// to Lua, and __eq compares managers by Unity object equality.
/// </summary>
public class IOSGameCenterManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The class is registered with MonoBehaviour as its Lua base, and all registrations must
		// sit between BeginClass and EndClass.
		L.BeginClass(typeof(IOSGameCenterManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Login", new LuaInterface.LuaCSFunction(Login));
		L.RegFunction("ShowLeaderboardUI", new LuaInterface.LuaCSFunction(ShowLeaderboardUI));
		L.RegFunction("ShowAchievementsUI", new LuaInterface.LuaCSFunction(ShowAchievementsUI));
		L.RegFunction("ReportScore", new LuaInterface.LuaCSFunction(ReportScore));
		L.RegFunction("HandleScoreReported", new LuaInterface.LuaCSFunction(HandleScoreReported));
		L.RegFunction("ReportProgress", new LuaInterface.LuaCSFunction(ReportProgress));
		L.RegFunction("LoadScores", new LuaInterface.LuaCSFunction(LoadScores));
		L.RegFunction("isIos", new LuaInterface.LuaCSFunction(isIos));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("GameCenterState", new LuaInterface.LuaCSFunction(get_GameCenterState), new LuaInterface.LuaCSFunction(set_GameCenterState));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Login(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			// CheckLuaFunction wraps the Lua function in slot 2 as a LuaFunction, so Login can
			// call back into Lua once it completes.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.Login(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowLeaderboardUI(System.IntPtr L)
	{
		try
		{
			// Only self is expected, so mgr:ShowLeaderboardUI() passes exactly one stack value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			obj.ShowLeaderboardUI();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowAchievementsUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			obj.ShowAchievementsUI();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportScore(System.IntPtr L)
	{
		try
		{
			// Four values are expected: self, the score, a string and a callback. A missing
			// callback fails this count rather than defaulting.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			// Casting the Lua double to int truncates toward zero, so 12.9 arrives as 12 and -3.7
			// as -3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			obj.ReportScore(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HandleScoreReported(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			// luaL_checkboolean reads slot 2 as a boolean, so this handler can be invoked from Lua
			// with true or false.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.HandleScoreReported(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportProgress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Unlike the score, progress keeps the full double from Lua with no narrowing.
			double arg1 = (double)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			obj.ReportProgress(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadScores(System.IntPtr L)
	{
		try
		{
			// Three values are expected: self, a string and the Lua function that receives the
			// loaded scores.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			obj.LoadScores(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isIos(System.IntPtr L)
	{
		try
		{
			// isIos takes only self and returns its boolean as the single Lua result.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			IOSGameCenterManager obj = (IOSGameCenterManager)LuaInterface.ToLua.CheckObject<IOSGameCenterManager>(L, 1);
			bool o = obj.isIos();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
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
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity object equality treats a destroyed manager as equal to nil, and a non-Unity
			// operand fails the cast above and is reported through the catch.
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
	static int get_GameCenterState(System.IntPtr L)
	{
		object o = null;
		try
		{
			// ToObject with o declared outside the try lets the catch report a nil self with a
			// message naming GameCenterState.
			o = LuaInterface.ToLua.ToObject(L, 1);
			IOSGameCenterManager obj = (IOSGameCenterManager)o;
			bool ret = obj.GameCenterState;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index GameCenterState on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GameCenterState(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			IOSGameCenterManager obj = (IOSGameCenterManager)o;
			// The new state is read from slot 2 as a boolean and written straight to the property.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.GameCenterState = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index GameCenterState on a nil value");
		}
	}

}
