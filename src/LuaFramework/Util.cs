namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls Lua module.func(args...) on the game's Lua state.
        /// </summary>
        public static void CallMethod(string module, string func, params object[] args)
        {
            AppFacade.Instance.GetManager<LuaManager>().CallFunction(module + "." + func, args);
        }
    }
}
