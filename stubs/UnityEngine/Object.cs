// Unity engine stand-in: see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// Base of everything the engine holds. A destroyed object compares equal to null.
    public class Object
    {
        [NonSerialized] internal string m_Name = "";
        [NonSerialized] internal bool m_Destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// Clones a GameObject's hierarchy (or the hierarchy of a component's object, handing back
        /// the clone's matching component); references inside the hierarchy point at the clone.
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

        /// Destroys the object (a GameObject with its children) at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null) EngineHost.s_ToDestroy.Add(obj);
        }

        /// Destroys the object at the end of the frame in which t seconds have passed.
        public static void Destroy(Object obj, float t)
        {
            if (obj != null) EngineHost.s_DestroyIn[obj] = t;
        }

        /// Keeps the object's root across Application.LoadLevel.
        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = Cloner.TransformOf(obj);
            if (t != null) t.root.gameObject.m_KeepOnLoad = true;
        }

        /// Active components of type T in the scene.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineHost.s_Objects)
            {
                if (!go.activeInHierarchy) continue;
                if (go is T) found.Add(go as T);
                foreach (Component c in go.m_Components)
                {
                    if (c is T) found.Add(c as T);
                }
            }
            return found.ToArray();
        }
    }
}
