// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public static class LayerMask
    {
        /// The layer's index among the names the host set (EngineHost.SetLayers), or -1.
        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(EngineHost.s_Layers, layerName);
        }
    }
}
