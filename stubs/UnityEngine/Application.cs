// Stand-in for the Unity engine: Application. Paths point at the Assets folder found by
// EngineDriver (streamingAssetsPath = Assets/StreamingAssets) and at a folder of the run
// (persistentDataPath); scene loading builds Assets/Scenes/<name>.view (see SceneLoader).
using System;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        Android = 11,
    }

    public static class Application
    {
        public static string streamingAssetsPath { get { return System.IO.Path.Combine(EngineDriver.AssetsPath, "StreamingAssets"); } }
        public static string persistentDataPath { get { return EngineDriver.PersistentDataPath; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isPlaying { get { return true; } }
        public static string version { get; set; } = "1.1.6";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Set when the client called Quit; the host may stop then.</summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            Console.WriteLine("[engine] Application.Quit");
            quitRequested = true;
        }

        public static void OpenURL(string url) { Console.WriteLine("[engine] Application.OpenURL " + url); }

        public static bool CanStreamedLevelBeLoaded(string levelName) { return SceneLoader.SceneFile(levelName) != null; }

        public static AsyncOperation LoadLevelAsync(string levelName) { return SceneLoader.LoadAsync(levelName, false); }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return SceneLoader.LoadAsync(levelName, true); }
    }
}
