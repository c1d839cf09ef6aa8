// Unity engine stand-in: see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
    /// Moved by the engine's step each frame while not kinematic (no collisions between bodies).
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float drag;

        /// Changes the velocity as the force would over one frame.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += mode == ForceMode.Acceleration ? force * Time.deltaTime : force;
        }

        /// The engine's step: every active free body not held by a joint falls, slows by its drag,
        /// moves and turns from where it was (its parent's move does not carry it); it lands on
        /// the floor y = 0.
        internal static void Step(float dt)
        {
            List<Rigidbody> bodies = new List<Rigidbody>();
            List<Vector3> pots = new List<Vector3>();
            foreach (Rigidbody b in Object.FindObjectsOfType<Rigidbody>())
            {
                SpringJoint joint = b.GetComponent<SpringJoint>();
                if (b.isKinematic || (joint != null && joint.connectedBody != null)) continue;
                bodies.Add(b);
                pots.Add(b.transform.position);
            }
            for (int i = 0; i < bodies.Count; i++)
            {
                Rigidbody b = bodies[i];
                if (b.useGravity) b.velocity.y -= 9.81f * dt;
                b.velocity *= Mathf.Clamp01(1f - b.drag * dt);
                Vector3 pot = pots[i] + b.velocity * dt;
                if (pot.y < 0f)
                {
                    pot.y = 0f;
                    b.velocity.y = 0f;
                }
                b.transform.position = pot;
                float angle = b.angularVelocity.magnitude * dt * Mathf.Rad2Deg;
                if (angle > 0f) b.transform.rotation = Quaternion.AngleAxis(angle, b.angularVelocity) * b.transform.rotation;
            }
        }
    }
}
