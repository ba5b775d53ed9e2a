/*
 * Shows the end-of-battle board for the two war scene types. The left column lists side A fighters
 * and the right column side B, each row with rank, name, job text and kills/deaths, above the side
 * names and kill totals. Init caches every node once, and both Show and ShowTheEnd call it before
 * using them. Show refreshes the rows only in those scene types and keeps the exit button hidden.
 * ShowTheEnd always refreshes, turns on one result banner chosen by its flag and shows the exit
 * button, whose click sends the leave request while in a war scene.
 */
using UnityEngine;
using Newtonsoft.Json;
using com.game.proto;

public class TradeWarBroad : UIWindow
{
    /// <summary>
    /// Set on the first Init call, so the node lookups run once per window instance.
    /// </summary>
    private bool init = false;

    UILabel A_trade_name;        // A战盟
    UILabel B_trade_name;        // B战盟

    UILabel B_trade_killnum;
    UILabel A_trade_killnum;

    Transform btn_RunAway;
    
    /// <summary>
    /// Ten fixed row slots per side; fighters past the tenth of a side are counted but get no row.
    /// </summary>
    Transform[] LeftRoleList = new Transform[10];
    Transform[] RightRoleList = new Transform[10];

    BattleRankInfo RoleList = new BattleRankInfo();

    string groupa = string.Empty;
    string groupb = string.Empty;
    Transform Win;
    Transform Lose;
    Transform Dogfall;
    void Start()
    {

    }
    void Update()
    {

    }
    /// <summary>
    /// Looks up nodes by fixed child paths; if a path is absent FindChild gives null and the
    /// GetComponent call on it throws, so the prefab layout must match these paths.
    /// </summary>
    void Init()
    {
        if (init == true)
            return;
        init = true;

        Win = transform.FindChild("top/bgsucess");
        Lose = transform.FindChild("top/bgfailed");
        Dogfall = transform.FindChild("top/bgdogfall");

        A_trade_name = transform.FindChild("left/title/trade/name").GetComponent<UILabel>();     //战盟盟名
        A_trade_killnum = transform.FindChild("left/title/trade/kill").GetComponent<UILabel>();  //杀敌统计

        B_trade_name = transform.FindChild("right/title/trade/name").GetComponent<UILabel>();
        B_trade_killnum = transform.FindChild("right/title/trade/kill").GetComponent<UILabel>();

        btn_RunAway = transform.FindChild("btn_RunAway");
        // The exit button stays hidden until ShowTheEnd turns it on.
        btn_RunAway.gameObject.SetActive(false);                                                //默认不显示退出

        for (int i = 0; i < LeftRoleList.Length; i++)                                           //A战盟砍数信息显示
            LeftRoleList[i] = transform.FindChild("left/title/grid/role" + i);
        for (int i = 0; i < LeftRoleList.Length; i++)
            RightRoleList[i] = transform.FindChild("right/title/grid/role" + i);              //B战盟砍数信息显示

    }

    public override void Show()
    {
        base.Show();

        groupa = string.Empty;
        groupb = string.Empty;

        Init();

        // Banners are cleared on every Show so a result from an earlier battle is not left on
        // screen.
        Win.gameObject.SetActive(false);
        Lose.gameObject.SetActive(false);
        Dogfall.gameObject.SetActive(false);

        btn_RunAway.gameObject.SetActive(false);

        // In any other scene the rows and labels keep whatever they last showed.
        if (SceneManager.Instance.CurSceneType== SCENETYPE.ROOM_USAGE_TRADEWAR || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)  //基地乱斗战斗结束
            OnLoadData();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public override void OnUIEvent(string nameobj, EUIEvent envent)
    {
        switch (nameobj)
        {
            // 关闭
            case "Btn_Close":
                {
                    this.Hide();
                }
                break;
            case "btn_RunAway":
                // Outside the two war scene types the click is ignored.
                if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)  //基地乱斗战斗结束
                {
                    NetManager.Instance.SendLevelWarScene();  //基地乱斗战退出
                }
                break;
        }
    }
    void _Onclick(string nameobj)
    {
       

    }

