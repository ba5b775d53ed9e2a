/*
 * Builds one row of the quest tracker: a tip text, a check highlight, an optional quest item
 * button and an optional teleport button. SetFlyIcon turns a monster or NPC key into a map and
 * target stored in QuestFlyIcon, and the fly button turns that into a teleport request. That
 * request first shows a cost confirmation, until the player ticks the box that saves the QuestFly
 * setting. The item button uses the quest item only when the player stands close to the quest
 * target on the same map.
 */
using System;
using System.Text;
using UnityEngine;
using com.game.proto;


/// <summary>
/// Teleport target of one tracker row; a mapid of 0 means no target, and the fly handler then does
/// nothing after stopping movement.
/// </summary>
public class QuestFlyIcon
{
    public int mapid; //地图ID
    public int targetid; //ID 索引
    public int targettype; //怪物2  npc1


    public QuestFlyIcon()
    {
        mapid = 0;
        targetid = 0;
        targettype = 0;

    }


}

public class Item_QuestTrack : UIController
{
    UILabel labTip;
    bool bInit = false;

    GameObject check;

    QuestFlyIcon fly = new QuestFlyIcon();

    UISprite sprGoods;
    GameObject sprFly;
    
    GameObject objGoods;
    /// <summary>
    /// Backpack index of the quest item; 0 means the row has no item, and UseGood then does
    /// nothing.
    /// </summary>
    int goodsIndex;

    Quest quest ;


    public Quest Getquest()
    {
        return quest;
    }



    public void SetCheck(bool bchek)
    {
        InitCompent();
        check.SetActive(bchek);
    }


    /// <summary>
    /// SetCheck, both Init overloads and SetFlyIcon reach this first, so the widgets are found
    /// whichever of them runs first.
    /// </summary>
    void InitCompent()
    {
        if (bInit == false)
        {
            check = transform.FindChild("bg_check").gameObject;
            labTip = transform.FindChild("Lable_Tip").GetComponent<UILabel>();
            sprGoods = transform.FindChild("Btn_Goods/spr_icon").GetComponent<UISprite>();

            objGoods = transform.FindChild("Btn_Goods").gameObject;
            sprFly = transform.FindChild("Btn_Fly").gameObject;
            bInit = true;
        }
    }

    public void Init(string qName)
    {


        // SetCheck also runs InitCompent, so objGoods and labTip are found before they are used
        // below.
        SetCheck(false);
        goodsIndex = 0;
        objGoods.SetActive(false);
        labTip.width = 237;

        labTip.text = qName;
    }

    public void Init(string tip, bool bcheck, GoodsData data , Quest questinfor)
    {
        InitCompent();

        quest = questinfor;

        goodsIndex = 0;


        if (data == null)
        {
            objGoods.SetActive(false);
        }
        else
        {
            sprGoods.spriteName = data.IconName;
            goodsIndex = data.GoodIndex;
            objGoods.SetActive(true);
        }

        labTip.text =  tip;
    }
    public void SetFlyIcon(string str)
    {
        

        InitCompent();

        if (string.IsNullOrEmpty(str))
        {
            labTip.width = 236;
            sprFly.SetActive(false);
            return;
        }

        MonsterBase monster = UnitySingleton<DataManager>.Instance.GetMonster(str);

        PosItem posInfor = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(str);


        
        if (posInfor != null && monster != null)
        {
            fly.mapid = (int) posInfor.mapid; //地图ID
            fly.targetid = (int)monster.Index;  //ID 索引
            // NPCType 2 maps to target type 1, and any value other than 1 or 2 maps to 2; NPCType
            // 1 leaves targettype as it was, which is 0 on a fresh row.
            if (monster.NPCType == 2)
            {
                fly.targettype = 1;
            }
            else if (monster.NPCType != 2 && monster.NPCType != 1)
            {
                fly.targettype = 2;
            }

            labTip.width = 235;
            sprFly.SetActive(true);
        }
        else
        {
            sprFly.SetActive(false);
        }
    }




    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_Goods":
                UseGood();
                break;
            case "Btn_Fly":
          
                // Auto movement stops on every press, even when the row has no target and the
                // handler returns next.
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopAutoMove();

