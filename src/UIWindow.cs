/*
 * Base for managed windows: Show and Hide activate the object and report to UIManager, and four
 * type lists decide what else happens. IsSpecial hides other UI on show, plays the show or hide
 * sound and clears the manager's S list on hide; bBlackUI makes the window the current UI type and
 * controls the shared background, whose visibility ShowBG picks; bScale lowers or raises the UI
 * shield and sets isshowwindow. A subclass only overrides GetUIType; the default Unknow is in no
 * list, so such a window is just activated and registered.
 */
using UnityEngine;
using System.Collections;

public class UIWindow : UIController, IUIWindow
{
    public bool showWindow = false;
    public UIWindow()
    {
    }
    /// <summary>
    /// For windows that name themselves (UITopRight); the base keeps no state for the id or flag.
    /// </summary>
    public UIWindow(UIWindowID windowID, bool bFixed)
    {
    }
    /// <summary>
    /// scale is created on first use by ShowScale; orgscale is captured at each Show and restored
    /// by WaitHide; bHideAll, set by SetHideState, suppresses the hide animation until the next
    /// Hide clears it.
    /// </summary>
    UIScale scale = null;
    Vector3 orgscale;
    bool bHideAll = false;
    public virtual void Show()
    {
        
        // Captured first so WaitHide can put the scale back after an animation.
        orgscale = transform.localScale;
        if (IsSpecial())
        {
            UIManager.Instance.HideOtherUI(this);
        }
        if(IsSpecial())
        {
            UIManager.Instance.PlaySoundShowOrHide(true);
        }
        // Example: UINPCTalk is in bBlackUI but not in ShowBG, so it becomes the current UI type
        // and turns the background off.
        if (bBlackUI() == true)
        {
            UIManager.Instance.CurUIType = GetUIType();
            if(ShowBG() == true)
                UIManager.Instance.ShowUIBg(true);
            else
                UIManager.Instance.ShowUIBg(false);
        }


        bool ck = bScale();
        // The shield is lowered only when the window was closed, so a second Show of an open
        // window leaves it alone, while Hide raises it for every bScale type.
        if (!showWindow)
        {            
            if( ck == true )
            {
                UIManager.Instance.ShieldUI(false);
                UIManager.Instance.isshowwindow = true;
            }
        }

        gameObject.SetActive(true);
        showWindow = true;

        UIManager.Instance.OnShow(this, GetUIType());
    }
    public virtual void DragObject(bool isLeft)
    {

    }
    /// <summary>
    /// The lists overlap but differ: ZONEREWARD is only in IsSpecial, UIGuideTalk only in bScale,
    /// and UILotteryPanel is in IsSpecial and bBlackUI but not in bScale or ShowBG, so a new type
    /// must be added to each list it needs.
    /// </summary>
    private bool ShowBG()
    {
        bool ck = false;
        EUIType eUIType = GetUIType();
        switch(eUIType)
        {
            case EUIType.UIDuplicate:
            case EUIType.UIChat:
            case EUIType.UIDeathTip:
            case EUIType.UIContest:
            case EUIType.UIAutoFight:
            case EUIType.UIEmail:
            case EUIType.UIMall:
            case EUIType.UIMap:
            case EUIType.UIRankList:
            case EUIType.UIMainMenu:
            case EUIType.UICOPYROOM:
            case EUIType.UISYSTEMSETTING:
            case EUIType.UIGETMONEY:
            case EUIType.UISOCIALINFO:
            case EUIType.UINOTICE:
            case EUIType.UIPayMoney:
            case EUIType.UISKILL:
            case EUIType.UIACTIVITY:
            case EUIType.UIALCHEMY:
            case EUIType.MountUI:
            case EUIType.WelfareUI:
            case EUIType.ShopStore:
            case EUIType.UIWorship:
            case EUIType.UIBrushTower:
            case EUIType.UIMapProgress:
            case EUIType.UIChargeActionPanel:
            case EUIType.UILevelRewardPanel:
            case EUIType.UIMining:
            case EUIType.UIZoneStrategy:
            case EUIType.UIReddMobile:
            case EUIType.UIKingBroad:
            case EUIType.UISmallstage:
                ck = true;
               break;
        }

        return ck;
    }
    private bool IsSpecial()//特殊UI界面排除
    {
        bool ck = false;
        EUIType eUIType = GetUIType();
        switch (eUIType)
        {
            case EUIType.UIDuplicate:
            case EUIType.UINPCTalk:
            case EUIType.UIChat:
            case EUIType.UIDeathTip:
            case EUIType.UIContest:
            case EUIType.UIAutoFight:
            case EUIType.UIEmail:
            case EUIType.UIMall:
            case EUIType.UIMap:
            case EUIType.UIRankList:
            case EUIType.UIMainMenu:
            case EUIType.UICOPYROOM:
            case EUIType.UISYSTEMSETTING:
            case EUIType.UIGETMONEY:
            case EUIType.UIWAR:
            case EUIType.UISOCIALINFO:
            case EUIType.UINOTICE:
            case EUIType.UIPayMoney:
            case EUIType.UISKILL:
            case EUIType.UIACTIVITY:
            case EUIType.UIALCHEMY:
            case EUIType.ZONEREWARD:
            case EUIType.MountUI:
            case EUIType.WelfareUI:
            case EUIType.ShopStore:
            case EUIType.UIWorship:
            case EUIType.UIBrushTower:
            case EUIType.UIMapProgress:
            case EUIType.UIChargeActionPanel:
            case EUIType.UILotteryPanel:
            case EUIType.UILevelRewardPanel:
            case EUIType.UIMining:
            case EUIType.UIZoneStrategy:
            case EUIType.UIReddMobile:
            case EUIType.UIKingBroad:
            case EUIType.UISmallstage:
                ck = true;
                break;
            default: ck = false;
                break;
        }
        return ck;
    }
    /// <summary>
    /// Adds a UIScale component on the first call and reuses it after that.
    /// </summary>
    void ShowScale()
    {
        if (scale == null)
        {
            scale = gameObject.AddComponent<UIScale>();
            scale.ShowScale();
        }
        else
        {
            scale.ShowScale();
        }
    }
    public void SetHideState()
    {
        bHideAll = true;
    }
    /// <summary>
    /// Returns whether the type is a scale type even when the animation is skipped because
    /// SetHideState was called or no UIScale exists yet.
    /// </summary>
    bool HideScale()
    {
        bool ck = bScale();
        if (ck  && !bHideAll &&  scale != null)
        {
            scale.HideScale();
        }
        return ck;
    }
    bool bScale()
    {
        bool ck = false;
        EUIType eUIType = GetUIType();
        switch (eUIType)
        {
            case EUIType.UIDuplicate:
            case EUIType.UINPCTalk:
            case EUIType.UIChat:
            case EUIType.UIDeathTip:
            case EUIType.UIContest:
            case EUIType.UIAutoFight:
            case EUIType.UIEmail:
            case EUIType.UIMall:
            case EUIType.UIMap:
            case EUIType.UIRankList:
            case EUIType.UIMainMenu:
            case EUIType.UICOPYROOM:
            case EUIType.UISYSTEMSETTING:
            case EUIType.UIGETMONEY:
            case EUIType.UIWAR:
            case EUIType.UISOCIALINFO:
            case EUIType.UINOTICE:
            case EUIType.UIPayMoney:
            case EUIType.UISKILL:
            case EUIType.UIACTIVITY:
            case EUIType.UIALCHEMY:
            case EUIType.MountUI:
            case EUIType.WelfareUI:
            case EUIType.ShopStore:
            case EUIType.UIGuideTalk:
            case EUIType.UIWorship:
            case EUIType.UIBrushTower:
            case EUIType.UIMapProgress:
            case EUIType.UIChargeActionPanel:
            case EUIType.UILevelRewardPanel:
            case EUIType.UIMining:
            case EUIType.UIZoneStrategy:
            case EUIType.UIReddMobile:
            case EUIType.UIKingBroad:
            case EUIType.UISmallstage:
                ck = true;
                break;
        }
        return ck;
    }
    bool bBlackUI()
    {
        bool ck = false;
        EUIType eUIType = GetUIType();
        switch (eUIType)
        {
            case EUIType.UIDuplicate:
            case EUIType.UINPCTalk:
            case EUIType.UIChat:
            case EUIType.UIDeathTip:
            case EUIType.UIContest:
            case EUIType.UIAutoFight:
            case EUIType.UIEmail:
            case EUIType.UIMall:
            case EUIType.UIMap:
            case EUIType.UIRankList:
            case EUIType.UIMainMenu:
            case EUIType.UICOPYROOM:
            case EUIType.UISYSTEMSETTING:
            case EUIType.UIGETMONEY:
            case EUIType.UIWAR:
            case EUIType.UISOCIALINFO:
            case EUIType.UINOTICE:
            case EUIType.UIPayMoney:
            case EUIType.UISKILL:
            case EUIType.UIACTIVITY:
            case EUIType.UIALCHEMY:
            case EUIType.MountUI:
            case EUIType.WelfareUI:
            case EUIType.ShopStore:
            case EUIType.UIWorship:
            case EUIType.UIBrushTower:
            case EUIType.UIMapProgress:
            case EUIType.UIChargeActionPanel:
            case EUIType.UILotteryPanel:
            case EUIType.UILevelRewardPanel:
            case EUIType.UIMining:
            case EUIType.UIZoneStrategy:
            case EUIType.UIReddMobile:
            case EUIType.UIKingBroad:
            case EUIType.UISmallstage:
                ck = true;
                break;
        }
        return ck;
    }
    public virtual void Hide()
    {
        // Unity's overloaded null comparison makes this return early once the object has been
        // destroyed.
        if (gameObject == null)
            return;

        if (showWindow)
        {
            // The background goes off only if this window is still the current UI type, so closing
            // an older window leaves a newer window's background in place.
            if (bBlackUI() == true && GetUIType() == UIManager.Instance.CurUIType)
            {

                UIManager.Instance.ShowUIBg(false);
 
            }
            gameObject.SetActive(false);
            
            showWindow = false;
            UIManager.Instance.OnHide(GetUIType());
            // Once the manager's list is empty, no window counts as current.
            if(UIManager.Instance.UiListEmpty())
            {
                UIManager.Instance.CurUIType = EUIType.Unknow;
            }
        }
        // These steps run even if the window was already hidden, so a repeated Hide clears the
        // list, raises the shield and plays the hide sound again.
        if(IsSpecial())
        {
            UIManager.Instance.ClearSList();
        }
        if(bScale())
        {
            UIManager.Instance.ShieldUI(true);
            UIManager.Instance.isshowwindow = false;
        }
        bHideAll = false;
        if (IsSpecial())
        {
            UIManager.Instance.PlaySoundShowOrHide(false);
        }
    }
    /// <summary>
    /// Delayed show: after 0.21 seconds it marks the window open, activates it and lets any UIScale
    /// restore its original scale, without the manager calls that Show makes.
    /// </summary>
    IEnumerator WaitShow()
    {
        yield return new WaitForSeconds(0.21f);
        showWindow = true;
        gameObject.SetActive(true);
        if (scale != null)
        {
            scale.SetOrgScale();
        }
    }
    /// <summary>
    /// Delayed hide after 0.2 seconds: deactivates, restores the scale captured in Show and reports
    /// OnHide, without the background and shield handling of Hide.
    /// </summary>
    IEnumerator WaitHide()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);
        showWindow = false;
        transform.localScale = orgscale;
        UIManager.Instance.OnHide(GetUIType());
    }

    /// <summary>
    /// Subclasses return their own type here; every list check and manager call uses it.
    /// </summary>
    public virtual EUIType GetUIType()
    {
        return EUIType.Unknow;
    }
}
