// Replacement for the tolua runtime (LuaInterface): the stack checks and pushes that the generated
// *Wrap classes call. A check that fails throws a C# exception, which the wrap turns into a Lua error.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using KeraLua;

namespace LuaInterface
{
    public static class ToLua
    {
        // Delegates made from Lua functions, so that reading one back gives the function again.
        static readonly ConditionalWeakTable<Delegate, LuaFunction> luaDelegates = new ConditionalWeakTable<Delegate, LuaFunction>();

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
                throw new LuaException($"no overload for method takes '{n}' arguments");
        }

        public static object ToObject(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            return LuaState.Get(l).ToObject(l, index);
        }

        // nil is taken as null; any other value must be a C# object of the type.
        public static object CheckObject(IntPtr L, int index, Type type)
        {
            Lua l = Lua.FromIntPtr(L);
            if (l.IsNil(index))
                return null;
            object o = LuaState.Get(l).ToObject(l, index);
            if (o == null || !type.IsInstanceOfType(o))
                throw ArgumentError(l, index, type.FullName, o);
            return o;
        }

        public static object CheckObject<T>(IntPtr L, int index) => CheckObject(L, index, typeof(T));

        // Any Lua value, unchecked: nil, a boolean, a number, a string, a C# object or a Lua function.
        public static object ToVarObject(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            switch (l.Type(index))
            {
                case LuaType.Boolean: return l.ToBoolean(index);
                case LuaType.Number: return l.ToNumber(index);
                case LuaType.String: return l.ToString(index, false);
                case LuaType.UserData: return LuaState.Get(l).ToObject(l, index);
                case LuaType.Function: return CheckLuaFunction(L, index);
                default: return null;
            }
        }

        public static string CheckString(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            if (!l.IsStringOrNumber(index))
                throw ArgumentError(l, index, "string", null);
            return l.ToString(index, false);
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            if (!l.IsFunction(index))
                throw ArgumentError(l, index, "function", null);
            l.PushCopy(index);
            return new LuaFunction(LuaState.Get(l), l.Ref(LuaRegistry.Index));
        }

        // nil means no callback; a Lua function becomes a T that calls it.
        public static T CheckDelegate<T>(IntPtr L, int index) where T : Delegate
        {
            Lua l = Lua.FromIntPtr(L);
            if (l.IsNil(index))
                return null;
            LuaState state = LuaState.Get(l);
            if (state.ToObject(l, index) is T existing)
                return existing;
            // One T per Lua function, so that the same function given again (to remove it) is equal.
            (IntPtr, Type) key = (l.ToPointer(index), typeof(T));
            if (state.delegates.TryGetValue(key, out Delegate made))
                return (T)made;
            LuaFunction func = CheckLuaFunction(L, index);
            ParameterExpression[] parameters = typeof(T).GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            MethodCallExpression call = Expression.Call(Expression.Constant(func), typeof(LuaFunction).GetMethod("Call", new[] { typeof(object[]) }),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
            T d = Expression.Lambda<T>(call, parameters).Compile();
            luaDelegates.Add(d, func);
            state.delegates[key] = d;
            return d;
        }

        // A table with x and y.
        public static UnityEngine.Vector2 ToVector2(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            if (!l.IsTable(index))
                throw ArgumentError(l, index, "Vector2", null);
            l.GetField(index, "x");
            l.GetField(index, "y");
            UnityEngine.Vector2 v = new UnityEngine.Vector2((float)l.ToNumber(-2), (float)l.ToNumber(-1));
            l.Pop(2);
            return v;
        }

        public static void Push(IntPtr L, object o)
        {
            Lua l = Lua.FromIntPtr(L);
            switch (o)
            {
                case null:
                case UnityEngine.Object u when u == null:
                    l.PushNil();
                    break;
                case bool b: l.PushBoolean(b); break;
                case string s: l.PushString(s); break;
                case int or long or short or byte or uint or Enum: l.PushInteger(Convert.ToInt64(o)); break;
                case float or double: l.PushNumber(Convert.ToDouble(o)); break;
                case LuaFunction f: f.Push(l); break;
                case Delegate d when luaDelegates.TryGetValue(d, out LuaFunction f): f.Push(l); break;
                default: LuaState.Get(l).PushObject(l, o); break;
            }
        }

        public static void PushObject(IntPtr L, object o) => Push(L, o);

        public static void PushSealed<T>(IntPtr L, T o) => Push(L, o);

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            LuaDLL.lua_pushstring(L, ToObject(L, 1)?.ToString() ?? "null");
            return 1;
        }

        internal static LuaException ArgumentError(Lua l, int index, string expected, object got) =>
            new LuaException($"bad argument #{index} ({expected} expected, got {(got != null ? got.GetType().FullName : l.TypeName(index))})");
    }

    public static class LuaDLL
    {
        // What toluaL_exception and luaL_throw return: the message is on the stack, and the
        // registered function's Lua wrapper raises it as a Lua error once the wrap has returned.
        internal const int ErrorMarker = -1;

        public static int lua_gettop(IntPtr L) => Lua.FromIntPtr(L).GetTop();

        public static double luaL_checknumber(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            double? n = l.ToNumberX(index);
            if (n == null)
                throw ToLua.ArgumentError(l, index, "number", null);
            return n.Value;
        }

        // Only a Lua boolean passes: no truthiness.
        public static bool luaL_checkboolean(IntPtr L, int index)
        {
            Lua l = Lua.FromIntPtr(L);
            if (!l.IsBoolean(index))
                throw ToLua.ArgumentError(l, index, "boolean", null);
            return l.ToBoolean(index);
        }

        public static void lua_pushboolean(IntPtr L, bool value) => Lua.FromIntPtr(L).PushBoolean(value);

        public static void lua_pushnumber(IntPtr L, double number) => Lua.FromIntPtr(L).PushNumber(number);

        public static void lua_pushinteger(IntPtr L, long n) => Lua.FromIntPtr(L).PushInteger(n);

        public static void lua_pushstring(IntPtr L, string str) => Lua.FromIntPtr(L).PushString(str);

        public static int luaL_throw(IntPtr L, string message)
        {
            Lua.FromIntPtr(L).PushString(message);
            return ErrorMarker;
        }

        public static int toluaL_exception(IntPtr L, Exception e) => luaL_throw(L, e.Message);

        // msg reports a nil receiver (o null); otherwise the exception's own message.
        public static int toluaL_exception(IntPtr L, Exception e, object o, string msg) => luaL_throw(L, o == null && msg != null ? msg : e.Message);
    }

    public class LuaFunction : IDisposable
    {
        readonly LuaState state;
        readonly int reference;

        internal LuaFunction(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        internal void Push(Lua l) => l.RawGetInteger(LuaRegistry.Index, reference);

        // Lets the state forget the function's reference.
        public void Dispose() => state.lua.Unref(LuaRegistry.Index, reference);

        public void Call() => Call(new object[0]);

        public void Call<T1>(T1 arg1) => Call(new object[] { arg1 });

        public void Call<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4) => Call(new object[] { arg1, arg2, arg3, arg4 });

        // A Lua error in the function comes back as a LuaException.
        public void Call(params object[] args)
        {
            Lua l = state.lua;
            int top = l.GetTop();
            Push(l);
            foreach (object arg in args)
                ToLua.Push(l.Handle, arg);
            if (l.PCall(args.Length, 0, 0) != LuaStatus.OK)
            {
                string message = l.ToString(-1, false);
                l.SetTop(top);
                throw new LuaException(message);
            }
        }
    }
}
