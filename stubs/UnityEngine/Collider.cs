// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Only its box in the world matters here (Physics.Linecast).
    public class Collider : Component
    {
        /// World box; a plain collider is a point at its position.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }
    }
}
