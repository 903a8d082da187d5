using System;
using System.IO;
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
