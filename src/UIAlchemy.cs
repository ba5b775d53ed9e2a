/*
 * Drives an alchemy window in which players spend free or gem-priced attempts to gain gold. Show
 * stores the activity data, resolves child widgets once through Init and fills the labels in
 * ShowDesc. A click on btn_alchemy checks the player's level and sends a join request. CanClick
 * then stays false until ShowGetGold's effect coroutine or Hide resets it. UpdateAlchemyDesc swaps
 * in new activity data and redraws the labels without touching CanClick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIAlchemy : UIWindow {

    private UILabel label_ticket;
    private UILabel label_gold;
    private UILabel label_alchemyNum;
    private UILabel label_freeNum;
    private GameObject free;
    private ActivityData myActivity;
    private GameObject label_zoneCanAlche;
    private GameObject effect_gold;
    private GameObject getGold;
    private UILabel label_getGold;
    /// <summary>
    /// Blocks repeat alchemy requests while one is pending. It is set false when the join request
    /// is sent and set true again at the end of ShowAlchemyEffect or in Hide.
    /// </summary>
    private bool CanClick = true;
    private bool bInit = false;
    private UITexture m_bggold;

    #region Interface

    /// <summary>
    /// Runs only once per instance, guarded by bInit, so later Show calls reuse the cached widgets.
    /// The limit label, the effect and the gold popup all start hidden.
    /// </summary>
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;

        label_ticket = transform.FindChild("center/label_ticket").GetComponent<UILabel>();
        label_gold = transform.FindChild("center/label_gold").GetComponent<UILabel>();
		label_alchemyNum = transform.FindChild("center/labelAlchemyNum").GetComponent<UILabel>();
		label_freeNum = transform.FindChild("center/free/labelfree").GetComponent<UILabel>();
		free = transform.FindChild("center/free").gameObject;
		
        label_zoneCanAlche = transform.FindChild("center/label_zoneCanAlche").gameObject;
        label_zoneCanAlche.SetActive(false);

        effect_gold = transform.FindChild("effect").gameObject;
        ShowGoldEffect(false);

        getGold = transform.FindChild("GetGold").gameObject;
        getGold.SetActive(false);
        label_getGold = transform.FindChild("GetGold/label_gold").GetComponent<UILabel>();
        m_bggold = transform.FindChild("fream/bg_gold").GetComponent<UITexture>();
    }

    void ShowGoldEffect(bool isShow)
    {
		if(isShow)
		{
			// A child under the effect object means the effect was loaded before, so it only needs
			// reactivating. Otherwise LoadUIEffect is started with that object's transform as the
			// parent.
			if(effect_gold.transform.childCount > 0)
			{
				effect_gold.SetActive(true);
			}
			else
			{
				effect_gold.SetActive(true);
				StartCoroutine(UnitySingleton<EffectManager>.Instance.LoadUIEffect("newui_lianjing", effect_gold.transform));
			}
		}
		else
		{
			effect_gold.SetActive(false);
		}
    }

    void ShowDesc()
    {
        free.SetActive(false);
        label_zoneCanAlche.SetActive(false);

		// Attempts left = VIP privilege 3 for the player's VIP level plus CanJionMax, minus paid
		// attempts. Example: FreeNum 2, JionNum 3, total 5 takes the else branch, prices paid
		// attempt 2 (3-2+1) and shows 5-1=4 left. With JionNum 1 instead, 1 free attempt and 5
		// left are shown.
		int total = (int)(UnitySingleton<DataManager>.Instance.GetVipRivilege(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel,3)) + myActivity.CanJionMax;
		int left = 0;
        if (myActivity.JionNum < myActivity.FreeNum)
        {
            free.SetActive(true);
			label_freeNum.text = (myActivity.FreeNum - myActivity.JionNum).ToString();
            label_ticket.text = "0";

			left = total;
        }
        else
        {
            free.SetActive(false);
            label_ticket.text = UnitySingleton<DataManager>.Instance.GetAlchemyPayGemByNum(myActivity.JionNum - myActivity.FreeNum + 1).ToString();

			left = total - (myActivity.JionNum - myActivity.FreeNum);
        }

        label_alchemyNum.text = left.ToString();
        // label_zoneCanAlche was hidden at the top of ShowDesc, so it stays up only while no
        // attempts remain.
        if (left <= 0)
        {
            label_zoneCanAlche.SetActive(true);
        }
        label_gold.text = UnitySingleton<DataManager>.Instance.GetAlchemyMoneyByPlayerLv(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel).ToString();
    }

    /// <summary>
    /// myActivity must be set before Init and ShowDesc, which read it. The background texture is
    /// loaded only while the widget has none.
    /// </summary>
    public void Show(ActivityData activity)
    {
        base.Show();
        myActivity = activity;
        Init();
        ShowDesc();

        if (m_bggold.mainTexture == null)
            StartCoroutine(Helper.SetTexture("Gold2", m_bggold));
    }

    public override void Hide()
    {
        base.Hide();
        ShowGoldEffect(false);
        getGold.SetActive(false);
        CanClick = true;
    }

    #endregion

    #region OnClick

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch(envent)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        }
    }

    void _OnClick(string name)
    {
		string str;
        switch(name)
        {
            case "btn_close":
                {
                    Hide();
                    break;
                }
            case "btn_alchemy":
                {
                    // A pending request ignores further clicks. Below ActiveLv nothing is sent and
                    // CanClick stays true; instead, text 720030 formatted with the required level
                    // is shown as a tip.
                    if (!CanClick)
                        return;
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= myActivity.ActiveLv)
					{
                    	CanClick = false;
                    	UnitySingleton<NetManager>.Instance.SendJoinActive(myActivity.ActiveID);
				    }
				    else
				    {
				        str = UnitySingleton<DataManager>.Instance.GetString(720030);
				        str = string.Format(str,myActivity.ActiveLv);
				        UnitySingleton<UIManager>.Instance.ShowTip(0,str);
				    }
                    break;
                }
        }
    }

    #endregion

    #region Override
    override public EUIType GetUIType()
    {
        return EUIType.UIALCHEMY;
    }
	
	IEnumerator ShowAlchemyEffect()
	{
		ShowGoldEffect(true);

        getGold.SetActive(true);
        label_getGold.text = UnitySingleton<DataManager>.Instance.GetAlchemyMoneyByPlayerLv(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel).ToString();

        // The gold popup shows for 2 seconds and the effect for 1 second more; then clicks are
        // accepted again.
        yield return new WaitForSeconds(2.0f);
        getGold.SetActive(false);

        yield return new WaitForSeconds(1.0f);
        ShowGoldEffect(false);
        CanClick = true;
	}
	#endregion

	#region Message

	public void UpdateAlchemyDesc(ActivityData activity)
	{
		myActivity = activity;
		ShowDesc();
		ShowGoldEffect(false);
		getGold.SetActive(false);
	}

    public void ShowGetGold()
    {
        StartCoroutine(ShowAlchemyEffect());
    }
    #endregion

}
