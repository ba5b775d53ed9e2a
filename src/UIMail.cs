/*
 * Runs a mail window with a reading tab for personal or system mail and a writing tab with a
 * friend picker. On the first Show it looks up its controls and clones fixed pools of 30 mail rows
 * and 50 friend rows from hidden templates. Later shows only reset fields and refill rows from
 * DataManager's MyMailList and FriendList. Clicks arrive as button names, and row clicks recover
 * the row index from the clone's name. Reading, deleting, claiming and sending go out as protobuf
 * requests through NetManager, and delete confirmations come back through OnMessageBox. The public
 * refresh methods let outside code redraw rows, and most of them do nothing while bShow is false.
 */
using System.Collections.Generic;
using UnityEngine;
using com.game;
using com.game.proto;

/// <summary>
/// 邮箱功能
/// </summary>
public class UIMail : UIWindow
{
    /// <summary>
    /// 设置最大邮件数量
    /// </summary>
    int MaxItemNum = 30;

    /// <summary>
    /// 每页显示邮件数量
    /// </summary>
    int MailPageItemNum;

    /// <summary>
    /// 设置最大好友数量
    /// </summary>
    int MaxFrendItemNum = 50;

    /// <summary>
    /// 每页显示好友数量
    /// </summary>
    int FrendPageItemNum;


    /// <summary>
    /// 读取邮件恢复点坐标
    /// </summary>
    Vector3 ReadPanelStrat = Vector3.zero;

    /// <summary>
    /// 好友面板初始化回归点
    /// </summary>
    Vector3 FrendPanelStrat = Vector3.zero;

    #region 申明控件

    /// <summary>
    /// 系统邮件选中按键
    /// </summary>
    private UIToggle ReadCheck;

    /// <summary>
    /// 个人收件选中按键
    /// </summary>
    private UIToggle WriteCheck;

    /// <summary>
    /// 读邮件邮件阅读面板
    /// </summary>
    private GameObject ReadPanel;

    /// <summary>
    /// 阅读邮件下方阅读数量显示
    /// </summary>
    private UILabel ReadNumLabel;

    /// <summary>
    /// 发件人名字显示
    /// </summary>
    private UILabel ReadNameLabel;

    /// <summary>
    /// 阅读邮件标题显示
    /// </summary>
    private UILabel ReadTitelLable;

    /// <summary>
    /// 阅读邮件内容显示
    /// </summary>
    private UILabel ReadDescLabel;

    /// <summary>
    /// 阅读邮件时间显示
    /// </summary>
    private UILabel ReadTimeLabel;

    /// <summary>
    /// 阅读邮件滚动条控件
    /// </summary>
    private UIGrid ReadGrid;

    /// <summary>
    /// 阅读邮件滚动条弹簧组件
    /// </summary>
    private SpringPosition readsp;

    /// <summary>
    /// 系统邮件附件
    /// </summary>
    private GameObject SystemReadObj;

    /// <summary>
    /// 玩家发的邮件栏
    /// </summary>
    private GameObject PlayerReadObj;

    /// <summary>
    /// 发件面板
    /// </summary>
    private GameObject WritePanel;

    /// <summary>
    /// 收件人名字
    /// </summary>
    private UIInput NameInput;

    /// <summary>
    /// 邮件标题
    /// </summary>
    private UIInput TitelInput;

    /// <summary>
    /// 邮件内容
    /// </summary>
    private UIInput DescInput;

    /// <summary>
    /// 写邮件发送好友列表
    /// </summary>
    private UIGrid WriteGrid;

    /// <summary>
    /// 写邮件选择栏滚动条弹簧组件
    /// </summary>
    private SpringPosition frendsp;

    /// <summary>
    /// 允许领取的按钮
    /// </summary>
    MailGoodsItem[] mailGoodsItem = new MailGoodsItem[4];
    #endregion

    #region 操作数据
    /// <summary>
    /// 邮件当前面板 1:系统邮件 2:写邮件
    /// </summary>
    private byte CurPanel = 1;
    /// <summary>
    /// 是否初始化 只初始化一次
    /// </summary>
    private bool bInit;

    /// <summary>
    /// 当前阅读邮件
    /// </summary>
    private long CurReadMailID;

    /// <summary>
    /// 是否能领取邮件
    /// </summary>
    private bool bCanGet;

    /// <summary>
    /// 是否显示
    /// </summary>
    private bool bShow;

    /// <summary>
    /// 邮件显示类型
    /// </summary>
    private int MailCurType;

    /// <summary>
    /// 邮件分页起始下标
    /// </summary>
    private int MailBeginIndex;

    /// <summary>
    /// 好友分页起始下标
    /// </summary>
    private int FrendBeginIndex;

    /// <summary>
    /// 邮件模板
    /// </summary>
    private GameObject Emailobj;

    /// <summary>
    /// 好友模板
    /// </summary>
    private GameObject Frendobj;

    /// <summary>
    /// 邮件模板集合
    /// </summary>
    private List<MailInfo> MailList = new List<MailInfo>();

    /// <summary>
    /// 好友模板集合
    /// </summary>
    private List<MailFrendItem> FrendList = new List<MailFrendItem>();

    /// <summary>
    /// 上次选中的ID
    /// </summary>
    int OldEmailChoseIndex;
    #endregion


