/*
 * Drives the peak-level talent window. Show fills the right panel from the main player's peak
 * level, power and unspent points. It also lists the attack group's talent entries and totals each
 * group's points from the occupation's property table. The attack and defense toggles rebuild the
 * grid for their group, the help buttons toggle the description panel, and the reset button sends
 * a wash request. SetLeft with no argument zeroes every item and both counters, while SetLeft with
 * a PropertyInfo updates the matching item and adds one point to the counter of the group held in
 * curtype.
 */
using System;
using UnityEngine;
using com.game.proto;

public class UILevelLimit : UIWindow
{
    private UILabel toplv;
    private UILabel fightvalue;
    private UILabel toplvvalue;
    private UILabel LeftPoint;
    private UISlider toplvslider;
    private UIToggle Btn_attack;
    private UIToggle Btn_deffen;


    private GameObject AbbiltyItem;
    private Transform Desc;
    private UIGrid grid;
    /// <summary>
    /// Group currently listed, 1 for attack and 2 for defense; OnUIEvent compares it to skip
    /// rebuilding the group already shown.
    /// </summary>
    private int curtype = 0;

    private UILabel attacknumber;
    private UILabel deffennumber;

    private DynamicItemManager AbbiltyItemManager = new DynamicItemManager();

    private bool isInit;

    /// <summary>
    /// Point totals for each group, shown in parentheses on the toggles; Hide and the no-argument
    /// SetLeft reset both to 0.
    /// </summary>
    private int attackvalue = 0;
    private int deffentvalue = 0;

    void InitCompent()
    {
        if (!isInit)
        {
            isInit = true;
        }
        toplv = transform.FindChild("Right/level/Label").GetComponent<UILabel>();
        fightvalue = transform.FindChild("Right/fight/Label").GetComponent<UILabel>();
        toplvvalue = transform.FindChild("Right/exp/Value").GetComponent<UILabel>();
        LeftPoint = transform.FindChild("Right/uppoint/Label").GetComponent<UILabel>();
        toplvslider = transform.FindChild("Right/exp/expslider").GetComponent<UISlider>();
        Btn_attack = transform.FindChild("Right/Btn_attack").GetComponent<UIToggle>();
        Btn_deffen = transform.FindChild("Right/Btn_deffen").GetComponent<UIToggle>();
        AbbiltyItem = transform.FindChild("Panel/LevelItem").gameObject;
        Desc = transform.FindChild("Panel/DescPanel");
        grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
        attacknumber = transform.FindChild("Right/Btn_attack/number").GetComponent<UILabel>();
        deffennumber = transform.FindChild("Right/Btn_deffen/number").GetComponent<UILabel>();
        
    }

