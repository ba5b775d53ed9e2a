/*
 * Moves an equipment item's upgrade level to another item. The left slot holds the item whose
 * level is given up and the right slot holds the item that receives it. PutGoodInBox fills the
 * left slot first and then the right one. For the left item it reads InheritData by upgrade level
 * to show gem and gold costs and success rates. TakeGoodOutBox empties whichever slot holds the
 * given good. The transmit button sends both IDs and the chosen cost type in a
 * ReqInheritanceMessage. ShowSucess displays the result. Show and Hide reset the slot state.
 */
using com.game.proto;
using UnityEngine;

public class UITransmit : UIWindow
{
    private bool bInit = false;
    /// <summary>
    /// Equip type taken from a good in PutGoodInBox or TakeGoodOutBox; -1 means unset.
    /// </summary>
    public int curtype = -1;

    /// <summary>
    /// Set to 0 when the left item is removed and to 1 when the right one is; Hide resets it to 0.
    /// </summary>
    public int curpos = 0;
    public long leftgoodid;
    public long rightgoodid;

    /// <summary>
    /// Upgrade levels of the left and right items. ShowSucess shows leftSlv on the right after a
    /// success.
    /// </summary>
    public int leftSlv = 0;
    public int rightRlv = 0;

    UISprite leftgoodsprite;
    UISprite rightgoodsprite;
    UISprite leftquitly;
    UISprite rightquitly;
    UILabel SucessRate;
    UILabel paygold;
    UILabel paystone;

    UIToggle checkgold;
    UIToggle checkgem;


    UILabel leftstrlvlabel;
    UILabel rightstrlvlabel;
    UnityEngine.Transform bhelp;
    UITexture m_bg1Texture;

    /// <summary>
    /// Success rates in percent for gold and gem payment, set from the left item's InheritData
    /// entry. Zero hides the rate in the CheckCom and CheckGem handlers.
    /// </summary>
    int gold = 0;
    int stone = 0;
    
