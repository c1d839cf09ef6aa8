// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public enum WrapMode { Once, Loop }
}
