// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Settings of one clip of an Animation.
    public class AnimationState
    {
        public float speed = 1f;
        public WrapMode wrapMode;
    }
}
