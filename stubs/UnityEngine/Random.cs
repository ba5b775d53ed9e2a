// Stand-in for the Unity engine: Random. Seeded (0 unless set) so runs repeat; EngineDriver.Reset re-seeds.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_rng = new System.Random(0);

        public static void InitState(int seed) { s_rng = new System.Random(seed); }

        internal static void Reset() { s_rng = new System.Random(0); }

        /// <summary>Integer in [min, max) (max excluded; min when max &lt;= min), like Unity.</summary>
        public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }

        /// <summary>Float in [min, max] (both included), like Unity.</summary>
        public static float Range(float min, float max) { return min + (float)s_rng.NextDouble() * (max - min); }

        public static float value { get { return (float)s_rng.NextDouble(); } }

        public static Vector2 insideUnitCircle
        {
            get { double a = s_rng.NextDouble() * System.Math.PI * 2, r = System.Math.Sqrt(s_rng.NextDouble()); return new Vector2((float)(System.Math.Cos(a) * r), (float)(System.Math.Sin(a) * r)); }
        }
    }
}
