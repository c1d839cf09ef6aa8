// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// A component that can be switched off: an off behaviour gets no Start/Update calls.
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
