// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// A material asset (no shading here); the host may register one as a resource.
    public class Material : Object
    {
    }
}
