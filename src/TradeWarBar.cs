/*
 * Drives the battle HUD for a two-side trade war and the altar models whose progress bars and
 * lights show the capture of areas. TradeWarArea holds the state of one area, kept in
 * DataManager.TradeWarAreaList under the area's monster id. TradeWarBar reads and writes those
 * entries from outside calls (AddAreaData, StopAreaData, LodeNewArea, SetAnimtor, ShowAreaOccupy)
 * and from its own Update. Update refreshes the countdown every second, kills and resources every
 * half second, and the progress of every altar every frame. Show and ShowInfor both run Init
 * before the label and slider fields are used.
 */
using UnityEngine;

/// <summary>
/// State for one capturable area: capture timing, the capturing player, side colour and owner, and
/// references into the altar model that TradeWarBar updates.
/// </summary>
public class TradeWarArea
{
    public bool isshowProgressBar;  //是否显示过进度条了
    /// <summary>
    /// Together with starttime, sets the speed of the bar in CalculateProgressBar: the bar is full
    /// once ServerTime minus starttime reaches lasttime.
    /// </summary>
    public long lasttime;           //持续时间
    public long starttime;        //开始时间
    public Material materials;    //材质
    public Transform JiTan;       //祭坛
    /// <summary>
    /// RunOne 1 tints the altar's bar red; any other value tints it blue.
    /// </summary>
    public int RunOne;           //0左 1右
    /// <summary>
    /// 1 turns on LightA and 2 turns on LightB; for other values the owner checks leave both lights
    /// alone.
    /// </summary>
    public int Owner = 0;        //当前占领
    public long playerid;           //正在操作的玩家id
    /// <summary>
    /// The altar's children effect_jitan/fuwen_red and effect_jitan/fuwen_blue, switched by Owner.
    /// </summary>
    public Transform LightA;
    public Transform LightB;
    public TradeWarArea()
    {
        isshowProgressBar = false;
        lasttime = 0;
        starttime = 0;
        materials = null;
        JiTan = null;
        RunOne = 0;
        Owner = 0;
        playerid = 0;
    }
    /// <summary>
    /// Clears timing, capturer and model references, but keeps Owner, RunOne and both lights.
    /// </summary>
    public void ClearAll()
    {
        isshowProgressBar = false;
        lasttime = 0;
        starttime = 0;
        playerid = 0;
        materials = null;
        JiTan = null;
    }
    /// <summary>
    /// Drops only the scene references and keeps timing, capturer and owner, so LodeNewArea can
    /// later attach a newly loaded altar and restore its lights from Owner.
    /// </summary>
    public void Clearmaterials()
    {
        materials = null;
        JiTan = null;
        LightA = null;
        LightB = null;
    }
}

public class TradeWarBar : UIWindow
{
    bool init = false;
    /// <summary>
    /// True while the score panel is expanded; showandhideicon applies it.
    /// </summary>
    public bool isshow;//是否展开
    Transform showall;
    Transform hideall;
    UILabel timer;
    UILabel Aname;
    UILabel Bname;
    UILabel Akill;
    UILabel Bkill;
    UILabel Aresource;
    UILabel Bresource;
    Transform showpanel;
    UISlider Atradeslider;
    UISlider Btradeslider;
    /// <summary>
    /// Remaining war time as computed in Update, before it is divided by 1000 for display.
    /// </summary>
    int lasttime = 0;
    /// <summary>
    /// Countdowns in seconds for the one-second timer refresh and the half-second score refresh.
    /// </summary>
    float cooltime = 1.0f;
    float cooltime2 = 0.5f;

    void Start()
    {

    }
    
