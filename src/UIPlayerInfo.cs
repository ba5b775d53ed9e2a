/*
 * Drives the player head panel and the top-left window that holds it: level, name, portrait, HP
 * and MP bars, buff icons, team leader badge and a PK highlight. UIPlayerInfo caches its child
 * widgets once. InitMain then binds it to the main player, and InitOther binds it to another
 * player; later Update calls read the bound player again. UITopLeft finds its one UIPlayerInfo on
 * the first Show, loads an effect onto the portrait, and forwards most calls to the panel, with a
 * null check on only some of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UIPlayerInfo : MonoBehaviour
{
    UILabel Level_label;
    UILabel Name_Label;

    //头像Icon
    UISprite Occupation_Icon;

    //HP bar
    UISlider Hp_slider;

    //MP bar
    UISlider Mp_slider;

    UILabel label_hp;
    UILabel label_mp;
    /// <summary>
    /// The bound player; null until InitMain or InitOther gets a non-null player. UpdateHpBar and
    /// UpdateMpBar read it.
    /// </summary>
    Player curPlayer;

    GameObject objLeaderIcon;

    private GameObject redObj;


    private bool bInit = false;
    /// <summary>
    /// Has to be set before InitCompent runs. It decides whether the leader icon and VIP sprite are
    /// looked up and whether the PK tween is switched off.
    /// </summary>
    private bool IsMain = false;
    UISprite sprVip;

    //切磋PK状态动效
    private TweenColor headtween;

    List<UIFill> uiBuffList = new List<UIFill>();

    //隐藏按钮
    GameObject sliderObj;

    private UISprite m_spriteHeadBar;	

    void InitCompent()
    {
        // Widget lookups run only on the first call.
        if (!bInit)
        {
            bInit = true;
            Level_label = transform.FindChild("Label_Lv").GetComponent<UILabel>();
            Name_Label = transform.FindChild("Slider/Label_Name").GetComponent<UILabel>();
            sliderObj = transform.FindChild("Slider").gameObject;
            Hp_slider = transform.FindChild("Slider/Slider_Hp").GetComponent<UISlider>();
            label_hp = Hp_slider.transform.FindChild("label_hp").GetComponent<UILabel>();
            Mp_slider = transform.FindChild("Slider/Slider_Mp").GetComponent<UISlider>();
            label_mp = Mp_slider.transform.FindChild("label_mp").GetComponent<UILabel>();
            Occupation_Icon = transform.FindChild("Icon_Prof").GetComponent<UISprite>();
            headtween = Occupation_Icon.gameObject.GetComponent<TweenColor>();
            redObj = transform.FindChild("Red").gameObject;
            m_spriteHeadBar = transform.FindChild("Sprit_Head_bar").GetComponent<UISprite>();
            // The leader icon and VIP sprite are looked up only if the first init comes from
            // InitMain. After a first init through InitOther they stay null, and UpdateTeamState
            // then does nothing.
            if (IsMain)
            {
                objLeaderIcon = transform.FindChild("TeamIcon").gameObject;
                sprVip = transform.FindChild("sprVip").GetComponent<UISprite>();
            }

            m_spriteHeadBar.spriteName = "Player_kuang";
        }

        if (IsMain)
        {
            // The main panel's PK tween is switched off on every init; ShowPKState turns it back
            // on.
            headtween.enabled = false;
        }
        

        //判断显示队长标志
        UpdateTeamState();
    }

	public void ShowPKState(bool bshow)
	{
		if(headtween != null)
		{
		headtween.enabled = bshow;
		if(!bshow)
		{
			
			// Turning the tween off leaves the portrait at whatever tint it had, so the tint is
			// reset to white.
			Occupation_Icon.color = Color.white ;
		}
        }
	}

    public void SetHeadRed(bool va)
    {
        if (redObj == null)
        {
            // Fetched here if needed, so this works even before InitCompent.
            redObj = transform.FindChild("Red").gameObject;
        }
        if (redObj != null)
        {
            redObj.SetActive(va);
        }
    }

    //设置队长标志
    public void UpdateTeamState()
    {
        if (objLeaderIcon == null) return;

        if (UnitySingleton<DataManager>.Instance.teamLeaderID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
        {
            objLeaderIcon.SetActive(true);
        }
        else
        {
            objLeaderIcon.SetActive(false);
        }
    }
    //设置经验条
    public void SetExpBar()
    {
        ulong nextneed = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetNextLvNeedExp();

        //某些特殊等级不需要经验或则满级，不设置经验条
        if (nextneed == 0)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TopLevel > 0) return;

            UnitySingleton<UIManager>.Instance.SetExpBar(0.0f);
            return;
        }

        // Example: 50 current exp out of 200 needed gives 0.25; 300 out of 200 is capped to 1.
        float value = 1.0f * (float)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetCurExp() / (float)nextneed;
        if (value > 1f)
        {
            value = 1f;
        }
        // Anything under 1% is drawn empty, for example 1 out of 200 gives 0.005, which becomes 0.
        if (value < 0.01f)
        {
            value = 0f;
        }

        UnitySingleton<UIManager>.Instance.SetExpBar(value);
    }

    public void InitMain()
    {
        IsMain = true;
        InitCompent();

        //初始化Buff List
        uiBuffList.Clear();
        // Five fixed slots, Buff0 to Buff4, filled later by UpdateBuffCount.
        for (int i = 0; i < 5; i++)
        {
            uiBuffList.Add(transform.Find("Slider/BuffList/Buff" + i).GetComponent<UIFill>());
        }
        curPlayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (curPlayer == null)
        {
            // Without a main player, only the widgets and buff slots are set up.
            return;
        }
        UpdateBuffCount();

        //战斗中显示战斗值最大值
        if (UnitySingleton<SceneManager>.Instance.InFightShow)
        {
            // In a fight, the max values are recomputed before the bars are drawn.
            curPlayer.reHpMax();
            curPlayer.reMpMax();
        }
        Level_label.text = curPlayer.byLevel.ToString();
        Name_Label.text = curPlayer.DisName;

        UpdateGoldAndGem();

        Occupation_Icon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((int)curPlayer.byOccupation);

        //主界面第一次请求十连礼包
        UnitySingleton<NetManager>.Instance.StartCoroutine(ShowPay());
        UpdateHpBar();
        UpdateMpBar();

        //主界面第一次发送军团消息
        if (!UnitySingleton<GameApp>.Instance.bFirstTradeRequest)
        {
            UnitySingleton<GameApp>.Instance.bFirstTradeRequest = true;
            UnitySingleton<NetManager>.Instance.SendMyGuildInfo();
        }
    }

    private IEnumerator ShowPay()
    { 
        // Skips the offer when feature 120 is usable or the player has already paid. Otherwise it
        // waits one second and shows the charge window, but only once, as recorded by
        // isFristcomeing.
        if (UnitySingleton<DataManager>.Instance.FunctionCanUse(120))
        {
            yield break;
        }
        if(UnitySingleton<NetManager>.Instance.isPayYet())
        {
            yield break;
        }
        yield return new WaitForSeconds(1f);
        if (!UnitySingleton<NetManager>.Instance.isFristcomeing)
        {
            UnitySingleton<UIManager>.Instance.ShowUIChargeAction();
            UnitySingleton<NetManager>.Instance.isFristcomeing = true;
        }
    }

    public void InitOther(Player player)
    {
        IsMain = false;
        InitCompent();
        // A null player keeps the previous binding and the displayed values.
        if (player == null)
        {
            return;
        }
        curPlayer = player;
        //战斗中显示战斗值最大值
        if (UnitySingleton<SceneManager>.Instance.InFightShow)
        {
            curPlayer.reHpMax();
            curPlayer.reMpMax();
        }
        curPlayer = player;
        Level_label.text = curPlayer.byLevel.ToString();
        Name_Label.text = curPlayer.DisName;
        Occupation_Icon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc((int)curPlayer.byOccupation);
        UpdateHpBar();
        UpdateMpBar();
    }

    public void UpdateHpBar()
    {
        var value=curPlayer.curHpBarValue();
        // The bar is clamped: 1.2 shows full, 0.05 shows empty, and 0.5 is unchanged. Values under
        // 10% are drawn empty.
        if (value >= 1)
        {
            value = 1;
        }else if (value < 0.1f)
        {
		
            value = 0;
        }

        Hp_slider.value = value;
        label_hp.text = curPlayer.CurHPMaxHpValue();
    }

    public void UpdateMpBar()
    {
        var value = curPlayer.curMpBarValue();
        if (value >= 1)
        {
            value = 1;
        }
        else if (value < 0.1f)
        {

            value = 0;
        }

        Mp_slider.value = value;
        label_mp.text = curPlayer.CurMpMaxMpValue();
    }

	//等级变化
	public void ChangeLevel(int curvalue)
	{
		Level_label.text = curvalue.ToString();
	}	

    //更新元宝和金币
    public void UpdateGoldAndGem()
    {
        if (IsMain)
        {
        }
    }

    public void UpdateBuffCount()
    {
        long playerID = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID;
        // Icons stop at the smaller of BuffManager's count and the number of slots.
        int maxBuffCount = UnitySingleton<BuffManager>.Instance.GetBuffCountByRoleID(playerID);
        int uiIndex = 0;
        int uiCount = uiBuffList.Count;

        for (int j = 0; j < uiCount; j++)
        {
            // All slots are hidden first, so slots of removed buffs do not stay visible.
            uiBuffList[j].SetActive(false);
        }

        foreach (BasicBuff buff in UnitySingleton<BuffManager>.Instance.GetBuffDicByRoleID(playerID).Values)
        {
            if (uiIndex >= maxBuffCount || uiIndex >= uiCount)
                break;
            uiBuffList[uiIndex].SetActive(true);
            uiBuffList[uiIndex].SetIcon(buff.Icon);
            uiIndex++;
        }

    }


    
    //更新拖拽开关
	public void ShowMenBtn(bool _bshow)
	{
        sliderObj.SetActive(_bshow);
	}
}

//这一段所有内容是玩家UI界面的左上角，包括了等级，经验条，还有各种与玩家相关的按钮入口    *************************

public class UITopLeft : UIWindow
{
    /// <summary>
    /// Set on the first Show from the child HeadUI. Forwarding methods without a null check need
    /// Show to have run first.
    /// </summary>
    public UIPlayerInfo headui;

	GameObject flygoodseffectobj;

    private bool bInit = false;

	public void ShowFlyGoodsEffect()
	{
		if(flygoodseffectobj != null)
		{
			flygoodseffectobj.SetActive(true);
		}
	}

    void InItCompent()
    {
        if (!bInit)
        {
            bInit = true;
            headui = transform.FindChild("HeadUI").GetComponent<UIPlayerInfo>();
			// The effect loads asynchronously; ShowFlyGoodsEffect does nothing until it has
			// arrived.
			if(flygoodseffectobj == null)
			{
				StartCoroutine( LoadFlyGoodsEffect());
			}
        }
    }

	public void ShowPKState(bool bshow)
	{
		if(headui != null)
		{
		headui.ShowPKState(bshow);
		}
	}

    public void ChangeAttackValue(int PowerValue)
    {
    }

    public void UpdateHpBar()
    {
       
        headui.UpdateHpBar();
    }

    //更新经验条
    public void SetExpBar()
    {
        headui.SetExpBar();
    }

    //设置队长标志
    public void UpdateTeamState()
    {
        if (headui != null)
        {
            headui.UpdateTeamState();
        }
    }

    //初始化数据
    public void InitBaseData()
    {
        //此方法是初始化玩家数据的同时，更新UI
        headui.InitMain();
    }
    public void UpdateMpBar()
    {
        headui.UpdateMpBar();
    }
	public void ChangeLevel(int curvalue)
	{
		headui.ChangeLevel(curvalue);
	}	

    /// <summary>
    /// Order: cache the panel, bind the main player to it, then make the window visible.
    /// </summary>
    public override void Show()
    {
        InItCompent();
        InitBaseData();
        gameObject.SetActive(true);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
    }

    //更新Buff
    public void UpdateBuffCount()
    {
        headui.UpdateBuffCount();
    }

    //更新元宝/金币/
    public void UpdateGoldAndGem()
    {
        if (headui != null)
        {
            headui.UpdateGoldAndGem();
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    // A VIP click while cross-server only shows a tip. Otherwise it sends a VIP
                    // info request and shows the server-wait indicator.
                    if (name.Equals("sprVip"))
                    {
                        if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(TipType.stip, UnitySingleton<DataManager>.Instance.GetString(710652));
                        }
                        else
                        {
                            com.game.proto.ReqVIPInfoMessage mesg = new com.game.proto.ReqVIPInfoMessage();
                            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(mesg, (int)mesg.msgID));
                            UnitySingleton<UIManager>.Instance.ShowServerWait(true);
                        }                        
                    }
                }
                break;
        }

    }

    IEnumerator LoadFlyGoodsEffect()
    {
		// Waits for the download to finish, then places an instance under the portrait, hidden,
		// and unloads the asset whether or not it was found.
		yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("newui_xiangqian", AssetType.Effect));
		Object obj = UnitySingleton<AssetManager>.Instance.GetResource("newui_xiangqian", AssetType.Effect);
		 if (obj != null)
        {
            flygoodseffectobj = (GameObject)Instantiate(obj);
			flygoodseffectobj.transform.parent = transform.FindChild("HeadUI/Icon_Prof");
			flygoodseffectobj.transform.localPosition = new Vector3(0f , 0f, 0f);
			flygoodseffectobj.transform.localScale = Vector3.one;
			if(flygoodseffectobj != null)
			{
			flygoodseffectobj.SetActive (false);
			}
        }
		UnitySingleton<AssetManager>.Instance.Unload("newui_xiangqian", AssetType.Effect);
    }

    public Vector3 GetPkBtnPostion()
    {
        // Returns the button's local position, or zero if there is no such child.
        Transform AddSysBtn = transform.FindChild("Btn_ShowChoseModel");
        if (AddSysBtn != null)
        {
            return AddSysBtn.localPosition;
        }
        return Vector3.zero;
    }
	//MenBtn
	public void ShowMenBtn(bool _bshow)
	{
		if(headui != null)
		{
			headui.ShowMenBtn(_bshow);
		}
	}
}
