// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public class Component : Object
    {
    }
}
