// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public static class Mathf
    {
    }
}
