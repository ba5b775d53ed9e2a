// Stand-in for the Unity engine: audio components. No sound: they hold their values.
namespace UnityEngine
{
    public class AudioBehaviour : Behaviour { }

    public class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop or Pause, unlike Unity, where a non-looping clip stops
        /// by itself.
        /// </summary>
        public void Play() { isPlaying = !(clip is null); }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
}
