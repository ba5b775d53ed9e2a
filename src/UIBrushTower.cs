/*
 * Runs a tower sweep window. It shows how far the player has passed and lets them pick a floor to
 * preview that floor's first-clear rewards, repeat rewards, power value and cost. It also runs an
 * automatic sweep that climbs one floor per server reply. Show builds the widgets once, cloning
 * one list item for each entry in the DataManager tower list, and ShowUIBrush then fills every
 * label from a server info message. A sweep starts from the sweep button, and each reply passed to
 * UpSweepNum advances CurSweepDepthNum. A one-second coroutine then asks for the next floor for as
 * long as bSweepState stays true.
 */
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;
using System.Collections;

public class UIBrushTower : UIWindow
{
    private UILabel MyDepthNum;
    private UILabel PowerLabel;
    private UILabel MaxDepth;
    private UILabel LastSweepNum;
    private UILabel SweepDepthNum;
    private UILabel BtnSweepLabel;
    private UISlider DepthSlider;
    private UILabel IntegralLabel;
    private GameObject DepthItem;
    /// <summary>
    /// True while an automatic sweep is running. Btn_Sweep flips it and a full bag clears it. The
    /// coroutine reads it after its delay, so clearing it stops the chain of requests.
    /// </summary>
    private bool bSweepState = false;

    /// <summary>
    /// Four fixed slots each, bound in InitCompent to the children GoodsItem_0..3 and
    /// GoodsItem00..03. A floor's reward lists must hold at most four entries to fit them.
    /// </summary>
    private readonly RewareGoodsItem[] FistRewardList = new RewareGoodsItem[4];
    private readonly RewareGoodsItem[] CommonRewardList = new RewareGoodsItem[4];
    private UIGrid Grid;
    private List<UIToggle> ItemList = new List<UIToggle>();
    private UISprite MonyIcon;
    private UILabel CostNum;
    private Vector3 GridStartV3;
    private SpringPosition GridSp;
    private TweenPosition EffectTP;
    /// <summary>
    /// Label color for floor items whose number is not below passNum; items below it are set to
    /// white in ShowUIBrush.
    /// </summary>
    private Color color = new Color(0.811f, 0.662f, 0.447f);
    private GameObject Btn;
    /// <summary>
    /// Map id stored by SetRoomInfo and passed to SendEnterZone when the challenge button is
    /// clicked.
    /// </summary>
    private int roommodelid = 0;
    /// <summary>
    /// Highest floor already swept, as reported by the server. Both sweep request paths ask for
    /// this value plus one.
    /// </summary>
    private int CurSweepDepthNum = 0;
    /// <summary>
    /// Sweep limit: a floor is requested only while CurSweepDepthNum + 1 does not exceed this
    /// value.
    /// </summary>
    private int CurPassNum = 0;

    private bool bInit;

    private void Update()
    {

    }

    /// <summary>
    /// Binds child widgets on the first call only, then resets the per-show state on every call.
    /// </summary>
    private void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;

            MyDepthNum = transform.FindChild("MyNumLabel").GetComponent<UILabel>();
            PowerLabel = transform.FindChild("AttackLabel").GetComponent<UILabel>();
            MaxDepth = transform.FindChild("MaxLabel").GetComponent<UILabel>();
            LastSweepNum = transform.FindChild("LastNum").GetComponent<UILabel>();
            BtnSweepLabel = transform.FindChild("Btn_Sweep/Label").GetComponent<UILabel>();
            DepthSlider = transform.FindChild("Slider").GetComponent<UISlider>();

            MonyIcon = transform.FindChild("MoneyIcon").GetComponent<UISprite>();
            CostNum = transform.FindChild("CostNum").GetComponent<UILabel>();

            SweepDepthNum = transform.FindChild("SweepNum").GetComponent<UILabel>();

            Grid = transform.FindChild("NumPanel/Grid").GetComponent<UIGrid>();
            DepthItem = Grid.transform.FindChild("Item").gameObject;

            IntegralLabel = transform.FindChild("IntegralLabel").GetComponent<UILabel>();

            GridSp = Grid.GetComponent<SpringPosition>();
            // The grid's starting position is kept so ShowUIBrush can compute its scroll target as
            // an offset from it.
            GridStartV3 = Grid.transform.localPosition;

            Btn = transform.FindChild("Btn_Dekaron").gameObject;

            for (int i = 0; i < 4; i++)
            {
                FistRewardList[i] = new RewareGoodsItem();
                FistRewardList[i].Init(transform.FindChild("GoodsItem_" + i));
                FistRewardList[i].Clear();
                CommonRewardList[i] = new RewareGoodsItem();
                CommonRewardList[i].Init(transform.FindChild("GoodsItem0" + i));
                CommonRewardList[i].Clear();
            }

