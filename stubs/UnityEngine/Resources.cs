// Stand-in for the Unity engine: Resources. Load(path) reads Assets/Resources/<path>.view (a
// GameObject asset) or a text file there (<path>.txt/.xml/.json/.bytes -> TextAsset); anything
// missing is a blank placeholder of the asked type (when not said: AudioClip under sound/,
// RuntimeAnimatorController under animationController/, else GameObject), named after it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            if (s_cache.TryGetValue(key, out Object cached) && !Object.IsNull(cached)) return cached;
            string dir = Path.Combine(EngineDriver.AssetsPath, "Resources");
            string name = Path.GetFileName(path);
            string file = null;
            foreach (string ext in new[] { ".view", ".txt", ".xml", ".json", ".bytes", "" })
            {
                file = AssetFiles.Resolve(Path.Combine(dir, path + ext));
                if (file != null && File.Exists(file)) break;
                file = null;
            }
            Type missingType = systemTypeInstance;
            if (missingType == typeof(Object))
            {
                // what the client's folders hold, when the caller does not say
                if (path.StartsWith("sound/", StringComparison.OrdinalIgnoreCase)) missingType = typeof(AudioClip);
                else if (path.StartsWith("animationController/", StringComparison.OrdinalIgnoreCase)) missingType = typeof(RuntimeAnimatorController);
            }
            Object r = file != null ? AssetFiles.LoadFile(file, systemTypeInstance) : AssetFiles.Placeholder(missingType, name);
            if (!Object.IsNull(r)) r.name = name;
            s_cache[key] = r;
            return r;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(true); }

        internal static void Reset() { s_cache.Clear(); }
    }
}
