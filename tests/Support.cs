using System;
using System.IO;
using LuaFramework;
using Xunit;

// The engine stand-in keeps one scene and one console: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Captures what the program logs to the console (Debug.Log) while it lives.</summary>
sealed class ConsoleLog : IDisposable
{
    readonly TextWriter original = Console.Out;
    readonly StringWriter writer = new StringWriter();

    public ConsoleLog() => Console.SetOut(writer);

    public string Text => writer.ToString();

    public void Dispose() => Console.SetOut(original);
}

/// <summary>Runs Lua code in the game's state, as one of the game's own Lua files.</summary>
static class GameLua
{
    public static void Run(string code)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, code);
        AppFacade.Instance.GetManager<LuaManager>().DoFile(file);
        File.Delete(file);
    }
}
