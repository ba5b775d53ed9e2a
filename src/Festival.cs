/*
 * Drives a festival exchange window: the player sees up to four required items with owned counts,
 * plus one reward chosen by class, and can send an exchange request. Show loads the textures,
 * fills items and reward through SetData, then writes the period and the limit from the first
 * entry of charge table row 17. SetData parses the first FestivalInfos entry's demand and reward
 * strings into m_NeedGoodsID and m_rewardData, which the click handler and count checks use later.
 * An exchange request goes out only when CheakGoodNum finds at least one of each required item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using com.game;

using Proto = com.game.proto;
/// <summary>
/// 节日庆典
/// </summary>
public class Festival : UIWindow
{
    /// <summary>
    /// Number of item slots built in InitComponent; it caps how many required items are displayed.
    /// </summary>
    private const int m_Num = 4;

    private UITexture m_JrTexture;
    private UITexture m_CzTexture;
    private UISprite[] m_Icons;
    private UILabel[] m_Nums;
    private UISprite m_Reaward;
    private UILabel m_PeriodLabel;
    private UILabel m_NumLabel;

    private bool m_bInit = false;

    private int m_id;

    /// <summary>
    /// Goods ids parsed from the festival's demand string, in string order; slot i shows
    /// m_NeedGoodsID[i].
    /// </summary>
    private int[] m_NeedGoodsID;

    private GoodsData m_rewardData;

    public override void Show()
    {
        base.Show();
        InitComponent();
        if (m_JrTexture.mainTexture == null) StartCoroutine(Helper.SetTexture("Jieri", m_JrTexture));
        if (m_CzTexture.mainTexture == null) StartCoroutine(Helper.SetTexture("Chongzhi00", m_CzTexture));
        SetData();
        // Row index 17 - 1 is 16. Only the first entry from the key enumeration is used, because
        // the loop breaks after it.
        foreach (int keyid in DataManager.Instance.ChargemoneyTable[17 - 1].Keys)
        {
            showtimelimitlabel(DataManager.Instance.ChargemoneyTable[17 - 1][keyid]);
            // A limit of 0 is shown as a fixed unlimited text instead of a number.
            if (DataManager.Instance.ChargemoneyTable[17 - 1][keyid].qGetRewardTimes != 0)
            {
                m_NumLabel.text = DataManager.Instance.ChargemoneyTable[17 - 1][keyid].qGetRewardTimes.ToString();
            }
            else
            {
                m_NumLabel.text = string.Format("[ff0000]{0}[/n]", "无限制");
            }
            break;
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        EUIEvent @event = envent;
        switch (@event)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    private void InitComponent()
    {
        // m_bInit is set only after every lookup succeeds, so a failed lookup is logged and
        // retried on the next Show.
        if (m_bInit)
        {
            return;
        }
        try
        {
            m_JrTexture = base.transform.FindChild("textures/JirRiTexture").GetComponent<UITexture>();
            m_CzTexture = base.transform.FindChild("textures/CzTexture").GetComponent<UITexture>();
            m_Icons = new UISprite[4];
            m_Nums = new UILabel[4];
            for (int i = 0; i < 4; i++)
            {
                m_Icons[i] = base.transform.FindChild(string.Format("Items/Item_{0}/icon", i + 1)).GetComponent<UISprite>();
                m_Nums[i] = base.transform.FindChild(string.Format("Items/Item_{0}/Label", i + 1)).GetComponent<UILabel>();
            }
            m_Reaward = base.transform.FindChild("Reward/Icon").GetComponent<UISprite>();
            m_PeriodLabel = base.transform.FindChild("period/periodLabel").GetComponent<UILabel>();
            m_NumLabel = base.transform.FindChild("num/numLabel").GetComponent<UILabel>();
            m_bInit = true;
        }
        catch (Exception e)
        {
            Helper.LogError(e.Message);
        }
    }

    private void SetData()
    {
        // With no festival data the icons, counts and reward are left unchanged, and m_NeedGoodsID
        // stays null.
        if (DataManager.Instance.FestivalInfos != null && DataManager.Instance.FestivalInfos.Count > 0)
        {
            FestivalItem temp = DataManager.Instance.FestivalInfos[0];
            m_id = temp.Id;
            m_NeedGoodsID = GetNeedGoods(temp.GoodsDemand);
            // No more than m_Num icons are set. GetNeedGoods returns an empty array for an empty
            // demand string.
            for (int i = 0; i < m_NeedGoodsID.Length; i++)
            {
                if (i >= m_Num)
                {
                    break;
                }
                m_Icons[i].spriteName = UnitySingleton<GoodsManager>.Instance.GetGoods(m_NeedGoodsID[i]).IconName;
            }
            UpdateNums();
            // Reward keys are class ids, and 0 means any class. The first key in enumeration order
            // that is 0 or equals the player's class picks the reward; if none matches,
            // m_rewardData keeps its earlier value.
            Dictionary<int, int> rewards = GetRewardGoods(temp.GoodsAfter);
            foreach (int classid in rewards.Keys)
            {
                if (classid.Equals(0))
                {
                    m_rewardData = UnitySingleton<GoodsManager>.Instance.GetGoods(rewards[classid]);
                    m_Reaward.spriteName = m_rewardData.IconName;
                    break;
                }
                else
                {
                    if (PlayerManager.Instance.GetMainPlayer().byOccupation.Equals(classid))
                    {
                        m_rewardData = UnitySingleton<GoodsManager>.Instance.GetGoods(rewards[classid]);
                        m_Reaward.spriteName = m_rewardData.IconName;
                        break;
                    }
                }
            }
        }
    }

    private void UpdateNums()
    {
        // No more than m_Num counts are set, matching the size of m_Nums.
        for (int i = 0; i < m_NeedGoodsID.Length; i++)
        {
            if (i >= m_Num)
            {
                break;
            }
            int curnum = PlayerManager.Instance.GetMainPlayer().GetGoodsNum(m_NeedGoodsID[i]);
            // Counts below 1 get one colour tag and counts of 1 or more get another, so missing
            // items stand out.
            if (curnum < 1)
            {
                m_Nums[i].text = string.Format("[ff0000]{0}[/n]", curnum);
            }
            else
            {
                m_Nums[i].text = string.Format("[1eff00]{0}[/n]", curnum);
            }
        }
    }

    /// <summary>
    /// Checks every required id, including any beyond the four shown, and returns false on the
    /// first item the player holds none of; an empty list returns true.
    /// </summary>
    private bool CheakGoodNum()
    {
        for (int i = 0; i < m_NeedGoodsID.Length; i++)
        {
            int curnum = PlayerManager.Instance.GetMainPlayer().GetGoodsNum(m_NeedGoodsID[i]);
            if (curnum < 1)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Keeps the part before '=' of each comma-separated pair: "101=1,102=2" gives [101, 102]. A
    /// non-numeric id makes int.Parse throw.
    /// </summary>
    private int[] GetNeedGoods(string str)
    {
        if (str.Equals(string.Empty))
        {
            return new int[0];
        }
        int[] temp;
        string[] temp1 = str.Split(',');
        temp = new int[temp1.Length];
        for (int i = 0; i < temp1.Length; i++)
        {
            temp[i] = int.Parse(temp1[i].Split('=')[0]);
        }
        return temp;
    }

    /// <summary>
    /// Entries are split by ';', and each is "class,goods=count" with the count dropped:
    /// "0,5001=1;2,5002=1" gives {0:5001, 2:5002}. A repeated class id makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<int, int> GetRewardGoods(string str)
    {
        if (str.Equals(string.Empty))
        {
            return new Dictionary<int, int>();
        }
        Dictionary<int, int> temp = new Dictionary<int, int>();
        string[] temp1 = str.Split(';');
        for (int i = 0; i < temp1.Length; i++)
        {
            string[] content = temp1[i].Split(',');
            temp.Add(int.Parse(content[0]), int.Parse(content[1].Split('=')[0]));
        }
        return temp;
    }

    private void _OnClick(string name)
    {
        if (name.StartsWith("Item_"))
        { // item
            // "Item_3" splits into "Item" and "3", which selects m_NeedGoodsID[2]; the 1-based
            // slot name maps to the 0-based array.
            string[] arr = name.Split('_');
            UnitySingleton<UIManager>.Instance.ShowGoodsTips(UnitySingleton<GoodsManager>.Instance.GetGoods(this.m_NeedGoodsID[int.Parse(arr[1]) - 1]), ShowType.SHOW_OTHER);
            return;
        }
        switch (name)
        {
            case "ConvertBtn":
                {
                    if (CheakGoodNum())
                    {
                        Proto.ReqFestivalMessage req = new Proto.ReqFestivalMessage();
                        req.q_id = m_id;
                        // Serializes the request with its message id and sends it on the game
                        // connection; the displayed counts are then re-read from the player.
                        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<Proto.ReqFestivalMessage>(req, (int)req.msgID));
                        UpdateNums();
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, DataManager.Instance.GetString(730010));
                    }
                    break;
                }
            case "Reward":
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(m_rewardData, ShowType.SHOW_OTHER);
                    break;
                }
        }
    }
    /// <summary>
    /// Writes to m_PeriodLabel under the same rules as the charge-panel version: it does nothing
    /// after the last period's CloseTime check passes, and it sets the label only once the first
    /// OpenTime check passes.
    /// </summary>
    void showtimelimitlabel(Chargemoney item)
    {
        int count = item.OpenCloseTimeTotal.Count;
        if (count > 0)
        {
            if (Helper.Instance.IsOnDate(item.OpenCloseTimeTotal[count - 1].CloseTime))
            {
                return;
            }
            if (Helper.Instance.IsOnDate(item.OpenCloseTimeTotal[0].OpenTime))
            {
                m_PeriodLabel.text = Helper.Instance.ShowActivityTime(item.OpenCloseTimeTotal, false);
            }
        }
    }
}
