// Stand-in for the DragonBones Unity runtime: the event types and the listener table.
using System;
using System.Collections.Generic;

namespace DragonBones
{
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    public interface IEventDispatcher<T>
    {
        void AddEventListener(string type, ListenerDelegate<T> listener);
        void RemoveEventListener(string type, ListenerDelegate<T> listener);
    }

    public class EventObject
    {
        public const string COMPLETE = "complete";

        public AnimationState animationState;
    }

    // Listeners by event type; an armature and its component share one.
    internal class EventDispatcher : IEventDispatcher<EventObject>
    {
        readonly Dictionary<string, ListenerDelegate<EventObject>> listeners = new Dictionary<string, ListenerDelegate<EventObject>>();

        public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            ListenerDelegate<EventObject> current;
            listeners.TryGetValue(type, out current);
            // A listener already added is not added twice.
            if (current == null || Array.IndexOf(current.GetInvocationList(), listener) < 0)
                listeners[type] = current + listener;
        }

        public void RemoveEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            ListenerDelegate<EventObject> current;
            if (listeners.TryGetValue(type, out current))
                listeners[type] = current - listener;
        }

        internal void DispatchEvent(string type, EventObject eventObject)
        {
            ListenerDelegate<EventObject> current;
            if (listeners.TryGetValue(type, out current) && current != null)
                current(type, eventObject);
        }
    }
}
