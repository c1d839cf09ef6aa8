// Unity engine stand-in: see README.md.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// The prefab or asset the host registered under path, else the TextAsset read from
        /// Resources/<path>.txt next to the program, else null.
        public static Object Load(string path)
        {
            Object asset;
            if (EngineHost.s_Assets.TryGetValue(path, out asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file)) return null;
            TextAsset text = new TextAsset();
            text.name = Path.GetFileName(path);
            text.text = File.ReadAllText(file);
            return text;
        }

        /// Nothing to free here.
        public static void UnloadUnusedAssets() { }
    }
}
