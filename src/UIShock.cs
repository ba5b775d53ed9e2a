/*
 * Shakes the object upward with a looping TweenPosition for a set number of milliseconds. Init
 * must run first to add the tween. FixedUpdate rerolls the tween's duration each step, and when
 * time runs out it stops the tween and restores the start position.
 */
using System;
using UnityEngine;

public class UIShock : MonoBehaviour
{
    private TweenPosition tweenpos;
    private bool bShock;
    private float shocktime = 0f;
    private float roundnum = 0.2f;

    public void Init()
    {
        tweenpos = transform.gameObject.AddComponent<TweenPosition>();
        if (tweenpos != null)
        {
            tweenpos.enabled = false;
        }
    }

    public void ShowShock(int nFrequency, int nSecond)
    {
        roundnum = 0.2f;
        // nSecond is in milliseconds, so 1500 gives 1.5 seconds.
        shocktime = 1f * nSecond / 1000;
        if (nFrequency != 0)
        {
            // Each frequency point lowers the upper duration bound by 0.01. For example, 10 gives
            // 0.1, and 20 or more is clamped to 0.05.
            roundnum -= (1f * nFrequency / 100);
            if (roundnum <= 0)
            {
                roundnum = 0.05f;
            }
        }

        tweenpos.from = transform.localPosition;
        tweenpos.to = new Vector3(transform.localPosition.x, (transform.localPosition.y + 0.5f), transform.localPosition.z);
        tweenpos.duration = UnityEngine.Random.Range(0.05f, roundnum);
        tweenpos.style = UITweener.Style.Loop;
        tweenpos.enabled = true;
        bShock = true;
    }

    private void FixedUpdate()
    {
        if (bShock)
        {
            shocktime -= Time.fixedDeltaTime;
            if (shocktime > 0)
            {
                tweenpos.duration = UnityEngine.Random.Range(0.05f, roundnum);
            }
            else
            {
                shocktime = 0f;
                bShock = false;
                tweenpos.enabled = false;
                transform.localPosition = tweenpos.from;
            }
        }
    }
}
