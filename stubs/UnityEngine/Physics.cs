// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// No collisions are simulated: lines are tested against collider boxes.
    public static class Physics
    {
        /// Nothing collides here, so there is nothing to switch off.
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
        }

        /// True when the segment crosses the bounds of an active collider on a layer of the mask.
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && SegmentHits(c.bounds, start, end)) return true;
            }
            return false;
        }

        // Slab test of the segment against the box.
        static bool SegmentHits(Bounds b, Vector3 p, Vector3 q)
        {
            float t0 = 0f, t1 = 1f;
            Vector3 d = q - p, lo = b.min, hi = b.max;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (p[i] < lo[i] || p[i] > hi[i]) return false;
                    continue;
                }
                float a = (lo[i] - p[i]) / d[i], c = (hi[i] - p[i]) / d[i];
                if (a > c) { float s = a; a = c; c = s; }
                t0 = Mathf.Max(t0, a);
                t1 = Mathf.Min(t1, c);
                if (t0 > t1) return false;
            }
            return true;
        }
    }
}
