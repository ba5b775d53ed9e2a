/*
 * Lets the player browse where equipment comes from. A left list holds one row per IntensifyList
 * entry of the equipment manager, and ten right-hand ResloveItem slots show the selected entry's
 * equipment. Show binds the controls once, builds or reuses the rows, loads the entry with ID 1
 * and highlights the first row. Clicking a row named item<ID> reloads the slots and source labels
 * through ShowEquiment and moves the highlight. Clicking a slot opens goods tips, and clicking
 * ComeFrom runs ShowOtherPancel, which acts on the stored curtype and then hides the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetEquiment : UIWindow
{
    private bool bInit = false;
    private GameObject checkitem;
    private UIGrid grid;            //装备分类
    private UILabel comefrom;
    private UILabel showtype;       //类型
    private UIMainMenu uiMainMenu;
    /// <summary>
    /// Source value of the selected entry, read later by ShowOtherPancel.
    /// </summary>
    private int curtype;
    /// <summary>
    /// Ten fixed slots, bound in InitCompent to Box_PackageItem0 through Box_PackageItem9.
    /// </summary>
    private ResloveItem[] ItemList = new ResloveItem[10];                   //装备栏位
    private List<Transform> LeftItemList = new List<Transform>();


	void Start () { }
	void Update () { }

    public override void Show()
    {
        InitCompent();
        base.Show();
        InEquimentData();
        ShowEquiment(1);
        hidecheckitemlist();
        if (LeftItemList.Count > 0)
        {
            LeftItemList[0].FindChild("bg").gameObject.SetActive(false);
            LeftItemList[0].FindChild("check").gameObject.SetActive(true);
        }
    }

    public override void Hide()
    {
        base.Hide();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void InitCompent()
    {
        if (bInit)
        {
            return;
        }

        // Taken from the grandparent transform. It may be null, which ShowOtherPancel checks for.
        uiMainMenu = transform.parent.parent.GetComponent<UIMainMenu>();
        for (int i = 0; i < ItemList.Length; i++)
        {
            ItemList[i] = transform.FindChild("right/grid/Box_PackageItem" + i.ToString()).GetComponent<ResloveItem>();
            ItemList[i].Init();
        }
        grid = transform.FindChild("left/grid").GetComponent<UIGrid>();
        comefrom = transform.FindChild("ComeFrom/place").GetComponent<UILabel>();
        showtype = transform.FindChild("ComeFrom/type").GetComponent<UILabel>();
        checkitem = transform.FindChild("left/item").gameObject;
        
        bInit = true;
    }
    /// <summary>
    /// 初始化装备左边列表
    /// </summary>
    private void InEquimentData()
    {
        int gridnum = grid.transform.childCount;
        int equinum = UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList.Count;
        LeftItemList.Clear();
        // Rows are created only when the grid is empty. Later Shows reuse the existing children in
        // child order, so the set of rows is fixed at the first Show.
        if (gridnum == 0)  //first init
        {
            for (int i = 0; i < equinum; i++)
            {
                GameObject gx = GameObject.Instantiate(checkitem) as GameObject;
                gx.transform.parent = grid.transform;
                gx.transform.localScale = Vector3.one;
                gx.transform.localPosition = Vector3.zero;
                gx.gameObject.SetActive(true);
                // The row name is "item" plus the entry ID, which OnUIEvent parses back. For
                // example, ID 7 gives "item7".
                gx.name = "item" + UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList[i].ID.ToString();
                gx.transform.FindChild("labe").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList[i].StringID);
                LeftItemList.Add(gx.transform);
            }
        }
        else
        {
            for (int i = 0; i < gridnum; i++)
            {
                LeftItemList.Add(grid.transform.GetChild(i));
            }
        }
        
        // Asks the grid to lay out the new or reused rows.
        grid.repositionNow = true;
       
    }

    /// <summary>
    /// index is an entry ID, not a list position. The first entry with that ID is used, and if none
    /// matches nothing changes.
    /// </summary>
    private void ShowEquiment(int index)
    {
        int equinum = UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList.Count;
        for (int i = 0; i < equinum; i++)
        {
            if (UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList[i].ID == index)
            {
                InData(i);
                curtype = UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList[i].Source;
                comefrom.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList[i].SourceDescId);
                // Source values with no case here leave showtype with its previous text.
                switch (curtype)
                {
                    case 56:
                        showtype.text = UnitySingleton<DataManager>.Instance.GetString(610419);
                        break;
                    case 19:
                        showtype.text = UnitySingleton<DataManager>.Instance.GetString(720024);
                        break;
                    case 1:
                        showtype.text = UnitySingleton<DataManager>.Instance.GetString(710050);
                        break;
                }
                break;
            }
        }
    }

    /// <summary>
    /// 装备数据
    /// </summary>
    private void InData(int id)
    {
        Intensify menuinfo = UnitySingleton<DataManager>.Instance.GetEquimentManager.IntensifyList[id];
        // Every slot is cleared and hidden first, so equipment from the previous entry never
        // lingers.
        for (int i = 0; i < ItemList.Length; ++i)
        {
            ItemList[i].ClearData();
            ItemList[i].gameObject.SetActive(false);
        }

        List<int> tempItems = new List<int>();
        tempItems = menuinfo.GetEquiment();
        if (tempItems != null)
        {
            for (int i = 0; i < tempItems.Count; ++i)
            {
                // A zero ID leaves its slot hidden but keeps the positions of the rest. Slot i is
                // indexed directly, so the list must have at most ItemList.Length entries.
                if (tempItems[i] != 0)
                {
                    ItemList[i].EnterDataByID(tempItems[i]);
                    ItemList[i].gameObject.SetActive(true);
                }
            }
        }
    }

    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        // Events that arrive before InitCompent has run are ignored.
        if (!bInit)
        {
            return;
        }

        if (envent == EUIEvent.Click)
        {
            ResloveItem resoveItem = obj.transform.GetComponent<ResloveItem>();
            if (resoveItem != null)
            {
                GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(resoveItem.index);
                if (gd != null)
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(gd, ShowType.SHOW_OTHER);
                }
            }
        }
    }

    /// <summary>
    /// 隐藏选择效果
    /// </summary>
    private void hidecheckitemlist()
    {
        int nname = LeftItemList.Count;
        if (nname > 0)
        {
            for (int i = 0; i < nname; i++)
            {
                LeftItemList[i].FindChild("bg").gameObject.SetActive(true);
                LeftItemList[i].FindChild("check").gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 左边点击
    /// </summary>
    /// <param name="obj"></param>
    private void Checkitem(string obj)
    {
        int nname = LeftItemList.Count;
        if (nname > 0)
        {
            for (int i = 0; i < nname; i++)
            {
                if (LeftItemList[i].name.Equals(obj))
                {
                    LeftItemList[i].FindChild("bg").gameObject.SetActive(false);
                    LeftItemList[i].FindChild("check").gameObject.SetActive(true);
                }
                else
                {
                    LeftItemList[i].FindChild("bg").gameObject.SetActive(true);
                    LeftItemList[i].FindChild("check").gameObject.SetActive(false);
                }
            }
        }
    }

    public override void OnUIEvent(string obj, EUIEvent envent)
    {
        if (!bInit)
            return;

        if (obj.Contains("item"))
        {
            // Strips the four-character "item" prefix: "item7" becomes "7" and calls
            // ShowEquiment(7). A non-numeric suffix skips the reload but still moves the
            // highlight.
            string id = obj.Substring(4);
            int ind = 0;
            if(int.TryParse(id,out ind))
            {
                ShowEquiment(ind);
            }
            
            Checkitem(obj);
        }
        else if (obj.Contains("Btn_CloseMenu"))
        {
            // If the window was opened from the PK state UI, the PK panel is shown again before
            // this one hides.
            if (UnitySingleton<UIManager>.Instance.IsChoisePKStateUI)
            {
                UnitySingleton<UIManager>.Instance.ShowPKPancel();
            }
            Hide();
        }
        else if (obj.Contains("ComeFrom"))
        {
            ShowOtherPancel();
        }
    }

    private void ShowOtherPancel()
    {
        // Source 1 has a label in ShowEquiment but no action here. It and any other value go
        // straight to the flag reset and Hide.
        switch (curtype)
        {
            case 56://镶嵌转珠掠夺战
                {
                    UnitySingleton<NetManager>.Instance.SendZoneStars();
                    break;
                }
            case 19:
                {
                    UnitySingleton<UIManager>.Instance.ShowActivePanel();
                    break;
                }
            case 32:
                {
                    com.game.proto.ReqShopDataMessage req = new com.game.proto.ReqShopDataMessage();
                    req.shopType = com.game.proto.ShopType.Essence;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqShopDataMessage>(req, (int)req.msgID));
                    if (uiMainMenu != null)
                    {
                        this.Hide();
                        uiMainMenu.Hide();
                    }
                    break;
                }
        }
        // Runs after every branch, so the flag is cleared and the window hidden whatever curtype
        // was.
        UnitySingleton<UIManager>.Instance.IsChoisePKStateUI = false;
        Hide();
    }
}
