// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Editor drawing: draws nothing here.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
