/*
 * Runs a forging window whose toggle menu switches between child panels for strengthen, refine,
 * inlay, compose, resolve, transmit and stone add. The field showType records which panel is open.
 * Each Btn method hides that panel through HideCur, stores the new number, shows the chosen child
 * and asks UIManager for the matching package layout. InitCompent must run before the cached
 * references are used; Show and the other entry methods call it, and OnUIEvent ignores clicks
 * until it has run. Server replies for inlay and compose arrive in OnUIMsg, which refreshes the
 * panel concerned and may raise a notice through CreateNotice.
 */
using UnityEngine;
using com.game;
using com.game.proto;

/// <summary>
/// 强化界面一级菜单
/// </summary>
public class UI_Forging : UIWindow
{
    /// <summary>
    /// These public panel fields are overwritten by InitCompent from named children of this
    /// transform, so any value set on them beforehand is replaced on first initialisation.
    /// </summary>
    public UI_GoodsStrengthen uiStrengh;    //强化界面
    public UIRefine uiRefine;       // 精炼界面
    public UIInlay uiInlay;   //镶嵌界面
    public UICompose uiCompose;  //合成界面
    public UIReslove uiReslove;	// 分解界面
    public UITransmit uiTransmit;	// 继承界面
    public UIStoneAdd uiStoneAdd;  // 宝石卸载升级界面
    /// <summary>
    /// HideCur reads this as 1 strengthen, 2 refine, 3 inlay, 4 compose, 6 resolve, 7 transmit and
    /// 8 stone add, and 5 also hides strengthen. A value of 0 matches no case, so HideCur then
    /// hides nothing.
    /// </summary>
    private int showType = 1;

    //变量
    private Transform Notice;
    private UISprite objsprite;
    private TweenScale objscale;
    private UIToggle checkSten;
    private UIToggle checkRefine;
    private UIToggle checkReslove, checkStoneAdd;
    private UIToggle checkInlay;
    private UIToggle checkCompose;
    private UIToggle checkTransmit;
    private UIGrid BtnGrid;
    private bool bInit = false;

	UILabel title;