            string text = UnitySingleton<DataManager>.Instance.GetString(700402);
            // Clones are added in list order, so ItemList[i] matches BrushList[i], and the index
            // stored in the name maps back to the same entry.
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count; i++)
            {
                GameObject go = Object.Instantiate(DepthItem) as GameObject;
                go.transform.parent = Grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // _OnClick relies on the "Item_" prefix to recognise a floor click and parse the
                // index back out.
                go.name = "Item_" + Helper.IntToString(i, 3);
                UILabel lable = go.transform.FindChild("Label").GetComponent<UILabel>();
                if (lable != null)
                {
                    // The DataManager format string is filled with the 1-based floor number; for
                    // example, index 0 shows 1.
                    lable.text = string.Format(text, i + 1);
                }
                UIToggle toggle = go.GetComponent<UIToggle>();
                go.SetActive(true);
                ItemList.Add(toggle);
            }

            // Asks the UIGrid to lay out the newly added children.
            Grid.repositionNow = true;

            EffectTP = transform.FindChild("newui_xiangqian").GetComponent<TweenPosition>();
        }

        // Runs outside the guard on every Show: the effect is hidden and the challenge button is
        // shown again, because ShowUIBrush can hide it.
        EffectTP.gameObject.SetActive(false);
        Btn.SetActive(true);
    }

    /// <summary>
    /// Clears all eight slots first, so a floor with fewer rewards leaves no items from the floor
    /// shown before it.
    /// </summary>
    private void SetSweepInfo(BrushTowerItem Info)
    {
        for (int i = 0; i < 4; i++)
        {
            FistRewardList[i].Clear();
            CommonRewardList[i].Clear();
        }

        for (int i = 0; i < Info.FirstRewardData.Count; i++)
        {
            FistRewardList[i].SetInfo(Info.FirstRewardData[i].rewardModelId, Info.FirstRewardData[i].rewardNum);
        }

        for (int i = 0; i < Info.CommonRewardData.Count; i++)
        {
            CommonRewardList[i].SetInfo(Info.CommonRewardData[i].rewardModelId, Info.CommonRewardData[i].rewardNum);
        }

        PowerLabel.text = Info.PowerValue.ToString();
        // Only two cost codes choose a sprite; any other value keeps the sprite name that was set
        // before.
        if (Info.CostType.Equals("34050"))
        {
            MonyIcon.spriteName = "ZB_gold";
        }
        else if (Info.CostType.Equals("34053"))
        {
            MonyIcon.spriteName = "ZB_diamond";
        }
        CostNum.text = Info.CostNum;
    }

    /// <summary>
    /// depthnum is 1-based: 3 reads BrushList[2]. Values above the list count change nothing, and 0
    /// is treated as floor 1.
    /// </summary>
    private void SetSweepDepth(int depthnum)
    {
        if (depthnum <= UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count)
        {
            if (depthnum == 0)
            {
                depthnum = 1;
            }
            if (UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[depthnum - 1].CostType.Equals("34050"))
            {
                MonyIcon.spriteName = "ZB_gold";
            }
            else if (UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[depthnum - 1].CostType.Equals("34053"))
            {
                MonyIcon.spriteName = "ZB_diamond";
            }
            SetSweepInfo(UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList[depthnum - 1]);
        }
    }
    
    /// <summary>
    /// base.Show runs before InitCompent, so the child lookups happen on the window after the base
    /// class shows it.
    /// </summary>
    public override void Show()
    {
        base.Show();
        InitCompent();
    }


    public override void Hide()
    {
        base.Hide();
    }


    /// <summary>
    /// Only click events are forwarded; every other event type is ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        }
    }



    /// <summary>
    /// The switch handles fixed button names. The prefix checks after it also run for every click,
    /// because no case returns.
    /// </summary>
    void _OnClick(string BtnName)
    {
        switch (BtnName)
        {
            case "Btn_Close":
                {
                    Hide();
                }
                break;
            case "Btn_Rank":
                {
                    ReqRankInfoMessage msg = new ReqRankInfoMessage();
                    // Requests rank type 6 and closes this window.
                    msg.RankType = 6;
                    UnitySingleton<NetManager>.Instance.GetGameNet().
                        Send(ProtobufSerializer.Instance.
                        ProtobufSerToBytes<ReqRankInfoMessage>(msg, (int)msg.msgID));
                    Hide();
                }
                break;
            case "Btn_Sweep":
                {
                    // The same button starts or stops a sweep, depending on bSweepState.
                    if (bSweepState == false)
                    {
                        // Example: with CurSweepDepthNum 2 and CurPassNum 4, floor 3 is allowed.
                        // At 4 of 4 the tip is shown instead.
                        if (CurSweepDepthNum + 1 <= CurPassNum)
                        {
                            // A full bag blocks the request and puts the button label back to its
                            // idle text.
                            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegIsFull() == true)
                            {
                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700415));
                                bSweepState = false;
                                BtnSweepLabel.text = UnitySingleton<DataManager>.Instance.GetString(700407);
                                break;
                            }
                            ReqSweepZoneTowerMessage msg = new ReqSweepZoneTowerMessage();
                            msg.towerFloor = CurSweepDepthNum + 1;
                            UnitySingleton<NetManager>.Instance.GetGameNet().
                                Send(ProtobufSerializer.Instance.
                                ProtobufSerToBytes<ReqSweepZoneTowerMessage>(msg,(int)msg.msgID));
                            // bSweepState is set only after the request is sent. UpSweepNum
                            // continues the chain when the reply arrives.
                            bSweepState = true;
                            BtnSweepLabel.text = UnitySingleton<DataManager>.Instance.GetString(700408);
                        }
                        else
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700442));
                        }
                    }
                    else
                    {
                        // Stopping only clears the flag. A pending coroutine sees false after its
                        // wait and sends nothing.
                        bSweepState = false;
                        BtnSweepLabel.text = UnitySingleton<DataManager>.Instance.GetString(700407);
                    }
                }
                break;
            case "Btn_Dekaron":
                {
                    // The window hides first, then the zone entry is sent with the map id from
                    // SetRoomInfo.
                    Hide();
                    UnitySingleton<NetManager>.Instance.SendEnterZone(0,roommodelid,1);
                }
                break;
            case "Btn_Shop":
                {
                    ReqShopDataMessage msg = new ReqShopDataMessage();
                    // Requests the Integral shop's data, then closes this window.
                    msg.shopType = ShopType.Integral;
                    UnitySingleton<NetManager>.Instance.GetGameNet().
                        Send(ProtobufSerializer.Instance.
                        ProtobufSerToBytes<ReqShopDataMessage>(msg, (int)msg.msgID));
                    Hide();
                }
                break;
        }

        // For example, "GoodsItem_2" becomes "2" and opens first-reward slot 2. Only indexes 0..3
        // have slots.
        if (BtnName.StartsWith("GoodsItem_"))
        {
            string _Temp = BtnName.Replace("GoodsItem_", string.Empty);
            int _CurType = 0;
            if (int.TryParse(_Temp, out _CurType))
            {
                FistRewardList[_CurType].ShowGoodsInfo();
            }
        }

        // For example, "GoodsItem01" becomes "1" and opens common-reward slot 1.
        if (BtnName.StartsWith("GoodsItem0"))
        {
            string _Temp = BtnName.Replace("GoodsItem0", string.Empty);
            int _CurType = 0;
            if (int.TryParse(_Temp, out _CurType))
            {
                CommonRewardList[_CurType].ShowGoodsInfo();
            }
        }

        // The floor item's index is turned into a 1-based depth: item 4 becomes depth 5, which
        // reads BrushList[4].
        if (BtnName.StartsWith("Item_"))
        {
            string _Temp = BtnName.Replace("Item_", string.Empty);
            int _CurType = 0;
            if (int.TryParse(_Temp, out _CurType))
            {
                SetSweepDepth(_CurType + 1);
            }
        }
    }

    /// <summary>
    /// Fills the whole window from a tower info reply. It is the entry point that opens the window.
    /// </summary>
    public void ShowUIBrush(ResSweepTowerInfoMessage msg)
    {
        // Show runs first so the fields that InitCompent binds exist before they are written.
        Show();
        CurPassNum = msg.passNum;
        // A pass count above the list size is clamped to the size, and the challenge button is
        // hidden.
        if (CurPassNum > UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count)
        {
            CurPassNum = UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count;
            Btn.SetActive(false);
        } 
        // A nonzero passNum then sets CurPassNum to one less (5 gives 4), and 0 leaves it at 0.
        if (msg.passNum != 0)
        {
            CurPassNum = msg.passNum - 1;
        }

        MaxDepth.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700402), msg.rankFirst.ToString());

        MyDepthNum.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700402), CurPassNum);

        // Shows swept floors over the limit, for example "2/4".
        SweepDepthNum.text = msg.sweepedNum.ToString() + "/" + CurPassNum.ToString();

        LastSweepNum.text = CurPassNum.ToString();

        CurSweepDepthNum = msg.sweepedNum;

        // msg.passNum itself is clamped to the list size. A value in 1..count previews that floor
        // and checks its toggle. The else branch, reached by 0, previews floor 1 and checks the
        // first toggle.
        if (msg.passNum > UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count)
        {
            msg.passNum = UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count;
        }
        if (msg.passNum <= UnitySingleton<DataManager>.Instance.BrushTowerInfo.BrushList.Count && msg.passNum > 0)
        {
            SetSweepDepth(msg.passNum);
            ItemList[msg.passNum - 1].value = true;
        }
        else
        {
            SetSweepDepth(msg.passNum);
            ItemList[0].value = true;
        }

        // Item i turns white when its 1-based number is below passNum. For example, with passNum
        // 3, items 0 and 1 are white and the rest take the field color.
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (i + 1 < msg.passNum)
            {
                ItemList[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
            }
            else
            {
                ItemList[i].transform.FindChild("Label").GetComponent<UILabel>().color = color;
            }
        }

        IntegralLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TowerIntegral.ToString();

        // Scrolls by one fixed 430-unit step per full group of ten. For passNum 25, line is 2. For
        // passNum 20, line is 2 and then drops to 1 because 20 is an exact multiple. For passNum
        // 0, line is 0.
        int line = msg.passNum / 10;
        if (msg.passNum % 10 == 0 && line > 0)
        {
            line = line - 1;
        }
        GridSp.target = new Vector3(0f, GridStartV3.y + line * 430, 0f);
        GridSp.enabled = true;

        // Slider shows swept over limit as a fraction, for example 2 / 4 = 0.5.
        DepthSlider.value = msg.sweepedNum * 1.0f / CurPassNum;

        BtnSweepLabel.text = UnitySingleton<DataManager>.Instance.GetString(700407);
    }

    /// <summary>
    /// Handles each sweep reply: it records the swept floor and refreshes the count and slider,
    /// then either stops or schedules the next request.
    /// </summary>
    public void UpSweepNum(ResSweepZoneTowerMessage msg)
    {
        CurSweepDepthNum = msg.towerFloor;
        SweepDepthNum.text = CurSweepDepthNum.ToString() + "/" + CurPassNum.ToString();
        // At the limit no more requests start. For example, with CurPassNum 4 and towerFloor 4,
        // the next floor 5 exceeds 4, so the slider fills to 1 and the method returns.
        if (CurSweepDepthNum + 1 > CurPassNum)
        {
            BtnSweepLabel.text = UnitySingleton<DataManager>.Instance.GetString(700407);
            DepthSlider.value = CurSweepDepthNum * 1.0f / CurPassNum;
            return;
        }

        DepthSlider.value = CurSweepDepthNum * 1.0f / CurPassNum;

        // A full bag ends the sweep here, so no coroutine is started.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegIsFull() == true)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700415));
            bSweepState = false;
            BtnSweepLabel.text = UnitySingleton<DataManager>.Instance.GetString(700407);
            return;
        }
        // Continues only while the sweep is still on; the coroutine checks the flag again after
        // its delay.
        if (bSweepState)
        {
            StartCoroutine(SendMessage(1f));
        }
        IntegralLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TowerIntegral.ToString();
    }

    /// <summary>
    /// Replays the effect tween from its start and waits the given seconds. It then sends the next
    /// floor request, but only if the sweep is still on and that floor is within CurPassNum.
    /// </summary>
    IEnumerator SendMessage(float time)
    {
        EffectTP.gameObject.SetActive(true);
        EffectTP.ResetToBeginning();
        EffectTP.enabled = true;
        yield return new WaitForSeconds(time);
        if (bSweepState && CurSweepDepthNum + 1 <= CurPassNum)
        {
            ReqSweepZoneTowerMessage _msg = new ReqSweepZoneTowerMessage();
            _msg.towerFloor = CurSweepDepthNum + 1;
            UnitySingleton<NetManager>.Instance.GetGameNet().
                    Send(ProtobufSerializer.Instance.
                    ProtobufSerToBytes<ReqSweepZoneTowerMessage>(_msg, (int)_msg.msgID));
        }
    }
    public override EUIType GetUIType()
    {
        return EUIType.UIBrushTower;
    }

    /// <summary>
    /// Stores the map id that the challenge button later sends.
    /// </summary>
    public void SetRoomInfo(ActivityData info)
    {
        roommodelid = info.q_Themap;
    }

    public int GetCurPassNum()
    {
        return CurPassNum;
    }

    /// <summary>
    /// Sets the sweep limit without refreshing the labels or the slider.
    /// </summary>
    public void UpCurPassNum(int CurTowerNum)
    {
        CurPassNum = CurTowerNum;
    }
}
