// Unity engine stand-in: the host's side. Not Unity API: these are the calls through which the
// example (or a test) plays the engine's part: it sets tags and layers, registers prefabs and
// scenes, and runs frames.
using System;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// Forgets every object, prefab, scene, layer and setting.
        public static void Reset()
        {
        }

        /// Layer names by index, as LayerMask.NameToLayer reads them.
        public static void SetLayers(params string[] names)
        {
        }

        /// Resources.Load(path) hands this prefab out; it is taken out of the scene.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
        }

        /// Application.LoadLevel(name) destroys the scene's objects (but those kept by
        /// DontDestroyOnLoad) and runs build.
        public static void RegisterScene(string name, Action build)
        {
        }

        /// Runs one frame of deltaTime seconds: Start where due, then Update, FixedUpdate,
        /// LateUpdate on every active behaviour, then the destroys of the frame.
        public static void Frame(float deltaTime = 0.1f)
        {
        }
    }
}
