// Plain stand-in for the engine's Android bridge (the device's Java side): each call is logged as class.method(args).
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        internal string className;

        internal AndroidJavaObject() { }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("new " + className + "(" + Text(args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
            // The runnable runs at once on the calling thread, whereas Android queues it for the
            // UI thread; no call here reaches Java.
            if (methodName == "runOnUiThread")
                ((AndroidJavaRunnable)args[0])();
        }

        public T Call<T>(string methodName, params object[] args) => Log<T>(methodName, args);

        public void CallStatic(string methodName, params object[] args) => Log(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => Log<T>(methodName, args);

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log(className + "." + fieldName);
            return Result<T>(fieldName);
        }

        public override string ToString() => className;

        void Log(string methodName, object[] args) => Debug.Log(className + "." + methodName + "(" + Text(args) + ")");

        T Log<T>(string methodName, object[] args)
        {
            Log(methodName, args);
            return Result<T>(methodName);
        }

        // An object result is a new object named after its call; other results are their default.
        T Result<T>(string name) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject { className = className + "." + name } : default;

        static string Text(object[] args) =>
            string.Join(", ", args.Select(a => a is object[] inner ? "[" + Text(inner) + "]" : a?.ToString() ?? "null"));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            this.className = className;
        }
    }
}
