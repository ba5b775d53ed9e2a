/*
 * Bounty window. On the left the player enters a target name and a reward amount; on the right a
 * page of up to six posted bounties is listed, and picker panels list foes and money or diamond
 * amounts. Awake binds the widgets. SetData takes a server page, fills the list, clears both
 * inputs and shows remaining joins and the page number. The send button checks the amount, funds
 * and level before posting the bounty. minWantConst, maxWantConst and wantedMoneyType are shared
 * between the pickers, SetInputMoney and the send check.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game;
using com.game.proto;
public class UIWanted : UIWindow
{
    UIInput input_person;
    UIInput input_money;
    UILabel label_page;
    UILabel label_num;
    UIPanel uipanel;
    UIGrid grid;
    UILabel labelFoeMoney;
    WantedItem[] wantedItemPrefabs;
    WantedFoePersonItem foepersonprefab;
    WantedMoneyItem wantedMoneyprefab;
    GameObject foeMoneyPanel;
    GameObject foediamondPanel;
    UIPanel uipanel_diamond;
    UIGrid grid_diamond;
    bool bInit = false;
    /// <summary>
    /// The right side has exactly this many slots, named wantedItem00 to wantedItem05.
    /// </summary>
    const int wantItemCount = 6;
    private int myCurrentPage = 1;
    private int myTotalPage = 1;
    private int myJoinNum;
    private int minWantConst;
    private int maxWantConst;
    /// <summary>
    /// This stays 0 until an amount is picked, and then neither funds check applies.
    /// </summary>
    private int wantedMoneyType;
    /// <summary>
    /// The bInit guard keeps the widget lookup to a single run.
    /// </summary>
    void Awake()
    {
        if (bInit)
            return;
        bInit = true;
        input_person = transform.FindChild("left/wantedPerson/input").GetComponent<UIInput>();
        input_money = transform.FindChild("left/wantedMoney/input").GetComponent<UIInput>();
        uipanel = transform.FindChild("right/FoeMoneyPanel/uiPanel").GetComponent<UIPanel>();
        label_page = transform.FindChild("right/labelPage").GetComponent<UILabel>();
        label_num = transform.FindChild("left/label_Num").GetComponent<UILabel>();
        grid = uipanel.transform.FindChild("grid").GetComponent<UIGrid>();
        wantedItemPrefabs = new WantedItem[wantItemCount];
        for (int i = 0; i < wantItemCount; i++)
        {
            wantedItemPrefabs[i] = transform.FindChild("right/wantedItem0" + i).GetComponent<WantedItem>();
        }
        foepersonprefab = transform.FindChild("right/prefab/FoeItem").GetComponent<WantedFoePersonItem>();
        wantedMoneyprefab = transform.FindChild("right/prefab/WantedMoneyItem").GetComponent<WantedMoneyItem>();
        labelFoeMoney = transform.FindChild("right/FoeMoneyPanel/label").GetComponent<UILabel>();
        foeMoneyPanel = transform.FindChild("right/FoeMoneyPanel").gameObject;
        foediamondPanel = transform.FindChild("right/FoediamondPanel").gameObject;
        uipanel_diamond = foediamondPanel.transform.FindChild("uiPanel").GetComponent<UIPanel>();
        grid_diamond = uipanel_diamond.transform.FindChild("grid").GetComponent<UIGrid>();
    }
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }
    void _OnClick(string name)
    {
        if (name.Equals("btn_close"))
        {
            this.Hide();
        }
        else if (name.Equals("btn_addPerson"))
        {
            ShowFoePersonPanel();
        }
        else if (name.Equals("btn_addMoney"))
        {
            // Both the money and diamond pickers open. The diamond list runs second, so its
            // min/max values hold until an amount is picked.
            ShowWantedMoneyPanel();
            ShowWantedDiamondPanel();
        }
        else if (name.Equals("btn_sendWanted"))
        {
            // When Helper's CheckStrOnlyHaveNum returns true for the amount text, a tip shows and
            // nothing is sent.
            if(MySingleton<Helper>.Instance.CheckStrOnlyHaveNum(input_money.value)) {
                UnitySingleton<UIManager>.Instance.ShowTip(0, DataManager.Instance.GetString(720318));
                return;
            }
            int wantMoney = 0;
            int.TryParse(input_money.value,out wantMoney);
            // The amount must lie inside the range of the last list that set min and max.
            if(wantMoney <minWantConst||wantMoney>maxWantConst)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, string.Format(DataManager.Instance.GetString(720365),minWantConst,maxWantConst));
                return;
            }
            // Type 1 is checked against the player's money, and type 2 against gems.
            if(wantedMoneyType == 1 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney < wantMoney)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, string.Format(DataManager.Instance.GetString(720319),wantMoney));
                return;
            }
            if(wantedMoneyType == 2 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem < wantMoney)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, string.Format(DataManager.Instance.GetString(720367), wantMoney));
                return;
            }
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < DataManager.Instance.wantcon.wantedInfo.LimitLv)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, string.Format(DataManager.Instance.GetString(720320), DataManager.Instance.wantcon.wantedInfo.LimitLv));
                return;
            }
            UnitySingleton<NetManager>.Instance.SendReqPubBountyMessage(wantedMoneyType, wantMoney, input_person.value);
        }
        else if (name.Equals("btn_right"))
        {
            // Paging is clamped: on page 3 of 3, pressing right still requests page 3.
            myCurrentPage += 1;
            if (myCurrentPage > myTotalPage)
            {
                myCurrentPage = myTotalPage;
            }
            UnitySingleton<NetManager>.Instance.SendReqBountyMessage(myCurrentPage);
        }
        else if (name.Equals("btn_left"))
        {
            myCurrentPage -= 1;
            if (myCurrentPage < 1)
            {
                myCurrentPage = 1;
            }
            UnitySingleton<NetManager>.Instance.SendReqBountyMessage(myCurrentPage);
        }
        else if (name.Equals("btn_foeMoneyclose"))
        {
            foeMoneyPanel.SetActive(false);
            foediamondPanel.SetActive(false);
        }
    }

    public void SetData(int currentPage, int totalpage, int joinNum, List<BountyInfo> bountyInfoList)
    {
        myJoinNum = joinNum;
        myCurrentPage = currentPage;
        myTotalPage = totalpage;
        ShowWantedItem(bountyInfoList);
        input_person.value = string.Empty;
        input_money.value = string.Empty;
        // Example: Frequency 5 with joinNum 2 shows "3 / 5".
        label_num.text = UnitySingleton<DataManager>.Instance.GetString(720330) + ":  " + (DataManager.Instance.wantcon.wantedInfo.Frequency - joinNum) +
                            " / " + DataManager.Instance.wantcon.wantedInfo.Frequency;
        label_page.text = myCurrentPage + "/" + myTotalPage;
    }

    /// <summary>
    /// Slots without a bounty are hidden, and bounties past the sixth are not shown.
    /// </summary>
    void ShowWantedItem(List<BountyInfo> currentBountyList)
    {
        for (int i = 0; i < wantItemCount; i++)
        {
            if (i >= currentBountyList.Count)
            {
                wantedItemPrefabs[i].gameObject.SetActive(false);
            }
            else
            {
                wantedItemPrefabs[i].gameObject.SetActive(true);
                wantedItemPrefabs[i].SetData(currentBountyList[i]);
            }
        }
    }
    /// <summary>
    /// The foe list shares the money panel's grid, so that grid is cleared before foe items are
    /// added.
    /// </summary>
    void ShowFoePersonPanel()
    {
        labelFoeMoney.text = DataManager.Instance.GetString(720303);
        CleanGridItem();
        foeMoneyPanel.SetActive(true);
        for (int i = 0; i < DataManager.Instance.FoeList.Count; i++)
        {
            WantedFoePersonItem item = (WantedFoePersonItem)GameObject.Instantiate(foepersonprefab);
            item.SetFoeName(DataManager.Instance.FoeList[i].playerName);
            item.gameObject.SetActive(true);
            item.transform.parent = grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
        }
        grid.repositionNow = true;
    }
    /// <summary>
    /// The first and last entries give the allowed range. For example, a list of 1000, 5000 and
    /// 10000 gives 1000–10000. An empty list leaves the panel and the range unchanged.
    /// </summary>
    void ShowWantedMoneyPanel()
    {
        if (DataManager.Instance.wantcon.wantedInfo.wantedmoneyList.Count < 1)
            return;
        int num = DataManager.Instance.wantcon.wantedInfo.wantedmoneyList.Count;
        minWantConst = DataManager.Instance.wantcon.wantedInfo.wantedmoneyList[0].goodnum;
        maxWantConst = DataManager.Instance.wantcon.wantedInfo.wantedmoneyList[num - 1].goodnum;
        CleanGridItem();
        foeMoneyPanel.SetActive(true);
        labelFoeMoney.text = DataManager.Instance.GetString(720304);
        for (int i = 0; i < num; i++)
        {
            WantedMoneyInfo info = DataManager.Instance.wantcon.wantedInfo.wantedmoneyList[i];
            WantedMoneyItem item = (WantedMoneyItem)GameObject.Instantiate(wantedMoneyprefab);
            item.SetData(info.descid, info.goodnum, (int)Helper.MoneyType.GameMoney);
            item.gameObject.SetActive(true);
            item.transform.parent = grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
        }
        grid.repositionNow = true;
    }

    void ShowWantedDiamondPanel()
    {
        if (DataManager.Instance.wantcon.wantedInfo.wanteddiamondList.Count < 1)
            return;
        int num = DataManager.Instance.wantcon.wantedInfo.wanteddiamondList.Count;
        minWantConst = DataManager.Instance.wantcon.wantedInfo.wanteddiamondList[0].goodnum;
        maxWantConst = DataManager.Instance.wantcon.wantedInfo.wanteddiamondList[num - 1].goodnum;
        CleanGridDiamondItem();
        foediamondPanel.SetActive(true);
        // This writes the title label that sits on the money panel.
        labelFoeMoney.text = DataManager.Instance.GetString(720304);
        for (int i = 0; i < num; i++)
        {
            WantedMoneyInfo info = DataManager.Instance.wantcon.wantedInfo.wanteddiamondList[i];
            WantedMoneyItem item = (WantedMoneyItem)GameObject.Instantiate(wantedMoneyprefab);
            // Dragging a diamond item scrolls the diamond grid instead of the item itself.
            item.GetComponent<UIDragObject>().target = grid_diamond.transform;
            item.SetData(info.descid, info.goodnum, (int)Helper.MoneyType.Dimond);
            item.gameObject.SetActive(true);
            item.transform.parent = grid_diamond.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
        }
        grid_diamond.repositionNow = true;
    }
    /// <summary>
    /// Unity's Destroy takes effect after the current frame, so childCount stays steady while the
    /// loop runs.
    /// </summary>
    void CleanGridItem()
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Destroy(grid.transform.GetChild(i).gameObject);
        }
    }
    void CleanGridDiamondItem()
    {
        for (int i = 0; i < grid_diamond.transform.childCount; i++)
        {
            Destroy(grid_diamond.transform.GetChild(i).gameObject);
        }
    }
    public void SetInputName(string name)
    {
        input_person.value = name;
    }
    /// <summary>
    /// Called when an amount is picked. This is what sets the currency for the bounty and the
    /// min/max of that currency's list.
    /// </summary>
    public void SetInputMoney(int money,int moneyType)
    {
        input_money.value = money.ToString();
        wantedMoneyType = moneyType;
        List<WantedMoneyInfo> list = moneyType == (int)Helper.MoneyType.Dimond ? DataManager.Instance.wantcon.wantedInfo.wanteddiamondList : DataManager.Instance.wantcon.wantedInfo.wantedmoneyList;
        minWantConst = list[0].goodnum;
        maxWantConst = list[list.Count - 1].goodnum;
    }
    /// <summary>
    /// Closes both picker panels together.
    /// </summary>
    public void HideFoeMoneyPanel()
    {
        foeMoneyPanel.SetActive(false);
        foediamondPanel.SetActive(false);
    }
}