                if (this.fly.mapid == 0)
                {
                    return;
                }

                // The confirmation is skipped once the QuestFly setting is 1, which
                // OnCheckMessageTips stores when the box is ticked.
                if (LocalSetting.GetOnlineSetting("QuestFly") != 1)
                {
                  
                    string tip = string.Empty;
                    string tip2 = string.Empty;

                    int viplevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel;

                    // Players without VIP get a plain tip; others get one formatted with their VIP
                    // level and VipTranTimes.
                    if (viplevel == 0)
                    {
                        tip2 = UnitySingleton<DataManager>.Instance.GetString(710512);
                    }
                    else
                    {
                        tip2 = string.Format(UnitySingleton<DataManager>.Instance.GetString(710634), viplevel.ToString(), UnitySingleton<PlayerManager>.Instance.VipTranTimes.ToString());
                    }
                        tip = tip2;
                    UIManager.Instance.CreatCheckTips(1, tip, this);
                }
                else
                {
                    sendflyask();
                }                
                break;

        }

    }

    public override void OnCheckMessageTips(int type,bool bCheck,EBtnType btnType)
    {
        if (btnType == EBtnType.OK)
        {
            // The skip setting is saved only when OK is pressed with the box ticked, but the
            // request is sent on any OK.
            if (bCheck)
                LocalSetting.SetOnlineSetting("QuestFly", 1);

            sendflyask();
        }
    }


    void sendflyask()
    {
        ReqUseFlyMessage senvalue = new ReqUseFlyMessage();
        senvalue.mapId = fly.mapid;
        senvalue.costType = 4;
        senvalue.targetType = fly.targettype;
        senvalue.targetID = fly.targetid;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(senvalue, (int)senvalue.msgID));
        // Each fly request is followed by a request for the VIP teleport count.
        UnitySingleton<NetManager>.Instance.SendVipTimes();
    }



    public void UseGood()
    {
        Helper.LogError(" fly.mapid:" + fly.mapid + " fly.targetid:" + fly.targetid);
        // Both a quest item and a quest are needed; rows built only through Init(string) have
        // goodsIndex 0 and do nothing here.
        if (goodsIndex != 0 && quest != null)
        {


            Goods good = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsbyIndex(goodsIndex);
            string monsString = UnitySingleton<QuestManager>.Instance.getKeyQuestString(quest);
            PosItem posInfor = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(monsString);

            // When the target position is unknown, the distance check is skipped and the item use
            // goes ahead.
            if (posInfor != null)
            {
                Vector3 curpos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition;
                // Heights are zeroed so only ground distance counts. Example: a player at (10, 5,
                // 10) and a target at (13, 0, 14) are 5 apart, over the limit of 4, so the tip
                // shows and no item is used.
                curpos = new Vector3(curpos.x, 0, curpos.z);

                Vector3 otherpos = new Vector3((float)posInfor.posx, 0, (float)posInfor.posz);
                uint mapid = SceneManager.Instance.CurMapID;

                if (mapid == posInfor.mapid)
                {
                    if (Vector3.Distance(curpos, otherpos) > 4)
                    {
                        UIManager.Instance.ShowTip(TipLevel.Tip, UnitySingleton<DataManager>.Instance.GetString(710256));
                        return;
                    }
                }
                else
                {
                    // On another map, the same tip is shown as when the player is too far away.
                    UIManager.Instance.ShowTip(TipLevel.Tip, UnitySingleton<DataManager>.Instance.GetString(710256));
                    return;
                }
            }


            // Checked after the position test, so a missing item is reported only when the player
            // is in range or the target position is unknown.
            if (good == null)
            {
                UIManager.Instance.ShowTip(TipLevel.Tip, UnitySingleton<DataManager>.Instance.GetString(700213));
                return;
            }
          
           
            MySingleton<Helper>.Instance.ReqUseGoodBackpack(good, GoodUseType.Use, 1);
        }
    }

    public void DestroyMe()
    {
        SetCheck(false);
        gameObject.SetActive(false);
        quest = null;
        // The row is hidden and its quest reference dropped before Unity destroys the object at
        // the end of the frame.
        GameObject.Destroy(this.gameObject);
    }







}