    /// <summary>
    /// Caches the title, button grid, child panels, menu toggles and the notice object by child
    /// path. The flag makes every later call return at once. A missing path gives a null transform,
    /// and the GetComponent call on it throws.
    /// </summary>
    private void InitCompent()
    {
		if (bInit)
		{
			return;
		}
        // The flag is set before the lookups, so if one of them throws, later calls still return
        // early and do not retry.
        bInit = true;

		title=transform.FindChild("CheckBox_EquipForge/Bg/lable").GetComponent<UILabel>();
        BtnGrid = transform.FindChild("CheckBoxList/Grid").GetComponent<UIGrid>();

		uiStrengh = transform.FindChild("01EquipStreng").GetComponent<UI_GoodsStrengthen>();
		uiRefine = transform.FindChild("03EquipRefine").GetComponent<UIRefine>();
		uiInlay = transform.FindChild("04UIInlay").GetComponent<UIInlay>();
		uiCompose = transform.FindChild("05UICompose").GetComponent<UICompose>();
		uiReslove = transform.FindChild("06UIReslove").GetComponent<UIReslove>();
		uiTransmit = transform.FindChild("07Transmit").GetComponent<UITransmit>();
		uiStoneAdd = transform.FindChild("08StoneAdd").GetComponent<UIStoneAdd>();

         //一级菜单
        checkSten = transform.Find("CheckBoxList/Grid/Btn_Strengthen").GetComponent<UIToggle>();
        checkRefine = transform.Find("CheckBoxList/Grid/Btn_Refine").GetComponent<UIToggle>();
        checkReslove = transform.Find("CheckBoxList/Grid/Btn_Reslove").GetComponent<UIToggle>();
        checkStoneAdd = transform.Find("CheckBoxList/Grid/Btn_Stoneadd").GetComponent<UIToggle>();
        checkInlay = transform.Find("CheckBoxList/Grid/Btn_Inlay").GetComponent<UIToggle>();
        checkCompose = transform.Find("CheckBoxList/Grid/Btn_Compose").GetComponent<UIToggle>();
        checkTransmit = transform.Find("CheckBoxList/Grid/Btn_Transmit").GetComponent<UIToggle>();

        Notice = transform.Find("showtip");
        objsprite = Notice.GetComponent<UISprite>();
        objscale = Notice.GetComponent<TweenScale>();
    }
     /// <summary>
     /// 隐藏当前界面物体
     /// </summary>
    public void HideCur()
    {
        switch (showType)
        {
            case 1:
                uiStrengh.Hide();
                break;
            case 2:
                uiRefine.Hide();
                break;
            case 3:
                uiInlay.Hide();
                break;
            case 4:
                uiCompose.Hide();
                break;
            case 5:
                uiStrengh.Hide();
                break;
            case 6:
                uiReslove.Hide();
                break;
            case 7:
                uiTransmit.Hide();
                break;
            case 8:
                uiStoneAdd.Hide();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The switch happens only when FunctionCanUse(2) passes. Otherwise showType and the visible
    /// panel stay as they were. HideCur comes before the new number is stored, or the previous
    /// panel would stay open.
    /// </summary>
    public void BtnStrengthen()
    {
		if (DataManager.Instance.FunctionCanUse(2))
        {
            HideCur();
            showType = 1;
            uiStrengh.Show();
			UIManager.Instance.ShowPackage(MenuLeftType.UISTRENGHTHEN);
            checkSten.value = true;
        }
    }
    public void BtnRefine()
    {
		if (DataManager.Instance.FunctionCanUse(3))
        {
            checkInlay.value = true;
            HideCur();
            showType = 2;
            uiRefine.Show();
			UIManager.Instance.ShowPackage(MenuLeftType.UIREFINE);
            checkRefine.value = true;
        }

    }
    public void BtnInlay()
    {

		if (DataManager.Instance.FunctionCanUse(4))
        {
            checkInlay.value = true;
            HideCur();
            showType = 3;
            uiInlay.Show();
			UIManager.Instance.ShowPackage(MenuLeftType.UIINALY);
        }

    }
    public void BtnCompose()
    {
		if (DataManager.Instance.FunctionCanUse(5))
        {
            checkCompose.value = true;
            HideCur();
            showType = 4;
            uiCompose.Show();
			UIManager.Instance.ShowPackage(MenuLeftType.UICOMPOSE);
        }

    }
    /// <summary>
    /// Unlike the strengthen, refine, inlay and compose handlers, this one and the transmit and
    /// stone-add handlers have no FunctionCanUse check, so they switch whenever called.
    /// </summary>
    public void BtnReslove()
    {
        checkReslove.value = true;
        HideCur();
        showType = 6;
        uiReslove.Show();
        UIManager.Instance.ShowPackage(MenuLeftType.UIReslove);

    }
    public void BtnTransmit()
    {
        checkTransmit.value = true;
        HideCur();
        showType = 7;
        uiTransmit.Show();
        UIManager.Instance.ShowPackage(MenuLeftType.UITransmit);
    }


    public void BtnStoneAdd()
    {
        checkStoneAdd.value = true;
        HideCur();
        showType = 8;
        uiStoneAdd.Show();
        UIManager.Instance.ShowPackage(MenuLeftType.UIStoneAdd);

    }
	/// <summary>
	/// Dispatches on the clicked object's name, which matches the toggle children found in
	/// InitCompent. Unlisted names fall through and do nothing. Clicks before initialisation are
	/// dropped because the cached fields would still be null.
	/// </summary>
	public override void OnUIEvent(string name, EUIEvent envent)
	{
		if (!bInit)
			return;
        switch (name)
        {
            case "Btn_Strengthen":
                BtnStrengthen();
                break;
            case "Btn_Refine":
                BtnRefine();
                break;
            case "Btn_Inlay":
                BtnInlay();
                break;
            case "Btn_Compose":
                BtnCompose();
                break;
            case "Btn_Reslove":
                BtnReslove();
                break;
            case "Btn_Transmit":
                BtnTransmit();
                break;
            case "Btn_Stoneadd":
                BtnStoneAdd();
                break;
        }
    }

    /// <summary>
    /// Calls InitCompent itself, so it works before the window is first shown. UpdateGoodShow below
    /// does not, so it needs initialisation to have happened already.
    /// </summary>
    public void SetGoodUpInfo(ResStrengthenUpInfoMessage goods)
    {
        InitCompent();
		uiStrengh.SetGoodUpInfo(goods);
    }

    public void UpdateGoodShow(Goods gd)
    {
		uiStrengh.UpdateGoods(gd);
    }




	/// <summary>
	/// Resets showType to 0 without opening any child panel, so the next Btn call's HideCur hides
	/// nothing. Then it rebuilds toggle visibility and puts the grid back at (-71, -64, 0) with a
	/// reposition request.
	/// </summary>
	public override void Show()
    {
        InitCompent();
        base.Show();
        showType = 0;
        Notice.gameObject.SetActive(false);
        showmenu();
		BtnGrid.repositionNow = true;
		BtnGrid.transform.localPosition = new Vector3 ( -71f, -64f, 0 );

    }

    /// <summary>
    /// Each toggle is shown or hidden by FunctionCanUseNoTip with the id its handler checks.
    /// Transmit reuses id 2, the same as strengthen. The stone-add toggle is not touched here, so
    /// it keeps whatever active state it already had.
    /// </summary>
    void showmenu()
    {
		//强化功能开启
        if (DataManager.Instance.FunctionCanUseNoTip(2))
        {
            checkSten.gameObject.SetActive(true);
        }
        else
        {
            checkSten.gameObject.SetActive(false);
        }

        if (DataManager.Instance.FunctionCanUseNoTip(3))
        {
            checkRefine.gameObject.SetActive(true);
        }
        else
        {
            checkRefine.gameObject.SetActive(false);
        }

        if (DataManager.Instance.FunctionCanUseNoTip(2))
        {
            checkTransmit.gameObject.SetActive(true);
        }
        else
        {
            checkTransmit.gameObject.SetActive(false);
        }
        if (DataManager.Instance.FunctionCanUseNoTip(30))
        {
            checkReslove.gameObject.SetActive(true);
        }
        else
        {
            checkReslove.gameObject.SetActive(false);
        }      
		
		if (DataManager.Instance.FunctionCanUseNoTip(5))
        {
            checkCompose.gameObject.SetActive(true);
        }
        else
        {
            checkCompose.gameObject.SetActive(false);
        }

        if (DataManager.Instance.FunctionCanUseNoTip(4))
        {
            checkInlay.gameObject.SetActive(true);
        }
        else
        {
            checkInlay.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// HideCur has to run before showType is cleared, since after the reset it would find no panel
    /// to hide.
    /// </summary>
    public override void Hide()
    {
        HideCur();
        gameObject.SetActive(false);
        Notice.gameObject.SetActive(false);
        showType = 0;
        base.Hide();
    }

    /// <summary>
    /// Hides the strengthen and refine panels directly, leaves showType unchanged and switches the
    /// package area to the make layout.
    /// </summary>
    public void ShowMake()
    {
        InitCompent();
        gameObject.SetActive(true);
        uiStrengh.Hide();
        uiRefine.Hide();
        Notice.gameObject.SetActive(false);
		UIManager.Instance.ShowPackage(MenuLeftType.UIMAKE);
    }
    /// <summary>
    /// Unlike Show, this and the other direct entry methods skip showmenu and do not reset
    /// showType. The HideCur inside the Btn call therefore hides whichever panel was last recorded.
    /// If the function check fails, the window still appears.
    /// </summary>
    public void Strengthen()
    {
        InitCompent();
        base.Show();
        Notice.gameObject.SetActive(false);
        BtnStrengthen();
       
    }
    public void ShowRefine()       //精炼界面
    {
        InitCompent();
        base.Show();
        Notice.gameObject.SetActive(false);
        BtnRefine();
    }
    public void ShowUICompose()    //合成界面
    {
        InitCompent();
        Notice.gameObject.SetActive(false);
        base.Show();
        BtnCompose();

    }
    public void ShowUIInaly()     //镶嵌界面  
    {
        InitCompent();
        base.Show();
        Notice.gameObject.SetActive(false);
        BtnInlay();
    }

    /// <summary>
    /// Type 1 forwards the goods to the inlay panel and type 2 to the compose panel. Any other type
    /// is ignored.
    /// </summary>
    public void PutInGoods(Goods goods, int type)  //type 1) 镶嵌， type 2） 合成
    {
        switch (type)
        {
            case 1:
                uiInlay.PutInGoods(goods);
                break;
            case 2:
                uiCompose.PutInGoods(goods);
                break;
            default:
                break;

        }

    }
    /// <summary>
    /// Returns the cached field, which is null until InitCompent has run.
    /// </summary>
    public UIReslove GetReslove()
    {
        if(uiReslove!=null)
        {
            return uiReslove;
        }
        return null;
 
    }
    //移除放入物体
    public void PutOutGoods(int type)
    {
        switch (type)
        {
            case 1:
                uiInlay.PutOutGoods();
                break;
            case 2:
                uiCompose.PutOutGoods();
                break;
            default:
                break;
        }
    }

	//镶嵌返回信息
    public void OnUIMsg(CmdInfo cmd)
    {
		ResPunchHoleMessage msg = ProtobufSerializer.Instance.protobufDeserToObject<ResPunchHoleMessage>(cmd.body);
		Helper.LogError("type::" + msg.type);
		int type = msg.type;
		switch (type)
        {
            case 1:   //开孔
				if(uiInlay!=null)
				{
					uiInlay.UpDataUI();
					uiInlay.ShowEffect(1);
				}
                break;
            case 2:        //镶嵌
				if(uiInlay!=null)
				{
					uiInlay.UpDataUI();
					uiInlay.ShowEffect(2);
				}
			    CreateNotice(EquipmentUpType.InlayStone);
                break;
            case 3:
            case 5:
                if(uiInlay!=null)
                {
                    uiInlay.UpDataUI();
                }
                break;
            case 4:  //合成
                // A compose reply counts only with result 1. For example, type 4 with result 0
                // neither refreshes nor shows a notice.
                if (uiCompose != null && msg.result == 1)
                {
                    uiCompose.UpDataUI();
                    CreateNotice(EquipmentUpType.MakeupSucess);
                }
                break;
            case 6:
                break;
        }
    }

	 /// <summary>
    /// 强化精炼成功生成提示消息
    /// </summary>
    public void CreateNotice(EquipmentUpType type)
    {
        Vector3 pos = new Vector3(0.0f, 171.0f, 0.0f);
        switch (type)
        {
            case EquipmentUpType.StrengthenUp:
                UnitySingleton<UIManager>.Instance.ShowNotice("levelup_2", pos);
                break;
            case EquipmentUpType.IsFalied:
				// On failure, the strengthen panel's changenum runs only while that panel reports
				// showWindow. The failure notice appears either way.
				if (uiStrengh.showWindow)
				{
					uiStrengh.changenum();
				}
                UnitySingleton<UIManager>.Instance.ShowNotice("levelup_3", pos);
                break;
            case EquipmentUpType.RefineUp:
                UnitySingleton<UIManager>.Instance.ShowNotice("levelup_7", pos);
                break;
            case EquipmentUpType.InlayStone:
                UnitySingleton<UIManager>.Instance.ShowNotice("levelup_5", pos);
                break;
            case EquipmentUpType.RefineSucess:
                UnitySingleton<UIManager>.Instance.ShowNotice("levelup_7", pos);
                break;
            case EquipmentUpType.StarUpSucess:
                UnitySingleton<UIManager>.Instance.ShowNotice("levelup_4", pos);
                break;
            case EquipmentUpType.MakeupSucess:
                UnitySingleton<UIManager>.Instance.ShowNotice("levelup_6", pos);
                break;
            case EquipmentUpType.InheritanceSucess:
                break;
            case EquipmentUpType.InheritanceFailed:
                break;
        }
    }
}
