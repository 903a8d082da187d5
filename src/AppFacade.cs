using LuaFramework;
using UnityEngine;

/// <summary>
/// The start of the game: StartUp creates the managers on the GameManager object and starts Lua.
/// </summary>
public class AppFacade
{
    private static AppFacade instance;
    private GameObject gameManager;

    public static AppFacade Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AppFacade();
            }
            return instance;
        }
    }

    public void StartUp()
    {
        gameManager = new GameObject("GameManager");
        Object.DontDestroyOnLoad(gameManager);
        gameManager.AddComponent<ThreadManager>();
        gameManager.AddComponent<LuaManager>().InitStart();
    }

    public T GetManager<T>() where T : Component
    {
        return gameManager.GetComponent<T>();
    }
}
