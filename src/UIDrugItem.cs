/*
 * Shows one item slot widget. InitCompnet caches the child NGUI widgets once and empties the slot,
 * SetData fills the icon, upgrade text, stack count, quality frame, level badge, occupation mark
 * and cooldown from a Goods, and ClearInfo blanks the slot. A cooldown on the CDBar slider and a
 * whole-second countdown in the num label both advance only inside UpCD, which steps the countdown
 * first and then the cooldown. A cooldown can start from the main player's record or from a
 * timestamp, optionally filtered by cooldown type. InitCompnet must run first, because every
 * widget field is null until it does.
 */
using System;
using UnityEngine;

public class UIDrugItem : MonoBehaviour
{

#region 成员变量
	/// <summary>
	/// 物品唯一标识号
	/// </summary>
	public long goodsid;
	/// <summary>
	/// 物品显示类型标识号，index0：装备栏，index-1：点击装备删除 
	/// </summary>
	public int indextype;
	/// <summary>
	/// 物品数据对象
	/// </summary>
	public Goods goodsItem;

	/// <summary>
	/// 物品图标
	/// </summary>
	public UISprite sprIcon;

	/// <summary>
	/// 堆叠数量
	/// </summary>
	private UILabel labNum;
	
	/// <summary>
	/// 装备是否升级提醒标志
	/// </summary>
	private GameObject objStrenghUp;

	/// <summary>
	/// 品质图标
	/// </summary>
	private UISprite sprit_Level;

	/// <summary>
	/// 等级图标
	/// </summary>
	private UISprite spir_Jing;

	/// <summary>
	/// CD时间控制条
	/// </summary>
	private UISlider slideItem;

	/// <summary>
	/// 表示该物品可用，但没有使用
	/// </summary>
	private UISprite CanUse;

	/// <summary>
	/// 强化等级
	/// </summary>
	private UILabel labStrenth;

	/// <summary>
	/// 强化等级
	/// </summary>
	private UILabel Streng;

	/// <summary>
	/// new标识
	/// </summary>
	private UISprite NewIcon;

	/// <summary>
	/// 是否处于CD中
	/// </summary>
	public bool bCD;

	/// <summary>
	/// CD剩余时间
	/// </summary>
	private float useTime;

	/// <summary>
	/// CD总时间
	/// </summary>
	private float CDTime;

	/// <summary>
	/// 组件是否已获取
	/// </summary>
	private bool bInit;

	/// <summary>
	/// 是否处于强制时间中
	/// </summary>
	public bool bGridTime;

	/// <summary>
	/// 强制总时间
	/// </summary>
	private float GridTime;

	/// <summary>
	/// 强制剩余时间
	/// </summary>
	private float GridUseTime;

	/// <summary>
	/// 强制时间计时间隔
	/// </summary>
	private float timestand = 1f;
#endregion

	/// <summary>
	/// 获取组件
	/// </summary>
	public void InitCompnet()
	{
		// The lookups happen once per component. Every child except new is required, since
		// GetComponent on a missing child's null Transform throws.
		if (!bInit)
		{
			bInit = true;
			sprIcon = transform.FindChild("Icon").GetComponent<UISprite>();
			labNum = transform.FindChild("num").GetComponent<UILabel>();
			Streng = transform.FindChild("Streng").GetComponent<UILabel>();
			CanUse = transform.FindChild("canuse").GetComponent<UISprite>();
			// NewIcon may stay null, so every use of it is guarded.
			if(transform.FindChild("new") != null)
				NewIcon = transform.FindChild("new").GetComponent<UISprite>();
			
			sprit_Level = transform.FindChild("CDBar/level").GetComponent<UISprite>();
			spir_Jing = transform.FindChild("level2").GetComponent<UISprite>();
			slideItem = transform.FindChild("CDBar").GetComponent<UISlider>();
			labStrenth = transform.FindChild("Label_Strength").GetComponent<UILabel>();
		}
		// Every call resets the slot: it is emptied, unbound, and both timers are stopped.
		goodsid = 0;
		if (labStrenth != null)
		{
			labStrenth.text = string.Empty;
		}

		if (NewIcon != null)
		{
			NewIcon.gameObject.SetActive(false);
		}
		sprIcon.gameObject.SetActive(false);
		spir_Jing.gameObject.SetActive(false);
		sprit_Level.gameObject.SetActive(false);
		Streng.gameObject.SetActive(false);
		labNum.gameObject.SetActive(false);
		CanUse.gameObject.SetActive(false);
		goodsItem = null;
		slideItem.value = 0f;
		bCD = false;
		bGridTime = false;
	}

