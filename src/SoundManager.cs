/*
 * Plays and controls sound effects through AudioSource components on the object tagged MainCamera,
 * whose transform is looked up lazily and cached in objCamera. A named sound is first matched by
 * clip name against the existing sources and restarted. Otherwise the clip is loaded from
 * Resources under sound/ and handed to a SoundController on the camera. Muting sets volume instead
 * of stopping, pausing goes through curSoundList, and FixedUpdate periodically destroys sources
 * that have stopped. Init must run before PauseSound or CancelPuse, because curSoundList is
 * created there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : UnitySingleton<SoundManager>, IManager
{

    /// <summary>
    /// Controllers walked by PauseSound and CancelPuse; null entries are skipped.
    /// </summary>
    public List<SoundController> curSoundList;

    /// <summary>
    /// Cached camera transform; it stays null until an object tagged MainCamera is found, and
    /// ClearSounds resets it.
    /// </summary>
    private Transform objCamera;
    /// <summary>
    /// Seconds left until the next ClearAllSound sweep.
    /// </summary>
    float ClearTime = 8.0f;

    /// <summary>
    /// Destroys every camera AudioSource that is not playing, so the one-shot sources added by
    /// PlaySoundToCamera do not pile up; playing and looping sources are kept. Does nothing if no
    /// camera can be found.
    /// </summary>
    public void ClearAllSound()
    {
        if (null == objCamera)
        {
            GetObjCamera();
        }
        if(null != objCamera)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; ++i)
            {
                if (soundlist[i] == null)
                {
                    continue;
                }
                if (soundlist[i].isPlaying == false)
                {
                    Destroy(soundlist[i]);
                }
            }
        }
    }

    /// <summary>
    /// Returns true when some camera source already holds a clip with this name, first restarting
    /// that source if it has stopped; the first matching source decides the result. Expects
    /// objCamera to be set, which PlaySound checks before calling.
    /// </summary>
    bool HaveSound(string soundname)
    {
		AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
		for(int i = 0;i < soundlist.Length;++i)
		{
			if(soundlist[i] != null && soundlist[i].clip != null && soundlist[i].clip.name.Equals(soundname) )
			{
				if(soundlist[i].isPlaying)
				{
					return true;
				}

					soundlist[i].Play();
					return true;
				
			}
		}
		return false;
    }

	void FixedUpdate()
	{
        // Counts down by the step time. With a 0.02 s fixed step the sweep runs about every 400
        // calls, and the timer resets to 8 instead of carrying the remainder over.
        ClearTime -= Time.deltaTime;
        if (ClearTime < 0.01f)
        {
            ClearAllSound();
            ClearTime = 8.0f;
        }
	}

    //清除音效播放对象
    public void ClearSounds()
    {
        // Drops only the cached reference, leaving the components on the old camera, so the next
        // call looks the camera up again.
        objCamera = null;
    }

    /// <summary>
    /// Creates curSoundList, which PauseSound and CancelPuse depend on.
    /// </summary>
    public  bool  Init()
    {
		curSoundList = new List<SoundController>();

        return true;
    }

    public bool PlaySound(string soundName, bool bLoop = false)
    {
        return PlaySound(soundName, bLoop, false);
    }

    /// <summary>
    /// Adds a new AudioSource on every call instead of reusing one, and plays it once;
    /// ClearAllSound removes it after it finishes. A null clip returns false.
    /// </summary>
    public bool PlaySoundToCamera(AudioClip chip)
    {
        if (chip == null)
        {
            return false;
        }
        if (null == objCamera)
        {
            GetObjCamera();
        }
        AudioSource _source = objCamera.gameObject.AddComponent<AudioSource>();
        _source.clip = chip;
        _source.Play();
        return true;
    }

    /// <summary>
    /// Destroys only the first source whose clip name matches, and reports whether one was found.
    /// </summary>
    public bool DestroySoundInCamera(string soundName)
    {
        if (null == objCamera)
        {
            GetObjCamera();
        }
        if (null != objCamera)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; ++i)
            {
                if (soundlist[i] == null)
                {
                    continue;
                }
                if (soundlist[i].clip.name == soundName)
                {
                    Destroy(soundlist[i]);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Restarts the first source whose clip name matches at full volume, which also undoes muting
    /// by StopAllSound or SoundSilent for that source.
    /// </summary>
    public bool PlaySoundInCamera(string soundName)
    {
        if (null == objCamera)
        {
            GetObjCamera();
        }
        if (null != objCamera)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; ++i)
            {
                if (soundlist[i] == null || soundlist[i].clip == null)
                {
                    continue;
                }
                if (soundlist[i].clip.name == soundName)
                {
                    soundlist[i].volume = 1.0f;
                    soundlist[i].Play();
                    return true;
                }
            }
        }
        return false;
    }

    public void PlayerBgSound()
    {
        if (null == objCamera)
        {
            GetObjCamera();
        }
        if (null != objCamera)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; ++i)
            {
                if (soundlist[i] != null && soundlist[i].clip != null)
                {

                }
            }
        }
    }

    public bool PlaySoundForce(string soundName, bool bLoop = false)
    {
        // The name "0" counts as no sound and returns false before any lookup; otherwise the force
        // flag is passed through to SoundController.
        if (soundName == "0")
            return false;

        return PlaySound(soundName, bLoop, true);
    }

    /// <summary>
    /// Returns true only when a matching source already existed on the camera. False covers the
    /// CloseMusic setting, no camera, an empty name, and the case where the clip had to be loaded,
    /// even though _ResDown may still start playing it.
    /// </summary>
    bool PlaySound(string soundName, bool bLoop, bool force)
    {
        if (LocalSetting.SysSetting.CloseMusic)
        {
            return false;
        }
        
        if (objCamera == null)
        {
            if (null == GameObject.FindWithTag("MainCamera"))
            {
                return false;
            }
            objCamera = GameObject.FindWithTag("MainCamera").transform;
        }
        if (string.IsNullOrEmpty(soundName) || objCamera == null)
        {
            return false;
        }

        if (!HaveSound(soundName))
        {
            _ResDown(soundName, objCamera, bLoop, force);
            return false;
        }

        return true;
    }

    //得到目标摄像机或者位置
    void GetObjCamera()
    {
        // Leaves objCamera as it was when no object carries the MainCamera tag, so callers test it
        // for null afterwards.
        if (null == GameObject.FindWithTag("MainCamera"))
        {
            return ;
        }
        objCamera = GameObject.FindWithTag("MainCamera").transform;
    }
   

    //播放声音
    void _PlaySound(AudioClip clip, bool loop, bool bForce)
    {
        if (objCamera == null)
        {
            return;
        }
        // Reuses the camera's SoundController, or adds one the first time a clip is played.
        SoundController sctr = objCamera.GetComponent<SoundController>();
        if (null == sctr)
        {
            sctr = objCamera.gameObject.AddComponent<SoundController>();
        }
  
        sctr.PlaySound(clip, loop, bForce);
    }

    //声音下载
    IEnumerator _Down(string soundName, Transform objSound, bool bLoop, bool Force)
    {
        // Waits for the AssetManager download coroutine to finish before asking for the clip; a
        // missing clip ends the coroutine without playing anything.
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(soundName, AssetType.Sound));

        AudioClip sounds = UnitySingleton<AssetManager>.Instance.GetAudioClip(soundName);
        if (sounds == null)
        {
            yield break;
        }

        // Renamed to the requested name because the by-name lookups in this class compare
        // clip.name with the caller's string.
        sounds.name = soundName;

        _PlaySound(sounds, bLoop, Force);

        //音效暂时10分钟清理一次
        UnitySingleton<AssetManager>.Instance.Clear(soundName, AssetType.Sound, 10);
    }
    //资源加载
    void _ResDown(string soundName, Transform objSound, bool bLoop, bool Force)
    {
        // Loads synchronously from Resources, so "click" resolves to "sound/click"; a missing
        // asset returns without playing anything.
        AudioClip sounds = Resources.Load("sound/" + soundName) as AudioClip;
        if (sounds == null)
        {
            return;
        }

        sounds.name = soundName;

        _PlaySound(sounds, bLoop, Force);
    }

    
	/// <summary>
	/// Mutes instead of stopping: every camera source with a clip gets volume 0 but keeps playing,
	/// and CancelMute restores volume 1.
	/// </summary>
	public void StopAllSound()
	{
        if(null == objCamera)
        {
            GetObjCamera();
        }
        if (null != objCamera)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; ++i)
            {
                if (soundlist[i] != null && soundlist[i].clip != null)
                {
                    soundlist[i].volume = 0;
                }
            }
        }
	}

	/// <summary>
	/// Sets every camera source with a clip back to full volume, including any silenced one at a
	/// time by SoundSilent.
	/// </summary>
	public void CancelMute()
	{
        if (null == objCamera)
        {
            GetObjCamera();
        }
        if (null != objCamera)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; ++i)
            {
                if (soundlist[i] != null && soundlist[i].clip != null)
                {
                    soundlist[i].volume = 1.0f;
                }
            }
        }
	}

	public void PauseSound()
	{
		// Acts only through curSoundList; camera AudioSources are not touched directly here.
		for(int i = 0;i < curSoundList.Count;i++)
		{
			if(null != curSoundList[i])
			{
				curSoundList[i].PausePlay();
			}
		}
	}

	public void CancelPuse()
	{
		// Resumes each non-null controller in curSoundList.
		for(int i = 0;i < curSoundList.Count;i++)
		{
			if(null != curSoundList[i])
			{
				curSoundList[i].CanclePause();
			}
		}
	}

  	public void StopAllSoundInOBj(Transform soundObj)
  	{

        // Stops sounds through the object's own SoundController; an object without one has nothing
        // stopped.
        SoundController sctr = soundObj.GetComponent<SoundController>();
        if (null == sctr)
        {
            curSoundList.Remove(sctr);
            return;
        }
        sctr.StopAllSound();
 	}

	/// <summary>
	/// Sets volume 0 on every matching source, not just the first, and leaves them playing.
	/// </summary>
	public void  SoundSilent(string soundName)
	{
        if (objCamera == null)
        {
            GetObjCamera();
        }

        if (objCamera != null)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; i++)
            {
                if (null == soundlist[i].clip)
                {
                    continue;
                }
                if (soundlist[i].clip.name == soundName)
                {
                    soundlist[i].volume = 0;
                }
            }
        }

	}

	/// <summary>
	/// Stops every source whose clip name matches; the sources stay attached, so HaveSound or
	/// PlaySoundInCamera can restart them.
	/// </summary>
	public void StopSound(string soundName)
	{
        if (objCamera == null)
        {
            GetObjCamera();
        }

        if (objCamera != null)
        {
            AudioSource[] soundlist = objCamera.GetComponents<AudioSource>();
            for (int i = 0; i < soundlist.Length; i++)
            {
                if (null == soundlist[i].clip)
                {
                    continue;
                }
                if (soundlist[i].clip.name == soundName)
                {
                    soundlist[i].Stop();
                }
            }
        }
	}
}