    //初始化右边显示
    public void ShowRightData()
    {
        Player main = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (main != null)
        {
            toplv.text = main.TopLevel.ToString();
            fightvalue.text = main.PowerValue.ToString();
            int num = UnitySingleton<DataManager>.Instance.TopExpManager.PeakednessexpList.Count;
            // Indexing by TopLevel needs the list to be longer than the level; otherwise the exp
            // text and slider are left as they were. Example: TopLevel 3, TopLevelValue 50 and
            // entry 3 holding 200 show 50/200 with a slider of 0.25.
            if (num > main.TopLevel)
            {
                long maxlv = UnitySingleton<DataManager>.Instance.TopExpManager.PeakednessexpList[main.TopLevel].number;
                toplvvalue.text = main.TopLevelValue.ToString() + "/" + maxlv.ToString();
                toplvslider.value = main.TopLevelValue * 1f / maxlv;
            }
            LeftPoint.text = main.TopLvPoint.ToString();
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	


    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_deffen"://防御
                if (curtype == 2)
                {
                    return;
                }
                ShowAbbiltyFromType(2); //防御

                // Assigned after ShowAbbiltyFromType returns, because that method sets curtype to
                // 1 itself; this line leaves 2 in place.
                curtype = 2;
                break;
            case "Btn_attack": //物攻
                if (curtype == 1)
                {
                    return;
                }
                ShowAbbiltyFromType(1); //物攻

                curtype = 1;
                break;

            case "Btn_ReShare"://重新分配
                // Only the request is sent here; nothing in the panel is reset locally.
                ReqPeakWashMessage senwash = new ReqPeakWashMessage();
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(senwash, (int)senwash.msgID));
                break;
            case "Btn_Help":
                Desc.gameObject.SetActive(true);
                break;
            case "Btn_HelpOK":
                Desc.gameObject.SetActive(false);
                break;
        }
    }
	public override void Show()
	{
        base.Show();

        InitCompent();
        Desc.gameObject.SetActive(false);
        ShowRightData();
        ShowAbbiltyFromType(1); //物攻
        // The counters are cleared first, then set to the totals GetPointByType sums from the
        // property table.
        attacknumber.text = "(0)";
        deffennumber.text = "(0)";
        attackvalue = GetPointByType(1);
        deffentvalue = GetPointByType(2);
        attacknumber.text = "(" + attackvalue.ToString() + ")";
        deffennumber.text = "(" + deffentvalue.ToString() + ")";
    }
    public override void Hide()
    {
        attackvalue = 0;
        deffentvalue = 0;
        // Hands the grid items back to the item manager before hiding, so the next Show starts
        // from an empty grid.
        AbbiltyItemManager.HideDate(grid.transform);
        base.Hide();
    }


    //显示天赋
    void ShowAbbiltyFromType(int type)
    {
        if (type == 1)
        {
            Btn_attack.value = true;
        }
        else
        {
                Btn_deffen.value = true;

        }
        
        curtype = 1;
        int occ = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation; //职业
        // Element 3 of each row in PropertyList[occ] holds the group number, and the first table
        // in PeakedAbiltyList is the one always read.
        int totalcount = UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0].PropertyList[occ].Count;
        //重新赋值
        AbbiltyItemManager.HideDate(grid.transform);
        for (int i = 0; i < totalcount; i++)
        {
            if (UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0].PropertyList[occ][i][3] == type)
            {
                Transform item = AbbiltyItemManager.InitDate(grid.transform, AbbiltyItem.transform, UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0].PropertyList[occ][i][0], "item");
                TopLvAbbItem topitem = item.GetComponent<TopLvAbbItem>();
                if (topitem != null)
                {
                    topitem.Indata(UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0].PropertyList[occ][i]);
                }

            }
        }
        // Resets the grid position and requests a new layout, so a rebuilt list starts from the
        // same place.
        grid.transform.localPosition = new Vector3(-366, 235.5f, 0);
        grid.repositionNow = true;
    }

    //计算物攻总点数
    public int GetPointByType(int type)
    {
        int occ = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation; //职业
        int totalcount = UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0].PropertyList[occ].Count;
        int value = 0;
        // Sums element 4 of every row in the requested group; rows of group 1 holding 2 and 3
        // return 5.
        for (int i = 0; i < totalcount; i++)
        {
            if (UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0].PropertyList[occ][i][3] == type)
            {
                value = value + UnitySingleton<DataManager>.Instance.PeakedAbiltyList[0].PropertyList[occ][i][4];
            }
        }
        return value;
    }

    //洗点之后1刷新左边界面
    public void SetLeft()
    {
        // ItemlistShow holds the items currently shown, and each one's count is set to 0.
        int totalnumber = AbbiltyItemManager.ItemlistShow.Count;
        for (int i = 0; i < totalnumber; i++)
        {
            TopLvAbbItem topitem = AbbiltyItemManager.ItemlistShow[i].GetComponent<TopLvAbbItem>();
            if (topitem != null)
            {
                topitem.setitemnumber(0);
            }
        }
        attackvalue = 0;
        deffentvalue = 0;
        attacknumber.text = "(0)";
        deffennumber.text = "(0)";
    }

    //升级刷新左边
    public void SetLeft(PropertyInfo item)
    {
        int totalnumber = AbbiltyItemManager.ItemlistShow.Count;
        for (int i = 0; i < totalnumber; i++)
        {
            // Items are matched by a name ending in item followed by pType, the same item prefix
            // passed to InitDate.
            if (AbbiltyItemManager.ItemlistShow[i].name.EndsWith("item" + item.pType.ToString()))
            {
                TopLvAbbItem topitem = AbbiltyItemManager.ItemlistShow[i].GetComponent<TopLvAbbItem>();
                if (topitem != null)
                {
                    topitem.setitemnumber(item.pBit);
                }
            }
        }
        // The group in curtype receives the extra point, whichever item matched above.
        if (curtype == 1)
        {
            attackvalue = attackvalue + 1;
            attacknumber.text = "(" + attackvalue.ToString() + ")";
        }
        else
        {
            deffentvalue = deffentvalue + 1;
            deffennumber.text = "(" + deffentvalue.ToString() + ")";
        }
    }
	// Update is called once per frame
	void Update () { } 
}
