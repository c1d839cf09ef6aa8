// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// An image asset (no pixels here); the host may register one as a resource.
    public class Texture : Object
    {
    }
}
