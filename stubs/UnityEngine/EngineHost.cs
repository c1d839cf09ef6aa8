// Unity engine stand-in: the host's side. Not Unity API: these are the calls through which the
// example (or a test) plays the engine's part: it sets tags and layers, registers prefabs and
// scenes, and runs frames. The engine's own bookkeeping (objects, messages) lives here too.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static List<GameObject> s_Objects = new List<GameObject>();   // every live GameObject, in creation order
        internal static List<Object> s_ToDestroy = new List<Object>();
        internal static Dictionary<Object, float> s_DestroyIn = new Dictionary<Object, float>();
        internal static Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        internal static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static string[] s_Layers = new string[0];
        static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        /// Forgets every object, prefab, scene, layer and setting; Random starts again from the
        /// same seed.
        public static void Reset()
        {
            foreach (GameObject go in s_Objects) MarkDestroyed(go);
            s_Objects.Clear();
            s_ToDestroy.Clear();
            s_DestroyIn.Clear();
            s_Assets.Clear();
            s_Scenes.Clear();
            s_Layers = new string[0];
            Time.deltaTime = 0f;
            Application.persistentDataPath = null;
            Random.s_Rng = new System.Random(1);
        }

        /// Layer names by index, as LayerMask.NameToLayer reads them.
        public static void SetLayers(params string[] names)
        {
            s_Layers = names;
        }

        /// Resources.Load(path) hands this prefab out; it is taken out of the scene (it gets no
        /// messages) and its root counts as active, so its clones are active.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            prefab.m_IsAsset = true;
            prefab.m_ActiveSelf = true;
            s_Assets[path] = prefab;
        }

        /// Resources.Load(path) hands this asset (e.g. a Texture or Material) out.
        public static void RegisterPrefab(string path, Object asset)
        {
            s_Assets[path] = asset;
        }

        /// Application.LoadLevel(name) destroys the scene's objects (but those kept by
        /// DontDestroyOnLoad) and runs build.
        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        /// Runs one frame of deltaTime seconds: Start where due, then Update, FixedUpdate, the
        /// rigid bodies' step, LateUpdate on every active behaviour, then the destroys of the frame
        /// (and those whose delay ran out). Behaviours that become active during the frame start
        /// in the next one.
        public static void Frame(float deltaTime = 0.1f)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.m_Awoken) live.Add(b);
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (Runs(b) && !b.m_Started)
                {
                    b.m_Started = true;
                    Call(b, "Start");
                }
            }
            foreach (string message in new[] { "Update", "FixedUpdate", "LateUpdate" })
            {
                if (message == "LateUpdate") Rigidbody.Step(deltaTime);
                foreach (MonoBehaviour b in live)
                {
                    if (Runs(b) && b.m_Started) Call(b, message);
                }
            }
            foreach (Object o in new List<Object>(s_DestroyIn.Keys))
            {
                if ((s_DestroyIn[o] -= deltaTime) > 0f) continue;
                s_DestroyIn.Remove(o);
                s_ToDestroy.Add(o);
            }
            List<Object> doomed = new List<Object>(s_ToDestroy);
            s_ToDestroy.Clear();
            foreach (Object o in doomed) DestroyNow(o);
        }

        /// The app pauses ("OnApplicationPause", true/false) or quits ("OnApplicationQuit"): the
        /// message goes to every awake behaviour of the active objects.
        public static void SendAppMessage(string message, object value = null)
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour && ((MonoBehaviour)c).m_Awoken) Call(c, message, value, value != null);
                }
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.m_Destroyed && b.enabled && b.m_GameObject.activeInHierarchy;
        }

        // ---- the engine's side, used by the stand-in's classes ----

        /// Awake on every behaviour not yet awake below go, when go is active in the scene.
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Transform t in go.transform.SelfAndDescendants(false))
            {
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                {
                    if (t.m_GameObject.activeInHierarchy) Awake(c);
                }
            }
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.m_Awoken) return;
            b.m_Awoken = true;
            Call(b, "Awake");
        }

        /// SendMessage: the method by name on every behaviour of an active object.
        internal static void Send(GameObject go, string methodName, object value, bool hasValue)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour && !c.m_Destroyed) received |= Call(c, methodName, value, hasValue);
            }
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver on " + go.name + "!");
        }

        static bool Call(Component c, string methodName) { return Call(c, methodName, null, false); }

        /// Calls the most derived method of that name (any access level) that takes no argument
        /// or the one given (converted if need be). Exceptions go through unwrapped.
        static bool Call(Component c, string methodName, object value, bool hasValue)
        {
            MethodInfo m = FindMethod(c.GetType(), methodName, hasValue);
            if (m == null) return false;
            object[] args = null;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                if (value != null && !pt.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, pt);
                args = new object[] { value };
            }
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name, bool hasValue)
        {
            string key = type.FullName + ":" + name + ":" + hasValue;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethod) continue;
                    int n = m.GetParameters().Length;
                    if (n == (hasValue ? 1 : 0)) { found = m; break; }
                    if (n <= 1 && found == null) found = m;
                }
            }
            s_Methods[key] = found;
            return found;
        }

        static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            GameObject go = o as GameObject;
            Component comp = o as Component;
            if (go != null)
            {
                foreach (Transform t in go.transform.SelfAndDescendants(true))
                {
                    foreach (Component c in t.m_GameObject.m_Components.ToArray()) CallOnDestroy(c);
                }
                go.transform.SetParent(null, false);
                MarkDestroyed(go);
                s_Objects.RemoveAll(g => g.m_Destroyed);
            }
            else if (comp != null)
            {
                CallOnDestroy(comp);
                comp.m_GameObject.m_Components.Remove(comp);
                comp.m_Destroyed = true;
            }
            else
            {
                o.m_Destroyed = true;
            }
        }

        static void CallOnDestroy(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.m_Awoken) Call(b, "OnDestroy");
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants(true))
            {
                t.m_GameObject.m_Destroyed = true;
                foreach (Component c in t.m_GameObject.m_Components) c.m_Destroyed = true;
            }
        }

        internal static void LoadLevel(string name)
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.transform.m_Parent == null && !go.m_IsAsset && !go.m_KeepOnLoad) DestroyNow(go);
            }
            s_Scenes[name]();
        }
    }
}
