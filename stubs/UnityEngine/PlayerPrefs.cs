// Stand-in for the Unity engine: PlayerPrefs, kept in memory and written to
// <persistentDataPath>/PlayerPrefs.txt (one "kind key=value" a line, value escaped) on each change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_values;
        private static string s_loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (s_values == null || s_loadedFrom != path) Load(path);
                return s_values;
            }
        }

        private static void Load(string path)
        {
            s_values = new Dictionary<string, object>();
            s_loadedFrom = path;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int sp = line.IndexOf(' '), eq = line.IndexOf('=');
                if (sp < 0 || eq < sp) continue;
                string kind = line.Substring(0, sp);
                string key = Unescape(line.Substring(sp + 1, eq - sp - 1));
                string val = Unescape(line.Substring(eq + 1));
                if (kind == "i") s_values[key] = int.Parse(val, CultureInfo.InvariantCulture);
                else if (kind == "f") s_values[key] = float.Parse(val, CultureInfo.InvariantCulture);
                else s_values[key] = val;
            }
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e"); }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static void Save()
        {
            Dictionary<string, object> v = Values;
            StringBuilder sb = new StringBuilder();
            foreach (var kv in v)
            {
                string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string val = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append(' ').Append(Escape(kv.Key)).Append('=').Append(Escape(val)).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Each set writes the whole file at once in this stub, while Unity keeps changes in memory
        /// until Save or quit.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

        /// <summary>Forget the cache so the next use reads the file again (EngineDriver.Reset).</summary>
        internal static void Forget() { s_values = null; s_loadedFrom = null; }
    }
}
