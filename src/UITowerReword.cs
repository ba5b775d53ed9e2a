/*
 * Shows the reward screen after a tower floor ends and moves on to the next floor either on button
 * press or after a 15-second countdown. SetendInfo reads the floor's reward table, fills up to
 * four reward slots with first-clear or common rewards, starts the countdown and shows the window.
 * Update lowers the countdown once per second while the window is shown and, when it reaches zero,
 * hides the window and sends the next-tower request. Btn_Next sends the same request at once.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;


public class UITowerReword : UIWindow
{



    /// <summary>
    /// Fixed four reward slots, matching child objects "GoodsItem0" to "GoodsItem3".
    /// </summary>
    private RewareGoodsItem[] goodsitem = new RewareGoodsItem[4];
    private UILabel TimeLabel;  //倒计时
    private UILabel CurLabel;   //第几层结束

    private bool bInit;
    /// <summary>
    /// Seconds left before moving on automatically; SetendInfo sets it to 15.
    /// </summary>
    private float timesend;
    /// <summary>
    /// Counts down real time; each time it reaches 0, one second comes off timesend.
    /// </summary>
    private float timelast = 1;
    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            for (int i = 0; i < 4; i++)
            {
                goodsitem[i] = new RewareGoodsItem();
                goodsitem[i].Init(transform.FindChild("GoodsItem" + i));
            }
            TimeLabel = transform.FindChild("TimeLabel").GetComponent<UILabel>();
            CurLabel = transform.FindChild("CurLabel").GetComponent<UILabel>();
        }
        // Label is blanked on every call so an old countdown isn't shown before the first tick.
        TimeLabel.text = string.Empty;
    }

    void Update()
    {
        // showWindow comes from the base window, so the countdown pauses while hidden.
        if (showWindow)
        {
            timelast -= Time.deltaTime;
            if (timelast <= 0)
            {

                timelast = 1;
                timesend--;
                if (timesend <= 0)
                {
                    // Hide runs before the send so the countdown stops once the window is hidden.
                    Hide();
                    SendMesg();
                }
                TimeLabel.text = timesend.ToString();
            }
        }
    }



    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    private void _OnClick(string btn_Name)
    {
        int index;
        switch (btn_Name)
        {

            case "Btn_Next":
                SendMesg();
                Hide();
                break;
        }
        if (btn_Name.StartsWith("GoodsItem"))
        {
            index = 0;
            // Slot names are "GoodsItem" plus the index, so "GoodsItem2" shows slot 2's item info.
            bool result = Int32.TryParse(btn_Name.Replace("GoodsItem", string.Empty), out index);
            if (result)
            {
                goodsitem[index].ShowGoodsInfo();
            }
        }
    }

    public void SetendInfo(com.game.proto.ResTowerEndRewordMessage msg)
    {
        InitCompent();
        // towerFloor is 1-based: floor 1 reads BrushList[0]. A floor past the list's end leaves
        // the window hidden and the timer unset.
        if (msg.towerFloor <= UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count)
        {
            BrushTowerItem item = UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[msg.towerFloor - 1];
            CurLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700414), item.Index);
            // All four slots are cleared first, so a floor with fewer rewards leaves the rest
            // empty.
            for (int i = 0; i < 4; i++)
            {
                goodsitem[i].Clear();
            }
            // bfirst picks the first-clear reward list; otherwise the common list is used. Either
            // list is capped at four entries.
            if (msg.bfirst == true)
            {
                for (int i = 0; i < UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[msg.towerFloor - 1].FirstRewardData.Count && i < 4; i++)
                {
                    goodsitem[i].SetInfo(UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[msg.towerFloor - 1].FirstRewardData[i].rewardModelId, UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[msg.towerFloor - 1].FirstRewardData[i].rewardNum);
                }
            }
            else
            {
                for (int i = 0; i < UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[msg.towerFloor - 1].CommonRewardData.Count && i < 4; i++)
                {
                    goodsitem[i].SetInfo(UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[msg.towerFloor - 1].CommonRewardData[i].rewardModelId, UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[msg.towerFloor - 1].CommonRewardData[i].rewardNum);
                }
            }
            // Resets the countdown; Update then hides the window and sends the request after about
            // 15 seconds.
            timesend=15;
            Show();
        }
    }
    private void SendMesg()
    {
        // The next-tower request has no fields set; only its message ID is needed.
        var reqVerifyCode = new com.game.proto.ReqNextTowerMessage();
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqNextTowerMessage>(reqVerifyCode,
(int)reqVerifyCode.msgID));
    }

}
