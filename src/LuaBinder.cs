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
        L.BeginModule("DragonBones");
        DragonBones_WorldClockWrap.Register(L);
        DragonBones_BaseFactoryWrap.Register(L);
        DragonBones_SlotWrap.Register(L);
        DragonBones_UnityEventDispatcher_DragonBones_EventObjectWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
