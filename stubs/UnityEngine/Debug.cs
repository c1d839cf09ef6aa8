// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Writes to stdout.
    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }
}
