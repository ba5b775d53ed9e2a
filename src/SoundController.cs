using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays clips on the AudioSources of its object (SoundManager puts one on the camera) and pauses,
/// resumes or stops them together. It joins SoundManager.curSoundList so the manager's pause and
/// resume reach it.
/// </summary>
public class SoundController : MonoBehaviour
{
    private List<AudioSource> paused = new List<AudioSource>();

    void Awake()
    {
        SoundManager manager = UnitySingleton<SoundManager>.Instance;
        if (manager != null && manager.curSoundList != null && !manager.curSoundList.Contains(this))
        {
            manager.curSoundList.Add(this);
        }
    }

    void OnDestroy()
    {
        SoundManager manager = UnitySingleton<SoundManager>.Instance;
        if (manager != null && manager.curSoundList != null)
        {
            manager.curSoundList.Remove(this);
        }
    }

    /// <summary>
    /// A clip already playing here is not started a second time unless bForce is set. An idle
    /// source is reused before a new one is added.
    /// </summary>
    public void PlaySound(AudioClip clip, bool loop, bool bForce)
    {
        if (clip == null)
        {
            return;
        }
        AudioSource free = null;
        AudioSource[] sources = GetComponents<AudioSource>();
        for (int i = 0; i < sources.Length; i++)
        {
            if (sources[i] == null)
            {
                continue;
            }
            if (sources[i].isPlaying)
            {
                if (!bForce && sources[i].clip == clip)
                {
                    return;
                }
            }
            else if (free == null && !paused.Contains(sources[i]))
            {
                free = sources[i];
            }
        }
        if (free == null)
        {
            free = gameObject.AddComponent<AudioSource>();
        }
        free.clip = clip;
        free.loop = loop;
        free.volume = 1f;
        free.Play();
    }

    public void PausePlay()
    {
        AudioSource[] sources = GetComponents<AudioSource>();
        for (int i = 0; i < sources.Length; i++)
        {
            if (sources[i] != null && sources[i].isPlaying)
            {
                sources[i].Pause();
                paused.Add(sources[i]);
            }
        }
    }

    public void CanclePause()
    {
        for (int i = 0; i < paused.Count; i++)
        {
            if (paused[i] != null)
            {
                paused[i].Play();
            }
        }
        paused.Clear();
    }

    public void StopAllSound()
    {
        AudioSource[] sources = GetComponents<AudioSource>();
        for (int i = 0; i < sources.Length; i++)
        {
            if (sources[i] != null)
            {
                sources[i].Stop();
            }
        }
        paused.Clear();
    }
}
