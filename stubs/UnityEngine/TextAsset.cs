// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// A text file of Resources/ (see Resources.Load).
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
}
