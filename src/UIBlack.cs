/*
 * Runs the blacklist window. A fixed pool of 50 row widgets is cloned once from a template and
 * refilled from DataManager.BlackList whenever the window opens, pages or the list changes. Clicks
 * on rows and buttons arrive through OnUIEvent, and a row click records the chosen player's ID.
 * The add-friend, make-foe and delete buttons open confirmation tips whose ids come back in
 * OnMessageBox, which sends the matching relation request through NetManager. Adding to the
 * blacklist goes straight to NetManager with the typed name, and DeletBlack and AddBlack shift the
 * page and redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.game.proto;

public class UIBlack : UIWindow {

    UIInput NameInput;
    GameObject Blackpanel;
    UIGrid Grid;
    UIDragControl DrageControl;
    /// <summary>
    /// Row pool with one entry per cloned widget; index i matches the two-digit suffix in that
    /// widget's name.
    /// </summary>
    List<FriendItem> BlackList = new List<FriendItem>();
    /// <summary>
    /// Set to MaxItemNum / 4, which integer division makes 12 for the default 50; passed to
    /// DrageControl.Init as the page size.
    /// </summary>
    int PageItemNum;

    int MaxItemNum = 50;
    bool bInit = false;

    /// <summary>
    /// Player picked by the last row click; 0 means none, and it is cleared on every show and hide.
    /// </summary>
    long CurChosePlayerID;
    /// <summary>
    /// Index in DataManager.BlackList of the entry drawn in the first pool slot.
    /// </summary>
    int BlackShowIndex;
    GameObject ObjItem;

    /// <summary>
    /// Every call resets the selection and page start. After the first call it only clears the name
    /// input and returns, so the pool is built once.
    /// </summary>
    void InitCompent() {
        CurChosePlayerID = 0;
        BlackShowIndex = 0;
        if (bInit) {
            NameInput.value = string.Empty;
            return;
        }
        bInit = true;
        NameInput = transform.FindChild("NameInput").GetComponent<UIInput>();
        Blackpanel = transform.FindChild("BlackPanel").gameObject;
        DrageControl = Blackpanel.GetComponent<UIDragControl>();
        Grid = Blackpanel.transform.FindChild("Grid").GetComponent<UIGrid>();


        PageItemNum = MaxItemNum / 4;
        // The template row is found on the parent window, not under this one, and is deactivated
        // after cloning so only the clones show.
        ObjItem = transform.parent.FindChild("Frend_Item").gameObject;
        for (int i = 0; i < MaxItemNum; i++) {
            GameObject NewItem = GameObject.Instantiate(ObjItem) as GameObject;
            NewItem.transform.parent = Grid.transform;
            NewItem.transform.localPosition = Vector3.zero;
            NewItem.transform.localScale = Vector3.one;
            // Names like Frend_Item07 are what _Onlick parses back into a pool index, so the
            // suffix must stay the loop index.
            NewItem.name = "Frend_Item" + Helper.IntToString(i, 2);
            NewItem.transform.GetComponent<UIDragObject>().target = Grid.transform;
            // Routes the clone's events to this window, which is how row clicks reach OnUIEvent
            // and _Onlick.
            NewItem.transform.GetComponent<UIEventSend>().uiController = this;
            FriendItem mfriend = new FriendItem();
            mfriend.Check = NewItem.GetComponent<UIToggle>();
            mfriend.playerid = 0;
            mfriend.HeadIcon = NewItem.transform.FindChild("headicon").GetComponent<UISprite>();
            mfriend.NameLabel = NewItem.transform.FindChild("NameLbabel").GetComponent<UILabel>();
            mfriend.LevelLabel = NewItem.transform.FindChild("LevelLbabel").GetComponent<UILabel>();
            mfriend.LineLabel = NewItem.transform.FindChild("StateLbabel").GetComponent<UILabel>();
            mfriend.OccLabel = NewItem.transform.FindChild("OccLbabel").GetComponent<UILabel>();
            BlackList.Add(mfriend);
        }
        ObjItem.SetActive(false);
    }


    public override void OnUIEvent(string name, EUIEvent envent) {
        switch (envent) {
            case EUIEvent.OnClick:
                _Onlick(name);
                break;
        }
    }

    /// <summary>
    /// Draws entries from the start of DataManager.BlackList. With 30 entries, slots 0 to 29 are
    /// filled and 30 to 49 hidden. With more than 50, all 50 slots are filled and the rest are
    /// reached by paging. Each filled slot starts unchecked.
    /// </summary>
    void InitData() {
        BlackShowIndex = 0;
        if (BlackList.Count >= UnitySingleton<DataManager>.Instance.BlackList.Count) {
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.BlackList.Count; i++) {
                BlackList[i].Check.value = false;
                BlackList[i].Check.gameObject.SetActive(true);
                BlackList[i].playerid = UnitySingleton<DataManager>.Instance.BlackList[i].playerID;
                BlackList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)UnitySingleton<DataManager>.Instance.BlackList[i].occupation);
                BlackList[i].NameLabel.text = UnitySingleton<DataManager>.Instance.BlackList[i].playerName;
                BlackList[i].LevelLabel.text = "LV." + UnitySingleton<DataManager>.Instance.BlackList[i].level;
                BlackList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)UnitySingleton<DataManager>.Instance.BlackList[i].occupation);
                // A nonzero bLine shows string 700145 in white, otherwise 700146 in grey, through
                // SetColor.
                if (UnitySingleton<DataManager>.Instance.BlackList[i].bLine != 0) {
                    BlackList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);
                    SetColor(i, true);
                }
                else {
                    BlackList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);
                    SetColor(i, false);
                }
            }
            for (int i = UnitySingleton<DataManager>.Instance.BlackList.Count; i < BlackList.Count; i++) {
                BlackList[i].Check.gameObject.SetActive(false);
            }
        }
        else if (BlackList.Count < UnitySingleton<DataManager>.Instance.BlackList.Count) {
            for (int i = 0; i < BlackList.Count; i++) {
                BlackList[i].Check.value = false;
                BlackList[i].Check.gameObject.SetActive(true);
                BlackList[i].playerid = UnitySingleton<DataManager>.Instance.BlackList[i].playerID;
                BlackList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)UnitySingleton<DataManager>.Instance.BlackList[i].occupation);
                BlackList[i].NameLabel.text = UnitySingleton<DataManager>.Instance.BlackList[i].playerName;
                BlackList[i].LevelLabel.text = "LV." + UnitySingleton<DataManager>.Instance.BlackList[i].level;
                BlackList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)UnitySingleton<DataManager>.Instance.BlackList[i].occupation);
                if (UnitySingleton<DataManager>.Instance.BlackList[i].bLine != 0) {
                    BlackList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);
                    SetColor(i, true);
                }
                else {
                    BlackList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);
                    SetColor(i, false);
                }
            }
        }
        // After filling, the grid is laid out again and the drag control is told the total entry
        // count and page size before its items are reset.
        Grid.repositionNow = true;
        DrageControl.Init(UnitySingleton<DataManager>.Instance.BlackList.Count, PageItemNum, 0);
        DrageControl.ReSetItem();
    }

    void _Onlick(string name) {


        // Row widgets are named by index. For Frend_Item07 the prefix is stripped to 07, parsed as
        // 7, and that slot's stored playerid becomes the selection. A suffix that does not parse
        // leaves the selection unchanged.
        if (name.IndexOf("Frend_Item") != -1) {
            int mItemIndex = 0;
            string TempIndex = name.Replace("Frend_Item", string.Empty);
            if (int.TryParse(TempIndex, out mItemIndex)) {
                CurChosePlayerID = BlackList[mItemIndex].playerid;
            }
            return;
        }
        switch (name) {
            case "Btn_Add":
                // An empty name does nothing; more than 6 characters shows tip 700122 instead of
                // sending the request.
                if (NameInput.value.Equals(string.Empty))
                    return;
                if (NameInput.value.Length > 6) {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700122));
                    return;
                }
                UnitySingleton<NetManager>.Instance.AddRelation(NameInput.value, E_NRELATION_TYPE.NRELATION_BLACK);
                break;
            case "Btn_AddFrend":
                // Each action button first checks that the selected ID is still in the blacklist.
                // It then opens a confirmation tip whose id (2 add friend, 3 foe, 1 delete) is
                // what OnMessageBox switches on.
                RelationBaseData temp = UnitySingleton<DataManager>.Instance.GetBlack(CurChosePlayerID);
                if (temp == null)
                    break;
                UnitySingleton<UIManager>.Instance.CreateTip(false, 2, UnitySingleton<DataManager>.Instance.GetString(700161, temp.playerName), this);
                break;
            case "Btn_BeFoe":
                RelationBaseData temp1 = UnitySingleton<DataManager>.Instance.GetBlack(CurChosePlayerID);
                if (temp1 == null)
                    break;
                UnitySingleton<UIManager>.Instance.CreateTip(false, 3, UnitySingleton<DataManager>.Instance.GetString(700245, temp1.playerName), this);
                break;
            case "Btn_Delete":
                RelationBaseData temp2 = UnitySingleton<DataManager>.Instance.GetBlack(CurChosePlayerID);
                if (temp2 == null)
                    break;
                UnitySingleton<UIManager>.Instance.CreateTip(false, 1, UnitySingleton<DataManager>.Instance.GetString(700250, temp2.playerName), this);
                break;
            case "Btn_CloseBtn":
                break;
        }
    }
    /// <summary>
    /// 确认窗口点击
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType) {
        // Only OK acts. Ids 2 and 3 look the entry up again by the stored ID and send nothing if
        // it is gone; id 1 sends the delete with the stored ID directly.
        switch (btnType) {
            case EBtnType.OK:
                if (index == 1) {
                    UnitySingleton<NetManager>.Instance.DelRelation(CurChosePlayerID, E_NRELATION_TYPE.NRELATION_BLACK);
                }
                else if (index == 2) {
                    RelationBaseData temp = UnitySingleton<DataManager>.Instance.GetBlack(CurChosePlayerID);
                    if (temp != null) {
                        UnitySingleton<NetManager>.Instance.AddRelation(temp.playerName, E_NRELATION_TYPE.NRELATION_FRIEND);
                    }
                }
                else if (index == 3) {
                    RelationBaseData temp = UnitySingleton<DataManager>.Instance.GetBlack(CurChosePlayerID);
                    if (temp != null) {
                        UnitySingleton<NetManager>.Instance.AddRelation(temp.playerName, E_NRELATION_TYPE.NRELATION_ENEMY);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// True between Show and Hide; UpDateInfo, AddBlack and OnUpdatePage redraw only while it is
    /// set.
    /// </summary>
    bool bShow = false;
    public override void Show() {
        gameObject.SetActive(true);
        CurChosePlayerID = 0;
        InitCompent();
        // InitCompent must run before InitData, which writes into the pool that InitCompent
        // builds.
        InitData();
        bShow = true;
    }
    public override void Hide() {
        bShow = false;
        CurChosePlayerID = 0;
        gameObject.SetActive(false);
    }
    public void UpDateInfo() {
        if (bShow) {
            ShowPage(BlackShowIndex);
        }
    }
    /// <summary>
    /// 删除成功
    /// </summary>
    public void DeletBlack() {
        // The page start moves back one and the drag control's count drops by one only when the
        // window is shown and not already at 0; the redraw runs either way.
        if (bShow && BlackShowIndex > 0) {
            BlackShowIndex--;
            DrageControl.OnUpdateCount(-1);
        }
        ShowPage(BlackShowIndex);
    }
    /// <summary>
    /// 添加成功
    /// </summary>
    public void AddBlack() {
        if (bShow) {
            // Raises the drag control's count by one and redraws the current page.
            DrageControl.OnUpdateCount(1);
            ShowPage(BlackShowIndex);
            Grid.repositionNow = true;
        }
    }
    public override void OnUpdatePage(int index) {
        if (bShow) {
            ShowPage(index);
        }
    }
    /// <summary>
    /// Slot i shows entry index + i until the list runs out, and the remaining slots are hidden.
    /// With 48 entries and index 45, slots 0 to 2 show entries 45 to 47 and slots 3 to 49 are
    /// hidden. A slot whose player matches CurChosePlayerID is checked again so the selection
    /// survives paging.
    /// </summary>
    void ShowPage(int index) {
        BlackShowIndex = index;
        for (int i = 0; i < MaxItemNum; i++) {
            if (index < UnitySingleton<DataManager>.Instance.BlackList.Count) {
                BlackList[i].Check.value = false;
                BlackList[i].Check.gameObject.SetActive(true);
                BlackList[i].playerid = UnitySingleton<DataManager>.Instance.BlackList[index].playerID;
                if (UnitySingleton<DataManager>.Instance.BlackList[index].playerID == CurChosePlayerID) {
                    BlackList[i].Check.value = true;
                }
                BlackList[i].HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((byte)UnitySingleton<DataManager>.Instance.BlackList[index].occupation);
                BlackList[i].NameLabel.text = UnitySingleton<DataManager>.Instance.BlackList[index].playerName;
                BlackList[i].LevelLabel.text = "LV." + UnitySingleton<DataManager>.Instance.BlackList[index].level;
                BlackList[i].OccLabel.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)UnitySingleton<DataManager>.Instance.BlackList[index].occupation);
                if (UnitySingleton<DataManager>.Instance.BlackList[index].bLine != 0) {
                    BlackList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700145);
                    SetColor(i, true);
                }
                else {
                    BlackList[i].LineLabel.text = UnitySingleton<DataManager>.Instance.GetString(700146);
                    SetColor(i, false);
                }
                index++;
            }
            else {
                BlackList[i].Check.gameObject.SetActive(false);
            }
        }
        DrageControl.ReSetItem();
    }

    /// <summary>
    /// White when bColor is true and grey otherwise, applied to every label and the head icon of
    /// that slot; an index past the pool is ignored.
    /// </summary>
    void SetColor(int index, bool bColor) {
        Color tempc = Color.white;
        if (!bColor)
            tempc = Color.grey;
        if (index < BlackList.Count) {
            BlackList[index].LevelLabel.color = tempc;
            BlackList[index].NameLabel.color = tempc;
            BlackList[index].OccLabel.color = tempc;
            BlackList[index].HeadIcon.color = tempc;
            BlackList[index].LineLabel.color = tempc;
        }
    }
}
