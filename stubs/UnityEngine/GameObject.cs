// Unity engine stand-in: see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal bool m_IsAsset;      // a registered prefab: outside the scene
        [NonSerialized] internal bool m_KeepOnLoad;
        [NonSerialized] Transform m_Transform;

        public string tag = "Untagged";
        public int layer;

        /// A new object is in the scene and active.
        public GameObject(string name)
        {
            m_Name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            EngineHost.s_Objects.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }

        // ---- activity ----
        public bool activeSelf { get { return m_ActiveSelf; } }

        /// Active itself and every parent up, and in the scene.
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                    if (t.m_Parent == null && t.m_GameObject.m_IsAsset) return false;
                }
                return true;
            }
        }

        /// Old API: reads activeInHierarchy, sets this object only.
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            if (value) EngineHost.Wake(this);
        }

        /// Sets this object and all its children.
        public void SetActiveRecursively(bool value)
        {
            foreach (Transform t in m_Transform.SelfAndDescendants(true))
            {
                t.m_GameObject.m_ActiveSelf = value;
            }
            if (value) EngineHost.Wake(this);
        }

        // ---- components ----
        /// Awake runs at once when the object is active in the scene.
        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (activeInHierarchy) EngineHost.Awake(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in m_Components)
            {
                if (c is T) return c as T;
            }
            return null;
        }

        /// By class name.
        public Component GetComponent(string typeName)
        {
            foreach (Component c in m_Components)
            {
                if (c.GetType().Name == typeName) return c;
            }
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T) list.Add(c as T);
            }
            return list.ToArray();
        }

        /// The first T on this object or an active child (depth first).
        public T GetComponentInChildren<T>() where T : class
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : null;
        }

        /// T on this object and its children; inactive children only if asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            List<T> list = new List<T>();
            foreach (Transform t in m_Transform.SelfAndDescendants(includeInactive))
            {
                list.AddRange(t.m_GameObject.GetComponents<T>());
            }
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

        // ---- messages ----
        /// Calls the method by name on every component (nothing on an inactive object).
        public void SendMessage(string methodName, object value)
        {
            EngineHost.Send(this, methodName, value, true);
        }
        public void SendMessage(string methodName) { EngineHost.Send(this, methodName, null, false); }

        // ---- legacy shortcuts ----
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        // ---- finding ----
        /// An active object by name, or by path "a/b" (a leading '/' means a root).
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in EngineHost.s_Objects)
            {
                if (go.m_Name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                Transform t = go.m_Transform;
                int i = parts.Length - 2;
                for (; i >= 0; i--)
                {
                    t = t.m_Parent;
                    if (t == null || t.m_GameObject.m_Name != parts[i]) break;
                }
                if (i < 0 && (!name.StartsWith("/") || t.m_Parent == null)) return go;
            }
            return null;
        }

        /// The first active object with the tag.
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.s_Objects)
            {
                if (go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }
}