    #region 界面操作
    /// <summary>
    /// 界面初始化
    /// </summary>
    void InitCompent()
    {
        //只初始化一次
        if (bInit)
        {
            // On every Show after the first, only the reading state and input text are reset; the
            // pooled rows and found controls from the first run are kept and reused.
            ClearEmailInfo();
            bCanGet = false;
            CurReadMailID = 0;

            // Reopening always lands on the reading panel with CurPanel 1, which matches the
            // InitMail(true, 2) call that Show makes next.
            ReadPanel.SetActive(true);
            WritePanel.SetActive(false);

            CurPanel = 1;

            MailBeginIndex = 0;

            // One chained assignment sets every reader label and every write input to empty.
            ReadNameLabel.text = ReadTimeLabel.text = ReadDescLabel.text
                = ReadTitelLable.text = NameInput.value = TitelInput.value
                    = DescInput.value = string.Empty;

            // The bound 4 matches the four goods slots created in the first-run branch.
            for (int i = 0; i < 4; i++)
            {
                mailGoodsItem[i].Clear();
            }
            return;
        }
        // Set before the lookups so that every later call takes the reset branch above instead of
        // cloning the pools again.
        bInit = true;

        //控件初始化
        ReadCheck = transform.FindChild("SystemCheck").GetComponent<UIToggle>();

        // Each FindChild path here must exist in the window's hierarchy, or the chained
        // .gameObject or GetComponent call fails.
        ReadPanel = transform.FindChild("ReadEmailInfo").gameObject;

        ReadGrid = ReadPanel.transform.FindChild("EmailPanel/Grid").GetComponent<UIGrid>();


        // With MaxItemNum 30, integer division gives 7.
        MailPageItemNum = MaxItemNum / 4;
        // The grid's starting local position is recorded so InitMail can spring the list back to
        // it after a refill.
        ReadPanelStrat = ReadGrid.transform.localPosition;

        ReadNumLabel = ReadPanel.transform.FindChild("ReadInfo/NumLabel").GetComponent<UILabel>();
        ReadNameLabel = ReadPanel.transform.FindChild("ReadInfo/NameLable").GetComponent<UILabel>();
        ReadTitelLable = ReadPanel.transform.FindChild("ReadInfo/TitelLable").GetComponent<UILabel>();
        ReadDescLabel = ReadPanel.transform.FindChild("ReadInfo/DescLabel").GetComponent<UILabel>();
        ReadTimeLabel = ReadPanel.transform.FindChild("ReadInfo/TimeLable").GetComponent<UILabel>();

        WriteCheck = transform.FindChild("WriteCheck").GetComponent<UIToggle>();

        // SystemRead holds the goods slots and PlayerRead holds the player mail area; SetMailInfo
        // and InitMail show one and hide the other.
        SystemReadObj = ReadPanel.transform.FindChild("ReadInfo/SystemRead").gameObject;
        PlayerReadObj = ReadPanel.transform.FindChild("ReadInfo/PlayerRead").gameObject;
        // The slots are bound to children named Goods_Item0 to Goods_Item3, the same names
        // _OnClick matches to show a slot's goods.
        for (int i = 0; i < 4; i++)
        {
            mailGoodsItem[i] = new MailGoodsItem();
            mailGoodsItem[i].InitItem(ReadPanel.transform.FindChild("ReadInfo/SystemRead/Goods_Item" + i).gameObject);
            mailGoodsItem[i].Clear();
        }

        WritePanel = transform.FindChild("WriteEmail").gameObject;
        WriteGrid = WritePanel.transform.FindChild("FrendPanel/Grid").GetComponent<UIGrid>();

        // With MaxFrendItemNum 50, integer division gives 12.
        FrendPageItemNum = MaxFrendItemNum / 4;
        FrendPanelStrat = WriteGrid.transform.localPosition;

        NameInput = WritePanel.transform.FindChild("NameInput").GetComponent<UIInput>();
        TitelInput = WritePanel.transform.FindChild("TitelInput").GetComponent<UIInput>();
        DescInput = WritePanel.transform.FindChild("DescInput").GetComponent<UIInput>();

        ReadNameLabel.text = ReadTimeLabel.text = ReadDescLabel.text
            = ReadTitelLable.text = NameInput.value = TitelInput.value
                = DescInput.value = string.Empty;

        // The template is hidden, and Unity clones copy that inactive state, so every row stays
        // hidden until a fill loop activates its Check.gameObject.
        Emailobj = ReadGrid.transform.FindChild("EmailItem").gameObject;
        Emailobj.SetActive(false);
        if (Emailobj != null)
        {
            // Builds all 30 mail rows up front; mail lists longer than this show only their first
            // 30 entries.
            for (int i = 0; i < MaxItemNum; i++)
            {
                GameObject newitemobj = GameObject.Instantiate(Emailobj) as GameObject;
                // The name is "EmailItem" plus the index, and _OnClick strips that prefix and
                // parses the rest back to an int, so this name is how a click finds its MailInfo
                // in MailList.
                newitemobj.name = "EmailItem" + Helper.IntToString(i, 2);
                // Parenting under the grid lets UIGrid lay the row out; position and scale are set
                // after reparenting so the clone sits in grid space.
                newitemobj.transform.parent = ReadGrid.transform;
                newitemobj.transform.localPosition = Vector3.zero;
                newitemobj.transform.localScale = Vector3.one;

                // MailID 0 marks a row that shows no mail; ShowEmailPage writes 0 back into rows
                // past the end of the list.
                MailInfo tmpinfo = new MailInfo();
                tmpinfo.MailID = 0;
                // The toggle sits on the row root, so Check.gameObject is the whole row, and its
                // active flag is what shows or hides the row.
                tmpinfo.Check = newitemobj.GetComponent<UIToggle>();
                tmpinfo.StateIcon = newitemobj.transform.FindChild("Icon").GetComponent<UISprite>();
                tmpinfo.NameLabel = newitemobj.transform.FindChild("NameLabel").GetComponent<UILabel>();
                tmpinfo.TitelLabel = newitemobj.transform.FindChild("DescLabel").GetComponent<UILabel>();
                tmpinfo.TimeLabel = newitemobj.transform.FindChild("TimeLabel").GetComponent<UILabel>();
                // Sp is the attachment marker, shown only while the mail's accessory flag is set.
                tmpinfo.Sp = newitemobj.transform.FindChild("sp").gameObject;
                tmpinfo.Sp.SetActive(false);

                MailList.Add(tmpinfo);
            }
        }

        // The friend pool is built the same way as the mail pool, with 50 rows named "FrendItem"
        // plus the index for click parsing.
        Frendobj = WriteGrid.transform.FindChild("FrendItem").gameObject;
        Frendobj.SetActive(false);
        if (Frendobj != null)
        {
            for (int i = 0; i < MaxFrendItemNum; i++)
            {
                GameObject newitemobj = GameObject.Instantiate(Frendobj) as GameObject;
                newitemobj.name = "FrendItem" + Helper.IntToString(i, 2);
                newitemobj.transform.parent = WriteGrid.transform;
                newitemobj.transform.localPosition = Vector3.zero;
                newitemobj.transform.localScale = Vector3.one;

                MailFrendItem tmpitem = new MailFrendItem();
                tmpitem.Init(newitemobj);

                FrendList.Add(tmpitem);
            }
        }
        MailBeginIndex = 0;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        // bShow must be set before InitMail runs, because InitMail returns early while it is
        // false.
        bShow = true;
        //UI初始化
        InitCompent();
        // Sorting happens before InitMail so that rows follow the sorted MyMailList order.
        UnitySingleton<DataManager>.Instance.SortEmail();

        //界面初始化
        base.Show();

        //显示系统邮件
        InitMail(true, 2);

        // The system toggle is checked to match the system mail type that InitMail just loaded.
        ReadCheck.value = true;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hide()
    {
        bShow = false;
        CurReadMailID = 0;
        // Clearing MailCurType to 0 matters: InitMail returns early when the type is unchanged, so
        // without this the next Show would leave stale rows in place.
        MailCurType = 0;
        bCanGet = false;
        base.Hide();
    }
    /// <summary>
    /// 按钮消息处理
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Only button events are handled; any other event type is ignored.
        switch (envent)
        {
            case EUIEvent.Button:
                _OnClick(name);
                break;
        }
    }