    //屏蔽一切信息
    void closeallrole()
    {
        // All twenty rows are hidden first, so when fewer fighters arrive than last time the extra
        // old rows do not stay visible.
        for (int i = 0; i < LeftRoleList.Length; i++)
            LeftRoleList[i].gameObject.SetActive(false);
        for (int i = 0; i < LeftRoleList.Length; i++)
            RightRoleList[i].gameObject.SetActive(false);
    }
    void OnLoadData()
    {
        closeallrole();

        // Separate counters per side rank each fighter by its position among its own side in
        // WarInfoList order; e.g. entries A, B, A give the A rows ranks 1 and 2 and the B row rank
        // 1.
        int GroupALength = 0;
        int GroupBLength = 0;

        for (int i = 0; i < DataManager.Instance.WarInfoList.Count; i++)
        {
            if(DataManager.Instance.WarInfoList[i].isA)     //A阵营
            {
                if(GroupALength < LeftRoleList.Length)
                {
                    LeftRoleList[GroupALength].FindChild("rank").GetComponent<UILabel>().text = (GroupALength + 1).ToString();
                    LeftRoleList[GroupALength].FindChild("name").GetComponent<UILabel>().text = DataManager.Instance.WarInfoList[i].name;
                    LeftRoleList[GroupALength].FindChild("occ").GetComponent<UILabel>().text = DataManager.Instance.GetOccString((byte)DataManager.Instance.WarInfoList[i].job);
                    // Shown as kills then deaths, e.g. 5 kills and 2 deaths reads 5/2.
                    LeftRoleList[GroupALength].FindChild("kill").GetComponent<UILabel>().text = DataManager.Instance.WarInfoList[i].killNum.ToString() + "/" + DataManager.Instance.WarInfoList[i].deathNum.ToString();
                    LeftRoleList[GroupALength].gameObject.SetActive(true);
                }
                GroupALength++;
            }
            else                                            //B阵营
            {
                if (GroupBLength < RightRoleList.Length)
                {
                    RightRoleList[GroupBLength].FindChild("rank").GetComponent<UILabel>().text = (GroupBLength + 1).ToString();
                    RightRoleList[GroupBLength].FindChild("name").GetComponent<UILabel>().text = DataManager.Instance.WarInfoList[i].name;
                    RightRoleList[GroupBLength].FindChild("occ").GetComponent<UILabel>().text = DataManager.Instance.GetOccString((byte)DataManager.Instance.WarInfoList[i].job);
                    RightRoleList[GroupBLength].FindChild("kill").GetComponent<UILabel>().text = DataManager.Instance.WarInfoList[i].killNum.ToString() + "/" + DataManager.Instance.WarInfoList[i].deathNum.ToString();
                    RightRoleList[GroupBLength].gameObject.SetActive(true);
                }
                
                GroupBLength++;
            }
        }

        // A guild battle shows the two guild names from DataManager; the other type uses fixed
        // localized strings for both sides.
        if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR) //战盟对战
        {
            A_trade_name.text = DataManager.Instance.Atradename;
            B_trade_name.text = DataManager.Instance.Btradename;
        }
        else // 基地乱斗
        {
            A_trade_name.text = DataManager.Instance.GetString(710649); //A阵营
            B_trade_name.text = DataManager.Instance.GetString(710650); //B阵营
        }


        // Both totals share one localized prefix followed by that side's number.
        A_trade_killnum.text = DataManager.Instance.GetString(710568) + DataManager.Instance.AGroupSkillNum.ToString();
        B_trade_killnum.text = DataManager.Instance.GetString(710568) + DataManager.Instance.BGroupSkillNum.ToString();
    }

    /// <summary>
    /// Calls base.Show directly rather than the override, so OnLoadData runs whatever the scene
    /// type. Flag 1 shows Win, 2 Lose and 3 Dogfall; any other value shows no banner, yet the exit
    /// button is still turned on.
    /// </summary>
    public void ShowTheEnd(int flag)
    {
        base.Show();

        groupa = string.Empty;
        groupb = string.Empty;

        Init();

        Win.gameObject.SetActive(false);
        Lose.gameObject.SetActive(false);
        Dogfall.gameObject.SetActive(false);

        OnLoadData();

        if (flag ==1)
        {
            Win.gameObject.SetActive(true);
            // The banner image is loaded by coroutine only when the node has a UITexture with no
            // texture yet, so later results reuse the one already loaded.
            if (Win.GetComponent<UITexture>() != null && Win.GetComponent<UITexture>().mainTexture == null)
            {
                StartCoroutine(Helper.SetTexture("Success", Win.GetComponent<UITexture>()));
            }
        }
        else if(flag == 2)
        {
            Lose.gameObject.SetActive(true);
            if (Lose.GetComponent<UITexture>() != null && Lose.GetComponent<UITexture>().mainTexture == null)
            {
                StartCoroutine(Helper.SetTexture("Failed", Lose.GetComponent<UITexture>()));
            }
        }
        else if(flag == 3)
        {
            Dogfall.gameObject.SetActive(true);
            if (Dogfall.GetComponent<UITexture>() != null && Dogfall.GetComponent<UITexture>().mainTexture == null)
            {
                StartCoroutine(Helper.SetTexture("Success0", Dogfall.GetComponent<UITexture>()));
            }
        }

        btn_RunAway.gameObject.SetActive(true);     //默认退出
    }
} 
