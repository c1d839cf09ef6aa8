// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
}
