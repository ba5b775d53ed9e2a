// Stand-in API, NOT part of NGUI: the input dispatcher (what NGUI's UICamera does with real
// touches) and the screen dump (what the renderer would show). The host's `click`, `type` and
// `screen` commands and the tests call it.
//
// PATH is a slash path starting at a root object's name, e.g. "UIRoot/LoginPanel/BtnLogin" (a path
// starting below a root also works, as with GameObject.Find); only active objects are found. Of
// siblings of one name, NAME is the first and NAME#N the N-th (N from 2), as the screen dump writes them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class UIInputDriver
{
    /// <summary>
    /// A tap on the object at PATH: sends OnPress(true), OnPress(false), then OnClick to every
    /// component on it that has such a method (public or private, as SendMessage does). That reaches
    /// UIEventSend (and so its UIController's OnUIEvent), UIEventListener delegates, UIToggle (flips,
    /// respecting its group) and UIPlayTween. Throws ArgumentException when no active object is there.
    /// </summary>
    public static void Click(string path)
    {
        GameObject go = Find(path);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (go.activeInHierarchy) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (go.activeInHierarchy) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Typing TEXT into the UIInput at PATH and confirming it: its value becomes TEXT (onChange runs),
    /// then onSubmit runs. On a UIPopupList
    /// instead, TEXT becomes the selected value. Throws ArgumentException when there is no active
    /// object there, or it has neither.
    /// </summary>
    public static void Type(string path, string text)
    {
        GameObject go = Find(path);
        UIInput input = go.GetComponent<UIInput>();
        if (input != null) { input.value = text; input.Submit(); return; }
        UIPopupList popup = go.GetComponent<UIPopupList>();
        if (popup != null) { popup.value = text; return; }
        throw new ArgumentException("type: the object at '" + path + "' has no UIInput or UIPopupList");
    }

    /// <summary>
    /// What the screen shows: the active objects under each UI root (objects with a UIRoot, objects
    /// tagged "UIRoot", and the top objects of panels under neither), two spaces a level. An object
    /// is listed when it or something under it shows something; its line gives its name and what its
    /// visible (enabled, not transparent) widgets show:
    ///   label "text" (markup removed, line breaks as \n), input "value", toggle on|off,
    ///   sprite "name", texture "name", slider 0.5, popup "value".
    /// </summary>
    public static string Screen()
    {
        var sb = new StringBuilder();
        foreach (GameObject root in Roots()) Dump(root.transform, 0, sb);
        return sb.ToString();
    }

    /// <summary>The active object at PATH; ArgumentException when there is none.</summary>
    public static GameObject Find(string path)
    {
        GameObject go = string.IsNullOrEmpty(path) ? null : path.Contains("#") ? FindNumbered(path) : GameObject.Find(path);
        if (go == null || !go.activeInHierarchy)
        {
            bool inactive = !string.IsNullOrEmpty(path) && EngineDriver.FindByPath(path) != null;
            throw new ArgumentException((inactive ? "the object at '" + path + "' is inactive" : "no object at '" + path + "'"));
        }
        return go;
    }

    /// <summary>The first active object at a PATH with NAME#N parts: its first part names any object, the others its children.</summary>
    static GameObject FindNumbered(string path)
    {
        string[] parts = path.Trim('/').Split('/');
        foreach (GameObject g in EngineDriver.GetAllObjects())
        {
            Transform t = g.transform;
            if (!g.activeInHierarchy || Label(t) != parts[0]) continue;
            for (int i = 1; i < parts.Length && t != null; i++)
            {
                Transform parent = t;
                t = null;
                for (int c = 0; c < parent.childCount && t == null; c++)
                    if (Label(parent.GetChild(c)) == parts[i]) t = parent.GetChild(c);
            }
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        return null;
    }

    /// <summary>T's name in a path: NAME, or NAME#N when it is the N-th (N from 2) of its parent's children of that name.</summary>
    static string Label(Transform t)
    {
        int n = 1;
        if (t.parent != null)
            for (int i = 0; t.parent.GetChild(i) != t; i++)
                if (t.parent.GetChild(i).name == t.name) n++;
        return n > 1 ? t.name + "#" + n : t.name;
    }

    static List<GameObject> Roots()
    {
        var roots = new List<GameObject>();
        foreach (UIRoot r in UIRoot.list.ToArray())
            if (r != null && r.gameObject.activeInHierarchy && !Covered(roots, r.transform)) roots.Add(r.gameObject);
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("UIRoot"))
            if (!Covered(roots, g.transform)) roots.Add(g);
        foreach (UIPanel p in UIPanel.list.ToArray())
        {
            if (p == null || !p.gameObject.activeInHierarchy || Covered(roots, p.transform)) continue;
            Transform top = p.transform;
            while (top.parent != null) top = top.parent;
            roots.Add(top.gameObject);
        }
        // a root listed before one of its ancestors was added is dropped
        roots.RemoveAll(g => Covered(roots, g.transform.parent));
        return roots;
    }

    /// <summary>Whether T is one of ROOTS or under one of them.</summary>
    static bool Covered(List<GameObject> roots, Transform t)
    {
        for (; t != null; t = t.parent)
            if (roots.Contains(t.gameObject)) return true;
        return false;
    }

    /// <summary>Writes T's line and its children's; false (nothing written) when nothing under T shows.</summary>
    static bool Dump(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeSelf) return false;
        UIPanel panel = t.GetComponent<UIPanel>();
        if (panel != null && panel.enabled && panel.alpha <= 0.001f) return false;

        int start = sb.Length;
        sb.Append(' ', depth * 2).Append(Label(t));
        string state = State(t.gameObject);
        sb.Append(state).Append('\n');
        bool shown = state.Length > 0;
        for (int i = 0; i < t.childCount; i++)
            if (Dump(t.GetChild(i), depth + 1, sb)) shown = true;
        if (!shown) sb.Length = start;
        return shown;
    }

    static string State(GameObject go)
    {
        var sb = new StringBuilder();
        foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
        {
            if (c == null || !c.enabled) continue;
            UIWidget w = c as UIWidget;
            if (w != null && w.alpha <= 0.001f) continue;
            if (c is UILabel) sb.Append("  label ").Append(Quote(UILabel.StripCodes(((UILabel)c).text)));
            else if (c is UISprite) sb.Append("  sprite ").Append(Quote(((UISprite)c).spriteName));
            else if (c is UITexture) { Texture tex = ((UITexture)c).mainTexture; if (tex != null) sb.Append("  texture ").Append(Quote(tex.name)); }
            else if (c is UIInput) sb.Append("  input ").Append(Quote(((UIInput)c).value));
            else if (c is UIToggle) sb.Append("  toggle ").Append(((UIToggle)c).value ? "on" : "off");
            else if (c is UIProgressBar) sb.Append("  slider ").Append(((UIProgressBar)c).value.ToString("0.###", CultureInfo.InvariantCulture));
            else if (c is UIPopupList) sb.Append("  popup ").Append(Quote(((UIPopupList)c).value));
        }
        return sb.ToString();
    }

    static string Quote(string s)
    {
        if (s == null) return "\"\"";
        return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"";
    }
}