    /// <summary>
    /// 点击
    /// </summary>
    void _OnClick(string name)
    {
        // Row clicks are matched by name: "EmailItem12" becomes "12", which parses to 12 and picks
        // MailList[12]. A name whose suffix does not parse falls through to the switch below.
        if (name.IndexOf("EmailItem") != -1)
        {
            string remark = name.Replace("EmailItem", string.Empty);
            int indexs = 0;
            if (int.TryParse(remark, out indexs))
            {
                // The previously checked row is unchecked, except when it is row 0 or the row just
                // clicked.
                if (OldEmailChoseIndex != 0 && OldEmailChoseIndex != indexs)
                {
                    MailList[OldEmailChoseIndex].Check.value = false;
                }
                OldEmailChoseIndex = indexs;
                MailList[indexs].Check.value = true;
                // The row's MailID is passed to CheckMail, which fills the reader and may send a
                // read request.
                CheckMail(MailList[indexs].MailID);
                return;
            }
        }
        if (name.IndexOf("FrendItem") != -1)
        {
            string remark = name.Replace("FrendItem", string.Empty);
            int indexs = 0;
            if (int.TryParse(remark, out indexs))
            {
                // A friend click only copies the friend's name into the recipient field while the
                // writing state (CurPanel 2) is active.
                if (CurPanel == 2)
                {
                    NameInput.value = FrendList[indexs].NameLabel.text;
                }
                return;
            }
        }

        switch (name)
        {
            // The system tab loads mail type 2 and opens its first mail.
            case "SystemCheck":
                CurPanel = 1;
                ReadPanel.SetActive(true);
                WritePanel.SetActive(false);

                InitMail(true, 2);
                break;
            case "WriteCheck":
                CurPanel = 2;
                ReadPanel.SetActive(false);
                WritePanel.SetActive(true);

                InitFrend();
                break;
            // Reply switches to the writing panel. InitFrend clears the inputs through ClearWrite,
            // so the sender's name has to be copied in after that call, or it would be wiped.
            case "Btn_Return":
                //回复邮箱
                CurPanel = 2;
                ReadPanel.SetActive(false);
                WritePanel.SetActive(true);

                InitFrend();

                //对方名字不为空
                if (!string.IsNullOrEmpty(ReadNameLabel.text))
                {
                    NameInput.value = ReadNameLabel.text;
                }
                break;
            // The player tab keeps the reading panel visible but sets CurPanel to 2, so friend-row
            // clicks would also fill the recipient field. It loads mail type 1.
            case "PlayerCheck":
                CurPanel = 2;
                ReadPanel.SetActive(true);
                WritePanel.SetActive(false);

                InitMail(true, 1);
                break;
            // Delete-read only asks for confirmation here. Tip id 700032 also picks the tip text,
            // and OnMessageBox maps an OK on it to DeleteOK(2).
            case "Btn_DeleteRead":
                //删除已读
                if (UnitySingleton<DataManager>.Instance.MyMailList.Count > 0)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700032,
                        UnitySingleton<DataManager>.Instance.GetString(700032), this);
                }
                break;
            // Delete-all asks with tip 700033, and an OK on it reaches DeleteOK(1).
            case "Btn_DeleteAll":
                //删除所有
                if (UnitySingleton<DataManager>.Instance.MyMailList.Count > 0)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700033,
                        UnitySingleton<DataManager>.Instance.GetString(700033), this);
                }
                break;
            // Single delete needs an open mail. A mail that still has attachments asks first with
            // tip 700034, which leads to DeleteOK(3). A mail without attachments is deleted at
            // once.
            case "Btn_DeleteOne":
                //删除单个邮件
                if (CurReadMailID == 0)
                {
                    return;
                }
                if (UnitySingleton<DataManager>.Instance.GetMail(CurReadMailID).accessory)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700034,
                        UnitySingleton<DataManager>.Instance.GetString(700034), this);
                }
                else
                {
                    DeletMailSend(3, CurReadMailID);
                }
                break;
            // bCanGet is only true after SetMailInfo opened a mail with attachments.
            // ClearEmailInfo or a no-accessory UpDateMail clears it, and then the button sends
            // nothing.
            case "Btn_Get":
                //领取
                if (bCanGet)
                {
                    ReqMailGoodsMessage msg = new ReqMailGoodsMessage();
                    msg.mailID = CurReadMailID;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
                }
                break;
            // Each goods slot click shows the goods of that slot; the slot names match the
            // children bound during first-time setup.
            case "Goods_Item0":
                mailGoodsItem[0].ShowItemGoods();
                break;
            case "Goods_Item1":
                mailGoodsItem[1].ShowItemGoods();
                break;
            case "Goods_Item2":
                mailGoodsItem[2].ShowItemGoods();
                break;
            case "Goods_Item3":
                mailGoodsItem[3].ShowItemGoods();
                break;
            case "Btn_Close":
                Hide();
                break;
            case "Btn_Send":
                CheckSend();
                break;
        }
    }


    /// <summary>
    /// 发送时确认发送内容
    /// </summary>
    private void CheckSend()
    {
        // Checks run in this order, and the first failure shows its tip and stops. With a
        // 12-character title and an empty body, only tip 700036 appears. Lengths are C# string
        // lengths in UTF-16 units.
        if (NameInput.value.Equals(string.Empty))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700035);
            return;
        }
        if (TitelInput.value.Length > 10)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700036);
            return;
        }
        if (DescInput.value.Length > 150)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700037);
            return;
        }
        if (TitelInput.value.Equals(string.Empty))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700038);
            return;
        }
        if (DescInput.value.Equals(string.Empty))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700039);
            return;
        }
        //发送
        ReqSendMailMessage msg = new ReqSendMailMessage();
        // The request carries the main user's id as sender and the raw input text, with no word
        // filtering applied here.
        msg.sendPlayerID = UnitySingleton<PlayerManager>.Instance.GetMainUserID();
        msg.targetName = NameInput.value;
        msg.mailTitle = TitelInput.value;
        msg.mainInfo = DescInput.value;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));

        //发送邮件成功的音频播放
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("fasong_youjian", false); 
    }

    #endregion

    #region 提示回调相关

    /// <summary>
    /// 不同提示框删除操作
    /// </summary>
    private void DeleteOK(int TipsType)
    {
        // Types 1 (delete all) and 2 (delete read) first check HaveGoods and, if goods remain,
        // show a second confirmation with tip id 2 or 3. An OK on that tip comes back as
        // DeleteOK(4) or DeleteOK(5), which skip the goods check. Trace: delete-all, then tip
        // 700033 OK, then DeleteOK(1) with goods present, then tip 2 OK, then DeleteOK(4), then
        // DeletMailSend(1, 0).
        if (TipsType == 1 || TipsType == 4)
        {
            if (UnitySingleton<DataManager>.Instance.HaveGoods(1)
                && TipsType != 4)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(false, 2,
                    UnitySingleton<DataManager>.Instance.GetString(700034), this);
                return;
            }
            DeletMailSend(1, 0);
        }
        else if (TipsType == 2 || TipsType == 5)
        {
            if (UnitySingleton<DataManager>.Instance.HaveGoods(2)
                && TipsType != 5)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(false, 3,
                    UnitySingleton<DataManager>.Instance.GetString(700034), this);
                return;
            }
            DeletMailSend(2, 0);
        }
        else if (TipsType == 3)
        {
            // Type 3 deletes whichever mail is open when the confirmation is accepted.
            DeletMailSend(3, CurReadMailID);
        }
    }

    /// <summary>
    /// 发送删除邮件
    /// 1 删除全部 2 删除已读 3 删除单个
    /// </summary>
    private void DeletMailSend(int delettype, long mailid)
    {
        // The mail ids are built here on the client. Type 1 takes every mail of the current type,
        // type 2 takes those of the current type with mailState 2, and type 3 takes only the given
        // id. For types 1 and 2, mailid is only used in the log line.
        ReqDeleteMailMessage msg = new ReqDeleteMailMessage();
        msg.delType = delettype;
        //当前邮件类型
        msg.mailType = MailCurType;
        
        switch (delettype)
        {
            case 1:
                //删除所有
                for (int i = 0; i < UnitySingleton<DataManager>.Instance.MyMailList.Count; i++)
                {
                    if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailType == MailCurType)
                    {
                        msg.mailID.Add(UnitySingleton<DataManager>.Instance.MyMailList[i].mailID);
                    }
                }
                break;
            case 2:
                //删除所有已读邮件
                for (int i = 0; i < UnitySingleton<DataManager>.Instance.MyMailList.Count; i++)
                {
                    if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailType == MailCurType
                        && UnitySingleton<DataManager>.Instance.MyMailList[i].mailState == 2)
                    {
                        msg.mailID.Add(UnitySingleton<DataManager>.Instance.MyMailList[i].mailID);
                    }
                }
                break;
            case 3:
                //删除单个邮件
                msg.mailID.Add(mailid);
                break;
        }
        // Logs the delete type and id before the request goes out.
        TestLog.Log("删除邮件 删除类型 " + delettype + "  MailID " + mailid);
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
    }
    #endregion

    #region 界面刷新
    /// <summary>
    /// 清空选中
    /// </summary>
    private void ClearEmailInfo()
    {
        // Resets everything the reader shows. With bCanGet false, the claim button does nothing
        // until another mail with attachments is opened.
        CurReadMailID = 0;
        ReadNameLabel.text = ReadTimeLabel.text = ReadDescLabel.text = ReadTitelLable.text = string.Empty;
        for (int i = 0; i < 4; i++)
        {
            mailGoodsItem[i].Clear();
        }
        bCanGet = false;
    }


    /// <summary>
    /// 获取发件人名称
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private string GetSendName(MailItem item)
    {
        // A sendNameID of 0 means the literal sendName is used; any other id is looked up as a
        // localized string.
        if (item.sendNameID == 0)
        {
            return item.sendName;
        }

        return UnitySingleton<DataManager>.Instance.GetString(item.sendNameID);
    }

    /// <summary>
    /// 选中信息修改
    /// </summary>
    public void SetMailInfo(MailItem mail)
    {
        // Nothing changes while the window is hidden, but CheckMail still sends its read request
        // after this returns.
        if (!(bShow)) 
        {
            return;
        }
        //阅读邮件 1未读 2已读
        for (int i = 0; i < MailList.Count; i++)
        {
            // The row's icon switches to the sprite ShowEmailPage uses for read mail, right away
            // and before the server confirms the read.
            if (MailList[i].MailID == mail.mailID)
            {
                MailList[i].StateIcon.spriteName = "Icon_00020";
                break;
            }
        }

        CurReadMailID = mail.mailID;

        ReadNameLabel.text = GetSendName(mail);

        string text = string.Empty;
        // A nonzero titleID formats a localized string with titleStr as its argument; otherwise
        // titleStr is used as is. Either way the result passes through CheckWords before display.
        if (mail.titleID != 0)
        {
            text = UnitySingleton<DataManager>.Instance.GetString(mail.titleID, mail.titleStr);
        }
        else
        {
            text = mail.titleStr;
        }
        MySingleton<Helper>.Instance.CheckWords(text, out text);
        ReadTitelLable.text = text;

        if (mail.textID != 0)
        {
            text = UnitySingleton<DataManager>.Instance.GetString(mail.textID, mail.mailStrList);
        }
        else
        {
            text = mail.mailStr;
        }
        // Mail types other than 2 get CheckWords on the body and show the player area. Type 2
        // skips CheckWords and shows the goods slots.
        if (mail.mailType != 2)
        {
            MySingleton<Helper>.Instance.CheckWords(text, out text);
            SystemReadObj.SetActive(false);
            PlayerReadObj.SetActive(true);
        }
        else
        {
            SystemReadObj.SetActive(true);
            PlayerReadObj.SetActive(false);

        }
        ReadDescLabel.text = text;

        text = null;

        // ServerTime is divided by 1000 and subtracted from delTime, then the difference is
        // divided by 86400 and rounded up. A difference of 90000 gives about 1.04, shown as 2; a
        // difference of 0 or less leaves the label empty.
        int time = Mathf.CeilToInt(1f * (mail.delTime - UnitySingleton<GameApp>.Instance.ServerTime / 1000L) / 86400f);

        if (time > 0)
        {
            ReadTimeLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700025), time.ToString());
        }
        else
        {
            ReadTimeLabel.text = string.Empty;
        }

        // Attachments fill at most four slots, and the rest stay empty. With 2 goods, slots 0 and
        // 1 are set and slots 2 and 3 are cleared. With more than 4 goods, the extra goods are
        // ignored and the clearing loop does not run. bCanGet is set even when goodsList is empty.
        if (mail.accessory)
        {
            bCanGet = true;
            for (int i = 0; i < mail.goodsList.Count; i++)
            {
                if (i < 4)
                {
                    mailGoodsItem[i].SetItemInfo(mail.goodsList[i].goodsmodelid, mail.goodsList[i].goodsnum);
                }
            }
            for (int i = mail.goodsList.Count; i < mailGoodsItem.Length; i++)
            {
                mailGoodsItem[i].Clear();
            }
        }
        else
        {
            for (int i = 0; i < mailGoodsItem.Length; i++)
            {
                mailGoodsItem[i].Clear();
            }
            bCanGet = false;
        }
    }


    /// <summary>
    /// 邮件显示分页
    /// </summary>
    private void ShowEmailPage(int index)
    {
        // Row i shows MyMailList[index + i]; a call with index 0 and 35 mails shows mails 0 to 29
        // and none of 30 to 34. Mails of the other type still use up a row but that row is hidden.
        // Rows past the end of the list are hidden and get MailID 0, so UpDateMail and RemoveGoods
        // cannot match them.
        MailBeginIndex = index;
        for (int i = 0; i < MaxItemNum; i++)
        {
            if (index < UnitySingleton<DataManager>.Instance.MyMailList.Count)
            {
                if (UnitySingleton<DataManager>.Instance.MyMailList[index].mailType == MailCurType)
                {
                    MailList[i].Check.gameObject.SetActive(true);
                }
                else
                {
                    MailList[i].Check.gameObject.SetActive(false);
                }
                //邮件未读
                if (UnitySingleton<DataManager>.Instance.MyMailList[index].mailState == 1)
                {
                    MailList[i].StateIcon.spriteName = "Icon_11";
                }
                else
                {
                    MailList[i].StateIcon.spriteName = "Icon_00020";
                }
                MailList[i].MailID = UnitySingleton<DataManager>.Instance.MyMailList[index].mailID;
                MailList[i].NameLabel.text = GetSendName(UnitySingleton<DataManager>.Instance.MyMailList[index]);
                if (UnitySingleton<DataManager>.Instance.MyMailList[index].titleID != 0)
                {
                    MailList[i].TitelLabel.text = UnitySingleton<DataManager>.Instance.GetString(
                        UnitySingleton<DataManager>.Instance.MyMailList[index].titleID,
                        UnitySingleton<DataManager>.Instance.MyMailList[index].titleStr);
                }
                else
                {
                    MailList[i].TitelLabel.text = UnitySingleton<DataManager>.Instance.MyMailList[index].titleStr;
                }
                if (UnitySingleton<DataManager>.Instance.MyMailList[index].accessory)
                {
                    MailList[i].Sp.SetActive(true);
                }
                else
                {
                    MailList[i].Sp.SetActive(false);
                }
                // Uses the same rounded-up day count as SetMailInfo.
                int time = Mathf.CeilToInt(1f * (UnitySingleton<DataManager>.Instance.MyMailList[index].delTime - UnitySingleton<GameApp>.Instance.ServerTime / 1000L) / 86400f);

                if (time > 0)
                {
                    MailList[i].TimeLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700025), time.ToString());
                }
                else
                {
                    MailList[i].TimeLabel.text = string.Empty;
                }
                index++;
            }
            else
            {
                MailList[i].Check.gameObject.SetActive(false);
                MailList[i].MailID = 0;
            }
        }
        // repositionNow makes UIGrid lay the rows out again, so hidden rows free up their space.
        ReadGrid.repositionNow = true;
        // The counter shows the total mail count over the pool size, for example "35/30", no
        // matter which type is shown.
        ReadNumLabel.text = UnitySingleton<DataManager>.Instance.MyMailList.Count.ToString() + "/" + MaxItemNum;
    }

    /// <summary>
    /// 初始化信箱
    /// 1 个人 2 系统
    /// </summary>
    public void InitMail(bool bchose, int CurShowType)
    {
        //系统邮箱显示包裹
        if (CurShowType != 1)
        {
            // The slot and player objects are switched even when the window is hidden, before the
            // bShow check below.
            SystemReadObj.SetActive(true);
            PlayerReadObj.SetActive(false);
        }
        else
        {
            SystemReadObj.SetActive(false);
            PlayerReadObj.SetActive(true);
        }
        if (!bShow) //界面没显示
        {
            return;
        }
        // Calling again with the current type does nothing, so clicking the active tab does not
        // refill it. Hide resets the type to 0 to force the next fill.
        if (MailCurType == CurShowType)
        {
            return;
        }
        // A CurShowType of 0 keeps the previous type but still refreshes with it.
        if (CurShowType != 0)
        {
            MailCurType = CurShowType;
        }
        ClearEmailInfo();

        // Rows map one-to-one to list positions, so mails of the other type hide their row. For
        // the list [type 1, type 2, type 2] with type 2 shown, row 0 is hidden and rows 1 and 2
        // are shown. When the list is longer than the 30 rows, only the first 30 are drawn, and no
        // row is hidden by the second branch.
        if (UnitySingleton<DataManager>.Instance.MyMailList.Count <= MailList.Count)
        {
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.MyMailList.Count; i++)
            {
                //是否在当前界面类中显示
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailType == MailCurType)
                {
                    MailList[i].Check.gameObject.SetActive(true);
                }
                else
                {
                    MailList[i].Check.gameObject.SetActive(false);
                }

                //邮件未读
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailState == 1)
                {
                    MailList[i].StateIcon.spriteName = "Icon_11";
                }
                else
                {
                    MailList[i].StateIcon.spriteName = "Icon_00020";
                }
                MailList[i].MailID = UnitySingleton<DataManager>.Instance.MyMailList[i].mailID;
                MailList[i].NameLabel.text = GetSendName(UnitySingleton<DataManager>.Instance.MyMailList[i]);
                string text = string.Empty;
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].titleID != 0)
                {
                    text = UnitySingleton<DataManager>.Instance.GetString(
                        UnitySingleton<DataManager>.Instance.MyMailList[i].titleID,
                        UnitySingleton<DataManager>.Instance.MyMailList[i].titleStr);
                }
                else
                {
                    text = UnitySingleton<DataManager>.Instance.MyMailList[i].titleStr;
                }
                // Titles pass through CheckWords in both branches of this fill.
                MySingleton<Helper>.Instance.CheckWords(text, out text);
                MailList[i].TitelLabel.text = text;

                //附件问题
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].accessory)
                {
                    MailList[i].Sp.SetActive(true);
                }
                else
                {
                    MailList[i].Sp.SetActive(false);
                }

                //计算邮件还有几天删除
                int time = Mathf.CeilToInt(1f * (UnitySingleton<DataManager>.Instance.MyMailList[i].delTime -
                    UnitySingleton<GameApp>.Instance.ServerTime / 1000L) / 86400f);
                if (time > 0)
                {
                    MailList[i].TimeLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700025), time.ToString());
                }
                else
                {
                    MailList[i].TimeLabel.text = string.Empty;
                }
            }

            //模板数超出邮件的部分隐藏了
            for (int i = UnitySingleton<DataManager>.Instance.MyMailList.Count; i < MailList.Count; i++)
            {
                MailList[i].Check.gameObject.SetActive(false);
            }
        }
        else if (UnitySingleton<DataManager>.Instance.MyMailList.Count > MailList.Count)
        {
            for (int i = 0; i < MailList.Count; i++)
            {
                //是否在当前界面类中显示
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailType == MailCurType)
                {
                    MailList[i].Check.gameObject.SetActive(true);
                }
                else
                {
                    MailList[i].Check.gameObject.SetActive(false);
                }

                //邮件未读
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailState == 1)
                {
                    MailList[i].StateIcon.spriteName = "Icon_11";
                }
                else
                {
                    MailList[i].StateIcon.spriteName = "Icon_00020";
                }
                MailList[i].MailID = UnitySingleton<DataManager>.Instance.MyMailList[i].mailID;
                MailList[i].NameLabel.text = GetSendName(UnitySingleton<DataManager>.Instance.MyMailList[i]);
                string text = string.Empty;
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].titleID != 0)
                {
                    text = UnitySingleton<DataManager>.Instance.GetString(
                        UnitySingleton<DataManager>.Instance.MyMailList[i].titleID,
                        UnitySingleton<DataManager>.Instance.MyMailList[i].titleStr);
                }
                else
                {
                    text = UnitySingleton<DataManager>.Instance.MyMailList[i].titleStr;
                }
                MySingleton<Helper>.Instance.CheckWords(text, out text);
                MailList[i].TitelLabel.text = text;

                //附件问题
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].accessory)
                {
                    MailList[i].Sp.SetActive(true);
                }
                else
                {
                    MailList[i].Sp.SetActive(false);
                }

                //计算邮件还有几天删除
                int time = Mathf.CeilToInt(1f * (UnitySingleton<DataManager>.Instance.MyMailList[i].delTime -
                    UnitySingleton<GameApp>.Instance.ServerTime / 1000L) / 86400f);
                if (time > 0)
                {
                    MailList[i].TimeLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700025), time.ToString());
                }
                else
                {
                    MailList[i].TimeLabel.text = string.Empty;
                }
            }
        }

        // Opens the first mail of the current type. Row i equals list index i; a mail past the
        // pool is opened with no row checked.
        if (bchose && UnitySingleton<DataManager>.Instance.MyMailList.Count != 0)
        {
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.MyMailList.Count; i++)
            {
                if (UnitySingleton<DataManager>.Instance.MyMailList[i].mailType == MailCurType)
                {
                    CheckMail(UnitySingleton<DataManager>.Instance.MyMailList[i].mailID);
                    if (i < MailList.Count)
                    {
                        MailList[i].Check.value = true;
                    }
                    break;
                }
            }
        }
        ReadGrid.repositionNow = true;
        // The SpringPosition is looked up or added once and then cached in readsp. Setting its
        // target to the recorded start and enabling it moves the grid back to where it began.
        if (readsp == null)
        {
            readsp = ReadGrid.gameObject.GetComponent<SpringPosition>();
        }
        if (readsp == null)
        {
            readsp = ReadGrid.gameObject.AddComponent<SpringPosition>();
        }
        readsp.target = ReadPanelStrat;
        readsp.enabled = true;
        // Writes the same total-over-pool counter as ShowEmailPage.
        ReadNumLabel.text = UnitySingleton<DataManager>.Instance.MyMailList.Count.ToString() + "/" + MaxItemNum;
    }
    #endregion

    #region 外部操作
    /// <summary>
    /// 删除一个邮件 CurReadMailID
    /// </summary>
    public void DeleteOne(long emalid)
    {
        if (!bShow)
        {
            return;
        }
        // If the deleted mail is the one being read, the reader is emptied and the counter is
        // rewritten from the current list size.
        if (CurReadMailID == emalid)
        {
            ReadNumLabel.text = UnitySingleton<DataManager>.Instance.MyMailList.Count.ToString() + "/" + MaxItemNum;
            ClearEmailInfo();
        }

        // The page start steps back by one when it is above zero, so a start of 3 redraws from 2,
        // and a start of 0 redraws from 0.
        if (MailBeginIndex > 0)
        {
            MailBeginIndex--;
        }
        ShowEmailPage(MailBeginIndex);

        // After a delete the first visible row is opened again, and that re-sends a read request if
        // it is unread.
        for (int i = 0; i < MailList.Count; i++)
        {
            if (MailList[i].MailID != 0 && MailList[i].Check.gameObject.activeSelf)
            {
                CheckMail(MailList[i].MailID);
                MailList[i].Check.value = true;
                break;
            }
        }
    }

    /// <summary>
    /// 阅读邮件
    /// </summary>
    private void CheckMail(long mailID)
    {
        // An unknown id does nothing. For an unread mail (mailState 1), the reader is filled first
        // and then a read request with the id and type is sent; the local state change waits for
        // the server.
        MailItem item = UnitySingleton<DataManager>.Instance.GetMail(mailID);
        if (item != null)
        {
            SetMailInfo(item);
            if (item.mailState == 1)
            {
                ReqReadMailMessage msg = new ReqReadMailMessage();
                msg.mailID = mailID;
                msg.mailType = item.mailType;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
            }
        }
    }

    /// <summary>
    /// 邮件增加
    /// </summary>
    public void AddMail()
    {
        if (!bShow)
        {
            return;
        }
        // Redraws from the stored page start so that a new mail in MyMailList gets a row, without
        // changing the open mail.
        ShowEmailPage(MailBeginIndex);
    }

    /// <summary>
    /// 领取附件
    /// </summary>
    /// <param name="emailid">The emailid.</param>
    public void RemoveGoods(long emailid)
    {
        // This only acts when the claimed mail is the one open and the window was set up; it does
        // not check bShow.
        if (CurReadMailID == emailid && bInit)
        {
            for (int i = 0; i < mailGoodsItem.Length; i++)
            {
                mailGoodsItem[i].Clear();
            }

            // The tip uses id 1, so an OK on it goes through OnMessageBox to DeletMailSend(3,
            // CurReadMailID), which deletes the mail whose goods were just claimed.
            UnitySingleton<UIManager>.Instance.CreateTip(false,
                1,
                UnitySingleton<DataManager>.Instance.GetString(700040),
                this);

            // Only the attachment marker of the matching row is hidden; the mail data in
            // DataManager is not touched here.
            for (int i = 0; i < MailList.Count; i++)
            {
                if (MailList[i].MailID == emailid)
                {
                    MailList[i].Sp.SetActive(false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 邮件信息更新
    /// </summary>
    public void UpDateMail(ResUpdateMailMessage msg)
    {
        // Only a row already showing the mail is updated, and a mail with no row is ignored.
        // readFlag picks the read or unread icon, and the attachment marker follows msg.accessory.
        for (int i = 0; i < MailList.Count; i++)
        {
            if (MailList[i].MailID == msg.mailID)
            {
                if (msg.readFlag)
                {
                    MailList[i].StateIcon.spriteName = "Icon_00020";
                }
                else
                {
                    MailList[i].StateIcon.spriteName = "Icon_11";
                }
                if (msg.accessory)
                {
                    MailList[i].Sp.SetActive(true);
                }
                else
                {
                    MailList[i].Sp.SetActive(false);

                    // When the open mail has lost its attachments, bCanGet is cleared so the claim
                    // button stops sending requests.
                    if (CurReadMailID == msg.mailID)
                    {
                        bCanGet = false;
                    }
                }
                break;
            }
        }
    }
    #endregion

    #region 界面操作
    /// <summary>
    ///  初始化好友界面
    /// </summary>
    private void InitFrend()
    {
        // ClearWrite runs first, which is why the reply button must set the recipient only after
        // InitFrend returns.
        ClearWrite();
        // Up to 50 friends are shown in list order, each unchecked. Rows beyond the friend count
        // are hidden, and friends past 50 get no row.
        if (UnitySingleton<DataManager>.Instance.FriendList.Count <= FrendList.Count)
        {
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.FriendList.Count; i++)
            {
                FrendList[i].Check.gameObject.SetActive(true);
                FrendList[i].SetInfo(UnitySingleton<DataManager>.Instance.FriendList[i]);
                FrendList[i].SetCheck(false);
            }

            //玩家数量小于模板数
            for (int i = UnitySingleton<DataManager>.Instance.FriendList.Count; i < FrendList.Count; i++)
            {
                FrendList[i].Check.gameObject.SetActive(false);
            }
        }
        else if (UnitySingleton<DataManager>.Instance.FriendList.Count > FrendList.Count)
        {
            for (int i = 0; i < FrendList.Count; i++)
            {
                FrendList[i].Check.gameObject.SetActive(true);
                FrendList[i].SetInfo(UnitySingleton<DataManager>.Instance.FriendList[i]);
                FrendList[i].SetCheck(false);
            }
        }
        WriteGrid.repositionNow = true;
        // Unlike readsp, the friend SpringPosition is looked up again on every call before being
        // aimed at the grid's start position.
        frendsp = WriteGrid.gameObject.GetComponent<SpringPosition>();
        if (frendsp == null)
        {
            frendsp = WriteGrid.gameObject.AddComponent<SpringPosition>();
        }
        frendsp.target = FrendPanelStrat;
        frendsp.enabled = true;
    }

    /// <summary>
    /// 清空写信记录
    /// </summary>
    public void ClearWrite()
    {
        // The guard keeps this public method from touching inputs that are still null before the
        // first Show.
        if (bInit)
        {
            DescInput.value = TitelInput.value = NameInput.value = string.Empty;
        }
    }
    #endregion

    //重写-控件
    public override EUIType GetUIType()
    {
        // Identifies this window as EUIType.UIEmail.
        return EUIType.UIEmail;
    }

    public override void OnMessageBox(int index, EBtnType btnType)
    {
        // Only an OK answer acts; any other button closes the tip with no effect.
        if (EBtnType.OK != btnType)
        {
            return;
        }

        switch (index)
        {
            // Tip 1 comes from RemoveGoods, and accepting it deletes the open mail.
            case 1:
                DeletMailSend(3, CurReadMailID);
                break;
            // Tips 700032, 700033 and 700034 come from the delete buttons in _OnClick and map to
            // delete read, delete all and delete one.
            case 700032:
                DeleteOK(2);
                break;
            case 700033:
                DeleteOK(1);
                break;
            case 700034:
                DeleteOK(3);
                break;
            // Tips 2 and 3 are the second confirmations raised by DeleteOK when goods remain, and
            // they map to types 4 and 5, which delete without checking again.
            case 2:
                DeleteOK(4);
                break;
            case 3:
                DeleteOK(5);
                break;
        }
    }
}
