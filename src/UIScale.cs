/*
 * Animates the object's scale between its original size and 0.01 over 0.21 seconds. ShowScale and
 * HideScale set a per-second rate and enable the component. Update then adds the rate times the
 * frame time until the time runs out, and disables the component again.
 */
using System;
using UnityEngine;

public class UIScale : MonoBehaviour
{
    private bool bScale;
    private float lasttime = 0.21f;
    private Vector3 from = Vector3.zero;
    private Vector3 to = Vector3.zero;
    private float scale;
    private Vector3 org = Vector3.zero;
    private bool bInit;

    private void Init()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;
        org = transform.localScale;
    }

    public void SetOrgScale()
    {
        transform.localScale = org;
    }

    public void ShowScale()
    {
        Init();
        from = new Vector3(0.01f, 0.01f, 0.01f);
        to = org;
        lasttime = 0.21f;
        // The rate is taken from the x axis and applied to all three axes. For example, an
        // original scale of 1 gives (1-0.01)/0.21, about 4.71 per second.
        scale = (to.x - from.x) / lasttime;
        bScale = true;
        transform.localScale = from;
        enabled = true;
    }

    public void HideScale()
    {
        from = org;
        to = new Vector3(0.01f, 0.01f, 0.01f);
        lasttime = 0.21f;
        scale = (to.x - from.x) / lasttime;
        bScale = true;
        transform.localScale = from;
        enabled = true;
    }

    private void Update()
    {
        if (bScale)
        {
            lasttime -= Time.deltaTime;
            if (lasttime >= 0)
            {
                transform.localScale += Vector3.one * scale * Time.deltaTime;
            }
            else
            {
                bScale = false;
                lasttime = 0.21f;
                enabled = false;
                // After growing, the scale snaps exactly to the original. After shrinking, the
                // value reached on the last frames is kept.
                if (!to.Equals(new Vector3(0.01f, 0.01f, 0.01f)))
                {
                    transform.localScale = org;
                }
            }
        }
    }
}
