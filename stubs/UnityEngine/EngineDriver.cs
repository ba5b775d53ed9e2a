// NOT PART OF UNITY'S API. The driver of the engine stand-in, for the host and the tests:
// runs frames of the virtual clock, loads the first scene, holds the settings (where Assets/ is,
// the run's persistent folder, host name overrides for WWW) and lists the scene's root objects.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineDriver
    {
        private static string s_assetsRoot;
        private static string s_persistent;
        internal static int s_pendingRequests;
        internal static readonly List<Exception> s_exceptions = new List<Exception>();

        /// <summary>
        /// Host name -> address used by WWW instead of it (the name stays in the client's code).
        /// Holds resource.game.example -> 127.0.0.1 (GameApp's config host) from the start.
        /// </summary>
        public static readonly Dictionary<string, string> HostOverrides = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "resource.game.example", "127.0.0.1" },
        };

        /// <summary>Device id returned by SystemInfo.deviceUniqueIdentifier.</summary>
        public static string DeviceId { get; set; } = "standin-device-0001";

        /// <summary>
        /// The folder holding Assets/. Default: the first folder containing "Assets", searching upward
        /// from the current directory, then from AppContext.BaseDirectory.
        /// </summary>
        public static string AssetsRoot
        {
            get
            {
                if (s_assetsRoot == null) s_assetsRoot = FindAssetsRoot(Directory.GetCurrentDirectory()) ?? FindAssetsRoot(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
                return s_assetsRoot;
            }
            set { s_assetsRoot = value; }
        }

        /// <summary>AssetsRoot/Assets (Application.dataPath).</summary>
        public static string AssetsPath { get { return Path.Combine(AssetsRoot, "Assets"); } }

        /// <summary>Application.persistentDataPath: default a folder "standin-persistent-&lt;pid&gt;" under the temp folder; created on first use.</summary>
        public static string PersistentDataPath
        {
            get
            {
                if (s_persistent == null) s_persistent = Path.Combine(Path.GetTempPath(), "standin-persistent-" + Environment.ProcessId);
                Directory.CreateDirectory(s_persistent);
                return s_persistent;
            }
            set { s_persistent = value; PlayerPrefs.Forget(); }
        }

        private static string FindAssetsRoot(string start)
        {
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return d.FullName;
            return null;
        }

        /// <summary>Exceptions thrown by scripts (life cycle, coroutines, Invoke, SendMessage) since the last Reset; they are also printed.</summary>
        public static IReadOnlyList<Exception> Exceptions { get { return s_exceptions; } }

        // ---- running ----

        /// <summary>One frame: Start, FixedUpdate, Update, Invoke timers, coroutines, LateUpdate, end-of-frame coroutines, destroys.</summary>
        public static void Frame()
        {
            Engine.Frame();
            Input.EndFrame();
        }

        /// <summary>Runs n frames. Like RunSeconds and RunUntil, each frame first waits a little real time (up to 5 ms) while WWW requests are running, so network answers can arrive.</summary>
        public static void RunFrames(int n) { for (int i = 0; i < n; i++) { WaitNetwork(); Frame(); } }

        /// <summary>Runs frames until the virtual clock has advanced by seconds.</summary>
        public static void RunSeconds(float seconds)
        {
            float end = Time.unscaledTime + seconds - 1e-4f;
            while (Time.unscaledTime < end) { WaitNetwork(); Frame(); }
        }

        /// <summary>Real milliseconds to sleep before every frame run by RunFrames/RunSeconds/RunUntil (default 0; the tests pace frames with it).</summary>
        public static int FrameSleepMs { get; set; }

        /// <summary>
        /// Whether frames keep step with the wall clock (the host sets it, as Unity's frames follow real
        /// time): a frame waits while the virtual clock is ahead of the real seconds since it was set.
        /// </summary>
        public static bool WallClock
        {
            get { return s_wallStart != null; }
            set { s_wallStart = value ? System.Diagnostics.Stopwatch.StartNew() : null; s_wallOffset = Time.unscaledTime; }
        }

        private static System.Diagnostics.Stopwatch s_wallStart;
        private static float s_wallOffset;

        private static void WaitNetwork()
        {
            if (FrameSleepMs > 0) System.Threading.Thread.Sleep(FrameSleepMs);
            if (s_wallStart != null)
            {
                double ahead = Time.unscaledTime - s_wallOffset - s_wallStart.Elapsed.TotalSeconds;
                if (ahead > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
            for (int i = 0; i < 5 && s_pendingRequests > 0; i++) System.Threading.Thread.Sleep(1);
        }

        /// <summary>
        /// Runs frames until cond() holds (checked before each frame) or maxSeconds of virtual time
        /// pass. Returns whether cond() held.
        /// </summary>
        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            float end = Time.unscaledTime + maxSeconds;
            while (true)
            {
                if (cond()) return true;
                if (Time.unscaledTime >= end) return false;
                WaitNetwork();
                Frame();
            }
        }

        /// <summary>Loads a scene at once (Assets/Scenes/&lt;name&gt;.view), as Unity loads the first scene.</summary>
        public static void LoadScene(string name) { SceneLoader.Load(name, false); }

        /// <summary>The application quits, as Unity quits it: every live object gets OnApplicationQuit.</summary>
        public static void Quit()
        {
            foreach (GameObject go in GetAllObjects())
                if (go != null) go.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Destroys every object (also DontDestroyOnLoad ones), stops coroutines and timers, resets time, input, random seed and caches.</summary>
        public static void Reset()
        {
            Engine.ResetAll();
            SceneLoader.Reset();
            Resources.Reset();
            Time.Reset();
            Input.Reset();
            Random.Reset();
            PlayerPrefs.Forget();
            s_exceptions.Clear();
            Application.quitRequested = false;
        }

        // ---- the scene, for the UI stand-in, the host and the tests ----
        /// <summary>Every scene object (active or not), each root's tree depth first.</summary>
        public static List<GameObject> GetAllObjects() { return Engine.AllLive(); }

        /// <summary>The object at a slash path from a root ("Root/child/leaf"), active or not; null if none.</summary>
        public static GameObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string p = path.TrimStart('/');
            int slash = p.IndexOf('/');
            string rootName = slash < 0 ? p : p.Substring(0, slash);
            foreach (GameObject r in Engine.Roots())
            {
                if (r.name != rootName) continue;
                if (slash < 0) return r;
                Transform t = r.transform.Find(p.Substring(slash + 1));
                if (!(t is null)) return t.gameObject;
            }
            return null;
        }

        // ---- input ----

        public static void SetTouches(params Touch[] touches) { Input.s_touches.Clear(); Input.s_touches.AddRange(touches); }
    }
}
