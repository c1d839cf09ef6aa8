// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random s_Rng = new System.Random(1);

        /// Int in [min, max) (min when max <= min).
        public static int Range(int min, int max) { return max <= min ? min : s_Rng.Next(min, max); }
        public static float value { get { return (float)s_Rng.NextDouble(); } }
    }
}
