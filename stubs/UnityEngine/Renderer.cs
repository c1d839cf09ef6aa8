// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Draws nothing; its bounds are a point at its position.
    public class Renderer : Component
    {
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
}
