/*
 * Runs the revive prompt shown when the player dies. Show(sID, ...) fills in the gem balance, the
 * title, the gem cost and the revive text, picks texts and the button sprite by scene type, and
 * may send a revive request at once. While bStart is set, FixedUpdate counts useT down about once
 * per second, writes it into the tip's $d$ placeholder, and calls CloseTip when it runs out.
 * Button clicks go through OnUIEvent to SendMsg, which serializes a ReqReviveMessage of type 1 or
 * 2. Both Show overloads call InitCompent first, because every label reference stays null until it
 * runs.
 */
using System;
using UnityEngine;
using com.game.proto;


public class DeathTip : UIWindow
{
    /// <summary>
    /// Remaining countdown in whole seconds. The parameterless Show sets it to 500, and the full
    /// overload sets it from showTime.
    /// </summary>
    float useT = 25;            // 使用时间
    string showTip = string.Empty;
    /// <summary>
    /// Sub-second accumulator for FixedUpdate. It starts at 1, so the first decrement of useT comes
    /// after about one second of fixed steps.
    /// </summary>
    private float fTime = 1;

    private UILabel labTips = null;
    private UILabel labMyGem = null;            // 我拥有的元宝数
    private UILabel labGem = null;              // 消耗的元宝数
    private UILabel labelReliveObj = null;
    /// <summary>
    /// Guard so the child lookups in InitCompent run only once.
    /// </summary>
    private bool bInit = false;
    private int scriptID = -1;
    /// <summary>
    /// The countdown runs only after the full Show overload sets this. The parameterless Show
    /// clears it.
    /// </summary>
    private bool bStart = false;
    private UILabel labTitleTip = null;
    private bool bSend = false;
    private GameObject NowObj = null;            // 现在复活的对象
    private UILabel NowLabel = null;
    private GameObject BackObj = null;
    private GameObject GemCost = null;
    private GameObject StoneCost = null;
    private UILabel StoneLable = null;
    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitCompent()
    {
        // Later calls reuse the references found on the first call.
        if (bInit)
        {
            return;
        }

        bInit = true;

        GemCost = transform.FindChild("GemCost").gameObject;
        StoneCost = transform.FindChild("ReviveStone").gameObject;
        StoneLable = StoneCost.transform.FindChild("Label_Num").GetComponent<UILabel>();
        labTips = transform.Find("Tips_Word/Label_Tips").GetComponent<UILabel>();
        labMyGem = transform.FindChild("Label_myGem").GetComponent<UILabel>();
        NowObj = transform.FindChild("btn_nowRelive").gameObject;
        BackObj = transform.FindChild("btn_BackRelive").gameObject;
        NowLabel = NowObj.transform.FindChild("Label").GetComponent<UILabel>();
        labGem = GemCost.transform.FindChild("Label_Gem").GetComponent<UILabel>();
        labelReliveObj = transform.FindChild("btn_nowRelive/Label_relive").GetComponent<UILabel>();
        labTitleTip = transform.FindChild("Tips_Word/label_Death").GetComponent<UILabel>();
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        InitCompent();
        base.Show();

        // These three war scene types get the alternate button sprite. In the same scene types,
        // OnUIEvent ignores clicks on btn_nowRelive.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR
            ||
            UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR||
            UnitySingleton<SceneManager>.Instance.CurSceneType==SCENETYPE.ROOM_USAGE_CityWAR
            )
        {
            NowObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "SK__button5hb";
            
        }
        else
        {
            NowObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "SK__button5";
        }

        labTips.text = UnitySingleton<DataManager>.Instance.GetString(720370);

        // A long timer with bStart false, so this overload never starts the countdown on its own.
        useT = 500;
        bStart = false;
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    /// <param name="sID">剧本ID</param>
    /// <param name="showTime">显示时间</param>
    /// <param name="killerName">杀手名字</param>
    /// <param name="showBac">显示返回界面</param>
    /// <param name="showName">显示名字</param>
    /// <param name="costGem">消费元宝</param>
    /// <param name="costStone">消费道具</param>
    public void Show(int sID, int showTime, string killerName, bool showBac, bool showName, int costGem, int costStone)
    {
        // The main UI is closed before this window is shown.
        UnitySingleton<UIManager>.Instance.CloseUIMain();

        base.Show();
        InitCompent();

        scriptID = sID;
        useT = showTime;
        BackObj.SetActive(showBac);

        // 设置我拥有的元宝数
        labMyGem.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
        // useT is cut to an integer and wrapped in red colour tags. For example, 25 becomes
        // "[ff0000]25[-]" in place of $d$.
        labTips.text = showTip.Replace("$d$", "[ff0000]" + ((int)useT).ToString() + "[-]");

        // The killer's name is used only when showName is true and sID is 1. Every other case gets
        // the generic title.
        if (showName && sID == 1)
        {
            labTitleTip.text = UnitySingleton<DataManager>.Instance.GetString(700101, killerName);
        }
        else
        {
            labTitleTip.text = UnitySingleton<DataManager>.Instance.GetString(700102);
        }

        
        // 消费的元宝数
        int goodsCount = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum("复活丹");
        labGem.text = costGem.ToString();

        labelReliveObj.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(720223), costStone);
        GemCost.SetActive(true);
        StoneCost.SetActive(false);
        
