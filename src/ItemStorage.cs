/*
 * Drives one storage slot widget: an item icon, a quality frame, a level badge, a count label, an
 * upgrade label, a lock mark and a countdown shown in the count label. SetData and SetIcon first
 * reset every widget through InitCompent and then fill only what the item needs, so the slot never
 * keeps values from an earlier item. SetGridTime starts a countdown, and each UpGridTime call
 * takes one fixed time step off it, writing the remaining time into the count label and emptying
 * the slot when it runs out.
 */
using UnityEngine;

public class ItemStorage : UIWindow {


    private UISprite GoodsIcon;
    private UISprite LevelIcon;
    private UISprite Level1Icon;
    private UILabel StrengthLable;
    private UILabel GoodsNum;
    private UISlider slideItem;
    private UISprite m_lock;

    /// <summary>
    /// 所关联的物品ID
    /// </summary>
    public long GoodsID = 0;
    /// <summary>
    /// 是否开启占时
    /// </summary>
    private bool bGridTime = false;
    /// <summary>
    /// 时间跑秒
    /// </summary>
	private float GridTime = 0;

    /// <summary>
    /// Seconds left on the countdown; UpGridTime lowers it and reads it to decide when the
    /// countdown ends.
    /// </summary>
    private float GridUseTime = 0;

    private bool bInit = false;
    /// <summary>
    /// Finds the child widgets and resets the display with the lock hidden (bInit is never set, so
    /// every call takes that branch).
    /// </summary>
    public void InitCompent()
    {
        GoodsID = 0;
        if (bInit)
        {
            GoodsIcon.gameObject.SetActive(false);
            Level1Icon.gameObject.SetActive(false);
            LevelIcon.gameObject.SetActive(false);
            slideItem.value = 0;
            GoodsNum.text = string.Empty;
            StrengthLable.text = string.Empty;
            bGridTime = false;
            bInit = true;
        }
        else
        {
            GoodsIcon = transform.FindChild("Icon").GetComponent<UISprite>();
            LevelIcon = transform.FindChild("CDBar/level").GetComponent<UISprite>();
            Level1Icon = transform.FindChild("level2").GetComponent<UISprite>();
            GoodsNum = transform.FindChild("num").GetComponent<UILabel>();
            StrengthLable = transform.FindChild("StrengthLevel").GetComponent<UILabel>();
            slideItem = transform.FindChild("CDBar").GetComponent<UISlider>();
            m_lock = transform.FindChild("lock").GetComponent<UISprite>();
            GoodsIcon.gameObject.SetActive(false);
            Level1Icon.gameObject.SetActive(false);
            LevelIcon.gameObject.SetActive(false);
            m_lock.gameObject.SetActive(false);
            GoodsNum.text = string.Empty;
            StrengthLable.text = string.Empty;
            slideItem.value = 0f;
            bGridTime = false;
        }
    }

    /// <summary>
    /// Resets the slot and then fills it from the item, so nothing from the previous item survives.
    /// An amount of 1 or less leaves the count blank. A quality above 0 shows the frame, with its
    /// sprite name taken from GoodsManager.
    /// </summary>
    public void SetData(Goods goods)
    {
        InitCompent();
        GoodsID = goods.ID;

        if (goods.Amount > 1)
        {
            GoodsNum.text = goods.Amount.ToString();
        }
        else
        {
            GoodsNum.text = string.Empty;
        }
        GoodsData data = goods.GoodsBaseInfo;

        if (data != null)
        {
            GoodsIcon.gameObject.SetActive(true);
            GoodsIcon.spriteName = data.IconName;
            if (data.Quality > 0)
            {
                LevelIcon.gameObject.SetActive(true);
                LevelIcon.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
            }
            else
            {
                LevelIcon.gameObject.SetActive(false);
            }

            // Only these four UseType values get the level badge; every other value hides it.
            if (data.UseType == 6 || data.UseType == 8 || data.UseType == 9 || data.UseType == 5)
            {
                Level1Icon.gameObject.SetActive(true);
                // The int sum is computed before the string concatenation because of the
                // parentheses, so a GoodLevel of 2 gives "Icon_00" + 36, which is "Icon_0036".
                Level1Icon.spriteName = "Icon_00" + ((int)34 + data.GoodLevel);
                Level1Icon.MakePixelPerfect();
            }
            else
            {
                Level1Icon.gameObject.SetActive(false);
            }
        }


        if (goods != null)
        {
            this.StrengthLable.gameObject.SetActive(true);
            int s = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL);
            if (s != 0)
            {
                // NGUI colour markup: an upgrade level of 3 displays as " [00ff00]+3[-]", a green
                // "+3". A level of 0 shows nothing.
                StrengthLable.text = " [00ff00]+" + s + "[-]";
            }
            else
            {
                StrengthLable.text = string.Empty;
            }

            if (goods.bBind)
            {
                m_lock.gameObject.SetActive(true);
            }
            else
            {
                m_lock.gameObject.SetActive(false);
            }
        }
        else
        {
            this.StrengthLable.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An empty name leaves the slot reset with the icon hidden. A null name throws, because Equals
    /// is called on it.
    /// </summary>
    public void SetIcon(string iconname)
    {
        InitCompent();
        if (iconname.Equals(string.Empty))
            return;
        GoodsIcon.gameObject.SetActive(true);
        GoodsIcon.spriteName = iconname;
    }

    /// <summary>
    /// Counts of 1 or less are shown as blank, the same rule SetData uses.
    /// </summary>
    public void ChangeNum(int num)
    {
        if (num > 1)
        {
            this.GoodsNum.text = num.ToString();
        }
        else
        {
            GoodsNum.text = string.Empty;
        }
    }

    public void SetGridTime(int time)
    {
        bGridTime = true;
        GridUseTime = GridTime = time;
        this.GoodsNum.gameObject.SetActive(true);
    }

    /// <summary>
    /// The remaining time starts at time, and GridTime takes needtime unless needtime is 0.
    /// </summary>
    public void SetGridTime(int time, int needtime)
    {
        bGridTime = true;
        GridUseTime = GridTime = time;
        if (needtime != 0) GridTime = needtime;
        this.GoodsNum.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each call takes Time.fixedDeltaTime off the remaining time. The displayed value is truncated
    /// toward zero, so 3.7 s is passed on as 3. Once 0.01 s or less remains, the count and icon are
    /// hidden, the bar is reset and further calls do nothing until SetGridTime runs again.
    /// </summary>
    public void UpGridTime()
    {
        if (bGridTime)
        {
            GridUseTime -= Time.fixedDeltaTime;
            GoodsNum.text = MySingleton<Helper>.Instance.SetLastTimeShow((long)(int)(GridUseTime), 2);

            if (GridUseTime <= 0.01f)
            {
                this.GoodsNum.gameObject.SetActive(false);
                this.slideItem.value = 0f;
                bGridTime = false;
                this.GoodsIcon.gameObject.SetActive(false);
            }
        }
    }

    public void SetLockState(bool b)
    {
        m_lock.gameObject.SetActive(b);
    }
}
