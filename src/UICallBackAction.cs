/*
 * Shows a scrolling list of recall activities, one row for each entry in DataManager's
 * ActivityDatas whose Findzy is 1, each row with remaining times, reward previews and two reclaim
 * buttons. Show runs Init once, which caches the grid, the template row and the grid's start
 * position, then asks the server for recall info if the grid is empty. SetData runs InData, which
 * either builds rows from ActivityDatas and UICallBackActionInfoList or refreshes existing rows by
 * reading the id back out of each row name "Action<id>". A button click stores the activity id and
 * flag and opens a cost tip, and an OK answer in OnMessageBox sends the reclaim request built from
 * them. UpData, given a reclaim response, shows a tip and switches that row's buttons to their
 * other sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using com.game.proto;

public class UICallBackAction : UIWindow
{
    /// <summary>
    /// Guards Init so the lookups and the info request run only on the first Show.
    /// </summary>
    private bool bInit = false;
    /// <summary>
    /// Template row cloned once for each listed activity; clones are made active, so the template's
    /// own state does not matter.
    /// </summary>
    private Transform CallBackActionItem = null;
    /// <summary>
    /// Grid local position taken at Init, used as the SpringPosition target after each InData.
    /// </summary>
    private Vector3 standpos;
    private UIGrid uiGrid = null;
    /// <summary>
    /// Number of rows listed by the last InData; it decides whether row colliders are on.
    /// </summary>
    private int count = 0;

    /// <summary>
    /// Pending choice between ShowCost and OnMessageBox; -1 means none has been made yet.
    /// </summary>
    private int curactiveID = -1, curactiveFlag = -1;//1, 宝石召回；2， 钻石召回

    
	void Start () 
	{
        
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
    //初始化
    private void Init()
    {
        if (bInit == true)
        {
            return;
        }
        bInit = true;
        // Every method except ClearItem uses uiGrid without a null check, so Init (through Show)
        // has to run first.
        uiGrid = transform.FindChild("UIPancel/UIGrid").GetComponent<UIGrid>();
        CallBackActionItem = transform.FindChild("CallBackActionItem");
        standpos = uiGrid.transform.localPosition;
        SendActiveCallBackInfo();
    }
    //活动召回请求
    private void SendActiveCallBackInfo()
    {
        // Once rows exist no new request is sent; after ClearItem the grid is empty again, so the
        // next call would send one.
        if (uiGrid.transform.childCount > 0)
        {
            return;
        }
        ReqActiveCallBackInfoMessage p = new ReqActiveCallBackInfoMessage();    
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(p, (int)p.msgID));
    }
    //打开面板
    public override void Show()
    {
        base.Show();
        Init();
    }
    //偿试找数据数据并填充
    private void InData()
    {
        int childrenCount = uiGrid.transform.childCount;
        count = 0;//可召回内容的次数
        // An empty grid means the rows are built here; otherwise the existing rows are only
        // refreshed.
        if(childrenCount == 0 )
        {
            foreach(int key in UnitySingleton<DataManager>.Instance.ActivityDatas.Keys)
            {
                if (UnitySingleton<DataManager>.Instance.ActivityDatas[key].Findzy == 1)
                {
                    var item = GameObject.Instantiate(CallBackActionItem) as Transform;
                    item.name = "Action" + UnitySingleton<DataManager>.Instance.ActivityDatas[key].ActiveID;
                    // Setting Transform.parent keeps the world scale and position, so the local
                    // values are reset on the next lines to fit the grid.
                    item.parent = uiGrid.transform;
                    StartCoroutine(Helper.SetTexture(UnitySingleton<DataManager>.Instance.ActivityDatas[key].ActiveIcon, item.FindChild("ActivePanel/eventbg").GetComponent<UITexture>()));
                    item.FindChild("ActivePanel/eventname").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.ActivityDatas[key].ActiveName);
                    item.localScale = Vector3.one;
                    item.localPosition = new Vector3(0, 0, 0);
                    item.gameObject.SetActive(true);
                    // The black overlay starts hidden and is shown only when recall info exists
                    // and isCallback is not 1.
                    item.FindChild("black").gameObject.SetActive(false);
                    if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.ContainsKey(key))
                    {
                        int times = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].activeTimes;
                        // A negative count is shown as 0; e.g. times = -2 shows "0".
                        if (times > 0)
                        {
                            item.FindChild("ActivePanel/eventtimes").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710478), times.ToString());
                        }

                        else
                        {
                            times = 0;
                            item.FindChild("ActivePanel/eventtimes").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710478), times.ToString());
                        }

                        // Any isCallback value other than 1 gets the same button sprites and
                        // overlay that UpData applies after a reclaim.
                        if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].isCallback != 1)
                        {
                            item.FindChild("btn_callbackgold/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                            item.FindChild("btn_callbackstone/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                            item.FindChild("black").gameObject.SetActive(true);
                        }
                        else
                        {
                            item.FindChild("btn_callbackgold/bg").GetComponent<UISprite>().spriteName = "ZB_button";
                            item.FindChild("btn_callbackstone/bg").GetComponent<UISprite>().spriteName = "ZB_button";
                            item.FindChild("black").gameObject.SetActive(false);
                        }

                        // Both reward slots are hidden first, so only the slots filled below are
                        // shown.
                        item.FindChild("ActivePanel/reward0").gameObject.SetActive(false);
                        item.FindChild("ActivePanel/reward1").gameObject.SetActive(false);

                        if(UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist.Count == 0)
                        {
                            item.FindChild("ActivePanel/reward0").gameObject.SetActive(false);
                            item.FindChild("ActivePanel/reward1").gameObject.SetActive(false);
                        }
                        else if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0].Count > 0)
                        {
                            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0][0].rewardModelId);
                            if (gd != null)
                            {
                                item.FindChild("ActivePanel/reward0/icon").GetComponent<UISprite>().spriteName = gd.IconName;
                                // The shown amount is activeTimes times the reward's rewardNum;
                                // e.g. 3 × 50 = 150.
                                int num = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].activeTimes * UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0][0].rewardNum;
                                // With activeTimes 0 the product is 0, so the single rewardNum
                                // (50) is shown instead.
                                if (num == 0)
                                {
                                    num = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0][0].rewardNum;
                                }
                                item.FindChild("ActivePanel/reward0/value").GetComponent<UILabel>().text = num.ToString();
                                item.FindChild("ActivePanel/reward0").gameObject.SetActive(true);
                            }
                            // The second slot is filled only when the preview list has exactly two
                            // entries; further entries are not shown.
                            if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0].Count == 2)
                            {
                                gd = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0][1].rewardModelId);
                                if (gd != null)
                                {
                                    item.FindChild("ActivePanel/reward1/icon").GetComponent<UISprite>().spriteName = gd.IconName;
                                    int num = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].activeTimes * UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0][1].rewardNum;
                                    if (num == 0)
                                    {
                                        num = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[key].Rewardlist[0][1].rewardNum;
                                    }
                                    item.FindChild("ActivePanel/reward1/value").GetComponent<UILabel>().text = num.ToString();
                                    item.FindChild("ActivePanel/reward1").gameObject.SetActive(true);
                                }
                            }
                            gd = null;

                        }

                    }

                    // Counted for every listed activity, including ones that have no recall info.
                    count++;
                }
            }
        }
        else
        {
            // Refresh path: rows are kept and only their texture, times and button state are
            // updated.
            int id = 0;
            for(int i = 0; i< childrenCount;i++)
            {
                Transform t = uiGrid.transform.GetChild(i);
                // "Action" is six characters, so Substring(6) leaves the numeric id; a name that
                // fails to parse is skipped.
                string str = t.name.Substring(6);
                if (int.TryParse(str, out id))
                {
                    // Rows whose id is no longer in ActivityDatas keep their state and are not
                    // counted.
                    if ( UnitySingleton<DataManager>.Instance.ActivityDatas.ContainsKey(id) )
                    {
                        StartCoroutine(Helper.SetTexture(UnitySingleton<DataManager>.Instance.ActivityDatas[id].ActiveIcon, t.FindChild("ActivePanel/eventbg").GetComponent<UITexture>()));
                        uiGrid.transform.GetChild(i).gameObject.SetActive(true);
                        count++;
                        if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.ContainsKey(id))
                        {
                            // Unlike the build path, this shows activeTimes as it is, with no
                            // clamp to zero.
                            t.FindChild("ActivePanel/eventtimes").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710478), UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[id].activeTimes.ToString());
                            if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[id].isCallback != 1)
                            {
                                t.FindChild("btn_callbackgold/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                                t.FindChild("btn_callbackstone/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                                t.FindChild("black").gameObject.SetActive(true);
                            }

                            else if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[id].isCallback == 1)
                            {
                                t.FindChild("btn_callbackgold/bg").GetComponent<UISprite>().spriteName = "ZB_button";
                                t.FindChild("btn_callbackstone/bg").GetComponent<UISprite>().spriteName = "ZB_button";
                                t.FindChild("black").gameObject.SetActive(false);
                            }
                        }
                    }

                }

            }

        }
        // Makes the grid lay out its rows again, since new rows were all placed at the origin.
        uiGrid.repositionNow = true;
        SpringPosition sp = uiGrid.transform.GetComponent<SpringPosition>();

        //居中
        if (sp != null)
        {
            // Springs the grid back to the position taken at Init, so the list opens at its start.
            sp.target = standpos;
            sp.enabled = true;
        }
        childrenCount = uiGrid.transform.childCount;
        for (int i = 0; i < childrenCount; i++)
        {
            // Colliders, which let a row drag the scroll view, are turned on only when more than
            // four rows exist. count is reset to 0 on every call and increases for each listed
            // row, whether it is built or refreshed.
            if (count > 4)
            {
                uiGrid.transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                uiGrid.transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
            }
        }

    }
    //移除所有子对象
    public void ClearItem()
    {
        if (uiGrid == null)
        {
            return;
        }
        int childcount = uiGrid.transform.childCount;
        // Destroy only takes effect at the end of the frame, so DetachChildren below is what makes
        // childCount 0 straight away.
        for (int i = 0; i < childcount; i++)
        {
            GameObject.Destroy(uiGrid.transform.GetChild(i).gameObject);
        }
        uiGrid.transform.DetachChildren();
    }

    //隐藏
    public override void Hide()
    {
        // Clearing the pending choice means an OK answer after reopening sends nothing until a
        // button is clicked again.
        count = 0;
        curactiveID = -1;
        curactiveFlag = -1;
        base.Hide();
    }

    /// <summary>
    /// Clears the texture on every row's background, which InData fills in again through
    /// Helper.SetTexture.
    /// </summary>
    private void hidetexture()
    {
        int childrenCount = uiGrid.transform.childCount;
        for (int i = 0; i < childrenCount; i++)
        {
            uiGrid.transform.GetChild(i).FindChild("ActivePanel/eventbg").GetComponent<UITexture>().mainTexture = null;
        }
    }

    /// <summary>
    /// Shows the black overlay on every row whatever its isCallback state.
    /// </summary>
    private void HideAll()
    {
        int childrenCount = uiGrid.transform.childCount;
        for (int i = 0; i < childrenCount; i++)
        {
            uiGrid.transform.GetChild(i).FindChild("black").gameObject.SetActive(true);
        }
    }

    public void SetData()
    {
        InData();
    }
    /// <summary>
    /// Finds the response's row by the same "Action&lt;id&gt;" name that InData gives it.
    /// </summary>
    public void UpData(ResActiveCallBackMessage res)
    {
        string str = "Action" + res.activeId.ToString();
        int count,num;
        if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.ContainsKey(res.activeId))
        {
            // Only the preview list at index 0 is scanned, and the tip is shown for the first
            // matching model id only.
            count = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[res.activeId].Rewardlist[0].Count;

            for (int i = 0; i < count; i++)
            {
                if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[res.activeId].Rewardlist[0][i].rewardModelId == 34052)
                {
                    // e.g. rewardNum 50 and activeTimes 3 give 150; with curactiveFlag 1 this
                    // becomes 150 × 3 / 4 = 112 after integer division.
                    num = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[res.activeId].Rewardlist[0][i].rewardNum * UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[res.activeId].activeTimes;
                    if (curactiveFlag == 1)
                    {
                        num = num * 3 / 4;
                    }
                    UnitySingleton<UIManager>.Instance.ShowTip(0, string.Format(UnitySingleton<DataManager>.Instance.GetString(710515), num.ToString()));
                    break;
                }
            }
        }
        int count1 = uiGrid.transform.childCount;
        // Every row with a matching name is switched to the same state InData uses when isCallback
        // is not 1.
        for (int i = 0; i < count1; i++)
        {
            if (uiGrid.transform.GetChild(i).name.Equals(str))
            {
                uiGrid.transform.GetChild(i).FindChild("btn_callbackgold/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                uiGrid.transform.GetChild(i).FindChild("btn_callbackstone/bg").GetComponent<UISprite>().spriteName = "SK__button5hb";
                uiGrid.transform.GetChild(i).FindChild("black").gameObject.SetActive(true);
            }
        }
    }
    //************按钮
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        // Only clicks are handled; all other UI events are ignored.
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(obj);
                break;
            default:
                break;
        }
    }
    //点完成后计算活动所需要花费的宝石或钻石
    private void _OnClick(GameObject obj)
    {
        string name = obj.name;
        switch (name)
        {
            // The button name picks the flag, which ShowCost also uses as the Rewardlist index for
            // the cost.
            case "btn_callbackgold":
                ShowCost(obj,1);//宝石

                break;
            case "btn_callbackstone":
                ShowCost(obj,2);//钻石

                break;
        }
    }

    private void ShowCost(GameObject obj,int flag)
    {

        int actid = -1;
        curactiveFlag = flag;
        // The button's parent is the row named "Action<id>"; if the id fails to parse nothing more
        // happens, but curactiveFlag is already set.
        string str = obj.transform.parent.name.Substring(6);
        if (int.TryParse(str, out actid))
        {
            if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.ContainsKey(actid))
            {
                // Rewardlist index 0 holds the preview rewards and indexes 1 and 2 hold the cost
                // for gem (flag 1) and diamond (flag 2) reclaim; a shorter list leaves the click
                // with no effect.
                if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[actid].Rewardlist.Count > flag && UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[actid].Rewardlist[flag].Count > 0)
                {
                    int V = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[actid].Rewardlist[flag][0].rewardModelId;
                    GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(V);
                    // An unknown cost item ends the click without a tip and without setting
                    // curactiveID.
                    if (gd == null)
                    {
                        return;
                    }
                    string str1 = UnitySingleton<DataManager>.Instance.GetString(710479);
                    // The cost is activeTimes times the cost entry's rewardNum; e.g. 3 × 20 = 60,
                    // formatted into the tip with the item's name.
                    int num = UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[actid].activeTimes * UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[actid].Rewardlist[flag][0].rewardNum;
                    str1 = string.Format(str1, num.ToString(), UnitySingleton<DataManager>.Instance.GetString(gd.TextName));
                    // curactiveID is set only once a tip is about to be shown, so OnMessageBox
                    // sends nothing for a click that showed no tip.
                    curactiveID = actid;
                    UnitySingleton<UIManager>.Instance.CreateTip(false, curactiveFlag, str1, this);
                }
            }

        }



    }
    public override void OnMessageBox(int type, EBtnType btnType)
    {
        ReqActiveCallBackMessage p = new ReqActiveCallBackMessage();
        switch (btnType)
        {
            case EBtnType.OK:

                // Both values must have come from one ShowCost call; after Hide they are -1 and OK
                // sends nothing.
                if (curactiveID != -1 && curactiveFlag != -1)
                {
                    p.activeId = curactiveID;
                    p.type = curactiveFlag;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(p, (int)p.msgID));
                }
                break;
            default:
                break;
        }

    }
}

/// <summary>
/// Recall state for one activity, keyed by activity id in DataManager's UICallBackActionInfoList.
/// </summary>
public class UICallBackActionInfo
{
    public int activeId = 0;
    /// <summary>
    /// Times the recall can be claimed; it multiplies both the reward amounts and the cost.
    /// </summary>
    public int activeTimes = 0;
    public int isCallback = 0;//0 没有， 1 有
    /// <summary>
    /// Index 0 is used as the reward preview and indexes 1 and 2 as the costs for flags 1 and 2.
    /// </summary>
    public List<List<RewardData>> Rewardlist = new List<List<RewardData>>();
    public void SetList(string str)
    {
        // Replaces the whole list with what Helper parses from the string, dropping any earlier
        // entries.
        Rewardlist = MySingleton<Helper>.Instance.StringToIntReward(str);
    }
}
