// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { LayerMask m; m.value = v; return m; }

        /// The layer's index among the names the host set (EngineHost.SetLayers), or -1.
        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(EngineHost.s_Layers, layerName);
        }
    }
}
