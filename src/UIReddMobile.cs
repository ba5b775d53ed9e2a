/*
 * Builds a window with a grid of goods slots and a scrolling right-hand panel. InitComponent reads
 * each child of "Goods" once. It takes a numeric id from the child's name and pairs the child's
 * own sprite, used as the quality frame, with the first sprite under it, used as the icon. Coin
 * labels, the background texture and the right panel are then cached. If any lookup or parse
 * throws, the message is logged and m_bInit stays false, so a later call rebuilds everything from
 * scratch.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.game.proto;

public class UIReddMobile : UIWindow {
	/// <summary>
	/// Only sets the initial list capacity; more children under "Goods" still get added.
	/// </summary>
	private const int Max_GoodsItemNum = 12;
	private List<GoodsItem> m_GoodsItemList;

	private UILabel m_ZsNumLabel;    //钻石数量
	private UILabel m_StarNumLabel;  //银币数量

	private GameObject m_PreItem;    //item预制
	private UITexture m_XunBaoTexture;//背景图片
	private UIPanel m_Gird;		// 右侧滑动面板
	private bool m_bInit = false;

	/// <summary>
	/// Recorded in InitComponent from the right panel's local position.
	/// </summary>
	private Vector3 m_GirdStartPos = Vector3.zero;    //右侧滑动面板Grid组件开始位置
	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override EUIType GetUIType()
	{
		return EUIType.UIReddMobile;
	}

	//查找组件
	private void InitComponent()
	{
		if(m_bInit)
		{
			return ;
		}
		try
		{
			m_GoodsItemList = new List<GoodsItem>(Max_GoodsItemNum);
			Transform goodsTranf = transform.FindChild("Goods").transform;
			for(int i=0; i<goodsTranf.childCount; ++i)
			{
				Transform childTran = goodsTranf.GetChild(i);
				string[] array = childTran.name.Split('_');
				// For a child named "Item_5" the id is 5; a name with no underscore or a
				// non-numeric second part throws and is caught below.
				int id = int.Parse(array[1]);
				// The icon is taken from the children only, so it is never the same sprite as the
				// quality frame.
				GoodsItem goodsItem = new GoodsItem(id, childTran.GetComponent<UISprite>(),FindChildSprite(childTran));
				m_GoodsItemList.Add(goodsItem);
			}

			m_ZsNumLabel=transform.FindChild("Haves/HaveZs/Label").GetComponent<UILabel>();
			m_StarNumLabel=transform.FindChild("Haves/HaveYs/Label").GetComponent<UILabel>();
			m_XunBaoTexture = transform.FindChild("Frame/back_01").GetComponent<UITexture>();

			m_PreItem = transform.FindChild("RightPanel/Gird/Item").gameObject;
			m_Gird = transform.FindChild("RightPanel/Gird").GetComponent<UIPanel>();
			m_GirdStartPos = m_Gird.transform.localPosition;
			m_bInit =true;
		}catch(Exception e)
		{
			Helper.LogError(e.Message);
		}
	}

	/// <summary>
	/// GetComponentsInChildren includes the sprite on tran itself and, by default, skips inactive
	/// children; returns null when no other sprite is found.
	/// </summary>
	private static UISprite FindChildSprite(Transform tran)
	{
		UISprite[] sprites = tran.GetComponentsInChildren<UISprite>();
		for(int i=0; i<sprites.Length; ++i)
		{
			if(sprites[i].transform != tran)
			{
				return sprites[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Only clicks are forwarded, and they are matched by the sender object's name.
	/// </summary>
	public override void OnUIEvent(GameObject obj,EUIEvent envent)
	{
		switch(envent)
		{
			case EUIEvent.OnClick:
				_OnClick(obj);break;
		}
	}

	private void _OnClick(GameObject sender)
	{
		switch(sender.name)
		{
		case "ReddOneceBtn": //单抽
			break;
		case "ReddTenceBtn": //十连
			break;
		case "MySelfBtn": //自身记录
			break;
		case "AllServerBtn": //全服记录
			break;
		case "VaultBtn": //百宝仓库
			break;
		case "PayBtn": //充值
			break;
		case "LauckyBtn": //幸运
			break;
		default:
			break;
		}
	}
}

public struct GoodsItem
{
	public int m_index;
	public UISprite m_quality;  //品质底框
	public UISprite m_Icon;  
	public GoodsItem(int _Index,UISprite _Quality ,UISprite _Icon)
	{
		m_index = _Index;
		m_quality = _Quality;
		m_Icon = _Icon;
	}
}
