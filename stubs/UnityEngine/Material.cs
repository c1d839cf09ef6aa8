// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public class Material : Object
    {
    }
}
