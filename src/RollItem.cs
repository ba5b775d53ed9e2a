/*
 * Shows one item offered for a roll, with its name, attack value, icon and a time bar, and sends
 * the player's roll or decline choice to the server on click. SetData fills the row and records
 * its slot index, which drives one of three show flags on DataManager; _Hide clears that flag
 * again. FixedUpdate shrinks the bar from the roll's timer fields and hides the row once little
 * time is left.
 */
using System;
using UnityEngine;

public class RollItem : UIController
{
    UILabel labelName;
    UILabel labelPower;
    UISlider timeSlider;

    UISprite goodKuang;
    UISprite goodIcon;
    UISprite canuseSpr;
    RollGoodsInfo myRollGoods;

    Goods good;
    public long goodid;

    bool bInit = false;
    int myCode = -1; //存储在data中的下标
    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labelName = transform.FindChild("label_name").GetComponent<UILabel>();
        labelPower = transform.FindChild("label_power").GetComponent<UILabel>();
        timeSlider = transform.FindChild("refTime").GetComponent<UISlider>();

        goodKuang = transform.FindChild("icon/icon_kuang").GetComponent<UISprite>();
        goodIcon = transform.FindChild("icon/icon").GetComponent<UISprite>();
        canuseSpr = transform.FindChild("icon/canuse").GetComponent<UISprite>();

    }
    /// <summary>
    /// Calls _Show first so the row is active and Init has cached its widgets before any of them
    /// are written.
    /// </summary>
    public void SetData(RollGoodsInfo rollGoods, int index)
    {
        _Show();
        myRollGoods = rollGoods;
        good = rollGoods.good;
        goodid = good.ID;
        myCode = index;
        SetrollItemShow(true);
        // An OccLimit of 0 gets no occupation prefix; any other value puts the occupation name in
        // brackets before the coloured name. The trailing "[-]" is NGUI's tag that closes the most
        // recent colour tag.
        if (good.GoodsBaseInfo.OccLimit.Equals((byte)0))
        {
            labelName.text = UnitySingleton<DataManager>.Instance.GetNameColor(good.GoodsBaseInfo.Quality)
                            + UnitySingleton<DataManager>.Instance.GetString(good.GoodsBaseInfo.TextName)
                            + UnitySingleton<DataManager>.Instance.GetNameQuailty(good.GoodsBaseInfo.Quality) + "[-]";
        }
        else
        {
            labelName.text = "(" + UnitySingleton<DataManager>.Instance.getOccName(good.GoodsBaseInfo.OccLimit) + ")"
                            + UnitySingleton<DataManager>.Instance.GetNameColor(good.GoodsBaseInfo.Quality)
                            + UnitySingleton<DataManager>.Instance.GetString(good.GoodsBaseInfo.TextName)
                            + UnitySingleton<DataManager>.Instance.GetNameQuailty(good.GoodsBaseInfo.Quality) + "[-]";
        }

        // The attack value is formatted into localized string 720366. When it is 0 the label is
        // cleared instead, so items without attack show no power line.
        labelPower.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(720366), good.GetAttackValue());
        if (good.GetAttackValue() == 0)
        {
            labelPower.text = string.Empty;
        }

        //good Icon name
        goodIcon.spriteName = good.GoodsBaseInfo.IconName;
        //good icon kuang
        goodKuang.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(good.GoodsBaseInfo.Quality);
        //是否可以使用的
        canuseSpr.gameObject.SetActive(false);
        // The marker is shown only when the item has an occupation limit and that limit differs
        // from the main player's occupation. Unrestricted items and matching ones keep it hidden.
        if (good.GoodsBaseInfo.OccLimit != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation && good.GoodsBaseInfo.OccLimit!=0)
        {
            canuseSpr.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Indexes 0, 1 and 2 map to the three roll show flags on DataManager; any other index changes
    /// none of them.
    /// </summary>
    void SetrollItemShow(bool boo)
    {
        switch (myCode)
        {
            case 0:
                UnitySingleton<DataManager>.Instance.rolleOneIsShow = boo;
                break;
            case 1:
                UnitySingleton<DataManager>.Instance.rollTwoIsShow = boo;
                break;
            case 2:
                UnitySingleton<DataManager>.Instance.rollThreeIsShow = boo;
                break;
        }
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            case EUIEvent.OnMouseOver:
                break;
            case EUIEvent.OnMouseOut:
                break;
            case EUIEvent.OnPress:
                break;
            case EUIEvent.OnRelease:
                break;
            case EUIEvent.OnDoubleClick:
                break;
            case EUIEvent.OnPopChange:
                break;
            case EUIEvent.OnPopSelect:
                break;
            case EUIEvent.OnDrag:
                break;
            case EUIEvent.OnDragUnPress:
                break;
        }
    }

    /// <summary>
    /// Both buttons send the same request for this roll and item. Only the last flag differs: false
    /// for btn_roll and true for btn_canel.
    /// </summary>
    void _OnClick(string name)
    {
        if (name.Equals("btn_roll"))
        {
            UnitySingleton<NetManager>.Instance.SendReqRollMessage(myRollGoods.rollsID, good.ID, false);
        }
        else if (name.Equals("btn_canel"))
        {
            UnitySingleton<NetManager>.Instance.SendReqRollMessage(myRollGoods.rollsID, good.ID, true);
        }
        else if (name.Equals("icon"))
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTips(good, ShowType.SHOW_OTHER);
        }
    }

    void FixedUpdate()
    {
        if (timeSlider != null && myRollGoods.maxRefTime != 0)
        {
            // The 1.0F factor forces float division. For example, 3 of 20 gives 0.15 and the row
            // stays open, while 2 of 20 gives 0.1 and the row is hidden. The nonzero check above
            // keeps this from dividing by zero.
            timeSlider.value = myRollGoods.rollsRefTime / (myRollGoods.maxRefTime * 1.0F);
            if (timeSlider.value <= 0.1)//time end close
            {
                _Hide();
            }
        }
    }

    public void _Show()
    {
        gameObject.SetActive(true);
        Init();
    }
    public void _Hide()
    {
        // The flag is cleared before the object is deactivated, so the DataManager flag for this
        // slot is false once the row is gone.
        SetrollItemShow(false);
        gameObject.SetActive(false);
    }
}