	public void SetIcon(string iconname)//根据物品名称取得图片
	{
		// The Pack_locked placeholder is sized 50x66 and any other sprite 80x80. The bound Goods
		// and cooldown state are left as they were.
		if (iconname.Equals("Pack_locked"))
		{
			sprIcon.width = 50;
			sprIcon.height = 66;
		}
		else
		{
			sprIcon.width = 80;
			sprIcon.height = 80;
		}
		
		sprIcon.gameObject.SetActive(true);
		Streng.gameObject.SetActive(false);
		sprIcon.spriteName = iconname;
	}

	/// <summary>
	/// 设置物品Item内容
	/// </summary>
	/// <param name="goods"></param>
	public void SetData(Goods goods)
	{
		goodsid = goods.ID;
		// ShowJing and SetCDTime read goodsItem, so it is assigned before they run.
		goodsItem = goods;
		indextype = goods.goodindex;
		// Icon, quality frame and level badge are switched on here; later checks hide the ones
		// that don't apply.
		SetShow(true);
		CanUse.gameObject.SetActive(false);
		sprIcon.gameObject.SetActive(true);

		if (goods.GoodsBaseInfo != null)
		{
			sprIcon.spriteName = goods.GoodsBaseInfo.IconName;
			sprIcon.width = 80;
			sprIcon.height = 80;
			// A non-zero upgrade level is shown as a plus sign and the number, for example +7.
			int level = goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL);
			if (level != 0)
			{
				labStrenth.text = "+"+level.ToString();
			}
			else
			{
				labStrenth.text = string.Empty;
			}
			// Stacks of two or more show their count. labNum is never switched off here, so a
			// single item keeps the label's earlier state.
			if(goods.Amount > 1)
			{
				labNum.gameObject.SetActive(true);
				labNum.text = goods.Amount.ToString();
			}
			else
			{
				labNum.text = string.Empty;
			}
			// GoodsManager turns a positive Quality into the frame sprite name; 0 or below hides
			// the frame.
			if (goods.GoodsBaseInfo.Quality > 0)
			{
				sprit_Level.gameObject.SetActive(true);
				
				sprit_Level.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.GoodsBaseInfo.Quality);
			}
			else
			{
				sprit_Level.gameObject.SetActive(false);
			}
			ShowJing();
            SetCDTime();
            int tempLevel;

