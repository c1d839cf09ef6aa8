// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Game time, advanced by EngineHost.Frame.
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
