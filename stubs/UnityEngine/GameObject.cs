// Stand-in for the Unity engine: GameObject (activation, components, Find, SendMessage, placeholders)
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal bool m_Asset;          // a loaded asset (prefab): no lifecycle, not found by Find
        internal bool m_Placeholder;    // grows the components and children that code asks of it
        internal bool m_Keep;           // DontDestroyOnLoad (on a root)
        internal GameObject m_WiredBy;  // placeholder made for a field of this object's component

        public GameObject() : this("New Game Object") { }
        /// <summary>
        /// While Engine.assetBuild is above zero, a new object is made as an asset and kept out of
        /// Engine.objects, and so out of Find; Unity always places a new GameObject in the scene.
        /// </summary>
        public GameObject(string name) : this(name, Engine.assetBuild > 0) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_Asset = asset;
            // Every object gets a RectTransform here, where Unity gives a plain Transform unless a
            // RectTransform is asked for.
            var t = new RectTransform();
            t.m_GameObject = this;
            t.m_Awoken = true;
            m_Components.Add(t);
            if (!asset) Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)m_Components[0]; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; t != null; t = t.m_Parent)
                    if (!t.gameObject.m_Active) return false;
                return true;
            }
        }

        public void SetActive(bool value) { Engine.SetActive(this, value); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return Engine.Add(this, componentType, false); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
                if (type.IsInstanceOfType(c)) return c;
            // When no component matches, this gives null unless the object is a placeholder, which
            // gets a new component of that type added and returned; Unity just returns null.
            return Grow(type);
        }

        // A placeholder grows the component asked of it (added and wired).
        internal Component Grow(Type type)
        {
            if (!m_Placeholder || m_Destroyed || type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) return null;
            return Engine.Add(this, type, true);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components)
                if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>();
            if (all.Length > 0) return all[0];
            return (T)(object)Grow(typeof(T));
        }

        // Active objects only, depth first.
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            if (activeInHierarchy) Collect(transform, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, List<T> list)
        {
            foreach (var c in t.gameObject.m_Components)
                if (c is T) list.Add((T)(object)c);
            foreach (var child in t.m_Children)
                if (child.gameObject.m_Active) Collect(child, list);
        }

        // Among live active objects; "a/b" is a path below an object named a ("/a/b": a is a root).
        public static GameObject Find(string name)
        {
            string first = name, rest = null;
            bool rooted = name.StartsWith("/");
            if (rooted) first = name = name.Substring(1);
            int slash = name.IndexOf('/');
            if (slash >= 0) { first = name.Substring(0, slash); rest = name.Substring(slash + 1); }
            foreach (var go in Engine.objects.ToArray())
            {
                if (go.name != first || (rooted && go.transform.m_Parent != null) || !go.activeInHierarchy) continue;
                if (rest == null) return go;
                var t = go.transform.Find(rest, false);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        // Calls the method on every MonoBehaviour of this object (any visibility, with no parameter or one).
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var c in m_Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null) continue;
                for (var type = mb.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    MethodInfo found = null;
                    foreach (var m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != methodName) continue;
                        var ps = m.GetParameters();
                        if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))))
                        {
                            found = m;
                            if (ps.Length == 1) break;
                        }
                    }
                    if (found == null) continue;
                    received = true;
                    Engine.Call(mb, found, found.GetParameters().Length == 1 ? new[] { value } : null);
                    break;
                }
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
