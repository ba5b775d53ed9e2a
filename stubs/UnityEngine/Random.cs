// Stand-in for the Unity engine: Random. Seeded (0 unless set) so runs repeat; EngineDriver.Reset re-seeds.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_rng = new System.Random(0);

        internal static void Reset() { s_rng = new System.Random(0); }

        /// <summary>Integer in [min, max) (max excluded; min when max &lt;= min), like Unity.</summary>
        public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }

        /// <summary>Float in [min, max] (both included), like Unity.</summary>
        public static float Range(float min, float max) { return min + (float)s_rng.NextDouble() * (max - min); }

        public static float value { get { return (float)s_rng.NextDouble(); } }

    }
}
