using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Base of the game's scripts: gives them the managers that AppFacade created.
    /// </summary>
    public class Base : MonoBehaviour
    {
        protected ThreadManager ThreadManager => AppFacade.Instance.GetManager<ThreadManager>();
    }
}
