// Stand-in for the Unity engine: builds objects from the view files of Assets/ (internal, not
// Unity API). The format (DESIGN.md "Views"): one object a line, two spaces a level,
//   Name [#tag] [Component] [Component field=value ...] ...
// - `!Name` makes the object inactive (SetActive(false)); a name with spaces may be "quoted".
// - A component is a type name (simple or full) of any loaded assembly (Game, NGUI, UnityEngine).
// - `field=value` after a component sets that component's field or property (public or private):
//   for a GameObject / Transform / Component field the value is a path relative to the view's
//   root (`.` = the root itself, `/Root/a/b` = from a root of the same file); for a GameObject[]
//   or List of them, paths separated by commas; for strings, numbers, bools and enums the literal
//   (quote it if it has spaces); for a list of callbacks (NGUI's onFinished...) `PATH:Method` or
//   `PATH:Method(ARGPATH)` (the component at PATH with that method, called with the object at ARGPATH).
// - Lines starting with // are comments; blank lines are skipped.
// All objects and fields are made first; then the roots wake (Awake/OnEnable in tree order).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class ViewLoader
    {
        private sealed class FieldSet
        {
            public Component component;
            public string field;
            public string value;
            public Transform root;
            public string file;
            public int line;
        }

        /// <summary>Loads the first root of a view as an asset (not in the scene, no life cycle).</summary>
        internal static GameObject LoadAsset(string file, string name)
        {
            List<GameObject> roots = Build(file, true);
            if (roots.Count == 0) return new GameObject(name, true);
            return roots[0];
        }

        /// <summary>Builds all roots of a view into the scene and wakes them.</summary>
        internal static List<GameObject> LoadIntoScene(string file)
        {
            return Build(file, false);
        }

        private static List<GameObject> Build(string file, bool asset)
        {
            List<GameObject> roots = new List<GameObject>();
            List<bool> rootActive = new List<bool>();
            List<FieldSet> sets = new List<FieldSet>();
            List<Transform> stack = new List<Transform>();
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            for (int n = 0; n < lines.Length; n++)
            {
                string raw = lines[n].TrimEnd();
                string trimmed = raw.TrimStart();
                if (trimmed.Length == 0 || trimmed.StartsWith("//")) continue;
                int indent = (raw.Length - trimmed.Length) / 2;
                List<string> tokens = Tokenize(trimmed);
                string name = tokens[0];
                bool active = true;
                if (name.StartsWith("!")) { active = false; name = name.Substring(1); }
                if (indent > stack.Count) indent = stack.Count;
                GameObject go = new GameObject(name, asset);
                Transform parent = indent > 0 ? stack[indent - 1] : null;
                if (parent is null)
                {
                    go.m_isAsset = asset;
                    go.m_activeSelf = false; // no life cycle while building
                    roots.Add(go);
                    rootActive.Add(active);
                }
                else
                {
                    go.m_activeSelf = active;
                    go.m_transform.m_parent = parent;
                    parent.m_children.Add(go.m_transform);
                }
                stack.RemoveRange(indent, stack.Count - indent);
                stack.Add(go.m_transform);
                Transform root = stack[0];
                Component last = null;
                for (int i = 1; i < tokens.Count; i++)
                {
                    string tok = tokens[i];
                    if (tok.StartsWith("#")) { go.tag = tok.Substring(1); continue; }
                    int eq = tok.IndexOf('=');
                    if (eq > 0)
                    {
                        if (last is null) { Warn(file, n, "field without a component: " + tok); continue; }
                        sets.Add(new FieldSet { component = last, field = tok.Substring(0, eq), value = Unquote(tok.Substring(eq + 1)), root = root, file = file, line = n });
                        continue;
                    }
                    Type t = FindComponentType(tok);
                    if (t == null) { Warn(file, n, "unknown component type " + tok); last = null; continue; }
                    last = t == typeof(Transform) ? go.m_transform : go.AddComponent(t);
                }
            }
            foreach (FieldSet s in sets) Apply(s, roots);
            for (int i = 0; i < roots.Count; i++)
            {
                if (asset) roots[i].m_activeSelf = rootActive[i];
                else roots[i].SetActive(rootActive[i]);
            }
            return roots;
        }

        private static void Warn(string file, int line, string msg)
        {
            Debug.LogError("[view] " + Path.GetFileName(file) + ":" + (line + 1) + ": " + msg);
        }

        private static List<string> Tokenize(string s)
        {
            List<string> list = new List<string>();
            StringBuilder cur = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in s)
            {
                if (c == '"') { quoted = !quoted; cur.Append(c); any = true; continue; }
                if (!quoted && (c == ' ' || c == '\t'))
                {
                    if (any) { list.Add(cur.ToString()); cur.Clear(); any = false; }
                    continue;
                }
                cur.Append(c); any = true;
            }
            if (any) list.Add(cur.ToString());
            if (list.Count > 0) list[0] = Unquote(list[0]);
            return list;
        }

        private static string Unquote(string s)
        {
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') return s.Substring(1, s.Length - 2);
            if (s.Length >= 3 && s[0] == '!' && s[1] == '"' && s[s.Length - 1] == '"') return "!" + s.Substring(2, s.Length - 3);
            return s;
        }

        // ---- component types ----

        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        internal static Type FindComponentType(string name)
        {
            if (s_types.TryGetValue(name, out Type t)) return t;
            t = Search(name);
            if (t == null)
            {
                foreach (string asm in new[] { "Game", "NGUI" })
                {
                    try { System.Reflection.Assembly.Load(new AssemblyName(asm)); } catch { }
                }
                t = Search(name);
            }
            if (t != null) s_types[name] = t;
            return t;
        }

        private static Type Search(string name)
        {
            Type byName = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) continue;
                    if (t.FullName == name) return t;
                    if (byName == null && t.Name == name) byName = t;
                }
            }
            return byName;
        }

        // ---- fields ----

        private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static void Apply(FieldSet s, List<GameObject> roots)
        {
            Type ct = s.component.GetType();
            FieldInfo f = null; PropertyInfo p = null;
            for (Type k = ct; k != null && f == null && p == null; k = k.BaseType)
            {
                f = k.GetField(s.field, Inst | BindingFlags.DeclaredOnly);
                if (f == null) p = k.GetProperty(s.field, Inst | BindingFlags.DeclaredOnly);
            }
            if (f == null && (p == null || !p.CanWrite)) { Warn(s.file, s.line, ct.Name + " has no field " + s.field); return; }
            Type ft = f != null ? f.FieldType : p.PropertyType;
            object value;
            try { value = Convert(s, ft, roots); }
            catch (Exception e) { Warn(s.file, s.line, s.field + "=" + s.value + ": " + e.Message); return; }
            if (f != null) f.SetValue(s.component, value); else p.SetValue(s.component, value);
        }

        private static object Convert(FieldSet s, Type ft, List<GameObject> roots)
        {
            if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft) || ft == typeof(Object))
                return Ref(s, s.value, ft, roots);
            if (ft.IsArray && IsRefType(ft.GetElementType()))
            {
                string[] parts = s.value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Array a = Array.CreateInstance(ft.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++) a.SetValue(Ref(s, parts[i], ft.GetElementType(), roots), i);
                return a;
            }
            ConstructorInfo call = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)
                ? ft.GetGenericArguments()[0].GetConstructor(new[] { typeof(MonoBehaviour), typeof(string), typeof(Object[]) }) : null;
            if (call != null)
            {
                // A list of editor-set callbacks (NGUI's EventDelegate): PATH:Method or PATH:Method(ARGPATH), comma-separated.
                IList l = (IList)Activator.CreateInstance(ft);
                foreach (string part in s.value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int colon = part.LastIndexOf(':');
                    string method = part.Substring(colon + 1), arg = null;
                    int paren = method.IndexOf('(');
                    if (paren >= 0) { arg = method.Substring(paren + 1).TrimEnd(')'); method = method.Substring(0, paren); }
                    Transform t = FindPath(s.root, part.Substring(0, colon), roots);
                    if (t is null) throw new Exception("no object at path " + part.Substring(0, colon));
                    MonoBehaviour target = null;
                    foreach (Component c in t.m_gameObject.GetComponents<Component>())
                        if (c is MonoBehaviour mb && c.GetType().GetMethod(method, Inst) != null) { target = mb; break; }
                    if (target is null) throw new Exception("no component with " + method + " at " + part.Substring(0, colon));
                    Object[] args = arg == null ? new Object[0] : new Object[] { (GameObject)Ref(s, arg, typeof(GameObject), roots) };
                    l.Add(call.Invoke(new object[] { target, method, args }));
                }
                return l;
            }
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsRefType(ft.GetGenericArguments()[0]))
            {
                IList l = (IList)Activator.CreateInstance(ft);
                foreach (string part in s.value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    l.Add(Ref(s, part, ft.GetGenericArguments()[0], roots));
                return l;
            }
            if (ft == typeof(string)) return s.value;
            if (ft.IsEnum) return Enum.Parse(ft, s.value, true);
            if (ft == typeof(bool)) return bool.Parse(s.value);
            return System.Convert.ChangeType(s.value, ft, CultureInfo.InvariantCulture);
        }

        private static bool IsRefType(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

        private static object Ref(FieldSet s, string path, Type ft, List<GameObject> roots)
        {
            Transform t = FindPath(s.root, path, roots);
            if (t is null) throw new Exception("no object at path " + path);
            if (ft == typeof(GameObject) || ft == typeof(Object)) return t.m_gameObject;
            if (ft == typeof(Transform)) return t;
            Component c = t.m_gameObject.GetComponent(ft);
            if (c is null) throw new Exception("object " + path + " has no " + ft.Name);
            return c;
        }

        private static Transform FindPath(Transform root, string path, List<GameObject> roots)
        {
            if (path == "." || path.Length == 0) return root;
            if (path.StartsWith("/"))
            {
                string p = path.Substring(1);
                int slash = p.IndexOf('/');
                string rn = slash < 0 ? p : p.Substring(0, slash);
                foreach (GameObject r in roots)
                    if (r.name == rn) return slash < 0 ? r.m_transform : r.m_transform.Find(p.Substring(slash + 1));
                return null;
            }
            if (path.StartsWith("./")) path = path.Substring(2);
            return root.Find(path);
        }
    }
}
