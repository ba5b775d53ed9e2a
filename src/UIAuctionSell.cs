/*
 * Manages the consignment panel: a grid of twelve sell slots built once from a hidden template,
 * then refilled from the main player's AuctionSellList each time the window is shown. Show must
 * run InitCompent before CreateAuctionSellItem and LoadAuctionSellItem, since both read the grid
 * it caches. AddAuctionItem fills the first slot whose id is 0 and RemoveAuctionItem clears the
 * slot whose aid matches, so slot state lives in the UIAuctionSellItem children. The history
 * button asks the server for records, and ShowHistory hands the reply to a sibling AuctionHistorys
 * panel.
 */
using UnityEngine;

public class UIAuctionSell : UIWindow
{
    private UIPackage uiPackage;
    private GameObject gooditem;
    private UIGrid grid;
    private AuctionHistorys Historys;
    private bool isinit=false;
    private void InitCompent()
    {
        if (!isinit)
        {
            isinit = true;
            uiPackage = UnitySingleton<UIManager>.Instance.GetUIPapkage();
            gooditem = transform.FindChild("Left/gooditem").gameObject;
            // The template stays hidden; only its clones inside the grid are shown.
            gooditem.SetActive(false);
            grid = transform.FindChild("Left/Grid").GetComponent<UIGrid>();
            // Looked up on the parent, so this window is expected to sit beside an object named
            // AuctionHistorys.
            Historys = transform.parent.FindChild("AuctionHistorys").GetComponent<AuctionHistorys>();
        }
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }
    public override void Show()
    {
        base.Show();
        
        InitCompent();
        CreateAuctionSellItem();
        LoadAuctionSellItem();
    }
    public override void Hide()
    {
        base.Hide();
    }
    public void CreateAuctionSellItem()
    {
        //创建12个
        int childcount = grid.transform.childCount;
        // Slots are built only while the grid is empty, so repeated Show calls reuse the same
        // twelve objects.
        if (childcount == 0)
        {
            for (int i = 0; i < 12; i++)
            {
                GameObject obj = GameObject.Instantiate(gooditem) as GameObject;
                obj.transform.parent = grid.transform;
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
                obj.transform.localPosition = Vector3.zero;
                // Zero padding makes the names sort in creation order, e.g. i=3 gives "Item03" and
                // i=11 gives "Item11".
                if (i < 10)
                {
                    obj.name = "Item0" + i.ToString();
                }
                else
                {
                    obj.name = "Item" + i.ToString();
                }
            }
        }
    }
    public void LoadAuctionSellItem()
    {
        int childcount = grid.transform.childCount;
        //for循环吧所有的位置都设置为没有
        for (int i = 0; i < 12; i++)
        {
            // Every slot is cleared and shown first, so slots past the end of the list end up
            // empty instead of keeping an earlier listing.
            UIAuctionSellItem uia = grid.transform.GetChild(i).GetComponent<UIAuctionSellItem>();
            uia.DownGood();
            uia.gameObject.SetActive(true);
        }

        //选中第一个
        if (childcount > 0)
        {
            UIToggle uit = grid.transform.GetChild(0).GetComponent<UIToggle>();
            uit.value = true;
        }

        //从头开始设置
        Player mplayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        // List entries map to slots by index; entries beyond the slot count are not displayed.
        int playeritemcount = mplayer.AuctionSellList.Count;
        for (int i = 0; i < playeritemcount; i++)
        {
            //每个子项进行设置
            if (i < childcount)
            {
                UIAuctionSellItem uia = grid.transform.GetChild(i).GetComponent<UIAuctionSellItem>();
                uia.ShowData(mplayer.AuctionSellList[i]);
            }
        }
    }

    public void AddAuctionItem(Goods addgood)
    {
        //添加寄售的商品
        int childcount = grid.transform.childCount;
        for (int i = 0; i < 12; i++)
        {
            if (i < childcount)
            {
                UIAuctionSellItem uia = grid.transform.GetChild(i).GetComponent<UIAuctionSellItem>();
                // An id of 0 marks a free slot, as set by Init and DownGood; if no slot is free
                // the goods is not shown.
                if (uia.id == 0)
                {
                    uia.ShowData(addgood);
                    break;
                }
            }
        }
    }
    public void RemoveAuctionItem(long id)
    {
        int childcount = grid.transform.childCount;
        for (int i = 0; i < 12; i++)
        {
            if (i < childcount)
            {
                UIAuctionSellItem uia = grid.transform.GetChild(i).GetComponent<UIAuctionSellItem>();
                // Matches on auction id rather than goods id; DownGood resets id but leaves aid as
                // it was.
                if (uia.aid == id)
                {
                    uia.DownGood();
                    break;
                }
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_CloseMenu":
            // Both buttons close this window and the package view, then open the main auction
            // window.
            case "Btn_Sell":
                Hide();
                if(uiPackage!=null)
                {
                    uiPackage.Hide();
                }
                UnitySingleton<UIManager>.Instance.ShowAuction();
                break;
            case "Btn_Note":
                UnitySingleton<NetManager>.Instance.ReqMyAuctionHistorys();
                break;
            default:
                break;
        }
    }

    public void ShowHistory(com.game.proto.ResMyAuctionHistorysMessage msg)
    {
        // Historys is only set by InitCompent, so a reply arriving before the first Show is
        // dropped.
        if (Historys != null)
        {
            Historys.ShowHistory(msg);
        }
    }

}
