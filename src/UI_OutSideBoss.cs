/*
 * Lists the entries of OutSideBossInfoConfig as rows in one grid and shows the rewards of the
 * selected entry in a second grid. Show runs Init once and then AddOutBossItem, which rebuilds the
 * list and selects the first entry. A click on a row named "BossItem" plus a number turns that
 * number into an index into outSideBossInfoList and reloads the rewards. checkBossInfo holds the
 * selection: btn_transform sends a ReqUseFlyMessage with its FindMap and costType 3, btn_way asks
 * the main player to path there, and both then hide the window. Row and reward objects are pooled
 * and deactivated rather than destroyed.
 */
using System;
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;

public class UI_OutSideBoss : UIWindow
{
	private OutSideBossItem outSideBossItemPrefab;

	private OutSideBossReward outSideRewardPrefab;

	private UIPanel OutBossPanel;

	private UIGrid OutBossGrid;

	private UIPanel BossRewardPanel;

	private UIGrid BossRewardGrid;

	private OutSideBossInfo checkBossInfo;

	private SpringPanel springPanel;

	private Vector3 oldpanelPos = Vector3.zero;

	private bool binit;

	private List<OutSideBossItem> outSideItemList;

	private List<OutSideBossInfo> outSideBossInfoList;

	private List<OutSideBossReward> bossRewardList;

	public UI_OutSideBoss()
	{
	}

	private void Init()
	{
		if (this.binit)
		{
			return;
		}
		this.binit = true;
		this.OutBossPanel = base.transform.FindChild("uipanel").GetComponent<UIPanel>();
		this.OutBossGrid = this.OutBossPanel.transform.FindChild("grid").GetComponent<UIGrid>();
		this.BossRewardPanel = base.transform.FindChild("uirewardpanel").GetComponent<UIPanel>();
		this.BossRewardGrid = this.BossRewardPanel.transform.FindChild("grid").GetComponent<UIGrid>();
		this.outSideItemList = new List<OutSideBossItem>();
		this.bossRewardList = new List<OutSideBossReward>();
		this.outSideBossItemPrefab = base.transform.FindChild("prefab/OutBossItem").GetComponent<OutSideBossItem>();
		this.outSideRewardPrefab = base.transform.FindChild("prefab/reward").GetComponent<OutSideBossReward>();
		// Saves the reward panel's starting local position so AddBossReward can spring it back
		// there after each new selection.
		this.oldpanelPos = this.BossRewardPanel.transform.localPosition;
	}

	public override void OnUIEvent(string name, global::EUIEvent envent)
	{
		base.OnUIEvent(name, envent);
		EUIEvent eUIEvent = envent;
		if (eUIEvent == global::EUIEvent.Click)
		{
			this._OnClick(name);
		}
	}

