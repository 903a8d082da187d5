// Plain stand-in for the DragonBones runtime (a renderer no package serves): the component that
// dispatches an armature's events to the listeners of each event type.
using System.Collections.Generic;

namespace DragonBones
{
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    public class EventObject { }

    public class UnityEventDispatcher<T> : UnityEngine.MonoBehaviour
    {
        readonly Dictionary<string, ListenerDelegate<T>> listeners = new Dictionary<string, ListenerDelegate<T>>();

        public bool HasEventListener(string type) => listeners.ContainsKey(type);

        public void AddEventListener(string type, ListenerDelegate<T> listener) => Set(type, listeners.GetValueOrDefault(type) + listener);

        public void RemoveEventListener(string type, ListenerDelegate<T> listener) => Set(type, listeners.GetValueOrDefault(type) - listener);

        public void DispatchEvent(string type, T eventObject) => listeners.GetValueOrDefault(type)?.Invoke(type, eventObject);

        void Set(string type, ListenerDelegate<T> listener)
        {
            if (listener == null)
                listeners.Remove(type);
            else
                listeners[type] = listener;
        }
    }
}
