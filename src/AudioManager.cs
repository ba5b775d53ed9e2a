/*
 * Plays a clip by spawning a temporary GameObject that carries its own AudioSource, either
 * parented to an emitter so the sound follows it or left at a fixed world point. The shorter
 * overloads default volume and pitch to 1 and forward to the four-argument versions. Each spawned
 * object is destroyed clip.length seconds later, so the returned source is only usable until then.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public AudioSource Play(AudioClip clip, Transform emitter)
    {
        return Play(clip, emitter, 1f, 1f);
    }

    public AudioSource Play(AudioClip clip, Transform emitter, float volume)
    {
        return Play(clip, emitter, volume, 1f);
    }

    //随着事件移动
    public AudioSource Play(AudioClip clip, Transform emitter, float volume , float pitch)
    {
        //Create an empty game object
        GameObject go = new GameObject("Audio: " + clip.name);
        go.transform.position = emitter.position;
        // Parenting after placing keeps the source on the emitter as it moves.
        go.transform.parent = emitter;

        //Create the source
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        Destroy(go, clip.length);//定时销毁

        return source;
    }


    public AudioSource Play(AudioClip clip , Vector3 point)
    {
        return Play(clip, point, 1f, 1f);
    }
    public AudioSource Play(AudioClip clip, Vector3 point , float volume)
    {
        return Play(clip, point, volume, 1f);
    }

    //固定位置
    public AudioSource Play(AudioClip clip, Vector3 point , float volume , float pitch)
    {
        //Create an empty game object
        GameObject go = new GameObject("Audio: " + clip.name);
        go.transform.position = point;

        //Create the source
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        Destroy(go, clip.length);//定时销毁

        return source;
    }
}
