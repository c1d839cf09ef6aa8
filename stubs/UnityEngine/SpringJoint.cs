// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Holds the body it is tied to (no simulation).
    public class SpringJoint : Component
    {
        public Rigidbody connectedBody;
    }
}
