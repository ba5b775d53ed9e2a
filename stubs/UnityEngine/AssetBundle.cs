// Stand-in for the Unity engine: AssetBundle. A bundle is a folder `<name>.unity3d/` whose files
// are its assets (a .view file is a GameObject, other files TextAssets). A placeholder bundle
// (missing art bundle) answers every load with a blank placeholder of the asked type.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly string m_dir;                 // null: placeholder bundle
        private readonly Object m_single;              // a bundle made from one downloaded file
        private readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        internal AssetBundle(string dir, string name) { m_dir = dir; this.name = name; }

        internal AssetBundle(Object single, string name) { m_single = single; this.name = name; }

        private Type GuessType()
        {
            string n = (name ?? "").ToLowerInvariant();
            if (n.StartsWith("res_mat_")) return typeof(Material);
            if (n.StartsWith("res_texture_")) return typeof(Texture2D);
            if (n.StartsWith("res_sound_")) return typeof(AudioClip);
            if (n.StartsWith("res_animationcontroller_")) return typeof(RuntimeAnimatorController);
            return typeof(GameObject);
        }

        public Object mainAsset
        {
            get
            {
                if (!(m_single is null)) return m_single;
                if (m_dir == null) return LoadAsset(name, GuessType());
                string[] files = Directory.GetFiles(m_dir);
                Array.Sort(files, StringComparer.Ordinal);
                if (files.Length == 0) return LoadAsset(name, GuessType());
                string pick = AssetFiles.FindAsset(m_dir, name) ?? files[0];
                return LoadAsset(Path.GetFileNameWithoutExtension(pick), null);
            }
        }

        public bool Contains(string name)
        {
            if (!(m_single is null)) return string.Equals(m_single.name, name, StringComparison.OrdinalIgnoreCase);
            return AssetFiles.FindAsset(m_dir, name) != null;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, null); }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            string key = name + "|" + (type == null ? "" : type.FullName);
            if (m_loaded.TryGetValue(key, out Object cached) && !IsNull(cached)) return cached;
            Object r;
            if (!(m_single is null)) r = m_single;
            else
            {
                string file = AssetFiles.FindAsset(m_dir, name);
                if (file != null) r = AssetFiles.LoadFile(file, type);
                else if (m_dir == null) r = AssetFiles.Placeholder(type ?? GuessType(), name);
                else
                {
                    // data bundles say what they hold; a missing asset there is a real miss
                    Debug.LogWarning("[engine] asset " + name + " not in bundle " + this.name);
                    return null;
                }
            }
            m_loaded[key] = r;
            return r;
        }

        public Object Load(string name) { return LoadAsset(name, null); }

        public Object Load(string name, Type type) { return LoadAsset(name, type); }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in m_loaded.Values) if (!IsNull(o)) o.m_destroyed = true;
            m_loaded.Clear();
        }
    }
}
