// Stand-in for the Unity engine: AsyncOperation and scene loading (internal part not Unity API).
// A scene is Assets/Scenes/<name>.view. Loading (not additive) destroys every scene object not
// kept by DontDestroyOnLoad, then builds the scene's roots and wakes them. An async load takes a
// few frames; with allowSceneActivation false it stops at progress 0.9 like Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        internal float m_progress;

        internal AsyncOperation() { }

        internal AsyncOperation(bool done) { m_done = done; m_progress = done ? 1f : 0f; }

        public bool isDone { get { return m_done; } }
        public float progress { get { return m_progress; } }
        public bool allowSceneActivation { get; set; } = true;
    }

    internal static class SceneLoader
    {
        private sealed class Pending
        {
            public string name;
            public bool additive;
            public AsyncOperation op;
            public int frames;
        }

        internal static string s_current = "";
        private static readonly List<Pending> s_pending = new List<Pending>();

        internal static string SceneFile(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string f = AssetFiles.Resolve(Path.Combine(EngineDriver.AssetsPath, "Scenes", name + ".view"));
            return f != null && File.Exists(f) ? f : null;
        }

        /// <summary>Loads at once (the driver's first scene, and Application.LoadLevel).</summary>
        internal static void Load(string name, bool additive)
        {
            string file = SceneFile(name);
            if (file == null) Debug.LogError("Level '" + name + "' (Assets/Scenes/" + name + ".view) couldn't be loaded.");
            if (!additive)
            {
                Engine.DestroyScene(true);
                s_current = name;
            }
            if (file != null) ViewLoader.LoadIntoScene(file);
        }

        internal static AsyncOperation LoadAsync(string name, bool additive)
        {
            AsyncOperation op = new AsyncOperation();
            s_pending.Add(new Pending { name = name, additive = additive, op = op });
            return op;
        }

        /// <summary>Each frame: progress 0 -> 0.5 -> 0.9, then load when activation is allowed.</summary>
        internal static void Tick()
        {
            if (s_pending.Count == 0) return;
            Pending p = s_pending[0];
            p.frames++;
            if (p.frames == 1) { p.op.m_progress = 0.5f; return; }
            if (p.op.m_progress < 0.9f) { p.op.m_progress = 0.9f; return; }
            if (!p.op.allowSceneActivation) return;
            s_pending.RemoveAt(0);
            Load(p.name, p.additive);
            p.op.m_progress = 1f;
            p.op.m_done = true;
        }

        internal static void Reset() { s_pending.Clear(); s_current = ""; }
    }
}
