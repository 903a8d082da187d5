using System.IO;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Holds the game's Lua state: the wraps bound on it, the Lua files run in it.
    /// </summary>
    public class LuaManager : MonoBehaviour
    {
        private LuaState lua;

        void Awake()
        {
            lua = new LuaState();
            LuaBinder.Bind(lua);
        }

        public void InitStart()
        {
            DoFile("Main.lua");
            CallFunction("Main");
        }

        /// <summary>
        /// Runs a Lua file of the game, by its path under Lua/.
        /// </summary>
        public void DoFile(string filename)
        {
            lua.DoFile(Path.Combine(Application.dataPath, "Lua", filename));
        }

        public void CallFunction(string funcName, params object[] args)
        {
            using (LuaFunction func = lua.GetFunction(funcName))
            {
                if (func != null)
                {
                    func.Call(args);
                }
            }
        }
    }
}
