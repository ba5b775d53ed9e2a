/*
 * Shows a recharge window with a grid of preset charge rows built from ChargemoneyTable[1], the
 * main player's gold and gem counts, VIP progress, and a panel for typing a custom amount. Show
 * runs Init once, subscribes changemoney to NetManager.MymoneyUpData and fills the grid. Hide
 * unsubscribes, deactivates every grid child and gathers them into PayItemList, so the next Show
 * reuses those rows in LoadDate before cloning the PayItem template. Row clicks, PayNow and the
 * pay-type buttons all end in AllSDKManager.SendRechargeMsg, which gets the amount and id kept in
 * moneyvalue and con; those two fields carry the last choice from one event to the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPayMoney : UIWindow
{
	/// <summary>
	/// Pool of rows that Hide deactivated; LoadDate takes from the front and removes each one, so
	/// the pool shrinks as rows are reused.
	/// </summary>
	private List<Transform> PayItemList = new List<Transform>();

	private bool isInit;

	private Transform PayItem;

	private UIGrid Grid;

	private UILabel valueLabel;

	private UILabel ValueLabel;

	private UILabel TopshowLabel;

	private UITexture tp1;

	private UITexture tp2;

	private UILabel CardLabel;

	private UILabel VipLabel;

	private UILabel VipcostLabel;

	private UISlider VipSlider;

	private Transform PaySelf;

	private UIInput paymoney;

	private UILabel paymoneynumber;

	/// <summary>
	/// True only while the custom-amount panel is open; Update checks the input only while it is
	/// set.
	/// </summary>
	private bool showClosePay;

	private BoxCollider paymoneybox;

	/// <summary>
	/// Collider size given to the custom panel's background each time Btn_HandlePay opens it.
	/// </summary>
	private Vector3 boxsize = new Vector3(1100f, 1000f, 0f);

	private UILabel Gold;

	private UILabel Gem;

	private UILabel vipvalue;

	private Transform Btn_HandlePay;

	private GameObject choosePay_QM;

	private UILabel labelpayPlayerName;

	private UILabel labelpayMoney;

	private UISprite vip_1;

	private UISprite vip_2;

	private int number;

	/// <summary>
	/// Charge id sent with the amount; set by a row click or raised by PayNow, then reused by the
	/// pay-type buttons.
	/// </summary>
	private int con;

	/// <summary>
	/// Amount sent in the last or next recharge request; the pay-type buttons resend whatever is
	/// stored here.
	/// </summary>
	private int moneyvalue;

	public UIPayMoney()
	{
	}

	/// <summary>
	/// Each frame while the panel is open, clears the input and its label when the text is
	/// non-empty but is not a whole number that fits in an int; for example "12a" or "99999999999"
	/// is wiped and "1000" stays.
	/// </summary>
	private void Update()
	{
		if (this.showClosePay && this.paymoneynumber != null && !string.IsNullOrEmpty(this.paymoneynumber.text) && !int.TryParse(this.paymoneynumber.text, out this.number))
		{
			this.paymoneynumber.text = string.Empty;
			this.paymoney.value = string.Empty;
		}
	}

	private void Init()
	{
		if (!this.isInit)
		{
			this.isInit = true;
			this.Grid = base.transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
			this.PayItem = base.transform.FindChild("Panel/PayItem");
			// PayItem is only the template that LoadDate clones; it stays inactive so it never
			// shows as a row of its own.
			this.PayItem.gameObject.SetActive(false);
			this.VipLabel = base.transform.FindChild("UP/Label").GetComponent<UILabel>();
			this.VipcostLabel = base.transform.FindChild("UP/Label_0").GetComponent<UILabel>();
			this.vip_1 = base.transform.FindChild("UP/vip_icon1").GetComponent<UISprite>();
			this.vip_2 = base.transform.FindChild("UP/vip_icon2").GetComponent<UISprite>();
			// The second VIP sprite is used only by setVip for levels 10 and above.
			this.vip_2.gameObject.SetActive(false);
			this.VipSlider = base.transform.FindChild("UP/ExpSlider").GetComponent<UISlider>();
			this.PaySelf = base.transform.FindChild("PaySelf");
			this.paymoney = this.PaySelf.FindChild("Input_Notice").GetComponent<UIInput>();
			this.paymoneynumber = this.PaySelf.FindChild("Input_Notice/Label").GetComponent<UILabel>();
			this.paymoneybox = this.PaySelf.FindChild("bg").GetComponent<BoxCollider>();
			// The custom panel starts closed; Btn_HandlePay opens it.
			this.PaySelf.gameObject.SetActive(false);
			this.Gold = base.transform.FindChild("Bottom/Gold/Label").GetComponent<UILabel>();
			this.Gem = base.transform.FindChild("Bottom/Stone/Label").GetComponent<UILabel>();
			this.vipvalue = base.transform.FindChild("UP/ExpSlider/Label").GetComponent<UILabel>();
			this.Btn_HandlePay = base.transform.FindChild("Bottom/Btn_HandlePay");
			this.choosePay_QM = base.transform.FindChild("ChoosePay_QM").gameObject;
			this.labelpayPlayerName = this.choosePay_QM.transform.FindChild("label/labelname").GetComponent<UILabel>();
			this.labelpayMoney = this.choosePay_QM.transform.FindChild("label/labelmoney").GetComponent<UILabel>();
		}
	}

	public override void Show()
	{
		this.Init();
		// Subscribing before the first changemoney call lets later money updates refresh the
		// labels; Hide removes the same handler, so repeated Show and Hide cycles do not stack
		// subscriptions.
		NetManager.MymoneyUpData += new NetManager.DataDelegate(this.changemoney);
		this.changemoney();
		this.showClosePay = false;
		base.Show();
		this.Btn_HandlePay.gameObject.SetActive(false);
		// Only inner table 1 is used. If it is missing or empty, no rows are activated and rows
		// pooled by Hide stay hidden. With keys 1, 2 and 3, LoadDate runs three times in key
		// order, reusing pooled rows first.
		if (UnitySingleton<DataManager>.Instance.ChargemoneyTable.Count > 1 && UnitySingleton<DataManager>.Instance.ChargemoneyTable[1].Count > 0)
		{
			foreach (int num in UnitySingleton<DataManager>.Instance.ChargemoneyTable[1].Keys)
			{
				this.LoadDate(UnitySingleton<DataManager>.Instance.ChargemoneyTable[1][num]);
			}
			this.Grid.Reposition();
		}
		Player mainPlayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
		this.setVip();
	}

	private void changemoney()
	{
		this.Gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
		this.Gem.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
	}

	public override void Hide()
	{
		NetManager.MymoneyUpData -= new NetManager.DataDelegate(this.changemoney);
		// Rebuilds the pool from every current grid child, including rows that were already
		// hidden, so Show can reuse all of them; childCount is read once before the loop.
		this.PayItemList.Clear();
		int childCount = this.Grid.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			this.PayItemList.Add(this.Grid.transform.GetChild(i));
			this.Grid.transform.GetChild(i).gameObject.SetActive(false);
		}
		this.showClosePay = false;
		base.Hide();
	}

	public void LoadDate(Chargemoney chm)
	{
		// Reuses a pooled row when one is left. Otherwise it clones the template under the grid at
		// unit scale and zero local position, and the grid then places it.
		if (this.PayItemList.Count > 0)
		{
			this.PayItemList[0].gameObject.SetActive(true);
			// A row without PayMItem is still activated, but it gets no data.
			if (this.PayItemList[0].GetComponent<PayMItem>() != null)
			{
				this.PayItemList[0].GetComponent<PayMItem>().LoadDate(chm);
			}
			this.PayItemList.RemoveAt(0);
		}
		else
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PayItem.gameObject);
			gameObject.transform.parent = this.Grid.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.SetActive(true);
			PayMItem component = gameObject.transform.GetComponent<PayMItem>();
			if (component != null)
			{
				component.LoadDate(chm);
			}
		}
		// Flags the grid to lay out again, so rows added one by one end up in order.
		this.Grid.repositionNow = true;
	}

	public void UpdateChargemoney(Chargemoney item)
	{
		// Reloads the first grid child whose hid matches item.ID and stops there. Hidden rows are
		// searched too, and no row is added when nothing matches.
		int childCount = this.Grid.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			PayMItem component = this.Grid.transform.GetChild(i).GetComponent<PayMItem>();
			if (component.hid == item.ID)
			{
				component.LoadDate(item);
				break;
			}
		}
	}

	public void setVip()
	{
		int viplevel = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel;
		int curvipvalue = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Curvipvalue;
		int num = 0;
		// Levels 0 to 9 show one sprite and measure progress against the next level's NeedCost.
		// For example, at level 3 with Curvipvalue 500 and a next cost of 1000, the sprite is
		// Vip_3, the text reads "500/1000" and the slider is 0.5. Negative levels change nothing.
		if (viplevel >= 0 && viplevel < 10)
		{
			num = UnitySingleton<DataManager>.Instance.GetVipInfoLevel(viplevel + 1).NeedCost;
			this.vip_1.spriteName = "Vip_" + viplevel;
			this.VipcostLabel.text = UnitySingleton<DataManager>.Instance.GetString(700507);
			this.VipLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700352), num, viplevel + 1);
			// The text caps the current value at the target, so 1200 against 1000 reads
			// "1000/1000".
			if (curvipvalue > num)
			{
				this.vipvalue.text = num.ToString() + "/" + num.ToString();
			}
			else
			{
				this.vipvalue.text = curvipvalue.ToString() + "/" + num.ToString();
			}
			this.VipSlider.value = (float)curvipvalue * 1f / (float)num;
		}
		else if (viplevel >= 10)
		{
			// Levels 10 to 15 are drawn as two sprites: Vip_1 for the tens digit and the units
			// digit on vip_2, so level 12 shows Vip_1 then Vip_2. Above 15, vip_2 keeps its
			// previous sprite.
			this.vip_1.spriteName = "Vip_1";
			this.vip_2.gameObject.SetActive(true);
			if (viplevel == 10)
			{
				this.vip_2.spriteName = "Vip_0";
			}
			else if (viplevel == 11)
			{
				this.vip_2.spriteName = "Vip_1";
			}
			else if (viplevel == 12)
			{
				this.vip_2.spriteName = "Vip_2";
			}
			else if (viplevel == 13)
			{
				this.vip_2.spriteName = "Vip_3";
			}
			else if (viplevel == 14)
			{
				this.vip_2.spriteName = "Vip_4";
			}
			else if (viplevel == 15)
			{
				this.vip_2.spriteName = "Vip_5";
			}
			this.VipcostLabel.text = UnitySingleton<DataManager>.Instance.GetString(700507);
			if (viplevel < 15)
			{
				num = UnitySingleton<DataManager>.Instance.GetVipInfoLevel(viplevel + 1).NeedCost;
				this.VipLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700352), num, viplevel + 1);
			}
			else
			{
				// At level 15 the target is that level's own cost, and the label is formatted with
				// 0 and 15 instead of the next level.
				num = UnitySingleton<DataManager>.Instance.GetVipInfoLevel(viplevel).NeedCost;
				this.VipLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700352), 0, viplevel);
			}
			this.VipSlider.value = (float)curvipvalue * 1f / (float)num;
			if (curvipvalue > num)
			{
				this.vipvalue.text = num.ToString() + "/" + num.ToString();
			}
			else
			{
				this.vipvalue.text = curvipvalue.ToString() + "/" + num.ToString();
			}
		}
	}

	public override void OnUIEvent(GameObject obj, global::EUIEvent envent)
	{
		// Preset rows are recognised by their object name prefix; Instantiate names the clones
		// after the template with "(Clone)" appended. The row's money and hid are stored before
		// sending, so a later pay-type button resends the same pair.
		if (obj.name.StartsWith("PayItem"))
		{
			PayMItem component = obj.GetComponent<PayMItem>();
			if (component != null)
			{
				this.moneyvalue = component.money;
				this.con = component.hid;
				UnitySingleton<AllSDKManager>.Instance.SendRechargeMsg(this.moneyvalue, this.con);
			}
		}
	}

	public override void OnUIEvent(string name, global::EUIEvent envent)
	{
		switch (name)
		{
		case "Close_PaySelf":
			this.showClosePay = false;
			this.PaySelf.gameObject.SetActive(false);
			break;
		case "PayNow":
			// con becomes the larger of its current value and the highest ID in
			// ChargemoneyTable[1]. The typed amount is then checked: below 1000 or above 100000
			// shows a tip, and 1000 to 100000 inclusive is sent. Input that does not parse does
			// nothing and shows no tip.
			if (UnitySingleton<DataManager>.Instance.ChargemoneyTable.Count > 1)
			{
				foreach (int num2 in UnitySingleton<DataManager>.Instance.ChargemoneyTable[1].Keys)
				{
					if (this.con < UnitySingleton<DataManager>.Instance.ChargemoneyTable[1][num2].ID)
					{
						this.con = UnitySingleton<DataManager>.Instance.ChargemoneyTable[1][num2].ID;
					}
				}
				if (int.TryParse(this.paymoney.value, out this.moneyvalue))
				{
					if (this.moneyvalue < 1000)
					{
						UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710529));
					}
					else if (this.moneyvalue > 100000)
					{
						UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710531));
					}
					else
					{
						UnitySingleton<AllSDKManager>.Instance.SendRechargeMsg(this.moneyvalue, this.con);
					}
				}
			}
			break;
		case "Btn_HandlePay":
			this.showClosePay = true;
			this.PaySelf.gameObject.SetActive(true);
			// The panel opens prefilled with 1000, the lowest amount PayNow accepts.
			this.paymoney.value = "1000";
			this.paymoneynumber.text = "1000";
			this.paymoneybox.size = this.boxsize;
			break;
		case "btn_closeQM":
			// Closing the choice panel resets the pay type to 0; each pay button below stores its
			// own type code before resending the stored amount and id.
			UnitySingleton<AllSDKManager>.Instance.ObsaRixStorePayType = 0;
			this.choosePay_QM.SetActive(false);
			break;
		case "btn_weixin":
			UnitySingleton<AllSDKManager>.Instance.ObsaRixStorePayType = 3;
			UnitySingleton<AllSDKManager>.Instance.SendRechargeMsg(this.moneyvalue, this.con);
			this.choosePay_QM.SetActive(false);
			break;
		case "btn_unionpay":
			UnitySingleton<AllSDKManager>.Instance.ObsaRixStorePayType = 2;
			UnitySingleton<AllSDKManager>.Instance.SendRechargeMsg(this.moneyvalue, this.con);
			this.choosePay_QM.SetActive(false);
			break;
		case "btn_alipay":
			UnitySingleton<AllSDKManager>.Instance.ObsaRixStorePayType = 1;
			UnitySingleton<AllSDKManager>.Instance.SendRechargeMsg(this.moneyvalue, this.con);
			this.choosePay_QM.SetActive(false);
			break;
		}
	}
}
