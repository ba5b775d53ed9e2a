// Stand-in for the Unity engine: animation types. Nothing animates: they hold their values
// (Animator parameters are stored; state info is default).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        /// <summary>
        /// This always reports success, while Unity returns false when there is no clip to play.
        /// Nothing is looked up here.
        /// </summary>
        public bool Play(string animation) { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; set; }
        public int nameHash { get; set; }
        public float normalizedTime { get; set; }
        public float length { get; set; }
    }

    public struct AnimatorTransitionInfo
    {
        public int nameHash { get; set; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> m_params = new Dictionary<string, object>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;

        /// <summary>
        /// A simple multiply-by-31 string hash. The values need not match the ones Unity's
        /// Animator.StringToHash gives.
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = 0;
                foreach (char c in name ?? "") h = h * 31 + c;
                return h;
            }
        }

        public void SetBool(string name, bool value) { m_params[name] = value; }
        public void SetFloat(string name, float value) { m_params[name] = value; }
        public void SetInteger(string name, int value) { m_params[name] = value; }
        public float GetFloat(string name) { return m_params.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return new AnimatorTransitionInfo(); }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
        public bool IsInTransition(int layerIndex) { return false; }
        public void Play(string stateName) { }
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
        public float time { get; set; }
        public float value { get; set; }
    }

    /// <summary>Between two keys the value follows a smooth step (flat tangents, as new keys have).</summary>
    public class AnimationCurve
    {
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public Keyframe[] keys { get; set; }

        public float Evaluate(float time)
        {
            Keyframe[] k = keys;
            if (k.Length == 0) return 0f;
            if (time <= k[0].time) return k[0].value;
            for (int i = 1; i < k.Length; i++)
            {
                if (time <= k[i].time)
                {
                    float span = k[i].time - k[i - 1].time;
                    float t = span > 0f ? (time - k[i - 1].time) / span : 1f;
                    return Mathf.SmoothStep(0f, 1f, t) * (k[i].value - k[i - 1].value) + k[i - 1].value;
                }
            }
            return k[k.Length - 1].value;
        }
    }
}