        // Scenes outside these six get the normal texts and may revive automatically. The six
        // listed scenes get the alternate texts and never send a request automatically.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_CAMPBATTLE &&
            UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEADERWAR &&
            UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_DOTA &&
            UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_TRADEWAR &&
            UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_BalanceWAR&&
            UnitySingleton<SceneManager>.Instance.CurSceneType!=SCENETYPE.ROOM_USAGE_CityWAR
            )
        {
            showTip = UnitySingleton<DataManager>.Instance.GetString(700099);
            NowLabel.text = UnitySingleton<DataManager>.Instance.GetString(700100);

            // Auto revive needs auto fight on, a nonzero HotKey[12] and a scene other than public
            // arena. It sends an on-the-spot revive when either the stones or the gems cover the
            // cost. For example, with costStone 1, 0 stones, costGem 20 and pGem 50, the request
            // is sent.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoFight &&
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[12] !=0 &&
                UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_CAMPBATTLE&&
                UnitySingleton<SceneManager>.Instance.CurSceneType!=SCENETYPE.ROOM_USAGE_ARENAPUBLIC
                )
            {
                if (goodsCount >= costStone || UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem >= costGem)
                {
                    bSend = true;
                    SendMsg(1);
                }
            }
        }
        else
        {
            showTip = UnitySingleton<DataManager>.Instance.GetString(700103);
            NowLabel.text = UnitySingleton<DataManager>.Instance.GetString(700104);
        }

        // Cross-server play also gets the alternate sprite, matching the early return on
        // btn_nowRelive clicks.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR||
            UnitySingleton<SceneManager>.Instance.CurSceneType==SCENETYPE.ROOM_USAGE_BalanceWAR
            ||UnitySingleton<SceneManager>.Instance.CurSceneType==SCENETYPE.ROOM_USAGE_CityWAR)
        {
            NowObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "SK__button5hb";
        }
        else if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
        {
            NowObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "SK__button5hb";
        }
        else
        {
            NowObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "SK__button5";
        }
        // The countdown is enabled last, after every label has been set.
        bStart = true;
    }

    /// <summary>
    /// UI事件
    /// </summary>
    /// <param name="name">名字</param>
    /// <param name="envent">事件</param>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Dispatches on the control name. Any other name falls through with no effect.
        switch (name)
        {
            case "btn_BackRelive":
                {
                    SendMsg(2);
                    break;
                }
            case "btn_nowRelive":
                {
                    // 跨服时 现场复活时 不产生新的手
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR||
                        UnitySingleton<SceneManager>.Instance.CurSceneType==SCENETYPE.ROOM_USAGE_BalanceWAR
                        ||UnitySingleton<SceneManager>.Instance.CurSceneType==SCENETYPE.ROOM_USAGE_CityWAR) return;
                    // Cross-server play also blocks the on-the-spot revive request.
                    if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                        return;

                    SendMsg(1); 
                    break;
                }
            case "ReviveStone":
                {
                    break;
                }
        }
    }

    /// <summary>
    /// 发送信息
    /// </summary>
    /// <param name="rvalue">内容</param>
    private void SendMsg(int rvalue)
    {
        // Serialized with the message's own msgID and sent on the game connection. Nothing here
        // waits for or handles a reply.
        ReqReviveMessage req = new ReqReviveMessage();
        req.reviveType = rvalue;     // 1为本地复活 2为回城复活
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqReviveMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// 关闭提示
    /// </summary>
    public void CloseTip()
    {
        // showWindow is inherited window state, so calling this on a hidden window does nothing.
        if (!showWindow)
        {
            return;
        }

        bSend = false;
        base.Hide();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Inside the team zone scene the countdown pauses without resetting.
    /// </summary>
    private void FixedUpdate()
    {
        if (bStart && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_TEAM_ZONE)
        {
            // Once fTime drops below 0.01 it is refilled by 1 and falls through to decrement useT.
            // Otherwise one fixed step is subtracted and the call returns. At a 0.02 step this is
            // about 50 calls per second counted.
            if (fTime < 0.01f)
            {
                fTime += 1;
            }
            else
            {
                fTime -= Time.deltaTime;
                return;
            }

            useT -= 1;
            // The label updates while more than 0.1 remains. At zero the countdown stops and the
            // window closes without sending any revive message.
            if (useT > 0.1f)
            {
                labTips.text = showTip.Replace("$d$", "[ff0000]" + ((int)useT).ToString() + "[-]");
            }
            else
            {
                bStart = false;
                CloseTip();
            }
        }
    }
    public override EUIType GetUIType()
    {
        return EUIType.UIDeathTip;
    }

    public override void Hide()
    {
        base.Hide();
    }
}
