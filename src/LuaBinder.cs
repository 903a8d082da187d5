using LuaInterface;

/// <summary>
/// Registers the generated wraps on a Lua state: the game's own types globally, the DragonBones
/// ones in module DragonBones.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        GameObjectEventWrap.Register(L);
        DragEventWrap.Register(L);
        IOSGameCenterManagerWrap.Register(L);
        L.EndModule();
    }
}
