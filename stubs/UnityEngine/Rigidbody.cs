// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Holds its velocities; nothing moves it (no physics integration).
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;

        /// Changes the velocity as the force would over one frame.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += mode == ForceMode.Acceleration ? force * Time.deltaTime : force;
        }
    }
}
