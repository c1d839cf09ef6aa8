// Unity engine stand-in: see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
#pragma warning disable SYSLIB0050 // the [Serializable]/[NonSerialized] flags are read as Unity reads them

namespace UnityEngine
{
    /// Object.Instantiate's work. The clone gets every component with its fields copied, except
    /// [NonSerialized] and readonly ones. References to objects and components of the source
    /// hierarchy (also in arrays, lists, [Serializable] classes and delegate targets) point at the
    /// clone; arrays, lists and [Serializable] classes are copied; other objects that the new
    /// component's own initializer made stay its own, else the source's are shared.
    internal static class Cloner
    {
        internal static Transform TransformOf(Object o)
        {
            GameObject go = o as GameObject;
            Component c = o as Component;
            return go != null ? go.transform : c != null ? c.transform : null;
        }

        internal static Object Clone(Object original)
        {
            Transform src = TransformOf(original);
            if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = CloneObject(src.gameObject, null, map, sources);
            root.name = src.gameObject.name + "(Clone)";
            root.transform.localPosition = src.position;
            root.transform.localRotation = src.rotation;
            foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
            EngineHost.Wake(root);
            return (Object)map[original];
        }

        static GameObject CloneObject(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> sources)
        {
            GameObject go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            Transform t = go.transform;
            t.m_Parent = parent;
            if (parent != null) parent.m_Children.Add(t);
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                map[c] = copy;
                sources.Add(c);
            }
            foreach (Transform child in src.transform.m_Children) CloneObject(child.gameObject, t, map, sources);
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, bool isData = false)
        {
            for (Type type = src.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields without [SerializeField] are copied too, unlike Unity, whose
                    // Instantiate leaves them at their initializer values.
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || (f.IsInitOnly && !isData)) continue;
                    object value = f.GetValue(src);
                    // For a Dictionary or other unserialized object, the clone keeps its own
                    // non-null value, or else shares the source's; Unity copies no such field, so
                    // its clone keeps its initializer value, even null.
                    if (Kept(value) && f.GetValue(dst) != null) continue;
                    f.SetValue(dst, Copy(value, map));
                }
            }
        }

        // Objects that are neither engine objects, copied containers nor [Serializable] data.
        static bool Kept(object v)
        {
            if (v == null || v is Object || v is string || v is Array || v is Delegate || v.GetType().IsValueType) return false;
            return !IsList(v) && !IsData(v.GetType());
        }

        static bool IsList(object v) { return v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>); }

        static bool IsData(Type t) { return (t.Attributes & TypeAttributes.Serializable) != 0 && !t.FullName.StartsWith("System."); }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            // Delegate fields are copied, with targets inside the cloned hierarchy remapped; Unity
            // does not serialize plain delegate fields, so its clone keeps its own value.
            Delegate d = v as Delegate;
            if (d != null)
            {
                Delegate result = null;
                foreach (Delegate one in d.GetInvocationList())
                {
                    object target = one.Target != null && map.ContainsKey(one.Target) ? map[one.Target] : null;
                    result = Delegate.Combine(result, target == null ? one : Delegate.CreateDelegate(one.GetType(), target, one.Method));
                }
                return result;
            }
            Array a = v as Array;
            if (a != null)
            {
                Array na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                return na;
            }
            if (IsList(v))
            {
                IList list = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in (IList)v) list.Add(Copy(item, map));
                return list;
            }
            if (IsData(v.GetType()))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(v.GetType());
                map[v] = copy;
                CopyFields(v, copy, map, true);
                return copy;
            }
            return v;
        }
    }
}
