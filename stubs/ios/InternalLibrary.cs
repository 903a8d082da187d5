// Plain stand-in for the iOS player's native functions: maps "__Internal" to the library the build
// makes from player.c, for this assembly, as soon as the assembly loads.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

static class InternalLibrary
{
    [ModuleInitializer]
    internal static void Resolve()
    {
        NativeLibrary.SetDllImportResolver(typeof(InternalLibrary).Assembly, (name, assembly, searchPath) =>
            name == "__Internal" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libplayer.so")) : IntPtr.Zero);
    }
}
