/*
 * Routes decoded messages to the code waiting for them. A reply goes to the single callback stored
 * under its request id and is then forgotten; a push goes to every handler listed under its route.
 * The one instance is created on first use. Registration and lookup hold the instance's lock, but
 * callbacks run after it is released, so a callback can add or remove handlers while messages are
 * being delivered.
 */
using System;
using System.Collections.Generic;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Holds reply callbacks by request id and push handlers by route. Shared by every connection;
    /// invoked from the socket thread, so the maps are locked.
    /// </summary>
    public class EventManager
    {
        private static EventManager instance;

        private Dictionary<uint, Action<Message>> callBackMap = new Dictionary<uint, Action<Message>>();
        private Dictionary<string, List<Action<Message>>> eventMap = new Dictionary<string, List<Action<Message>>>();

        public static EventManager getInstance()
        {
            lock (typeof(EventManager))
            {
                if (instance == null)
                {
                    instance = new EventManager();
                }
                return instance;
            }
        }

        public void AddCallBack(uint id, Action<Message> callback)
        {
            lock (this)
            {
                // Assigning through the indexer replaces any callback already held for the same id
                // instead of throwing, so reusing an id before its reply arrives drops the older
                // callback.
                callBackMap[id] = callback;
            }
        }

        // The entry is removed before the callback runs.
        public void InvokeCallBack(Message msg)
        {
            Action<Message> action;
            lock (this)
            {
                // An unknown or already answered id is ignored, so a second reply with the same id
                // runs nothing.
                if (!callBackMap.TryGetValue(msg.id, out action))
                {
                    return;
                }
                callBackMap.Remove(msg.id);
            }
            // A null callback may be stored; its reply is then only consumed.
            if (action != null)
            {
                action(msg);
            }
        }

        public void AddOnEvent(string eventName, Action<Message> callback)
        {
            lock (this)
            {
                List<Action<Message>> list;
                if (!eventMap.TryGetValue(eventName, out list))
                {
                    list = new List<Action<Message>>();
                    eventMap.Add(eventName, list);
                }
                // Service.on adds the same delegate on every call; adding it again would deliver each push twice.
                if (!list.Contains(callback))
                {
                    list.Add(callback);
                }
            }
        }

        public void RemoveOnEvent(string eventName, Action<Message> callback)
        {
            lock (this)
            {
                List<Action<Message>> list;
                if (eventMap.TryGetValue(eventName, out list))
                {
                    // Removing a handler that is not listed does nothing, and the route's list is
                    // kept even when it becomes empty.
                    list.Remove(callback);
                }
            }
        }

        public void InvokeOnEvent(Message msg)
        {
            Action<Message>[] actions;
            lock (this)
            {
                List<Action<Message>> list;
                // A push with no route, or whose route has no handlers, is dropped.
                if (msg.route == null || !eventMap.TryGetValue(msg.route, out list))
                {
                    return;
                }
                // The copy lets handlers run outside the lock and lets one of them change the
                // route's list during delivery; a handler that throws stops the handlers after it.
                actions = list.ToArray();
            }
            foreach (Action<Message> action in actions)
            {
                action(msg);
            }
        }
    }
}
