// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
}
