// Plain stand-in for the Unity engine (the host program): values, time, screen, input, platform and
// resources. The screen, the platform and the touches are the device's: the host sets them.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Min(float a, float b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxEditor, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;

        // Where the program's data lies: the build copies Resources/ and Lua/ beside the assembly.
        public static string dataPath => AppContext.BaseDirectory;

        /// <summary>
        /// Unity's OpenURL opens the address in the device's browser; this stub opens nothing and
        /// only writes the call to the console, as Handheld.Vibrate does.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL(" + url + ")");
    }

    public struct Touch
    {
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
    }

    public static class Input
    {
        public static bool touchPressureSupported { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];

        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld.Vibrate()");
    }

    public class TextAsset : Object { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class Resources
    {
        // A prefab is a placeholder file Resources/<path>.prefab under the data path; it is not in the scene.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".prefab");
            // Unity's Resources.Load returns any asset type stored under Resources, a TextAsset
            // for example; this stub returns only a GameObject and gives null for every other
            // type, even when the file exists.
            if (systemTypeInstance != typeof(GameObject) || !File.Exists(file))
                return null;
            return new GameObject(Path.GetFileName(path), false);
        }
    }
}
