// Stand-in for the Unity engine: Screen, SleepTimeout and SystemInfo (fixed values; no display).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        /// <summary>Fixed id for the stand-in device (settable by the driver through EngineDriver.DeviceId).</summary>
        public static string deviceUniqueIdentifier { get { return EngineDriver.DeviceId; } }
    }
}