    public UITransmit()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Looks up the child widgets once, guarded by bInit.
    /// </summary>
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }

        leftgoodsprite = transform.FindChild("ObjectLeft/SpriteIcon").GetComponent<UISprite>();
        leftquitly = transform.FindChild("ObjectLeft/SpriteLevel").GetComponent<UISprite>();
        rightgoodsprite = transform.FindChild("ObjectRight/SpriteIcon").GetComponent<UISprite>();
        rightquitly = transform.FindChild("ObjectRight/SpriteLevel").GetComponent<UISprite>();

        SucessRate = transform.FindChild("Rate/Label").GetComponent<UILabel>();
        checkgold = transform.FindChild("CheckCom").GetComponent<UIToggle>();
        checkgem = transform.FindChild("CheckGem").GetComponent<UIToggle>();
        paygold = transform.FindChild("CheckCom/LabelMoney").GetComponent<UILabel>();
        paystone = transform.FindChild("CheckGem/LabelGem").GetComponent<UILabel>();
        leftstrlvlabel = transform.FindChild("ObjectLeft/Label").GetComponent<UILabel>();
        rightstrlvlabel = transform.FindChild("ObjectRight/Label").GetComponent<UILabel>();
        bhelp = transform.FindChild("DescPanel");
        m_bg1Texture = transform.FindChild("bg1").GetComponent<UITexture>();
        bInit = true;
    }

    public override void Show()
    {
        base.Show();
        InitCompent();
        bhelp.gameObject.SetActive(false);
        leftstrlvlabel.text = string.Empty;
        rightstrlvlabel.text = string.Empty;
        
        SucessRate.text = string.Empty;
        // Gold payment is selected by default every time the window opens.
        checkgold.value = true;
        paygold.text = string.Empty;
        paystone.text = string.Empty;
        leftSlv = 0;
        rightRlv = 0;

        leftgoodid = 0;
        rightgoodid = 0;
        curtype = -1;
        rightgoodsprite.gameObject.SetActive(false);
        rightquitly.gameObject.SetActive(false);

        leftgoodsprite.gameObject.SetActive(false);
        leftquitly.gameObject.SetActive(false);
        gameObject.SetActive(true);
        // The background is loaded only while its texture is still unset.
        if (m_bg1Texture.mainTexture == null) StartCoroutine(Helper.SetTexture("XQ_bed", m_bg1Texture));
    }

    /// <summary>
    /// Clears the IDs, levels and sprite names. The sprite objects stay active here; the next Show
    /// deactivates them.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        curpos = 0;
        leftgoodsprite.spriteName = string.Empty;
        leftquitly.spriteName = string.Empty;
        leftgoodid = 0;
        rightgoodid = 0;
        rightgoodsprite.spriteName = string.Empty;
        rightquitly.spriteName = string.Empty;
        rightgoodid = 0;
        leftSlv = 0;
        rightRlv = 0;
        leftstrlvlabel.text = string.Empty;
        rightstrlvlabel.text = string.Empty;
        curtype = -1;
        gameObject.SetActive(false);
    }

    public void ShowLeft(int leftid)
    {

    }

    public void ShowRight(int rightid)
    {

    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            //显示左边装备物品的信息
            case "ObjectLeft":
                // Tips are shown only for a filled slot, with the goods looked up from the main
                // player by ID.
                if (leftgoodid != 0)
                {
                    UIManager.Instance.ShowGoodsTips(PlayerManager.Instance.GetMainPlayer().GetPlayerGoods(leftgoodid), ShowType.SHOW_Transmit);
                }
                break;
            //显示右边装备物品的信息
            case "ObjectRight":
                if (rightgoodid != 0)
                {
                    UIManager.Instance.ShowGoodsTips(PlayerManager.Instance.GetMainPlayer().GetPlayerGoods(rightgoodid), ShowType.SHOW_Transmit);
                }
                break;
            //按下转移按钮，执行转移动作
            case "Button_transmit":
                // Nothing is sent unless both slots hold an item.
                if (leftgoodid != 0 && rightgoodid != 0)
                {
                    ReqInheritanceMessage msg = new ReqInheritanceMessage();
                    msg.goodsID1 = leftgoodid;
                    msg.goodsID2 = rightgoodid;
                    // If the gem toggle is on it wins, giving costType 1; the gold toggle gives 2.
                    // If neither is on, costType is not set here. These keys match the CostList
                    // and SucessRateList indexes used in PutGoodInBox.
                    if (checkgem.value)
                    {
                        msg.costType = 1;
                    }
                    else if (checkgold.value)
                    {
                        msg.costType = 2;
                    }
                    NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
                    Helper.LogError("发送传承处理消息了！！！！！！！！！！！！！！！！！！！");
                }
                break;
            //按下勾选按钮，勾选金币
            case "CheckCom":
                // Shows the gold success rate, but only after a left item has set a nonzero rate.
                // Otherwise the label keeps its old text.
                if (gold != 0)
                {
                    SucessRate.text = UnitySingleton<DataManager>.Instance.GetString(710506) + gold.ToString();
                }
                break;
            //按下勾选按钮，勾选钻石
            case "CheckGem":
                if (stone != 0)
                {
                    SucessRate.text = UnitySingleton<DataManager>.Instance.GetString(710506) + stone.ToString();
                }
                break;
            //按下帮助按钮
            case "Btn_Help":
                bhelp.gameObject.SetActive(true);
                break;
            //按下退出按钮
            case "Btn_HelpOK":
                bhelp.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 将Agood决定转移的装备放入装备栏
    /// </summary>
    /// <param name="good"></param>
    public void PutGoodInBox(Goods good)
    {
        // Returns without placing anything when the good has no base info.
        GoodsData goodinfo = good.GoodsBaseInfo;
        if (goodinfo == null)
        {
            return;
        }
        // lvi is the item's upgrade level, used both for the level label and as the InheritData
        // key.
        var lvi = good.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);
        // An empty left slot is always filled first. Otherwise the good replaces whatever is in
        // the right slot, even if it is already filled.
        if (leftgoodid == 0)
        {
            leftgoodsprite.spriteName = goodinfo.IconName;
            leftquitly.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodinfo.Quality);
            leftgoodsprite.gameObject.SetActive(true);
            leftquitly.gameObject.SetActive(true);
            leftgoodid = good.ID;
            leftSlv = lvi;
            if (lvi > 0)
            {
                leftstrlvlabel.text = lvi.ToString();
            }
            else
            {
                leftstrlvlabel.text = string.Empty;
            }
            
            // Costs and rates are set only when InheritData has an entry for this level. Otherwise
            // the labels and rates keep their previous values. Rates are divided by 100, so a
            // stored 8000 is shown as 80.
            if (DataManager.Instance.InheritData.ContainsKey(lvi))
            {
                paystone.text = DataManager.Instance.InheritData[lvi].CostList[1][0].rewardNum.ToString();
                paygold.text = DataManager.Instance.InheritData[lvi].CostList[2][0].rewardNum.ToString();
                gold = DataManager.Instance.InheritData[lvi].SucessRateList[2] / 100;
                stone = DataManager.Instance.InheritData[lvi].SucessRateList[1] / 100;

                // The rate shown follows the gold toggle first and the gem toggle second.
                if(checkgold.value){
                    SucessRate.text = UnitySingleton<DataManager>.Instance.GetString(710506) + gold.ToString();
                }
                else if (checkgem.value)
                {
                    SucessRate.text = UnitySingleton<DataManager>.Instance.GetString(710506) + stone.ToString();
                }
                
            }
        }
        else
        {
            rightgoodsprite.spriteName = goodinfo.IconName;
            rightquitly.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodinfo.Quality);
            rightgoodsprite.gameObject.SetActive(true);
            rightquitly.gameObject.SetActive(true);
            rightgoodid = good.ID;
            rightRlv = lvi;
            if (lvi > 0)
            {
                rightstrlvlabel.text = lvi.ToString();
            }
            else
            {
                rightstrlvlabel.text = string.Empty;
            }
        }

        // curtype follows the most recently placed good, whichever slot it went into.
        curtype = goodinfo.EquipType;
        // Reopens the package view in transmit mode so the package window reflects the new slot
        // contents.
        UIManager.Instance.ShowPackage(MenuLeftType.UITransmit);
    }

    /// <summary>
    /// 将过来的已经在装备区的装备放回背包
    /// </summary>
    /// <param name="good"></param>
    public void TakeGoodOutBox(Goods good)
    {
        // The left slot is checked first. A good that matches neither slot leaves both slots
        // unchanged, but the code below still runs.
        if (leftgoodid == good.ID)
        {
            leftgoodid = 0;
            leftgoodsprite.spriteName = string.Empty;
            leftquitly.spriteName = string.Empty;
            leftgoodsprite.gameObject.SetActive(false);
            leftquitly.gameObject.SetActive(false);
            curpos = 0;
            leftSlv = 0;
            leftstrlvlabel.text = string.Empty;
        }
        else if(rightgoodid == good.ID)
        {
            rightgoodid = 0;
            rightgoodsprite.spriteName = string.Empty;
            rightquitly.spriteName = string.Empty;
            rightgoodsprite.gameObject.SetActive(false);
            rightquitly.gameObject.SetActive(false);
            curpos = 1;
            rightRlv = 0;
            rightstrlvlabel.text = string.Empty;
        }
        long goodid = 0;
        curtype = -1;
        if (rightgoodid != 0)
        {
            goodid = rightgoodid;
        }
        // Costs and rates belong to the left item. When the left slot is empty they are cleared,
        // even if a right item remains.
        if (leftgoodid != 0)
        {
            goodid = leftgoodid;
        }
        else
        {
            stone = 0;
            gold = 0;
            paystone.text = string.Empty;
            paygold.text = string.Empty;
            SucessRate.text = string.Empty;
        }

        // When either slot still holds an item, curtype is taken from the good passed in, not from
        // the remaining item.
        if (goodid != 0)
        {
            GoodsData goodinfo = good.GoodsBaseInfo;
            curtype = goodinfo.EquipType;
        }

        UIManager.Instance.ShowPackage(MenuLeftType.UITransmit);
    }

    /// <summary>
    /// A boo of 1 means success. The right label then shows the left item's former level and the
    /// left label is cleared. Any other value shows the failure notice.
    /// </summary>
    public void ShowSucess(int boo)
    {
        if (boo == 1)
        {
            rightstrlvlabel.text = leftSlv.ToString();
            leftstrlvlabel.text = string.Empty;
            UIManager.Instance.ShowNotice("levelup_9",new Vector3(0,-15,0));
        }
        else
        {
            UIManager.Instance.ShowNotice("levelup_10", new Vector3(0, -15, 0));
        }
    }
}
