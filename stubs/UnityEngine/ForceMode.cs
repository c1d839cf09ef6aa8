// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public enum ForceMode { VelocityChange, Acceleration }
}
