/*
 * Full-screen overlay whose sprite alpha is driven by a TweenAlpha. ShowBlack(time, click) fades
 * from opaque to transparent, ShowWhite does the reverse, and ShowBlack() holds the overlay fully
 * opaque with the tween off. Each entry point calls InitCompent first to cache the tween, collider
 * and sprite. ShowEnd reports to UIManager and hides the window.
 */
using UnityEngine;

public class UIBlackScreen : UIWindow
{
    private bool bInit = false;
    private TweenAlpha tweenA = null;
    private BoxCollider Collider = null;
    private UISprite sp = null;

    /// <summary>
    /// 实例化组件设置
    /// </summary>
    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;

        tweenA = transform.GetComponent<TweenAlpha>();
        // The tween is disabled until a Show method sets it up, so it never plays with stale
        // settings.
        tweenA.enabled = false;
        Collider = transform.GetComponent<BoxCollider>();
        sp = transform.GetComponent<UISprite>();
    }

    /// <summary>
    /// 动画完成
    /// </summary>
    public void ShowEnd()
    {
        // Tells UIManager through ShowBlackUI(true) before hiding this window.
        UnitySingleton<UIManager>.Instance.ShowBlackUI(true);
        Hide();
    }

    /// <summary>
    /// 播放黑屏动画
    /// </summary>
    /// <param name="nTime">时间</param>
    /// <param name="bCanClick">是否可点击</param>
    public void ShowBlack(float nTime, bool bCanClick)
    {
        InitCompent();
        Show();
        // The tween is reset before its range and duration change, and the sprite alpha is set to
        // the start value so no frame shows the old alpha.
        tweenA.ResetToBeginning();
        tweenA.duration = nTime;
        tweenA.from = 1.0f;
        tweenA.to = 0.0f;
        sp.alpha = 1.0f;
        tweenA.enabled = true;
        // The collider is enabled only when bCanClick is true.
        Collider.enabled = bCanClick;
    }

    /// <summary>
    /// 直接黑屏
    /// </summary>
    public void ShowBlack()
    {
        InitCompent();
        // Turning the tween off stops any running fade from changing the alpha after it is forced
        // to 1.
        tweenA.enabled = false;
        sp.alpha = 1.0f;
        Show();
    }

    /// <summary>
    /// 播放白屏动画
    /// </summary>
    /// <param name="nTime">时间</param>
    /// <param name="bCanClick">是否可点击</param>
    public void ShowWhite(float nTime, bool bCanClick)
    {
        InitCompent();
        Show();
        tweenA.ResetToBeginning();
        tweenA.duration = nTime;
        tweenA.from = 0.0f;
        tweenA.to = 1.0f;
        sp.alpha = 0.0f;
        tweenA.enabled = true;
        Collider.enabled = bCanClick;
    }
}