            // Streng is handled only in the strengthen, resolve, transmit and character menus, and
            // is switched on only for a level above 0.
            if (UnitySingleton<UIManager>.Instance.GetUIPapkage().showType == MenuLeftType.UISTRENGHTHEN
                || UnitySingleton<UIManager>.Instance.GetUIPapkage().showType == MenuLeftType.UIReslove
                || UnitySingleton<UIManager>.Instance.GetUIPapkage().showType == MenuLeftType.UITransmit
                || UnitySingleton<UIManager>.Instance.GetUIPapkage().showType == MenuLeftType.UICHARACTER)
            {
				tempLevel = goods.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);
				Streng.text = "+" + tempLevel.ToString();
				if (tempLevel > 0)
					Streng.gameObject.SetActive(true);
            }
            else
            {
                Streng.gameObject.SetActive(false);
            }


            // CanUse marks an item whose non-zero occupation limit is not the main player's
            // occupation.
            if (goods.GoodsBaseInfo.OccLimit != 0 && goods.GoodsBaseInfo.OccLimit != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
            {
                CanUse.gameObject.SetActive(true);
            }
		}
		else//清空显示
		{
			// ClearInfo zeroes goodsid but keeps goodsItem, so UpCD stops stepping this slot's
			// cooldown.
			ClearInfo();
		}

		// The Goods' new flag is cleared once it has been shown, so the marker appears only the
		// first time.
		if (goods.isShowNewIcon == true )
		{
			if (NewIcon != null)
			{
				NewIcon.gameObject.SetActive(true);
			}
            goods.isShowNewIcon = false;
		}
		else
		{
			if (NewIcon != null)
			{
				NewIcon.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// This only forwards to InitCompnet.
	/// </summary>
	public void InitCommpent()
	{
		InitCompnet();
	}
	/// <summary>
	/// 设定物品CD时间
	/// </summary>
	public void SetCDTime()
	{
		int cdtime = 0;
		// The main player's remaining cooldown for this item is an int; a value above 0 starts the
		// countdown, and any other value clears it.
		cdtime = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsCD(goodsItem);
		if (cdtime > 0)
		{
			SetCoolDownTime(cdtime);
		}
		else
		{
			slideItem.value = 0f;
			bCD = false;
		}
	}

	/// <summary>
	/// 设定物品堆叠数量
	/// </summary>
	/// <param name="num"></param>
	public void SetNum(int num)
	{
		if(num > 1)
			labNum.text = num.ToString();
		else
			labNum.text = string.Empty;
		// Zero items also clears the cooldown bar and deletes the main player's cooldown entry for
		// goodsItem.
		if (num == 0)
		{
			labNum.text = string.Empty;
			slideItem.value = 0f;
			bCD = false;
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DeleteGoodsCD(goodsItem);
		}
	}

	/// <summary>
	/// 显示界面组件物品可见性开关
	/// </summary>
	/// <param name="show"></param>
	private void SetShow(bool show)
	{
		// Only the icon, quality frame and level badge are switched here.
		sprIcon.gameObject.SetActive(show);
		sprit_Level.gameObject.SetActive(show);
		spir_Jing.gameObject.SetActive(show);
	}

	/// <summary>
	/// 清除显示数据
	/// </summary>
	public void ClearInfo()
	{
		// Visuals and timers are reset while goodsItem stays bound; CanUse and labNum's active
		// state are not changed.
		SetShow(false);
		Streng.gameObject.SetActive(false);
		if (NewIcon != null)
		{
			NewIcon.gameObject.SetActive(false);
		}
		goodsid = 0;
		labNum.text = string.Empty;
		slideItem.value = 0f;
		bGridTime = false;
		bCD = false;
	}

	/// <summary>
	/// 显示等级
	/// </summary>
	private void ShowJing()
	{
		if (goodsItem.GoodsBaseInfo != null)
		{
			// Only PETCALL, GROWTH, PET and CALLSOLDIER items with a positive GoodLevel get the
			// badge. GoodLevel 3 gives 34 + 3 = 37, which yields Icon_0037, and MakePixelPerfect
			// then fits the sprite to its native size.
			if (goodsItem.GoodsBaseInfo.UseType == (int)EquipType.PETCALL
                || goodsItem.GoodsBaseInfo.UseType == (int)EquipType.GROWTH
                || goodsItem.GoodsBaseInfo.UseType == (int)EquipType.PET
                || goodsItem.GoodsBaseInfo.UseType == (int)EquipType.CALLSOLDIER)
			{
				if (goodsItem.GoodsBaseInfo.GoodLevel > 0)
				{
					spir_Jing.spriteName = "Icon_00" + (34 + goodsItem.GoodsBaseInfo.GoodLevel).ToString();
                        
					spir_Jing.MakePixelPerfect();
					spir_Jing.gameObject.SetActive(true);
				}
				else
				{
					spir_Jing.gameObject.SetActive(false);
				}
			}
			else
			{
				spir_Jing.gameObject.SetActive(false);
			}
		}
		else
		{
			spir_Jing.gameObject.SetActive(false);
		}
	}

	public void SetCoolDownTime(float CDT)
	{
		// The slider ratio is useTime over CDTime, so 4 seconds left of 8 gives 0.5. A start value
		// of 0.1 or less is treated as no cooldown.
		CDTime = goodsItem.GoodsBaseInfo.CDTime;
		useTime = CDT;
		if (useTime > 0.1f)
		{
			bCD = true;
		}
		else
			bCD = false;
	}

    //使用物品ID设置初始化冷却时间
    public void SetCoolTimeByID(long _usetime)
    {
        if(goodsItem == null)
        {
            return;
        }
        int cdtime=0;
        //使用时间 除以 1000 转秒计算
        float cl = UnitySingleton<GameApp>.Instance.ServerTime/1000;
        // Integer division on the long cuts milliseconds to seconds before the float conversion.
        // ServerTime 20000 with _usetime 26000 gives 20 - 26 = -6 and a 6-second cooldown;
        // non-positive results are ignored.
        float era = _usetime / 1000;
        int cd = (int)(cl - era);
        cdtime = -cd;
        if (cdtime > 0)
        {
            SetCoolDownTime(cdtime);
        }
    }


	/// <summary>
	/// 根据物品类型使用CD
	/// </summary>
	/// <param name="usetime"></param>
	/// <param name="cdtype"></param>
	public void SetCoolTimeByType(long usetime, int cdtype)
	{
		if(goodsItem == null)
		{
			return;
		}
        // GoodsBaseInfo must be non-null here, since CDType is read from it without a check. Only
        // a slot whose CDType matches reacts; usetime 9000 at ServerTime 4000 gives -(4 - 9) = 5
        // seconds.
        if (goodsItem.GoodsBaseInfo.CDType == cdtype)
        {
            int cdtime = 0;
            cdtime = -(int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000 - usetime/1000);
            if (cdtime > 0)
            {
                SetCoolDownTime(cdtime);
            }
        }
	}

	public void UpCD()
	{
		// Both timers step by Time.deltaTime, so they keep real time only when this runs once per
		// frame. The countdown is updated even when no cooldown is running.
		UpGridTime();
		if (!bCD || goodsid == 0)
		{
			return;
		}
		
		// The ratio is taken before subtracting the frame time. Reaching 0.01 or less ends the
		// cooldown and removes the main player's record for goodsItem.
		slideItem.value = useTime / CDTime;
		useTime -= Time.deltaTime;
		
		if (useTime <= 0.01f)
		{
			slideItem.value = 0;
			bCD = false;
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DeleteGoodsCD(goodsItem);
		}
	}
    /// <summary>
    /// 市场出售状态物品item的变化
    /// </summary>
    /// <param name="bSell"></param>
    public void SetSell(bool bSell)
    {
        // A grey icon marks the sale state, and white restores it.
        if (bSell == true)
        {
            sprIcon.color = Color.grey;
        }
        else
        {
            sprIcon.color = Color.white;
        }
    }

    /// <summary>
    /// 设置强制时间，例如采集物不能点击，停用时间
    /// </summary>
    /// <param name="time"></param>
    public void SetGridTime(int time)
    {
        bGridTime = true;
        // A non-positive time leaves the countdown off, but the label is still switched on and
        // both totals are set.
        if (time > 0.1f)
        {
            bGridTime = true;
        }
        else
            bGridTime = false;
        GridUseTime = GridTime = time;
        labNum.gameObject.SetActive(true);
    }

	public void SetGridTime(int time, int needtime)
	{
		// A non-zero needtime overrides GridTime; GridUseTime, which is counted down and
		// displayed, starts at time.
		bGridTime = true;
        GridTime = GridUseTime = time;
        
        if (needtime != 0)
        {
            GridTime = needtime;
        }

        labNum.gameObject.SetActive(true);
	}

    /// <summary>
    /// 更新强制时间
    /// </summary>
    private void UpGridTime()
    {
        if(bGridTime)
        {
            // timestand drains by frame time and, on reaching 0.01, is refilled to 1 while
            // GridUseTime drops by one, so a start of 3 reaches 0 after about three seconds. At
            // the end the slider, icon and label are cleared.
            timestand -= Time.deltaTime;
            if(timestand <= 0.01f)
            {
                timestand = 1.0f;
                GridUseTime -= 1;
            }
            labNum.text = MySingleton<Helper>.Instance.SetLastTimeShow((int)GridUseTime,2);
            if (GridUseTime <= 0.01f)
            {
                slideItem.value = 0;
                timestand = 1.0f;
                bGridTime = false;
                sprIcon.gameObject.SetActive(false);
                labNum.gameObject.SetActive(false);
            }
        }
    }
}
