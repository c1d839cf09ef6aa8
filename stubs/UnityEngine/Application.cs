// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public static class Application
    {
        /// Where the save goes: a setting (the host or a test sets it).
        public static string persistentDataPath { get; set; }

        /// Destroys the scene's objects (but those kept by DontDestroyOnLoad) at once, then runs
        /// the build that the host registered under this name.
        public static void LoadLevel(string name)
        {
            EngineHost.LoadLevel(name);
        }
    }
}
