/*
 * Renders one chat message into an NGUI label and wires up the clickable parts around it. Init
 * (list items), InitMiniChat (compact view) and InitSpecialData each cache the child objects they
 * need under their own flag and then fill the label. Init and InitMiniChat go through SetInfo.
 * SetInfo formats the text by channel, sizes the item's collider, places an underlined name button
 * and shows the goods button, then hands over to CheckIconShow, which swaps face codes for
 * sprites. The click handlers read the stored info and the IDs and name that SetInfo last
 * recorded. miniInit is set by InitMiniChat and by CleanLabel and is never cleared; once set,
 * SetInfo skips the goods button and CheckIconShow uses the compact offsets.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.proto;
using com.game;

/// <summary>
/// Plain data for one chat line, filled by callers and read by UIChatItem. A goodsid of 0 hides the
/// goods button, and a null noticePush hides the link button.
/// </summary>
public class ChatInfo
{
    public int nSenderCamp;			//发送者阵营
    public ECHATTYPE type;				//消息类型
    public long nSenderID;				//发送者ID
    public long toPlayerID;				//接收者ID
    public int bVipLevel;				//vip等级
    public int bGM;						//GM标志位
    public string strSenderName;		//发送者名字
    public string strTargetName;		//接收者名字
    public string strData;				//聊天数据
    public int index;					//聊天索引值

    public int typeValue;

    public int value1;
    public int value2;

    public long goodsid;
    public long goodsindex;

    public NoticePush noticePush;

    /// <summary>
    /// Fields not set here (bVipLevel, bGM, goodsid, goodsindex, noticePush) keep their C#
    /// defaults, so a fresh ChatInfo has no VIP or GM tag, no goods button and no link button.
    /// </summary>
    public ChatInfo()
    {
        nSenderID = 0;
        toPlayerID = 0;
        nSenderCamp = 0;
        strSenderName = string.Empty;
        strTargetName = string.Empty;
        strData = string.Empty;
        type = ECHATTYPE.CHAT_WORLD;
        index = 0;
        typeValue = 0;
        value1 = 0;
        value2 = 0;
    }
}

public class UIChatItem : UIWindow
{
    /// <summary>
    /// Copied from ChatInfo.index in Init and passed to ShowChatBtnList on a name click; it stays
    /// -1 until Init runs.
    /// </summary>
    private int index = -1;
    private int fontSize = 24;
    private BoxCollider boxCollider;
    private UILabel uilab;
    /// <summary>
    /// Each entry point caches only the children it uses, so Init, InitMiniChat/CleanLabel and
    /// InitSpecialData each keep their own flag.
    /// </summary>
    private bool bInit = false;
    private bool miniInit = false;
    private bool sInit = false;
    private GameObject BtnLine;
    /// <summary>
    /// The other party's name: the target when the main user sent the message, otherwise the
    /// sender. It is passed with the matching ID when NameBtn is clicked.
    /// </summary>
    private string Sendname = string.Empty;
    private long SendPlayerID;
    private long ToPlayerID;
    private UILabel Channel;
    private ChatInfo info;
    private GameObject BtnLink;
    private UILabel LinkLable;
    private GameObject SpObj;
    private GameObject GoodsBtn;
    private BoxCollider GoodsBox;
    /// <summary>
    /// Set to 1 by Init and to 2 by InitMiniChat; SetInfo builds a name button only when it is 1.
    /// </summary>
    private int Chatbyte = 1;


    /// <summary>
    /// One face sprite created by CheckIconShow, kept in SPList so that the next pass can destroy
    /// it.
    /// </summary>
    struct ChatSP
    {
        public string SPName;
        public float PosX;
        public UISprite SpObj;
    }
    private string chatstrfor = string.Empty;
    private string chatstrend = string.Empty;
    /// <summary>
    /// Five spaces, the same length as a face code ("/c_" plus two characters). Swapping one for
    /// the other keeps the later offsets in finalstr unchanged and leaves a gap for the sprite.
    /// </summary>
    private string InsterStr = "     ";
    private string SpNumber = string.Empty;
    private string finalstr = string.Empty;
    private List<ChatSP> SPList = new List<ChatSP>();

    /// <summary>
    /// Re-renders the stored message with or without the selection colour. Init must have run
    /// first, because this uses the stored info and resizes boxCollider.
    /// </summary>
    public void SetColor(bool useSelColor)
    {
        SetInfo(info, true, useSelColor);
    }

    public void Init(ChatInfo info, Transform parent, int count)
    {
        index = info.index;
        Chatbyte = 1;
        // Child lookups run only on the first Init, so the prefab must keep children with these
        // names.
        if (!bInit)
        {
            boxCollider = gameObject.GetComponent<BoxCollider>();
            uilab = transform.FindChild("Data").GetComponent<UILabel>();
            BtnLine = transform.FindChild("BtnLine").gameObject;
            Channel = transform.FindChild("Channel").GetComponent<UILabel>();
            BtnLink = transform.FindChild("Btn_Link").gameObject;
            LinkLable = BtnLink.transform.FindChild("label").GetComponent<UILabel>();
            SpObj = transform.FindChild("SPOBJ").gameObject;
            GoodsBtn = transform.FindChild("Btn_Goods").gameObject;
            GoodsBox = GoodsBtn.GetComponent<BoxCollider>();
            bInit = true;
        }

        gameObject.SetActive(true);
        // Zero-padded to at least two digits: count 5 gives "05", and count 123 stays "123".
        gameObject.name = string.Format("{0:00}", count);

        // With no parent, the item keeps its current position and scale.
        if (parent != null)
        {
            transform.parent = parent;
            transform.localPosition = new Vector3(0, 0, -20);
            transform.localScale = Vector3.one;
        }

        this.info = info;
        // this.info must be assigned before this call, because BShowLink reads noticePush from the
        // field.
        BShowLink();

        // The item is drawn selected only when its index matches DataManager's current choice and
        // a choice exists. Since -1 means no choice, an item whose own index is -1 is never
        // selected through this check.
        if (info.index == DataManager.Instance.CurChoseItemIndex && DataManager.Instance.CurChoseItemIndex != -1)
        {
            SetInfo(info, true, true);
        }
        else
        {
            SetInfo(info, true, false);
        }
    }

    public void SetPos(Vector3 pos)
    {
        transform.localPosition = pos;
    }

    public void CleanLabel()
    {
        // Setting miniInit here also switches later SetInfo calls on this object to the compact
        // layout.
        if (!miniInit)
        {
            uilab = transform.FindChild("Data").GetComponent<UILabel>();
            Channel = transform.FindChild("Channel").GetComponent<UILabel>();
            miniInit = true;
        }
        uilab.text = string.Empty;
        Channel.text = string.Empty;
    }

    /// <summary>
    /// Returns how many lines the label wrapped to once the text is set. setBox is false because
    /// this path never fetches boxCollider.
    /// </summary>
    public int InitMiniChat(ChatInfo info)
    {
        Chatbyte = 2;
        if (!miniInit)
        {
            uilab = transform.FindChild("Data").GetComponent<UILabel>();
            Channel = transform.FindChild("Channel").GetComponent<UILabel>();
            SpObj = transform.FindChild("SPOBJ").gameObject;
            miniInit = true;
        }

        Show();
        SetInfo(info, false, false);

        return uilab.GetLineCount();
    }

    public int GetDataLineCount()
    {
        return uilab.GetLineCount();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Steps run in a fixed order: text, collider, name button, goods button, face sprites.
    /// CheckIconShow comes last because it rewrites uilab.text and replaces each face code with
    /// spaces.
    /// </summary>
    private void SetInfo(ChatInfo info, bool setBox, bool useSelColor)
    {
        SendPlayerID = info.nSenderID;
        ToPlayerID = info.toPlayerID;

        string preText = "FFFF00";
        string tempStr = string.Empty;
        string sName = string.Empty;

        if (useSelColor)
        {
            sName = Helper.SetColor(info.strSenderName, ("FF00FF"));
        }
        else
        {
            sName = Helper.SetColor(info.strSenderName, ("97694F"));
        }


        if (info.nSenderID != PlayerManager.Instance.GetMainUserID())
        {
            Sendname = info.strSenderName;
        }
        else
        {
            Sendname = info.strTargetName;
        }
        string senderLevelName = string.Empty;
        string chatData;

        //新增一个类型用于显示逻辑
        if ((int)info.type > 0)
        {
            chatData = info.strData;
        }
        else
        if (Helper.Instance.CheckWords(info.strData, out chatData))
        {
            Helper.LogWarning(Sendname + " 的 聊天内容包含不文明信息！");
        }

        // 判定vip和gm
        string vipGmLevelData = string.Empty;
        if (info.bVipLevel > 0)
        {
            // The format from string 700126 is filled with the VIP level.
            vipGmLevelData = string.Format(DataManager.Instance.GetString(700126), info.bVipLevel);
        }
        // gm[-]
        if ((info.bGM & 0x0004) > 0)
        {
            vipGmLevelData += DataManager.Instance.GetString(700129);
        }
        // 副gm[-]
        if ((info.bGM & 0x0002) > 0)
        {
            vipGmLevelData += DataManager.Instance.GetString(700128);
        }
        // 正常gm[-]
        if ((info.bGM & 0x0001) > 0)
        {
            vipGmLevelData += DataManager.Instance.GetString(700127);
        }

        // universal
        string formmatString = DataManager.Instance.GetString(700130);

        // Only cleared here. The channel tag goes into uilab through the format, and Channel is
        // still used later to measure text widths.
        Channel.text = string.Empty;

        switch (info.type)
        {
            case ECHATTYPE.CHAT_WORLD:
                tempStr = DataManager.Instance.GetString(710170);
                preText = "ff9c00";
                uilab.text = string.Format(formmatString, preText, tempStr, sName, vipGmLevelData, preText, chatData);
                break;
            case ECHATTYPE.CHAT_SYSTEM:
                // System lines use their own three-argument format: colour, tag and message, with
                // no sender name.
                formmatString = DataManager.Instance.GetString(700133);
                tempStr = DataManager.Instance.GetString(700134);
                preText = "ffe400";
                uilab.text = string.Format(formmatString, preText, tempStr, chatData);
                break;
            case ECHATTYPE.CHAT_ROOMSYSTEM:
                // Room-system, treasure and bottom lines show chatData as is, with no channel tag
                // or sender.
                uilab.text = chatData;
                break;
            case ECHATTYPE.CHAT_TREASURE:
                uilab.text = chatData;
                break;
            case ECHATTYPE.CHAT_BOTTOM:
                uilab.text = chatData;
                break;
            case ECHATTYPE.CHAT_CAMP:
                tempStr = DataManager.Instance.GetString(700119);
                preText = "FFFF00";
                uilab.text = string.Format(formmatString, preText, tempStr, sName, vipGmLevelData, preText, chatData);
                break;
            case ECHATTYPE.CHAT_TEAM:
                tempStr = DataManager.Instance.GetString(710095);
                preText = "00a0ff";
                uilab.text = string.Format(formmatString, preText, tempStr, sName, vipGmLevelData, preText, chatData);
                break;
            case ECHATTYPE.CHAT_COCIATY:
                tempStr = DataManager.Instance.GetString(700014);
                preText = "00FF00";
                uilab.text = string.Format(formmatString, preText, tempStr, sName, vipGmLevelData, preText, chatData);
                break;
            case ECHATTYPE.CHAT_PRIVATE:
                tempStr = DataManager.Instance.GetString(700120);
                preText = "db4fff";

                // Private lines name the other party, with a different format for each direction.
                // The selection colour is applied to that name here, because sName is not part of
                // this format.
                if (info.nSenderID == PlayerManager.Instance.GetMainUserID())
                {
                    senderLevelName = info.strTargetName;
                    formmatString = DataManager.Instance.GetString(700135);
                }
                else
                {
                    senderLevelName = info.strSenderName;
                    formmatString = DataManager.Instance.GetString(700136);
                }
                if (useSelColor)
                {
                    senderLevelName = Helper.SetColor(senderLevelName, ("FF00FF"));
                }
                uilab.text = string.Format(formmatString, preText, tempStr, senderLevelName, preText, chatData);
                break;
            // CHAT_ALL and unknown types set no text, so the label keeps whatever it showed
            // before.
            case ECHATTYPE.CHAT_ALL:
                break;
            default:
                break;
        }

        // 添加碰撞盒
        if (setBox)
        {
            // Size plus centre give a box whose top-left corner is the item's origin. For a 600x48
            // label the centre is (300, -24), so the box spans x 0..600 and y -48..0.
            boxCollider.size = new Vector3(uilab.width, uilab.height, 0);
            // 计算中点约为 y
            boxCollider.center = new Vector3(uilab.width / 2, -uilab.height / 2, 0);
        }

        // 设置角色名字
        if ((transform.FindChild("NameBtn")) != null)
        {
            // Hidden first so that a reused item does not keep an earlier message's button; it is
            // shown again below only if a name position is found.
            transform.FindChild("NameBtn").gameObject.SetActive(false);
        }

        // 系统消息跳过
        if (Chatbyte == 1 && info.type != ECHATTYPE.CHAT_SYSTEM)
        {
            // -1 means "not found"; the button is placed only when both values end up positive.
            float leftPos = -1;
            float nameWidth = -1;
            if (info.nSenderID == PlayerManager.Instance.GetMainUserID())
            {
                if (info.type == ECHATTYPE.CHAT_PRIVATE)
                {
                    // The button goes over the target's name. Its x is the pixel width of all the
                    // text before that name.
                    nameWidth = uilab.GetSizeX(info.strTargetName);
                    int index = uilab.text.IndexOf(info.strTargetName);
                    string linestr = uilab.text.Substring(0, index);
                    leftPos = uilab.GetSizeX(linestr);
                }
                else
                {
                    // On the main user's own non-private lines, the name button's collider is
                    // turned off.
                    if ((transform.FindChild("NameBtn")) != null)
                    {
                        BoxCollider bc = (transform.FindChild("NameBtn")).GetComponent<BoxCollider>();
                        if (bc != null)
                        {
                            bc.enabled = false;
                        }
                    }
                }
            }
            else
            {
                int index = uilab.text.IndexOf(info.strSenderName);
                // A line without the sender's name (a system, treasure or bottom line) gets no name button.
                if (index >= 0)
                {
                    string linestr = uilab.text.Substring(0, index);
                    leftPos = uilab.GetSizeX(linestr);
                    nameWidth = uilab.GetSizeX(info.strSenderName);
                }
            }

            if (leftPos > 0 && nameWidth > 0)
            {
                // 设置名字
                float LinWidth = uilab.GetSizeX("_");
                // The underline is made of underscores. For example, a name 100 px wide with a 12
                // px underscore gives (int)(8.33 + 0.6) = 8 underscores.
                int LineCount = (int)(nameWidth / LinWidth + 0.6f);

                GameObject leftnamebtnobj = null;
                // 已存在则复用
                if ((transform.FindChild("NameBtn")) != null)
                {
                    // An existing NameBtn child is reused rather than instantiating a second one.
                    leftnamebtnobj = transform.FindChild("NameBtn").gameObject;
                    leftnamebtnobj.transform.localPosition = new Vector3(leftPos, 0, -20);
                    leftnamebtnobj.SetActive(true);
                }
                else // 否则重新创建
                {
                    // A new copy of BtnLine, parented to this item, becomes the name button.
                    leftnamebtnobj = GameObject.Instantiate(BtnLine) as GameObject;
                    leftnamebtnobj.transform.parent = transform;
                    leftnamebtnobj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    leftnamebtnobj.transform.localPosition = new Vector3(leftPos, 0, -20);
                    leftnamebtnobj.name = "NameBtn";
                    // BtnLine is a hidden template, so its copy is shown as the reused button is.
                    leftnamebtnobj.SetActive(true);
                }
                UILabel lable = leftnamebtnobj.GetComponent<UILabel>();
                if (null != lable)
                {
                    lable.text = string.Empty;

                    for (int j = 0; j < LineCount; j++)
                    {
                        lable.text += "_";
                    }
                    lable.text = lable.text;
                }
                // The collider covers the name's width and the full label height, extending right
                // and down from the button's position.
                BoxCollider bc = leftnamebtnobj.GetComponent<BoxCollider>();
                if (bc != null)
                {
                    bc.size = new Vector3(nameWidth, uilab.height, 0);
                    bc.center = new Vector3(nameWidth / 2, -uilab.height / 2, -5);
                    bc.enabled = true;
                }
            }
        }

        // The goods button only appears on items that have never gone through InitMiniChat or
        // CleanLabel.
        if (!miniInit)
        {
            CheckGoods();
        }
        CheckIconShow();
    }

    /// <summary>
    /// The button is as wide as strData measured in Channel's font and is centred that far back
    /// from the end of the full text. For example, text 300 px wide and data 100 px wide give a 100
    /// px box at x 250.
    /// </summary>
    private void CheckGoods()
    {
        if (info.goodsid != 0)
        {
            GoodsBtn.SetActive(true);
            GoodsBox.size = new Vector3(Channel.GetSizeX(info.strData), 30, 0);
            float xPos = Channel.GetSizeX(uilab.text) - GoodsBox.size.x / 2;
            GoodsBtn.transform.localPosition = new Vector3(xPos, -12, 0);
        }
        else
        {
            GoodsBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces each "/c_" code whose two-character key is in DataManager.FaceDic with five spaces,
    /// and puts a face sprite at the measured x of that spot. Sprites from the previous call are
    /// destroyed first, so repeated SetInfo calls do not pile up icons. At most 20 passes run, and
    /// each pass handles one "/c_" occurrence, whether it is replaced or skipped.
    /// </summary>
    private void CheckIconShow()
    {
        // Pass counter: the twentieth pass clears check, so the loop ends after it.
        int num = 20;
        for (int i = 0; i < SPList.Count; i++)
        {
            Destroy(SPList[i].SpObj.gameObject);
        }
        SPList.Clear();
        int index = 0;
        int PosofFullstr = 0;
        bool check = true;
        finalstr = uilab.text;
        chatstrend = finalstr;
        while (check)
        {
            num--;
            if (num == 0)
            {
                check = false;
                num = 20;
            }
            // chatstrend is the part of the text not yet scanned; finalstr is the whole text being
            // rewritten.
            index = chatstrend.IndexOf("/c_");
            if (index != -1)
            {
                if ((index + 5) < chatstrend.Length)
                {
                    SpNumber = chatstrend.Substring(index + 3, 2);
                    if (DataManager.Instance.FaceDic.ContainsKey(SpNumber))
                    {
                        // Finds where the unscanned tail starts inside finalstr, so that index,
                        // which is relative to the tail, becomes a position in the whole text.
                        PosofFullstr = finalstr.IndexOf(chatstrend);
                        // Example: for "hi/c_xy yo" with xy in FaceDic, the tail is the whole
                        // text, index is 2 and chatstrfor is "hi[-]". Its width is the sprite's x.
                        chatstrfor = finalstr.Substring(0, (PosofFullstr + index)) + "[-]";
                        ChatSP newSP = new ChatSP();
                        newSP.SPName = DataManager.Instance.FaceDic[SpNumber];

                        if (!miniInit)
                        {
                            // Full items measure with Channel; compact items measure with uilab
                            // and subtract 180.
                            newSP.PosX = Channel.GetSizeX(chatstrfor);
                        }
                        else
                        {
                            newSP.PosX = uilab.GetSizeX(chatstrfor) - 180;
                        }

                        if (chatstrend.Length <= index + 5)
                        {
                            chatstrend = string.Empty;
                            check = false;
                        }
                        else
                            chatstrend = chatstrend.Substring((index + 5), chatstrend.Length - index - 5);
                        // Swaps the five-character code for InsterStr at the same position, so the
                        // lengths match. The example above becomes "hi" followed by five spaces
                        // and " yo".
                        finalstr = finalstr.Remove(PosofFullstr + index, 5);
                        finalstr = finalstr.Insert(PosofFullstr + index, InsterStr);
                        if (SpObj == null)
                        {
                            SpObj = transform.FindChild("SPOBJ").gameObject;
                        }
                        GameObject obj = GameObject.Instantiate(SpObj) as GameObject;
                        if (obj != null)
                        {
                            obj.transform.parent = uilab.transform.parent;
                            obj.transform.localScale = Vector3.one;

                            if (!miniInit)
                            {
                                // Past the threshold, the sprite is shifted left and placed lower;
                                // each layout uses its own threshold and offsets.
                                if (newSP.PosX < 708)
                                {
                                    obj.transform.localPosition = new Vector3(newSP.PosX + 5, -10, 0);
                                }
                                else
                                {
                                    obj.transform.localPosition = new Vector3(newSP.PosX - 685, -40, 0);
                                }
                            }
                            else
                            {
                                if (newSP.PosX < 80)
                                {
                                    obj.transform.localPosition = new Vector3(newSP.PosX + 5, 0, 0);
                                }
                                else
                                {
                                    obj.transform.localPosition = new Vector3(newSP.PosX - 240, -10, 0);
                                }
                            }
                            obj.SetActive(true);
                            newSP.SpObj = obj.GetComponent<UISprite>();
                            newSP.SpObj.spriteName = newSP.SPName;
                        }


                        SPList.Add(newSP);



                    }
                    else
                    {
                        // Not a known face: scanning skips past "/c_" and continues, and this
                        // still counts as one of the 20 passes.
                        chatstrend = chatstrend.Substring((index + 3), chatstrend.Length - index - 3);
                        continue;
                    }

                }
                else
                {
                    check = false;
                }
            }
            else
            {
                check = false;
            }
        }
        // Writes back the text with codes replaced, then clears the scratch strings.
        uilab.text = finalstr;
        finalstr = string.Empty;
        chatstrfor = string.Empty;
        chatstrend = string.Empty;
    }

    public override void OnUIEvent(string Btnname, EUIEvent envent)
    {
        // Only clicks are handled; other UI events are ignored.
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(Btnname);
                break;
        }
    }

    public override void OnMessageBox(int index, EBtnType btnType)
    {
        base.OnMessageBox(index, btnType);
        switch (btnType)
        {
            case EBtnType.OK:
                {
                    // 1111 is the confirmation tip raised by Btn_Link when the player has a team
                    // leader. OK sends the same join request that the link sends directly without
                    // a leader.
                    switch (index)
                    {
                        // 聊天链接传送指定坊间
                        case 1111:
                            {
                                NetManager.Instance.SendReqJoinZoneQueue(info.noticePush.pushValue1, info.noticePush.pushValue2);
                            }
                            break;
                    }
                }
                break;
            
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the message text as is, without SetInfo's formatting, collider, name button, goods
    /// button or face sprites. It caches fewer children, under its own flag.
    /// </summary>
    public void InitSpecialData(ChatInfo info, Transform parent, int count)
    {
        if (!sInit){
            uilab = transform.FindChild("Data").GetComponent<UILabel>();
            BtnLine = transform.FindChild("BtnLine").gameObject;
            Channel = transform.FindChild("Channel").GetComponent<UILabel>();
            BtnLink = transform.FindChild("Btn_Link").gameObject;
            LinkLable = BtnLink.transform.FindChild("label").GetComponent<UILabel>();
            sInit = true;
        }
        this.info = info;
        BShowLink();

        gameObject.SetActive(true);
        gameObject.name = string.Format("{0:00}", count);

        if (parent != null)
        {
            transform.parent = parent;
            transform.localPosition = new Vector3(0, 0, -20);
            transform.localScale = Vector3.one;
        }

        SetInfo(info.typeValue);
    }

    private void SetInfo(int type)
    {
        // Copies the stored info's strData into the label as plain text.
        uilab.text = info.strData;
    }

    private void BShowLink()
    {
        // Whenever a notice is attached, the link button shows string 720246.
        if (info.noticePush != null)
        {
            BtnLink.SetActive(true);
            LinkLable.text = DataManager.Instance.GetString(720246);
        }
        else
        {
            BtnLink.SetActive(false);
        }
    }
    
    private void _OnClick(string Btnname)
    {
        // Cases match the names of the clicked child objects.
        switch (Btnname)
        {
            case "Btn_Goods":
                // Asks the server to show the sender's item with this goodsid.
                if (info.goodsid != 0)
                {
                    ReqShowGoodsMessage msg = new ReqShowGoodsMessage();
                    msg.playerID = info.nSenderID;
                    msg.goodsID = info.goodsid;
                    NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqShowGoodsMessage>(msg, (int)msg.msgID));
                }
                break;
            case "NameBtn":
                // Opens the action list for the other party: ToPlayerID when the main user sent
                // the line, otherwise the sender. Sendname was chosen the same way in SetInfo.
                if(PlayerManager.Instance.GetMainUserID() == SendPlayerID)
                {
                    UIManager.Instance.ShowChatBtnList(ToPlayerID,Sendname, index);
                }
                else
                {
                    UIManager.Instance.ShowChatBtnList(SendPlayerID,Sendname, index);
                }
                break;
            case "Btn_Link":
                {
                    // Links are refused in these two scene types and while cross-server; both
                    // cases show tip 710652.
                    if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
                    {
                        UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(710652));
                    }
                    else if (GameApp.Instance.isCrossServerNow)
                    {
                        UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(710652));
                    }
                    else if (info.noticePush != null)
                    {
                        // pushID 1 joins a zone queue. It is refused while mining or outside a
                        // team match, asks for confirmation when teamLeaderID is non-zero, and
                        // otherwise sends the request at once.
                        if (info.noticePush.pushID == 1)
                        {
                            if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
                            {
                                UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(630019));
                            }
                            else if(DataManager.Instance.MatchType != MatchType.MT_TEAM)
                            {
                                string str = DataManager.Instance.GetString(720250);
                                UIManager.Instance.ShowTip(0, str);
                            }
                            else if (DataManager.Instance.teamLeaderID != 0)
                            {
                                string str = DataManager.Instance.GetString(720247);
                                UIManager.Instance.CreateTip(false, 1111, str, this);
                            }
                            else
                            {
                                NetManager.Instance.SendReqJoinZoneQueue(info.noticePush.pushValue1, info.noticePush.pushValue2);
                            }
                        }
                        else if (info.noticePush.pushID == 10)
                        {
                            // pushID 10 requests a cross-server move, with pushValue2 as an int
                            // and pushValue1 as a string.
                            NetManager.Instance.ReqCrossServer((int)info.noticePush.pushValue2,info.noticePush.pushValue1.ToString());
                        }
                        else if (info.noticePush.pushID == 2)
                        {
                            // 进入副本
                            ReqEnterBattleMessage msg = new ReqEnterBattleMessage();
                            // pushID 2 enters the battle given by pushValue1; any other pushID
                            // does nothing.
                            msg.battleId = info.noticePush.pushValue1;
                            NetManager.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqEnterBattleMessage>(msg, (int)msg.msgID));
                        }
                    }
                }
                break;
        }
    }
}
