/*
 * Worship window for another player. ShowInfo opens it, fills in the target's name, level,
 * occupation, power and remaining count, parses the gold and gem prices, and loads the target's
 * character model. The gold and gem buttons send a worship request while any count remains, and
 * UpCostNum redraws the count after a change. Update closes the window once the main player moves
 * away from the NPC.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//遥拜

public class UIWorship : UIWindow
{
    /// <summary>
    /// Slot 0 belongs to the Btn_Gold button and slot 1 to Btn_Gem, matching the child paths found
    /// in InitCompent.
    /// </summary>
    UILabel[] CostLabel = new UILabel[2];
    UISprite[] CostIcon = new UISprite[2];
    UILabel WorshipNum;
    UILabel NameLabel;
    UILabel OccLabel;
    UILabel AttackLabel;
    UILabel LevelLabel;
    Transform RoleTran;
    UITexture m_Bg1 ;
    bool bInit = false;
    com.game.proto.ResPlayerWorshipInfoMessage UImsg;
    /// <summary>
    /// Countdown in seconds between the distance checks in Update.
    /// </summary>
    float looptime = 0.5f;
    /// <summary>
    /// Position of the NPC named in the last message. It keeps the value from an earlier message if
    /// that monster is not found.
    /// </summary>
    Vector3 NpcPos;

    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        WorshipNum = transform.FindChild("WorshipNum").GetComponent<UILabel>() ;
        NameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>() ;
        OccLabel = transform.FindChild("OccLabel").GetComponent<UILabel>() ;
        AttackLabel = transform.FindChild("AttackLabel").GetComponent<UILabel>() ;
        LevelLabel = transform.FindChild("LevelLabel").GetComponent<UILabel>() ;

        CostLabel[0] = transform.FindChild("Btn_Gold/NumLaebl").GetComponent<UILabel>() ;
        CostLabel[1] = transform.FindChild("Btn_Gem/NumLaebl").GetComponent<UILabel>() ;

        CostIcon[0] = transform.FindChild("Btn_Gold/Icon").GetComponent<UISprite>() ;
        CostIcon[1] = transform.FindChild("Btn_Gem/Icon").GetComponent<UISprite>() ;
        RoleTran = transform.FindChild("Role");

        m_Bg1 = transform.FindChild("bg1").GetComponent<UITexture>();
    }

    public void ShowInfo(com.game.proto.ResPlayerWorshipInfoMessage msg)
    {
        // Show runs InitCompent, so every label below exists before it is written.
        Show();
        UImsg = msg;
        NameLabel.text = msg.playerName;
        LevelLabel.text = "Lv." + msg.playerlevel.ToString();
        OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)msg.playerjob);
        AttackLabel.text = msg.playerPowerVale.ToString();
        // costnum counts the worships left, so maxnum - costnum of maxnum are the ones done today,
        // e.g. max 5 with 3 left gives 2 of 5.
        WorshipNum.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700397), msg.maxnum - msg.costnum, msg.maxnum);

        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(msg.npcId);

        if(monster!=null)
        NpcPos = monster.GetPosition();
        // The cost text is read as two comma-separated "id=amount" pairs. For example,
        // "34050=100,34053=20" puts 100 on the gold button and 20 on the gem button. Pairs with
        // any other ID are skipped. A wrong number of pairs, or a pair without exactly one "=", is
        // logged and leaves that button's earlier text.
        if (string.IsNullOrEmpty(msg.cost) == false)
        {
            string[] costs = msg.cost.Split(',');

            if (costs.Length == 2)
            {
                string[] cost = costs[0].Split('=');

                if (cost.Length == 2)
                {

                    if (cost[0].Equals("34050"))//金币
                    {
                        CostIcon[0].spriteName = "ZB_gold";
                        CostLabel[0].text = cost[1];
                    }
                    else if (cost[0].Equals("34053"))//钻石
                    {
                        CostIcon[1].spriteName = "ZB_diamond";
                        CostLabel[1].text = cost[1];
                    }
                }
                else
                {
                    Helper.LogError("花费信息有误 " + msg.cost);
                }

                cost = costs[1].Split('=');

                if (cost.Length == 2)
                {

                    if (cost[0].Equals("34050"))//金币
                    {
                        CostIcon[0].spriteName = "ZB_gold";
                        CostLabel[0].text = cost[1];
                    }
                    else if (cost[0].Equals("34053"))//钻石
                    {
                        CostIcon[1].spriteName = "ZB_diamond";
                        CostLabel[1].text = cost[1];
                    }
                }
                else
                {
                    Helper.LogError("花费信息有误 " + msg.cost);
                }

            }
            else
            {
                Helper.LogError("花费信息有误 " + msg.cost);
            }
        }

        // The model is loaded in a coroutine started on GameApp, into the Role child found in
        // InitCompent.
        GameApp.Instance.StartCoroutine(UnitySingleton<UIManager>.Instance.ShowUICharacter(msg.playerjob, msg.modelId, RoleTran.gameObject, msg.weaponModelId));
    }

    /// <summary>
    /// InitCompent runs before base.Show. The background texture is loaded only when bg1 has none,
    /// so reopening the window does not load it again.
    /// </summary>
    public override void Show()
    {
        InitCompent();
        base.Show();

        if (m_Bg1.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("GH_bg", m_Bg1));
        }
    }

    public override void Hide()
    {
        base.Hide();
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
    /// <summary>
    /// Maps button names to the cases in _OnClick; other names and null are ignored.
    /// </summary>
    static Dictionary<string, int> qy = new Dictionary<string, int>(4) {
					                        {"Btn_Close" , 0},
                                            {"Btn_Info" ,1},
                                            {"Btn_Gold" ,2},
                                            {"Btn_Gem" ,3},
   																																}
    ;
    private void _OnClick(string BtnName)
    {
        int switchValue2;
        if (BtnName != null && qy.TryGetValue(BtnName, out switchValue2))
        {
            switch (switchValue2)
            {
                case 0:
                    Hide();
                    break;
                case 1:
                    //打开目标玩家的人物信息
                    UnitySingleton<NetManager>.Instance.CheckRoleInfo(UImsg.playerID,4);
                    Hide();
                    break;
                case 2:
                    // Gold sends worship type 1 and gem sends type 2 through SendMessage.
                    SendMessage(1);
                    break;
                case 3:
                    SendMessage(2);
                    break;
                default:
                    break;
            }
        }
    }

    void SendMessage(int type)
    {
        // A request goes out only while costnum is above 0; otherwise localized tip 700398 is
        // shown and nothing is sent. The message is serialized with its own msgID and sent over
        // the game connection.
        if (UImsg.costnum>0)
        {
            com.game.proto.ReqWorshipMessage msg = new com.game.proto.ReqWorshipMessage() as com.game.proto.ReqWorshipMessage;
            msg.NpcID = UImsg.npcId;
            msg.type = type;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqWorshipMessage>(msg, (int)msg.msgID));//遥拜请求消息
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700398));
        }
    }

    /// <summary>
    /// 更新事件
    /// </summary>
    /// <param name="costnum"></param>
    public void UpCostNum(int costnum)
    {
        // Only costnum changes; maxnum keeps the value from ShowInfo, so the label uses the same
        // formula as there.
        UImsg.costnum = costnum;
        WorshipNum.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700397), UImsg.maxnum - UImsg.costnum, UImsg.maxnum);
    }
    void Update()
    {
        // Runs the distance check about every half second rather than every frame. Being more than
        // 5 units from NpcPos closes the window.
        looptime -= Time.deltaTime;
        if (looptime < 0.0f)
        {
            looptime = 0.5f;
            if (Vector3.Distance(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition(), NpcPos) > 5)
            {
                Hide();
            }
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIWorship;
    }

}