    /// <summary>
    /// Looks up the labels, the sliders and the expand and collapse backgrounds once;
    /// showandhideicon, ChangeKillNum and the timer in Update all use these fields.
    /// </summary>
    void Init()
    {
        if (!init)
        {
            showpanel = transform.FindChild("Show");
            showall = transform.FindChild("Btn_Equipment/bg1");
            hideall = transform.FindChild("Btn_Equipment/bg2");
            timer = transform.FindChild("Show/center/time").GetComponent<UILabel>();
            Aname = transform.FindChild("Show/left/name").GetComponent<UILabel>();
            Bname = transform.FindChild("Show/right/name").GetComponent<UILabel>();
            Akill = transform.FindChild("Show/left/score").GetComponent<UILabel>();
            Bkill = transform.FindChild("Show/right/score").GetComponent<UILabel>();
            Aresource = transform.FindChild("Show/left/value").GetComponent<UILabel>();
            Bresource = transform.FindChild("Show/right/value").GetComponent<UILabel>();
            Atradeslider = transform.FindChild("Show/left/ProgressBar").GetComponent<UISlider>();
            Btradeslider = transform.FindChild("Show/right/ProgressBar").GetComponent<UISlider>();
        }
        init = true;
    }
    public override void Show()
    {
        base.Show();
        Init();
        ShowInfor();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Btn_Equipment flips isshow and redraws the panel; Btn_Close hides the window.
    /// </summary>
    public override void OnUIEvent(string nameobj, EUIEvent envent)
    {
        switch (nameobj)
        {
            case "Btn_Close":
                Hide();
                break;
            case "Btn_Equipment":
                if (isshow)
                {
                    isshow = false;
                }
                else
                {
                    isshow = true;
                }
                showandhideicon();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Opens the window when showWindow is false, always expands the panel, and picks the side
    /// names: in a trade-war scene they come from DataManager, elsewhere from two fixed string
    /// entries.
    /// </summary>
    public void ShowInfor()
    {
        if (!showWindow)
        {
            base.Show();
        }
        Init();
        isshow = true;
        showandhideicon();
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
        {
            Aname.text = UnitySingleton<DataManager>.Instance.Atradename;
            Bname.text = UnitySingleton<DataManager>.Instance.Btradename;
        }
        else
        {
            Aname.text = UnitySingleton<DataManager>.Instance.GetString(710649);
            Bname.text = UnitySingleton<DataManager>.Instance.GetString(710650);
        }
        ChangeKillNum();
    }
    public void HideInfor()
    {
        isshow = false;
        showandhideicon();

    }
    /// <summary>
    /// Expanded shows the score panel and bg2 and hides bg1; collapsed does the reverse.
    /// </summary>
    public void showandhideicon()
    {
        if (isshow)
        {
            showall.gameObject.SetActive(false);
            hideall.gameObject.SetActive(true);
            showpanel.gameObject.SetActive(true);
        }
        else
        {
            showall.gameObject.SetActive(true);
            hideall.gameObject.SetActive(false);
            showpanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each countdown is reset to its full value instead of keeping the leftover time, so each
    /// refresh happens on the first frame at or past its interval.
    /// </summary>
    void Update()
    {
        cooltime -= Time.deltaTime;
        cooltime2 -= Time.deltaTime;
        if (cooltime <= 0)
        {
            cooltime = 1.0f;

            // Remaining time is the war length minus the time elapsed since war start, by server
            // time. Example: WarLastTime 600000, WarStartTime 1000 and ServerTime 121000 give
            // 600000 - 120000 = 480000, which reaches WarTime as 480.
            lasttime = UnitySingleton<DataManager>.Instance.WarLastTime-(int)(UnitySingleton<GameApp>.Instance.ServerTime - UnitySingleton<DataManager>.Instance.WarStartTime);
            timer.text = MySingleton<Helper>.Instance.WarTime(lasttime / 1000);
        }
        if (cooltime2 <= 0)
        {
            cooltime2 = 0.5f;
            ChangeKillNum();
        }
        CalculateProgressBar();
    }
    /// <summary>
    /// Each side's resource text is clamped to its maximum, so 1200 of 1000 reads "1000/1000",
    /// while the slider uses the raw ratio. Multiplying by 1.0f makes the division floating point:
    /// 500 of 1000 gives 0.5, not the integer 0. A maximum of 0 or less sets the slider to 0
    /// instead of dividing.
    /// </summary>
    void ChangeKillNum()
    {
        Akill.text = UnitySingleton<DataManager>.Instance.AGroupSkillNum.ToString();
        Bkill.text = UnitySingleton<DataManager>.Instance.BGroupSkillNum.ToString();
        if (UnitySingleton<DataManager>.Instance.groupAResource > UnitySingleton<DataManager>.Instance.groupAResourceMax)
        {
            Aresource.text = UnitySingleton<DataManager>.Instance.groupAResourceMax.ToString() + "/" + UnitySingleton<DataManager>.Instance.groupAResourceMax.ToString();
        }
        else
        {
            Aresource.text = UnitySingleton<DataManager>.Instance.groupAResource.ToString() + "/" + UnitySingleton<DataManager>.Instance.groupAResourceMax.ToString();
        }
        if (UnitySingleton<DataManager>.Instance.groupBResource > UnitySingleton<DataManager>.Instance.groupBResourceMax)
        {
            Bresource.text = UnitySingleton<DataManager>.Instance.groupBResourceMax.ToString() + "/" + UnitySingleton<DataManager>.Instance.groupBResourceMax.ToString();
        }
        else
        {
            Bresource.text = UnitySingleton<DataManager>.Instance.groupBResource.ToString() + "/" + UnitySingleton<DataManager>.Instance.groupBResourceMax.ToString();
        }
        if (UnitySingleton<DataManager>.Instance.groupAResourceMax > 0)
        {
            Atradeslider.value = UnitySingleton<DataManager>.Instance.groupAResource * 1.0f / UnitySingleton<DataManager>.Instance.groupAResourceMax;
        }
        else
        {
            Atradeslider.value = 0;
        }
        if (UnitySingleton<DataManager>.Instance.groupBResourceMax > 0)
        {
            Btradeslider.value = UnitySingleton<DataManager>.Instance.groupBResource * 1.0f / UnitySingleton<DataManager>.Instance.groupBResourceMax;
        }
        else
        {
            Btradeslider.value = 0;
        }
    }
    /// <summary>
    /// Attaches a listed area to its spawned altar monster. It indexes TradeWarAreaList[id] without
    /// a check, so an entry for id must already exist. The altar child is tried as
    /// M_jitanshuijing_01, then _02, then _03; if none is found, JiTan ends up null and the lights
    /// and material keep their old values. If the stored capturer is present and the bar is
    /// running, action 101 is played on that player.
    /// </summary>
    public void AddAreaData(long Playerid,long id,int ltime)
    {
       if(UnitySingleton<MonsterManager>.Instance.InMonsterList(id))
        {
            Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(id);
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan = monster.transform.FindChild("M_jitanshuijing_01");//祭坛
            if(UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan == null)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan = monster.transform.FindChild("M_jitanshuijing_02");
            }
            if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan == null)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan = monster.transform.FindChild("M_jitanshuijing_03");
            }
            if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan != null)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA = UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan.FindChild("effect_jitan/fuwen_red");
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB = UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan.FindChild("effect_jitan/fuwen_blue");
                // Renderer.materials gives this renderer its own material instances, so the offset
                // and tint changes here affect only this altar.
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials = UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan.FindChild("jindutiao").GetComponent<MeshRenderer>().materials[0];
                if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials != null)
                {
                    UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.renderQueue = 2800;
                    if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].RunOne == 1)
                    {
                        UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.SetColor("_TintColor", new Color(1.0f, 0, 0, 0.11f));
                    }
                    else
                    {
                        UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.SetColor("_TintColor", new Color(0, 0, 1.0f, 0.11f));
                    }
                }
            }

            Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].playerid);
            //这里如果读进度条
            if (player != null && UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].isshowProgressBar)
            {
                player.PlayAction(101);
            }
        }
    }

    /// <summary>
    /// Stops a capture bar by clearing the running flag and the capturer and moving the texture
    /// offset back to 0, but only while the monster is loaded and the area has a material.
    /// </summary>
    public void StopAreaData(long id)
    {
        if (UnitySingleton<MonsterManager>.Instance.InMonsterList(id))
        {
            Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(id);
            if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.ContainsKey(id) && UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials != null)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].isshowProgressBar = false;
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].playerid =0;
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.mainTextureOffset = new Vector2(0, 0f);
            }
        }
    }

    /// <summary>
    /// Turns elapsed capture time into a vertical texture offset from 0 to 0.5. Example: starttime
    /// 1000, lasttime 6000 and ServerTime 4000 give 3000 * 0.5 / 6000 = 0.25; from ServerTime 7000
    /// on, the offset stays at 0.5. Areas without a material, or whose bar is not running, are left
    /// untouched.
    /// </summary>
    public void CalculateProgressBar()
    {
        if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.Count > 0)
        {
            long CurTime = UnitySingleton<GameApp>.Instance.ServerTime;
            foreach (long id in UnitySingleton<DataManager>.Instance.TradeWarAreaList.Keys)
            {
                if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials != null && UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].isshowProgressBar)
                {
                    float progress = (CurTime - UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].starttime)*0.5f / (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].lasttime);
                    long shij = CurTime - UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].starttime;
                    if (progress >= 0.5)
                    {
                        progress = 0.5f;
                        UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.mainTextureOffset = new Vector2(0, 0.5f);
                    }
                    else
                    {
                        UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.mainTextureOffset = new Vector2(0, progress);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Binds a newly loaded altar model to its area, or only resets the model when the area has no
    /// entry. The model must contain jindutiao with a MeshRenderer and both effect_jitan lights,
    /// because they are used without null checks. For a listed area both lights are switched off,
    /// the bar is set back to 0 and tinted by RunOne, and then one light is turned on again from
    /// Owner.
    /// </summary>
    public void LodeNewArea(long id,Transform jitan)
    {
        if (jitan==null)
        {
            Helper.LogError("模型都没得，做个锤子啊");
            return;
        }
        if (UnitySingleton<DataManager>.Instance.TradeWarAreaList.ContainsKey(id))
        {
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].JiTan = jitan;
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA = jitan.FindChild("effect_jitan/fuwen_red");
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB = jitan.FindChild("effect_jitan/fuwen_blue");
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA.gameObject.SetActive(false);
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB.gameObject.SetActive(false);
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials = jitan.FindChild("jindutiao").GetComponent<MeshRenderer>().materials[0]; 
            UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.mainTextureOffset = new Vector2(0, 0);
            if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials != null)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.renderQueue = 2800;
                if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].RunOne == 1)
                {
                    UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.SetColor("_TintColor", new Color(1.0f, 0, 0, 0.11f));
                }
                else
                {
                    UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].materials.SetColor("_TintColor", new Color(0, 0, 1.0f, 0.11f));
                }
            }
            if(UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].Owner == 1)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA.gameObject.SetActive(true);
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB.gameObject.SetActive(false);
            }
            else if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].Owner == 2)
            {
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA.gameObject.SetActive(false);
                UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB.gameObject.SetActive(true);
            }

        }
        else
        {
           // Area with no entry: set the bar back to 0, set the render queue and switch both
           // lights off so the model shows no owner.
           Material materials = jitan.FindChild("jindutiao").GetComponent<MeshRenderer>().materials[0];
            if (materials != null)
            {
                materials.mainTextureOffset = new Vector2(0, 0f);  
            }
           materials.renderQueue = 2800;
            jitan.FindChild("effect_jitan/fuwen_red").gameObject.SetActive(false);
            jitan.FindChild("effect_jitan/fuwen_blue").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Plays action 101 on the given player for each running area whose capturer is that player, so
    /// the action can play more than once.
    /// </summary>
    public void SetAnimtor(long playerid)
    {
        foreach(long id in UnitySingleton<DataManager>.Instance.TradeWarAreaList.Keys)
        {
            if(UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].isshowProgressBar&&playerid == UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].playerid)
            {
                Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(playerid);
                if(player!=null)
                {
                    player.PlayAction(101);
                }
            }
        }
    }

    /// <summary>
    /// Sets the altar's lights to match Owner. Nothing changes unless both lights are set and Owner
    /// is 1 or 2.
    /// </summary>
    public void ShowAreaOccupy(string names,long id)
    {
        if(UnitySingleton<MonsterManager>.Instance.InMonsterList(id))
        {
            Helper.LogError("当前本应该占领的公会："+ UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].Owner);
            if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].Owner==1)
            {
                if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA != null && UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB != null)
                {
                    UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA.gameObject.SetActive(true);
                    UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB.gameObject.SetActive(false);
                }
            }
            else if(UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].Owner == 2)
            {
                if (UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA != null && UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB != null)
                {
                    UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightA.gameObject.SetActive(false);
                    UnitySingleton<DataManager>.Instance.TradeWarAreaList[id].LightB.gameObject.SetActive(true);
                }
            }
        }
    }
}
