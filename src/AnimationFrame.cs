/*
 * Plays a flipbook of textures on the sibling UITexture. Begin caches that component and shows
 * frame 0, and Update advances one frame every 1/FPS seconds. Past the last frame it wraps to 0
 * when Loop is set, or calls End, which disables the component and fires the SetEndEvent delegate.
 */
using UnityEngine;

public class AnimationFrame : MonoBehaviour {

	public delegate void OnEndDelegate();

	public bool Loop;
	public int FPS = 20;
	public bool AutoPlay;

	public Texture2D[] textures;
	bool start = false;
	int index = 0;
	float time = 0;
	UITexture uit;
	OnEndDelegate onEndEvent;

	public void Destroy()
	{
		textures = null;

	}

	void Update()
	{
		if (start)
		{
			time += Time.deltaTime;
			if (time >= 1f / FPS)
			{
				time = 0;
				++index;
				if (index >= textures.Length)
				{
					//play end
					if (Loop)
					{
						index = 0;
					}
					else
					{
						End();
					}
				}
				// After End, index is Length − 1, so the last frame stays shown.
				uit.mainTexture = textures[index];
			}
		}
	}
	void Start()
	{
		if (AutoPlay)
		{
			Begin();
		}
	}

	public void Begin()
	{
		if (uit == null)
		{
			uit = GetComponent<UITexture>();
		}
		if (!this.enabled)
			this.enabled = true;
		index = 0;
		time = 0;
		start = true;
		uit.mainTexture = textures[index];
	}


	public void End()
	{
		index = textures.Length - 1;
		time = 0;
		start = false;
		this.enabled = false;
		if (onEndEvent != null)
			onEndEvent();
	}

	public void SetEndEvent(OnEndDelegate _event)
	{
		onEndEvent = _event;
	}

}
