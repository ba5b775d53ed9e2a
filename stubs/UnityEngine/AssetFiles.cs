// Stand-in for the Unity engine: finding asset files on disk (internal, not Unity API).
// Paths are matched case-insensitively, segment by segment, since Unity's asset names are not
// case-sensitive while this file system is. Also makes placeholders for missing art.
using System;
using System.IO;

namespace UnityEngine
{
    internal static class AssetFiles
    {
        /// <summary>The existing file or directory for path (case-insensitive), or null.</summary>
        internal static string Resolve(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (File.Exists(path) || Directory.Exists(path)) return path;
            string full;
            try { full = Path.GetFullPath(path); } catch { return null; }
            string root = Path.GetPathRoot(full);
            string cur = root;
            foreach (string part in full.Substring(root.Length).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string next = Path.Combine(cur, part);
                if (!File.Exists(next) && !Directory.Exists(next))
                {
                    next = null;
                    if (!Directory.Exists(cur)) return null;
                    foreach (string e in Directory.EnumerateFileSystemEntries(cur))
                        if (string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) { next = e; break; }
                    if (next == null) return null;
                }
                cur = next;
            }
            return cur;
        }

        /// <summary>A file in dir whose name without extension is name (case-insensitive); also accepts the full file name.</summary>
        internal static string FindAsset(string dir, string name)
        {
            if (dir == null || !Directory.Exists(dir) || name == null) return null;
            string hit = null;
            foreach (string f in Directory.GetFiles(dir))
            {
                string fn = Path.GetFileName(f);
                if (string.Equals(fn, name, StringComparison.OrdinalIgnoreCase)) return f;
                if (hit == null && string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) hit = f;
            }
            return hit;
        }

        /// <summary>A file as an asset: a .view file is a GameObject (asset, not in the scene), others a TextAsset.</summary>
        internal static Object LoadFile(string file, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".view", StringComparison.OrdinalIgnoreCase))
            {
                GameObject go = ViewLoader.LoadAsset(file, name);
                if (type == null || type == typeof(Object) || type == typeof(GameObject)) return go;
                if (typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
                return Placeholder(type, name);
            }
            if (type != null && type != typeof(Object) && !typeof(TextAsset).IsAssignableFrom(type)) return Placeholder(type, name);
            return new TextAsset(File.ReadAllBytes(file)) { name = name };
        }

        /// <summary>A blank stand-in for missing art of the asked type (GameObject when not said).</summary>
        internal static Object Placeholder(Type type, string name)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject))
                return new GameObject(name, true);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, true);
                return go.GetComponent(type) ?? go.AddComponent(type);
            }
            if (type == typeof(Texture)) type = typeof(Texture2D);
            if (type.IsAbstract) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }
}
