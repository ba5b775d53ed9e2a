// Stand-in for the Unity engine: Time. Virtual time: each frame of the engine loop advances it by
// a fixed step (1/30 s) times timeScale, so runs repeat exactly.
namespace UnityEngine
{
    public static class Time
    {
        internal static float s_step = 1f / 30f;

        public static float time { get; private set; }
        private static float s_deltaTime;
        /// <summary>During the FixedUpdate phase the engine sets this, and deltaTime reads fixedDeltaTime (as in Unity).</summary>
        internal static bool s_inFixedUpdate;

        public static float deltaTime { get { return s_inFixedUpdate ? fixedDeltaTime : s_deltaTime; } private set { s_deltaTime = value; } }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = s_step;
            unscaledTime += s_step;
            realtimeSinceStartup += s_step;
            deltaTime = s_step * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0f; deltaTime = 0f; unscaledTime = 0f; unscaledDeltaTime = 0f;
            realtimeSinceStartup = 0f; frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; s_inFixedUpdate = false;
        }
    }
}
