/*
 * Drives a warehouse window that shows 16 slots per page across MaxPageNum pages. DataManager
 * holds the stored goods list, the unlocked slot count MaxStorageNum and the unlock end time
 * nUnlockRemainTime. Server message handlers update that data first and then refresh the visible
 * slots, but only once InitCompent has cached the slot widgets. Each goods item carries a global
 * slot position, which maps to the page slot pos - (CurPage - 1) * 16. Clicking a locked slot
 * either sends an unlock request or opens a cost tip whose OK button is handled by OnMessageBox.
 * FixedUpdate ticks the unlock countdowns and the 10-second cooldown of the tidy-up button.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using com.game.proto;


public class UIStorage : UIWindow
{
   
     /// <summary>
     /// Sets the size of the page toggle array and the upper bound that ShowPage checks before
     /// ticking a toggle.
     /// </summary>
     const  int MaxPageNum = 5;

    private UILabel BoxNumLabel = null;
    private UIToggle[] PageCheck = new UIToggle[MaxPageNum];
    /// <summary>
    /// The 16 visible slot widgets, reused for every page; slot i of page p shows global position
    /// (p - 1) * 16 + i.
    /// </summary>
    private ItemStorage[] GoodsItem = new ItemStorage[16];


    /// <summary>
    /// Appended after the cooldown seconds in the tidy-up label; it stays empty, so only the number
    /// is shown.
    /// </summary>
    private string strS = string.Empty;

    /// <summary>
    /// One-based current page; Hide resets it to 1.
    /// </summary>
    private int CurPage = 1;

    /// <summary>
    /// Server time in milliseconds when the tidy-up request was sent; FixedUpdate measures the
    /// 10-second cooldown from it.
    /// </summary>
    private long ClearupTime = 0;
    private bool bClearUpCD = false;
    private UILabel ClearUpLabel = null;
    private UISprite ClearBg = null;
    private GameObject ChooseEffectObj = null;

    private bool bShow = false;
    private GameObject UnLockTips;
    private bool isunlocking;
    private bool bInit;
    /// <summary>
    /// Static, so it is shared by all instances of the window; the page buttons wrap around at this
    /// value.
    /// </summary>
    static int CurMaxPageNum = MaxPageNum;


    /// <summary>
    /// On the first call, looks up every child widget. On later calls, only refreshes the tidy-up
    /// button colour and the capacity label.
    /// </summary>
    private void InitCompent()
    {
        if (bInit)
        {          
            if (bClearUpCD)
            {
                ClearBg.color = Color.gray;
            }
            else
            {
                ClearBg.color = Color.white;
            }

            BoxNumLabel.text = UnitySingleton<DataManager>.Instance.StorageGoods.Count.ToString() + "/" + UnitySingleton<DataManager>.Instance.MaxStorageNum.ToString();
            return;
        }
        
        bInit = true;

        BoxNumLabel = transform.FindChild("Label_Capacity").GetComponent<UILabel>();
        ClearUpLabel = transform.FindChild("Btn_ClearUp/Label").GetComponent<UILabel>();
        ClearBg = transform.FindChild("Btn_ClearUp/bg").GetComponent<UISprite>();
        UnLockTips = transform.FindChild("Package_Box/UnLockTips").gameObject;
        UnLockTips.SetActive(false);
     
        for (int i = 0; i < 16; i++)
        {
            // Slot children are expected to be named Box_PackageItem0 to Box_PackageItem15; each
            // one is cleared as it is found.
            string path = "Package_Box/Box_PackageItem" + i;         
            GoodsItem[i] = transform.FindChild(path).GetComponent<ItemStorage>();
            GoodsItem[i].InitCompent();
        }
      
        for (int i = 0; i < MaxPageNum; i++)
        {
            // Builds names 01_Checkbox to 05_Checkbox; a MaxPageNum above 9 would produce
            // three-character prefixes.
            string name = "0" + (i + 1).ToString() + "_Checkbox";
            PageCheck[i] = transform.FindChild("Position_CurPage/" + name).GetComponent<UIToggle>();            
        }

        BoxNumLabel.text = UnitySingleton<DataManager>.Instance.StorageGoods.Count.ToString() + "/" + UnitySingleton<DataManager>.Instance.MaxStorageNum.ToString();
    }

    /// <summary>
    /// Each server entry becomes a Goods object whose storage position is its gridId. AddGoods then
    /// stores it and shows it if it falls on the current page.
    /// </summary>
    public void Storageadd(ResAddBackpackMessage data)
    {
        int count = data.GoodList.Count;
        for (int i = 0; i < count; i++)
        {
            Goods goods = new Goods();

            goods.PackegPos = data.GoodList[i].gridId;
            goods.SetBaseInfo(data.GoodList[i]);          
            AddGoods(goods);
            goods = null;            
        }

        BoxNumLabel.text = UnitySingleton<DataManager>.Instance.StorageGoods.Count.ToString() + "/" + UnitySingleton<DataManager>.Instance.MaxStorageNum.ToString();
               
    }

    public void StorageRemove(ResRemoveBackpackMessage data)
    {

        // DataManager is updated first, so the count in the label below already excludes the
        // removed item.
        UnitySingleton<DataManager>.Instance.DeleteStorageGoods(data.GoodID);
        DeleteGoods(data.GoodID);

        BoxNumLabel.text = UnitySingleton<DataManager>.Instance.StorageGoods.Count.ToString() + "/" + UnitySingleton<DataManager>.Instance.MaxStorageNum.ToString();

    }


    /// <summary>
    /// Amount changes for IDs that DataManager does not hold are ignored.
    /// </summary>
    public void StorageChangeNumber(AmountChanged data)
    {
        if (UnitySingleton<DataManager>.Instance.GetSGoods(data.GoodID) != null)
        {
            UnitySingleton<DataManager>.Instance.GetSGoods(data.GoodID).Amount = data.Amount;
            ChangeNum(data.GoodID, data.Amount);
        }


    }

    public void StorageUnlockBox(ResUnlockBoxMessage data)
    {
        // EndTime is divided by 1000, so nUnlockRemainTime holds an end time in seconds, which
        // other code compares with ServerTime / 1000.
        UnitySingleton<DataManager>.Instance.nUnlockRemainTime = (int)(data.EndTime / 1000);
        if (bInit)
            UpBoxLock(2, data.PosIndex);
    }

    /// <summary>
    /// Slot PosIndex is now open, so the unlocked count becomes PosIndex + 1. UpBoxLock runs before
    /// MaxStorageNum is raised, so inside it MaxStorageNum still holds the old count.
    /// </summary>
    public void StorageUnlockBoxSucess(ResUnlockBoxSucessMessage data)
    {
        UnitySingleton<DataManager>.Instance.nUnlockRemainTime = 0;

        if (bInit)
        {
            UpBoxLock(1, data.PosIndex + 1);
        }

        UnitySingleton<DataManager>.Instance.MaxStorageNum = data.PosIndex + 1;

        if (bInit)
        {
            BoxNumLabel.text = UnitySingleton<DataManager>.Instance.StorageGoods.Count.ToString() + "/" + UnitySingleton<DataManager>.Instance.MaxStorageNum.ToString();
        }
        isunlocking = false;
        if (bInit)
            SetUnlockInfo();
    }

    /// <summary>
    /// Duplicates by ID are only logged. A new item is always stored in DataManager but only drawn
    /// when its position is on the current page; for example, page 2 and position 20 give slot 4.
    /// </summary>
    private void AddGoods(Goods goods)
    {
        if (UnitySingleton<DataManager>.Instance.GetSGoods(goods.ID) == null)
        {
            UnitySingleton<DataManager>.Instance.AddStorageGoods(goods);
        
            if (bInit)
            {
                if (goods.PackegPos < CurPage * 16)
                {
                    int index = goods.PackegPos - (CurPage - 1) * 16;

                    if (index >= 0 && index < 16)
                    {
                        GoodsItem[index].SetData(goods);
                    }
                }
            }
        }    
        else
        {
            Helper.LogError( "仓库添加物品错误: " + goods.OrgName);
        }
    }

    /// <summary>
    /// Only the 16 visible slots are searched; goods on other pages pick up the new amount from
    /// DataManager at the next ShowPage.
    /// </summary>
    private void ChangeNum(long goodsid, int num)
    {
        if (!bInit)
            return;

        for (int i = 0; i < 16; i++)
        {
            if (GoodsItem[i].GoodsID == goodsid)
            {
                GoodsItem[i].ChangeNum(num);
                break;
            }
        }
    }

    /// <summary>
    /// The matching visible slot is cleared with InitCompent; the first match ends the search.
    /// </summary>
    private void DeleteGoods(long goodsid)
    {
        if (!bInit)
            return;

        for (int i = 0; i < 16; i++)
        {
            if (GoodsItem[i].GoodsID == goodsid)
            {
                GoodsItem[i].InitCompent();
                break;
            }
        }

    }


    /// <summary>
    /// Type 1 handles a finished unlock, where maxpos is the new unlocked count. Any other type
    /// marks the slot at maxpos as counting down.
    /// </summary>
    public void UpBoxLock(int type, int maxpos)
    {
        if (type == 1)
        {
            if (CurPage * 16 >= maxpos)
            {
                // Acts only when maxpos lands on the current page; for example, maxpos 21 gives
                // ceil(21/16) = 2, so only page 2 is refreshed.
                int nPage = Mathf.CeilToInt((1.0f * maxpos / 16));
                if (nPage < CurPage || CurPage < nPage)
                    return;

                int index = 0;
              
                if (CurPage*16> Mathf.CeilToInt((1.0f * UnitySingleton<DataManager>.Instance.MaxStorageNum / 16)))
                    index = 0;
                else
                    index = (CurPage * 16 - UnitySingleton<DataManager>.Instance.MaxStorageNum) % 16;



                // The number of unlocked slots on this page; for example, maxpos 21 on page 2
                // gives 5, so empty slots below index 5 are cleared of their lock state.
                int count = maxpos - (CurPage - 1) * 16;
                for (int i = index; i < 16 && i < count; i++)
                {
                    if (GoodsItem[i].GoodsID == 0)
                        GoodsItem[i].InitCompent();
                }
            }

            // Uses maxpos, because MaxStorageNum has not been raised yet when this is called from
            // StorageUnlockBoxSucess.
            BoxNumLabel.text = UnitySingleton<DataManager>.Instance.StorageGoods.Count + "/" + maxpos.ToString();

            isunlocking = false;
            SetUnlockInfo();

        }
        else if (CurPage * 16 >= UnitySingleton<DataManager>.Instance.MaxStorageNum)
        {
            int index = maxpos - (CurPage - 1) * 16;
            // Seconds left, computed as the stored end second minus the current server second.
            int ltime = UnitySingleton<DataManager>.Instance.nUnlockRemainTime - (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000);
            if (index >= 0 && index < 16)
                GoodsItem[index].SetGridTime(ltime);

            UnLockTips.SetActive(false);
            // While an unlock runs, the unlock tip is hidden and SetUnlockInfo keeps it hidden.
            isunlocking = true;
        }

    }



    /// <summary>
    /// bShow stops repeated Show calls from rebuilding the page. InitCompent must come before
    /// ShowPage, because ShowPage writes into the cached slot widgets.
    /// </summary>
    public override void Show()
    {
        if (bShow)
            return;


        InitCompent();


        ShowPage(1);

        UnitySingleton<UIManager>.Instance.SetUIRoleSpin(0, null);

        base.Show();


        bShow = true;


    }

    public override void Hide()
    {
        // Ticks the first page toggle again, so the next Show starts with page 1 marked.
        if (PageCheck[0] != null)
            PageCheck[0].value = true;


        // Clears the NPC id, so later tidy-up and unlock requests use the general bag type until
        // an NPC id is set again.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetNPCid(0);

        CurPage = 1;
        
        bShow = false;

        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        };

    }

    void _OnClick(string name)
    {
        // Slot clicks are matched by substring before the button names, because slot names carry
        // their index.
        if (name.IndexOf("Box_PackageItem") != -1)
        {
            ClickGoods(name);
            return;
        }

        switch (name)
        {
            case "Btn_ClearUp":
                {
                    if (bClearUpCD)
                        return;

                    com.game.proto.ReqClearUpBackpackMessage clear_msg = new com.game.proto.ReqClearUpBackpackMessage();
                    // An NPC id of 0 selects the general bag; otherwise the NPC guard bag of that
                    // NPC is tidied.
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid() == 0)
                    {
                        clear_msg.bagType = (int)BackpackType.BackpackType_General;
                    }
                    else
                    {
                        clear_msg.bagType = (int)BackpackType.BackpackType_NPCGuard;
                        clear_msg.npcId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid();
                    }
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(clear_msg,(int)clear_msg.msgID));
                    // Starts the cooldown that FixedUpdate counts down; clicks during it return
                    // early.
                    bClearUpCD = true;
                    ClearupTime = UnitySingleton<GameApp>.Instance.ServerTime;                   
                    ClearBg.color = Color.gray;                   

                }
                break;
            case "Btn_Close":
                {                
                    Hide();

                    UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UICHARACTER);
                }
                break;
            case "Btn_Page_Left":
                {
                    // The left button wraps from page 1 to the last page, and the right button
                    // wraps from the last page to page 1.
                    if (CurMaxPageNum == 0)
                        return;
                    if (CurPage > 1)
                    {
                        CurPage--;
                        ShowPage(CurPage);
                    }
                    else {
                        CurPage = CurMaxPageNum;
                        ShowPage(CurPage);
                    }

                }
                break;
            case "Btn_Page_Right":
                {                   
                    
                    if (CurPage < CurMaxPageNum)
                    {
                        CurPage++;
                        ShowPage(CurPage);
                    }
                    else {
                        CurPage = 1;
                        ShowPage(CurPage);
                    }
                }
                break;          
        }

    }

    /// <summary>
    /// The slot index is the number left after removing "Box_PackageItem" from the widget name, in
    /// the range 0 to 15. Locked-slot handling runs before any tip for the goods.
    /// </summary>
    private void ClickGoods(string name)
    {
        name = name.Replace("Box_PackageItem", string.Empty);

        int id = Int32.Parse(name);

        CheckGridTime(id);

        if (GoodsItem[id].GoodsID != 0)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTips(UnitySingleton<DataManager>.Instance.GetSGoods(GoodsItem[id].GoodsID), ShowType.SHOW_STORAGE);
        }

      

    }




    /// <summary>
    /// Slot timers tick only while an unlock end time is stored. The tidy-up cooldown is shown in
    /// whole seconds remaining out of 10.
    /// </summary>
    private void FixedUpdate()
    {        
        if (UnitySingleton<DataManager>.Instance.nUnlockRemainTime > 0)
        {
            for (int i = 0; i < 16; i++)
            {
                GoodsItem[i].UpGridTime();
            }

        }

		if (bClearUpCD)
        {
            // Whole seconds since the request; for example, 3.5 seconds elapsed gives 3, and the
            // label shows 7.
            int temptime = (int)((UnitySingleton<GameApp>.Instance.ServerTime - ClearupTime) / 1000);

            if (10 - temptime > 0)
            {
                ClearUpLabel.text = "[ff0000]" + (10 - temptime).ToString() + strS + "[-]";
            }
            else
            {
                bClearUpCD = false;
                ClearBg.color = Color.white;
                ClearUpLabel.text = UnitySingleton<DataManager>.Instance.GetString(700205);
            }
         
        }
        

    }

    /// <summary>
    /// Acts only on locked slots, where the global position is at or past MaxStorageNum. The first
    /// locked slot either shows the pending unlock cost or requests an unlock, and any later slot
    /// offers a paid multi-slot unlock.
    /// </summary>
    private void CheckGridTime( int index)
    {   
        if (index + (CurPage - 1) * 16 + 1 > UnitySingleton<DataManager>.Instance.MaxStorageNum)
        {
            // The clicked slot is the first locked one, for example global position 20 when 20
            // slots are unlocked.
            if (index + (CurPage - 1) * 16 == UnitySingleton<DataManager>.Instance.MaxStorageNum)
            {
                //显示解锁
                if (UnitySingleton<DataManager>.Instance.nUnlockRemainTime > 0 && UnitySingleton<DataManager>.Instance.nUnlockRemainTime > (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000))
                {
                    if (index + (CurPage - 1) * 16 >= 0 && index + (CurPage - 1) * 16 < UnitySingleton<DataManager>.Instance.GridsConfing.packetgrids.girds.Count)
                    {
                        string str = UnitySingleton<DataManager>.Instance.GridsConfing.depotgrids.girds[index + (CurPage - 1) * 16].gem.ToString();
                        UnitySingleton<UIManager>.Instance.CreateTip(false, 1, UnitySingleton<DataManager>.Instance.GetString(700260, str), this);
                    }
                }
                else
                {
                    // No unlock is pending, so an ExpandType 1 request is sent for the first
                    // locked position.
                    ReqUnlockBoxMessage msg = new ReqUnlockBoxMessage();
                    msg.ExpandType = 1;
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid() == 0)
                        msg.bagType = (int)BackpackType.BackpackType_General;
                    else
                        msg.bagType = (int)BackpackType.BackpackType_NPCGuard;

                    msg.ExpandPosIndex = UnitySingleton<DataManager>.Instance.MaxStorageNum;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg,(int)msg.msgID));
                }

            }
            else
            {
                // The tip offers to open every slot from the first locked one through the clicked
                // one; for example, 20 unlocked and a click on position 23 gives 4 slots. The
                // clicked global position is passed as the tip index and comes back to
                // OnMessageBox.
                int pretotalnum = UnitySingleton<DataManager>.Instance.MaxStorageNum;
                int index_id = (CurPage - 1) * 16 + index;

                string str = string.Format(UnitySingleton<DataManager>.Instance.GetString(710343), (index_id - pretotalnum+1).ToString(), UnitySingleton<DataManager>.Instance.GetCost(2, pretotalnum, index_id).ToString());

                UnitySingleton<UIManager>.Instance.CreateTip(false, index_id, str, this);
            }            

        }
    }

    /// <summary>
    /// Only OK is handled, and it sends an ExpandType 2 unlock request. The tip index picks the
    /// target: 1 (the pending-unlock tip) targets the first locked slot, and a larger index targets
    /// that global position.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                {
                    //解锁格子
                    ReqUnlockBoxMessage msg = new ReqUnlockBoxMessage();
                    msg.ExpandType = 2;
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNPCid() == 0)
                        msg.bagType = (int)BackpackType.BackpackType_General;
                    else
                        msg.bagType = (int)BackpackType.BackpackType_NPCGuard;

                    msg.ExpandPosIndex = UnitySingleton<DataManager>.Instance.MaxStorageNum;
                    if (index == 1)
                    {
                        msg.ExpandPosIndex = (byte)UnitySingleton<DataManager>.Instance.MaxStorageNum;
                    }
                    else if (index > 1)
                    {
                        msg.ExpandPosIndex = index;
                    }
                   
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg,(int)msg.msgID));
                }
                break;              
           
        }
        
        
    }

    /// <summary>
    /// Resets every slot through InItPackage, then fills each slot from the first stored goods item
    /// whose position matches. Each of the 16 slots scans the whole goods list.
    /// </summary>
    private void ShowPage(int page)
    {
        UnitySingleton<UIManager>.Instance.CancelPublicChoose();
        CurPage = page;
       
        if ((page - 1) >= 0 && (page - 1) < MaxPageNum)
        {
            PageCheck[page - 1].value = true;
            
        }
        int num = UnitySingleton<DataManager>.Instance.StorageGoods.Count;

        InItPackage();

        int pos=0;
        for (int i = 0; i < 16; i++)
        {
            //服务器发过来pos是从0开始的
            pos = (CurPage - 1) * 16+i;
            for (int j = 0; j < num; j++)
            {
                if (UnitySingleton<DataManager>.Instance.StorageGoods[j].PackegPos == pos)
                {                    
                    GoodsItem[i].SetData(UnitySingleton<DataManager>.Instance.StorageGoods[j]);
                    break;
                }
            }

        }

    }

    /// <summary>
    /// Clears all slots and marks the locked ones on the current page. For example, with 20
    /// unlocked slots, page 2 gets count 12, so slots 4 to 15 show the lock icon; page 3 has every
    /// slot locked.
    /// </summary>
    public void InItPackage()
    {
        int num = UnitySingleton<DataManager>.Instance.MaxStorageNum;
     
        SetUnlockInfo();

        if (CurPage * 16 <= num)
        {
            for (int i = 0; i < 16; i++)
            {
                GoodsItem[i].InitCompent();
            }
        }
        else if (CurPage * 16 > num)
        {
            if (CurPage * 16 - num >= 16)
            {
                for (int i = 0; i < 16; i++)
                {
                    GoodsItem[i].InitCompent();
                    GoodsItem[i].SetIcon("ZB_locked");
                }
            }
            else
            {
                int count = CurPage * 16 - num;

                for (int i = 0; i < 16; i++)
                {
                    GoodsItem[i].InitCompent();
                    if (i >= 16 - count)
                    {
                        GoodsItem[i].SetIcon("ZB_locked");
                    }
                }
            }
        }

        // While an unlock is still pending and this page has locked slots, the first locked slot
        // gets the countdown. Index num - (CurPage - 1) * 16 is below 16 here, and it is negative
        // when the page starts past the first locked slot.
        if (UnitySingleton<DataManager>.Instance.nUnlockRemainTime > (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000) && CurPage * 16 > num)
        {
            int index = num - (CurPage - 1) * 16;
            if (index >= 0)
            {
                int ltime = UnitySingleton<DataManager>.Instance.nUnlockRemainTime - (int)(UnitySingleton<GameApp>.Instance.ServerTime / 1000);
                GoodsItem[index].SetGridTime(ltime);
            }
        }

    }

    /// <summary>
    /// Places the unlock tip over the first locked slot when that slot is on the current page, with
    /// z -20. The tip is shown only when no unlock end time is stored.
    /// </summary>
    private void SetUnlockInfo()
    {
        UnLockTips.SetActive(false);
        int maxpos = UnitySingleton<DataManager>.Instance.MaxStorageNum;
        if (UnitySingleton<DataManager>.Instance.nUnlockRemainTime > 0)
        { isunlocking = true; }
        else
        { isunlocking = false; }
        // A page starting exactly at maxpos gives a difference of 16 and index 0, so the tip goes
        // on that page's first slot.
        if (CurPage * 16 > maxpos && CurPage * 16 - maxpos <= 16)
        {
            int index = maxpos - (CurPage - 1) * 16;
            Vector3 pos = GoodsItem[index].transform.localPosition;
            UnLockTips.transform.localPosition = new Vector3(pos.x, pos.y, -20);
            if (!isunlocking)
                UnLockTips.SetActive(true);
        }
    }

}
