// Replacement for the tolua runtime (LuaInterface), handing on to KeraLua's native Lua 5.4: a state
// that the generated *Wrap classes register into, C# objects as userdata and Lua functions for C#.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaState : IDisposable
    {
        // A class table is the metatable of its instances: functions first, then getters, then its base.
        // A registered C# function answers false and a message, or true and its results; its Lua
        // wrapper raises the error in Lua, so that no Lua error ever unwinds across C# frames.
        const string Runtime = @"
local rawget, error, tostring = rawget, error, tostring
local function check(ok, ...)
  if not ok then error((...), 2) end
  return ...
end
return function(f)
  return function(...) return check(f(...)) end
end, function(cls)
  return function(self, k)
    local c = cls
    repeat
      local v = rawget(c, k)
      if v ~= nil then return v end
      local get = rawget(c, '.get')[k]
      if get then return get(self) end
      c = rawget(c, '.base')
    until c == nil
    error('field or property ' .. tostring(k) .. ' does not exist', 2)
  end, function(self, k, v)
    local c = cls
    repeat
      local set = rawget(c, '.set')[k]
      if set then set(self, v) return end
      if rawget(c, '.get')[k] then error('property ' .. tostring(k) .. ' is read-only', 2) end
      c = rawget(c, '.base')
    until c == nil
    error('field or property ' .. tostring(k) .. ' does not exist', 2)
  end
end";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        internal readonly Lua lua;
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
        // The delegates CheckDelegate made, by Lua function (its address, kept alive by the
        // delegate's reference) and delegate type.
        internal readonly Dictionary<(IntPtr, Type), Delegate> delegates = new Dictionary<(IntPtr, Type), Delegate>();
        readonly List<KeraLua.LuaFunction> keepAlive = new List<KeraLua.LuaFunction>();
        readonly int cacheRef, plainRef, wrapRef, indexersRef;
        readonly KeraLua.LuaFunction collect, print;
        int nextId = 1;
        Type currentType, currentBase;

        public LuaState()
        {
            lua = new Lua { Encoding = Encoding.UTF8 };
            states[lua.Handle] = this;
            collect = Collect;
            print = Print;
            lua.Register("print", print);
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            cacheRef = lua.Ref(LuaRegistry.Index);
            NewClassTable();
            plainRef = lua.Ref(LuaRegistry.Index);
            Check(lua.LoadString(Runtime, "tolua"));
            Check(lua.PCall(0, 2, 0));
            indexersRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
        }

        internal static LuaState Get(Lua l) => states[l.MainThread.Handle];

        public void DoString(string chunk, string chunkName = "chunk")
        {
            Check(lua.LoadString(chunk, chunkName));
            Check(lua.PCall(0, 0, 0));
        }

        /// <summary>
        /// The name goes to Lua as a file path just as it is; tolua reads the file through its
        /// LuaFileUtils loader instead.
        /// </summary>
        public void DoFile(string fileName)
        {
            Check(lua.LoadFile(fileName));
            Check(lua.PCall(0, 0, 0));
        }

        // A global function, by a dotted name such as "Module.func"; null where there is none.
        public LuaFunction GetFunction(string name)
        {
            string[] parts = name.Split('.');
            lua.PushGlobalTable();
            foreach (string part in parts)
            {
                if (lua.Type(-1) != LuaType.Table)
                {
                    lua.Pop(1);
                    return null;
                }
                lua.GetField(-1, part);
                lua.Remove(-2);
            }
            LuaFunction func = lua.Type(-1) == LuaType.Function ? new LuaFunction(this, lua.Ref(LuaRegistry.Index)) : null;
            if (func == null)
                lua.Pop(1);
            return func;
        }

        // Sets a global to a C# value.
        public object this[string name]
        {
            set
            {
                ToLua.Push(lua.Handle, value);
                lua.SetGlobal(name);
            }
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                lua.PushGlobalTable();
                return;
            }
            PushContainer();
            if (lua.GetField(-1, name) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushCopy(-1);
                lua.SetField(-3, name);
            }
            lua.Remove(-2);
        }

        public void EndModule() => lua.Pop(1);

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            currentType = t;
            currentBase = baseType;
            PushContainer();
            NewClassTable();
            lua.PushCopy(-1);
            lua.SetField(-3, name ?? t.Name);
            lua.Remove(-2);
        }

        public void EndClass()
        {
            int baseRef = ClassOf(currentBase);
            if (baseRef != plainRef)
            {
                lua.RawGetInteger(LuaRegistry.Index, baseRef);
                lua.SetField(-2, ".base");
            }
            lua.RawGetInteger(LuaRegistry.Index, indexersRef);
            lua.PushCopy(-2);
            lua.Call(1, 2);
            lua.SetField(-3, "__newindex");
            lua.SetField(-2, "__index");
            classes[currentType] = lua.Ref(LuaRegistry.Index);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushFunction(func);
            lua.SetField(-2, name);
        }

        // A null setter makes the property read-only.
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            lua.GetField(-1, ".get");
            PushFunction(get);
            lua.SetField(-2, name);
            lua.Pop(1);
            if (set == null)
                return;
            lua.GetField(-1, ".set");
            PushFunction(set);
            lua.SetField(-2, name);
            lua.Pop(1);
        }

        public void Dispose()
        {
            states.Remove(lua.Handle);
            lua.Dispose();
        }

        // The wraps catch C# exceptions and hand back LuaDLL's error marker with the message pushed;
        // the error is raised by the Lua wrapper, once the wrap has returned.
        void PushFunction(LuaCSFunction func)
        {
            KeraLua.LuaFunction f = L =>
            {
                Lua l = Lua.FromIntPtr(L);
                int results = func(L);
                l.PushBoolean(results != LuaDLL.ErrorMarker);
                results = results == LuaDLL.ErrorMarker ? 1 : results;
                l.Insert(-results - 1);
                return results + 1;
            };
            keepAlive.Add(f);
            lua.RawGetInteger(LuaRegistry.Index, wrapRef);
            lua.PushCFunction(f);
            lua.Call(1, 1);
        }

        void NewClassTable()
        {
            lua.NewTable();
            lua.NewTable();
            lua.SetField(-2, ".get");
            lua.NewTable();
            lua.SetField(-2, ".set");
            lua.PushCFunction(collect);
            lua.SetField(-2, "__gc");
        }

        void PushContainer()
        {
            if (lua.GetTop() > 0 && lua.Type(-1) == LuaType.Table)
                lua.PushCopy(-1);
            else
                lua.PushGlobalTable();
        }

        internal void PushObject(Lua l, object o)
        {
            if (ids.TryGetValue(o, out int id))
            {
                l.RawGetInteger(LuaRegistry.Index, cacheRef);
                if (l.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(2);
            }
            id = nextId++;
            objects[id] = o;
            ids[o] = id;
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
            l.RawGetInteger(LuaRegistry.Index, ClassOf(o.GetType()));
            l.SetMetaTable(-2);
            l.RawGetInteger(LuaRegistry.Index, cacheRef);
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
        }

        // The class table of t or of its nearest registered base; the plain one where there is none.
        int ClassOf(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (classes.TryGetValue(t, out int found))
                    return found;
            return plainRef;
        }

        internal object ToObject(Lua l, int index)
        {
            if (l.Type(index) != LuaType.UserData)
                return null;
            objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(index)), out object o);
            return o;
        }

        // Lua's print goes to the engine's log, as in the player.
        static int Print(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            string[] parts = new string[l.GetTop()];
            for (int i = 0; i < parts.Length; i++)
                parts[i] = l.ToString(i + 1, true);
            UnityEngine.Debug.Log(string.Join("\t", parts));
            return 0;
        }

        int Collect(IntPtr L)
        {
            int id = Marshal.ReadInt32(Lua.FromIntPtr(L).ToUserData(1));
            if (objects.Remove(id, out object o) && ids.TryGetValue(o, out int current) && current == id)
                ids.Remove(o);
            return 0;
        }

        void Check(LuaStatus status)
        {
            if (status == LuaStatus.OK)
                return;
            string message = lua.ToString(-1);
            lua.Pop(1);
            throw new LuaException(message);
        }
    }
}
