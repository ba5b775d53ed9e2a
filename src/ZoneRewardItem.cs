/*
 * Flips one reward card. PlayTurn enables the rotation tween, and 0.25 s later the item is turned
 * and the background depth drops to 2, which UIZoneReward's reset raises back to 20.
 */
using UnityEngine;
using System.Collections;

public class ZoneRewardItem : MonoBehaviour
{
    public TweenRotation tweenRotation;
    public Transform item ;
    public UITexture rewardBg;
    bool bLoad = false;
    void Awake()
    {
        if (bLoad)
            return;
        bLoad = true;
        this.tweenRotation = this.transform.GetComponent<TweenRotation>();
        this.item = this.transform.FindChild("item");
        this.rewardBg = this.transform.FindChild("bg").GetComponent<UITexture>();
    }

    public void TurnNotify()
    {
    }

    public void PlayTurn()
    {
        this.tweenRotation.enabled = true;
        StartCoroutine(MatchTime());
    }

    IEnumerator MatchTime()
    {
        yield return new WaitForSeconds(0.25f);
        item.localRotation = new Quaternion(0,180,0,1);
        rewardBg.depth = 2;
    }

    /// <summary>
    /// Clears the texture before assigning the new one.
    /// </summary>
    public void setBackGroud(Texture uitext)
    {
        rewardBg.mainTexture = null;
        rewardBg.mainTexture = uitext;
    }
}