	private void _OnClick(string name)
	{
		if (name.Equals("btn_close"))
		{
			this.Hide();
		}
		else if (name.Equals("btn_transform"))
		{
			ReqUseFlyMessage reqUseFlyMessage = new ReqUseFlyMessage();
			reqUseFlyMessage.mapId = this.checkBossInfo.FindMap;
			reqUseFlyMessage.costType = 3;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqUseFlyMessage>(reqUseFlyMessage, (int)reqUseFlyMessage.msgID));
			this.Hide();
		}
		else if (name.Equals("btn_way"))
		{
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindMap((uint)this.checkBossInfo.FindMap);
			this.Hide();
		}
		else if (name.StartsWith("BossItem"))
		{
			name = name.Replace("BossItem", string.Empty);
			int num = 0;
			if (int.TryParse(name, out num))
			{
				if (num < this.outSideBossInfoList.Count)
				{
					this.checkBossInfo = this.outSideBossInfoList[num];
					this.AddBossReward(this.outSideBossInfoList[num]);
				}
			}
			else
			{
				Helper.LogError("string to int Error");
			}
		}
	}

	public override void Show()
	{
		base.Show();
		this.Init();
		this.AddOutBossItem();
	}

	public override void Hide()
	{
		base.Hide();
	}

	private void CleanBossItem()
	{
		for (int i = 0; i < this.outSideItemList.Count; i++)
		{
			this.outSideItemList[i].gameObject.SetActive(false);
		}
	}

	private void CleanBossReward()
	{
		for (int i = 0; i < this.bossRewardList.Count; i++)
		{
			this.bossRewardList[i].gameObject.SetActive(false);
		}
	}

	private void AddOutBossItem()
	{
		this.CleanBossItem();
		// A fresh list in config enumeration order keeps each row's index equal to its position
		// here, which _OnClick relies on.
		this.outSideBossInfoList = new List<OutSideBossInfo>();
		int num = 0;
		foreach (OutSideBossInfo current in UnitySingleton<DataManager>.Instance.OutSideBossInfoConfig.Values)
		{
			OutSideBossItem outSideBossItem;
			if (this.outSideItemList.Count > num)
			{
				outSideBossItem = this.outSideItemList[num];
			}
			else
			{
				outSideBossItem = UnityEngine.Object.Instantiate<OutSideBossItem>(this.outSideBossItemPrefab);
				this.outSideItemList.Add(outSideBossItem);
			}
			outSideBossItem.gameObject.SetActive(true);
			// The name is built from the index by Helper.IntToString, and _OnClick parses it back
			// to find the entry.
			outSideBossItem.transform.name = "BossItem" + Helper.IntToString(num, 2);
			outSideBossItem.transform.parent = this.OutBossGrid.transform;
			outSideBossItem.transform.localPosition = Vector3.zero;
			outSideBossItem.transform.localScale = Vector3.one;
			outSideBossItem.SetData(current, num);
			this.outSideBossInfoList.Add(current);
			// The first entry is selected by default. With an empty config, checkBossInfo keeps
			// its previous value.
			if (num == 0)
			{
				outSideBossItem.IsCheck(true);
				this.AddBossReward(current);
				this.checkBossInfo = current;
			}
			num++;
		}
		this.OutBossGrid.Reposition();
		this.OutBossGrid.repositionNow = true;
	}

	private void AddBossReward(OutSideBossInfo bossinfo)
	{
		this.CleanBossReward();
		// Reuses reward slots by index and creates only the extra ones. If five were shown before
		// and three are needed now, slots 0 to 2 are refilled and 3 to 4 stay hidden from
		// CleanBossReward.
		int num = bossinfo.GerAllRewardNum();
		for (int i = 0; i < num; i++)
		{
			OutSideBossReward outSideBossReward;
			if (i < this.bossRewardList.Count)
			{
				outSideBossReward = this.bossRewardList[i];
			}
			else
			{
				outSideBossReward = UnityEngine.Object.Instantiate<OutSideBossReward>(this.outSideRewardPrefab);
				this.bossRewardList.Add(outSideBossReward);
			}
			outSideBossReward.gameObject.SetActive(true);
			outSideBossReward.transform.name = "BossReward" + Helper.IntToString(i, 2);
			outSideBossReward.transform.parent = this.BossRewardGrid.transform;
			outSideBossReward.transform.localScale = Vector3.one;
			outSideBossReward.transform.localPosition = Vector3.zero;
			outSideBossReward.SetData(bossinfo.GetReardData(i), i);
		}
		this.BossRewardGrid.Reposition();
		this.BossRewardGrid.repositionNow = true;
		// The SpringPanel is looked up on every call and may be absent. When it is present, it is
		// aimed at the saved start position and enabled so the panel moves back there.
		this.springPanel = base.transform.FindChild("uirewardpanel").GetComponent<SpringPanel>();
		if (this.springPanel != null)
		{
			this.springPanel.target = this.oldpanelPos;
			this.springPanel.enabled = true;
		}
	}
}
