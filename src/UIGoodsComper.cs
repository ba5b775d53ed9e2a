/*
 * A Unity/NGUI popup that shows the details of one goods item. ShowComper stores the item and its
 * base data, then Show runs four steps in order. InitCompent caches child widgets,
 * InitDataFromSrever fills and stacks the labels, InitBgDynamic sizes the background from the
 * measured content, and Update repeats that sizing until a measurement succeeds. Content sections
 * are stacked top to bottom from a running position. Each visible section is placed 10 units below
 * that position, and Helper.DynamicPos then moves the position past the section. Hide clears the
 * item, destroys the table collider and also hides the parent's UIGoodsTips.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

public class UIGoodsComper : UIWindow
{
	private const int MaxStrat = 5;

	private Goods showgoods;

	private GoodsData goodsdata;

	private UILabel Label_Name;

	private GameObject table;

	private UISprite bg;

	private GameObject Bottom;

	private GameObject Top;

	private UISprite goodsIcon;

	private UISprite LevelIcon;

	private Vector3 start = Vector3.zero;

	private UILabel Label_type;

	private UILabel Label_levelLimit;

	private GameObject Label_bEquip;

	private UILabel Lable_AckValue;

	private UILabel MagcLabel;

	private UILabel OccLabel;

	private UIPanel infopanel;

	/// <summary>
	/// Saved on the first initialisation and restored on every later Show, so a scroll left over
	/// from the previous item does not carry into the next one.
	/// </summary>
	private Vector3 Panelstratpos;

	private Vector4 PanelV4;

	private UILabel BBindLabel;

	private UILabel Label_Sale;

	/// <summary>
	/// Five sliders found under Startgroup. SetStart sets each one to 1 or 0.
	/// </summary>
	private UISlider[] Strat = new UISlider[5];

	private GameObject StrateGroup;

	private BoxCollider tableBox;

	/// <summary>
	/// Becomes true once the child lookups are cached, so they run only on the first Show.
	/// </summary>
	private bool bInit;

	/// <summary>
	/// Set at the end of Show. While it is true, Update keeps re-measuring the background.
	/// </summary>
	private bool bInitEnd;

	private Transform midStartObj;

	private Transform BaseAttributeTran;

	private Transform AddAttributeTran;

	private Transform InlayAttributeTran;

	private Transform SuitAttributeTran;

	private UILabel suitlabel;

	private UILabel SuitTitleLabel;

	private UILabel Label_Base;

	private UILabel Label_Add;

	private UILabel AddMaxLabel;

	private GameObject Inlay;

	private UILabel InlayNumLabel;

	private UISprite[] InlayIcon = new UISprite[5];

	private UILabel InlayLabel;

	private UILabel Label_From;

	private UILabel Label_Desc;

	private Transform Price;

	private Transform From;

	/// <summary>
	/// The first call resolves every widget by hierarchy path. Later calls only reset the info
	/// panel and the bind label. A renamed or missing child makes FindChild return null, and the
	/// chained GetComponent then throws.
	/// </summary>
	private void InitCompent()
	{
		bInitEnd = false;
		if (bInit)
		{
			infopanel.baseClipRegion = PanelV4;
			infopanel.transform.localPosition = Panelstratpos;
			// Together with the saved clip region and position, this offset puts the scroll panel
			// back at its starting view.
			infopanel.clipOffset = new Vector2(0f, -4f);
			BBindLabel.text = string.Empty;
			return;
		}
		bInit = true;
		bg = base.transform.FindChild("bg1").GetComponent<UISprite>();
		Bottom = base.transform.FindChild("Bottom").gameObject;
		Top = base.transform.FindChild("Top").gameObject;
		goodsIcon = Top.transform.FindChild("good/GoodsIcon").GetComponent<UISprite>();
		LevelIcon = Top.transform.FindChild("good/level").GetComponent<UISprite>();
		Label_bEquip = Top.transform.FindChild("bEquip").gameObject;
		Lable_AckValue = Top.transform.FindChild("BaseInfo/AttackValue").GetComponent<UILabel>();
		BBindLabel = Top.transform.FindChild("BaseInfo/BBindLabel").GetComponent<UILabel>();
		MagcLabel = Top.transform.FindChild("BaseInfo/MagcLabel").GetComponent<UILabel>();
		OccLabel = Top.transform.FindChild("BaseInfo/OccLabel").GetComponent<UILabel>();
		Label_levelLimit = Top.transform.FindChild("BaseInfo/levellimit").GetComponent<UILabel>();
		Label_type = Top.transform.FindChild("BaseInfo/type").GetComponent<UILabel>();
		Label_Name = Top.transform.FindChild("BaseInfo/Base_Label").GetComponent<UILabel>();
		infopanel = base.transform.FindChild("InfoPanel").GetComponent<UIPanel>();
		Panelstratpos = infopanel.transform.localPosition;
		PanelV4 = infopanel.baseClipRegion;
		table = base.transform.FindChild("InfoPanel/Table").gameObject;
		BBindLabel.text = string.Empty;
		midStartObj = table.transform.FindChild("StartObj");
		Label_Desc = table.transform.FindChild("DescLabel").GetComponent<UILabel>();
		BaseAttributeTran = table.transform.FindChild("BaseAttributeTran");
		Label_Base = BaseAttributeTran.FindChild("BaseLabel").GetComponent<UILabel>();
		AddAttributeTran = table.transform.FindChild("AddAttributeTran");
		Label_Add = AddAttributeTran.FindChild("AddLabel").GetComponent<UILabel>();
		AddMaxLabel = AddAttributeTran.FindChild("AddMaxLabel").GetComponent<UILabel>();
		StrateGroup = AddAttributeTran.FindChild("Startgroup").gameObject;
		for (int i = 0; i < 5; i++)
		{
			// The child names begin with a space (" start0" to " start4") and must match the
			// hierarchy exactly.
			Strat[i] = StrateGroup.transform.FindChild(" start" + i).GetComponent<UISlider>();
		}
		// The same "Inlay" child is kept both as a Transform and as a GameObject.
		InlayAttributeTran = table.transform.FindChild("Inlay");
		Inlay = table.transform.FindChild("Inlay").gameObject;
		for (int j = 0; j < 5; j++)
		{
			InlayIcon[j] = InlayAttributeTran.FindChild("Icon" + j).GetComponent<UISprite>();
		}
		InlayLabel = InlayAttributeTran.FindChild("propLabel").GetComponent<UILabel>();
		InlayNumLabel = InlayAttributeTran.FindChild("xiangLabel").GetComponent<UILabel>();
		SuitAttributeTran = table.transform.FindChild("SuitAttributeTran");
		suitlabel = SuitAttributeTran.FindChild("propLabel").GetComponent<UILabel>();
		SuitTitleLabel = SuitAttributeTran.FindChild("titleLabel").GetComponent<UILabel>();
		Label_Sale = Bottom.transform.FindChild("price/SaleLabel").GetComponent<UILabel>();
		Label_From = Bottom.transform.Find("from/From").GetComponent<UILabel>();
		Price = Bottom.transform.FindChild("price");
		From = Bottom.transform.FindChild("from");
	}

	/// <summary>
	/// The data must be filled in before InitBgDynamic, because that method measures the table
	/// content. Turning the panel off and then on again runs OnDisable/OnEnable on it and its
	/// children after the content has changed.
	/// </summary>
	public override void Show()
	{
		InitCompent();
		base.Show();
		infopanel.gameObject.SetActive(true);
		InitDataFromSrever();
		InitBgDynamic();
		infopanel.gameObject.SetActive(false);
		infopanel.gameObject.SetActive(true);
		bInitEnd = true;
	}

	/// <summary>
	/// Destroying tableBox makes the next InitBgDynamic build a new collider. The parent object
	/// must have a UIGoodsTips component, or this call throws.
	/// </summary>
	public override void Hide()
	{
		showgoods = null;
		UnityEngine.Object.Destroy(tableBox);
		base.transform.parent.transform.GetComponent<UIGoodsTips>().Hide();
		base.Hide();
	}

	/// <summary>
	/// Fills the header labels for every item. Type 2 is handled as equipment: base, add, inlay and
	/// suit sections are stacked under midStartObj through vector. Other types show only the
	/// description. The Bottom block is stacked separately from its "startline" child.
	/// </summary>
	private void InitDataFromSrever()
	{
		Vector3 vector = midStartObj.localPosition;
		goodsIcon.spriteName = goodsdata.IconName;
		if (showgoods.bBind)
		{
			BBindLabel.text = UnitySingleton<DataManager>.Instance.GetString(700484);
		}
		else
		{
			BBindLabel.text = UnitySingleton<DataManager>.Instance.GetString(700485);
		}
		string empty = string.Empty;
		empty = UnitySingleton<DataManager>.Instance.GetNameColor(goodsdata.Quality);
		// The name is wrapped in the quality colour tag from GetNameColor, followed by a quality
		// suffix, and closed with NGUI's "[-]".
		Label_Name.text = UnitySingleton<DataManager>.Instance.GetString(710020) + ":" + empty + UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName) + UnitySingleton<DataManager>.Instance.GetNameQuailty(goodsdata.Quality) + "[-]";
		// A nonzero upgrade level is appended in green. For example, 3 gives "[00ff00]+3[-]".
		int num = showgoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL, 11);
		if (num != 0)
		{
			Label_Name.text = Label_Name.text + "[00ff00]+" + num + "[-]";
		}
		Label_type.text = UnitySingleton<DataManager>.Instance.GetString(710100) + MySingleton<Helper>.Instance.ShowGoodType(goodsdata.EquipType);
		Label_type.color = Color.white;
		if (goodsdata.LevelLimit != 0)
		{
			empty = UnitySingleton<DataManager>.Instance.GetString(710019) + " " + goodsdata.LevelLimit;
			// The limit line turns red while the main player's level is below the required level.
			if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < goodsdata.LevelLimit)
			{
				empty = "[ff0000]" + empty + "[-]";
			}
			Label_levelLimit.color = Color.white;
			Label_levelLimit.text = empty;
			Label_levelLimit.gameObject.SetActive(true);
		}
		else
		{
			Label_levelLimit.gameObject.SetActive(false);
		}
		Goods equipment = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(goodsdata.EquipType);
		// The marker shows only when the item in the matching equipment slot has this item's ID.
		if (equipment != null && equipment.ID == showgoods.ID)
		{
			Label_bEquip.SetActive(true);
		}
		else
		{
			Label_bEquip.SetActive(false);
		}
		if (goodsdata.Type == 2)
		{
			int num2 = showgoods.GetAttackValue();
			if (num2 != 0)
			{
				Lable_AckValue.text = UnitySingleton<DataManager>.Instance.GetString(700162) + ":" + num2;
				Lable_AckValue.gameObject.SetActive(true);
			}
			else
			{
				Lable_AckValue.gameObject.SetActive(false);
			}
		}
		if (goodsdata.Type != 2)
		{
			Label_Desc.text = UnitySingleton<DataManager>.Instance.GetString(goodsdata.DescID);
			// The description sits 5 units below the start object, in place of the equipment
			// sections that are hidden below.
			Label_Desc.transform.localPosition = new Vector3(Label_Desc.transform.localPosition.x, vector.y - 5f, Label_Desc.transform.localPosition.z);
			Label_Desc.gameObject.SetActive(true);
			Lable_AckValue.gameObject.SetActive(false);
			BaseAttributeTran.gameObject.SetActive(false);
			AddAttributeTran.gameObject.SetActive(false);
			InlayAttributeTran.gameObject.SetActive(false);
			SuitAttributeTran.gameObject.SetActive(false);
		}
		else
		{
			Label_Desc.gameObject.SetActive(false);
		}
		if (goodsdata.OccLimit != 0)
		{
			int num3 = 0;
			string text = UnitySingleton<DataManager>.Instance.GetString(720103) + ":";
			// An OccLimit that matches none of these cases leaves num3 at 0, and GetString(0) is
			// then looked up. The text is red when the main player's occupation differs from the
			// limit.
			switch ((EOCCUPATION)(int)goodsdata.OccLimit)
			{
			case EOCCUPATION.OC_BERSERKER:
				num3 = 710126;
				break;
			case EOCCUPATION.OC_ASSASSIN:
				num3 = 710127;
				break;
			case EOCCUPATION.OC_MAGE:
				num3 = 710128;
				break;
			case EOCCUPATION.OC_SHAMAN:
				num3 = 710129;
				break;
			case EOCCUPATION.OC_MADWARRIOR:
				num3 = 710130;
				break;
			}
			if (goodsdata.OccLimit == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
			{
				OccLabel.text = text + UnitySingleton<DataManager>.Instance.GetString(num3);
			}
			else
			{
				OccLabel.text = text + "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(num3) + "[-]";
			}
		}
		else
		{
			OccLabel.text = string.Empty;
		}
		MagcLabel.text = string.Empty;
		// When MagcIndex is set but GetGoods returns null, the label stays empty. The EquipType 10
		// text is used only when MagcIndex is 0.
		if (showgoods.MagcIndex != 0)
		{
			GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(showgoods.MagcIndex);
			if (goods != null)
			{
				string arg = UnitySingleton<DataManager>.Instance.GetNameColor(goods.Quality) + UnitySingleton<DataManager>.Instance.GetString(goods.TextName) + "[-]";
				MagcLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(700497), arg);
			}
		}
		else if (goodsdata.EquipType == 10)
		{
			MagcLabel.text = UnitySingleton<DataManager>.Instance.GetString(700498);
		}
		if (goodsdata.Type == 2)
		{
			int num4 = 1;
			empty = string.Empty;
			// num4 comes back as 1 plus the number of base attribute lines, so a value of 1 means
			// there is nothing to show.
			empty = GetBaseLabel(goodsdata, showgoods, out num4);
			if (num4 != 1)
			{
				BaseAttributeTran.gameObject.SetActive(true);
				Label_Base.text = empty;
				Label_Base.color = Color.white;
				// The section is placed 10 units below the running position. DynamicPos then
				// returns the position below this section for the next one.
				BaseAttributeTran.localPosition = new Vector3(vector.x, vector.y - 10f, 0f);
				vector = MySingleton<Helper>.Instance.DynamicPos(vector, BaseAttributeTran);
			}
			else
			{
				num4 = 0;
				BaseAttributeTran.gameObject.SetActive(false);
			}
			empty = string.Empty;
			empty = UnitySingleton<DataManager>.Instance.GetString(700164) + "\n";
			string arg2 = string.Empty;
			int num5 = 0;
			StrateGroup.SetActive(false);
			// Entries of type 144 drive the star sliders from nRandMaxVal and show the star group.
			// Every other entry only raises num5, which decides whether the add section is shown.
			// The section text itself comes from GoodsManager, not from this loop.
			using (Dictionary<int, AddonInfo>.ValueCollection.Enumerator enumerator = showgoods.ExUpAttribute.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					AddonInfo current = enumerator.Current;
					if (current.type == 144)
					{
						if (current.nRandMaxVal == 0)
						{
							SetStart(0);
						}
						else
						{
							SetStart(current.nRandMaxVal);
						}
						StrateGroup.SetActive(true);
					}
					else
					{
						num5++;
					}
				}
			}
			empty = UnitySingleton<DataManager>.Instance.GetString(710251) + UnitySingleton<GoodsManager>.Instance.SetRefineShow(showgoods);
			arg2 = UnitySingleton<GoodsManager>.Instance.SetRefineShowMax(showgoods);
			if (num5 != 0)
			{
				AddAttributeTran.gameObject.SetActive(true);
				Label_Add.text = empty;
				AddMaxLabel.text = arg2;
				AddAttributeTran.localPosition = new Vector3(vector.x, vector.y - 10f, 0f);
				vector = MySingleton<Helper>.Instance.DynamicPos(vector, AddAttributeTran);
			}
			else
			{
				AddAttributeTran.gameObject.SetActive(false);
			}
			int num6 = 0;
			int num7 = 0;
			empty = string.Empty;
			// num7 is the total number of holes and num6 the number already opened. For example,
			// with 2 open and 4 total, icons 0–1 get the empty sprite, icons 2–3 the locked
			// sprite, and icon 4 is hidden.
			num7 = showgoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_MAX_HOLE, 3);
			num6 = showgoods.GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3);
			if (num7 != 0)
			{
				InlayAttributeTran.gameObject.SetActive(true);
				InlayLabel.text = string.Empty;
				for (int i = 0; i < 5; i++)
				{
					if (i < num6)
					{
						InlayIcon[i].gameObject.SetActive(true);
						InlayIcon[i].spriteName = "ZB_empty";
					}
					else if (i >= num6 && i < num7)
					{
						InlayIcon[i].gameObject.SetActive(true);
						InlayIcon[i].spriteName = "ZB_locked";
					}
					else
					{
						InlayIcon[i].gameObject.SetActive(false);
						InlayIcon[i].spriteName = "ZB_unabble";
					}
				}
				int num8 = 0;
				// The five holes are checked one by one. A filled hole replaces its icon with the
				// gem's icon, adds the gem's text and counts toward num8. An empty hole within the
				// total adds a line: red text 700166 when the hole is opened, text 700167 when it
				// is not. The first hole assigns the text instead of appending, so it has no
				// leading newline.
				int addValue = showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1, 3);
				if (addValue != 0)
				{
					InlayIcon[0].gameObject.SetActive(true);
					InlayIcon[0].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addValue);
					empty = UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addValue);
					num8++;
				}
				else if (num7 >= 1)
				{
					empty = ((num6 < 1) ? UnitySingleton<DataManager>.Instance.GetString(700167) : ("[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]"));
				}
				addValue = showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2, 3);
				if (addValue != 0)
				{
					InlayIcon[1].gameObject.SetActive(true);
					InlayIcon[1].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addValue);
					empty = empty + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addValue);
					num8++;
				}
				else if (num7 >= 2)
				{
					empty = ((num6 < 2) ? (empty + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167)) : (empty + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]"));
				}
				addValue = showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3, 3);
				if (addValue != 0)
				{
					InlayIcon[2].gameObject.SetActive(true);
					InlayIcon[2].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addValue);
					empty = empty + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addValue);
					num8++;
				}
				else if (num7 >= 3)
				{
					empty = ((num6 < 3) ? (empty + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167)) : (empty + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]"));
				}
				addValue = showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4, 3);
				if (addValue != 0)
				{
					InlayIcon[3].gameObject.SetActive(true);
					InlayIcon[3].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addValue);
					empty = empty + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addValue);
					num8++;
				}
				else if (num7 >= 4)
				{
					empty = ((num6 < 4) ? (empty + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167)) : (empty + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]"));
				}
				addValue = showgoods.GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5, 3);
				if (addValue != 0)
				{
					InlayIcon[4].gameObject.SetActive(true);
					InlayIcon[4].spriteName = UnitySingleton<GoodsManager>.Instance.GetInlayAddonIcon(addValue);
					empty = empty + "\n" + UnitySingleton<GoodsManager>.Instance.GetInlayAddonString(addValue);
					num8++;
				}
				else if (num7 >= 5)
				{
					empty = ((num6 < 5) ? (empty + "\n" + UnitySingleton<DataManager>.Instance.GetString(700167)) : (empty + "\n[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(700166) + "[-]"));
				}
				// Filled count over total holes. For example, one gem in three holes gives "1/3".
				string arg3 = num8.ToString() + "/" + num7;
				InlayNumLabel.text = UnitySingleton<DataManager>.Instance.GetString(700165) + " " + string.Format(UnitySingleton<DataManager>.Instance.GetString(700168), arg3);
				InlayLabel.text = empty;
				// Icons 1–4 are re-stacked 27 units apart below icon 0, whatever positions they
				// had before.
				Vector3 localPosition = InlayIcon[0].transform.localPosition;
				for (int j = 1; j < 5; j++)
				{
					localPosition.y -= 27f;
					InlayIcon[j].transform.localPosition = localPosition;
				}
				InlayAttributeTran.localPosition = new Vector3(vector.x, vector.y - 10f, 0f);
				vector = MySingleton<Helper>.Instance.DynamicPos(vector, InlayAttributeTran);
			}
			else
			{
				InlayAttributeTran.gameObject.SetActive(false);
			}
			SuitAttributeTran.gameObject.SetActive(false);
			string arg4 = string.Empty;
			string arg5 = string.Empty;
			// The suit section is the last one in the table, so vector is not advanced after it.
			if (goodsdata.SuitId != 0)
			{
				suitlabel.text = MySingleton<Helper>.Instance.ShowSuitEuipmentList(goodsdata, out arg4, out arg5);
				suitlabel.text += arg4;
				SuitTitleLabel.text = UnitySingleton<DataManager>.Instance.GetString(710511) + ":" + arg5;
				SuitAttributeTran.localPosition = new Vector3(vector.x, vector.y - 10f, 0f);
				SuitAttributeTran.gameObject.SetActive(true);
			}
		}
		// Bottom rows stack from the "startline" child. The From row is shown when From is
		// positive, and the price row when Price is positive. When Price is not positive, the
		// whole Bottom is hidden, which also hides any From row set just above.
		Vector3 localPosition2 = Bottom.transform.FindChild("startline").localPosition;
		Bottom.SetActive(true);
		if (goodsdata.From > 0)
		{
			if (goodsdata.From != 0)
			{
				Label_From.text = UnitySingleton<DataManager>.Instance.GetString(goodsdata.From);
			}
			From.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y, 0f);
			From.gameObject.SetActive(true);
			localPosition2 = MySingleton<Helper>.Instance.DynamicPos(localPosition2, From.transform);
		}
		else
		{
			From.gameObject.SetActive(false);
		}
		if (goodsdata.Price > 0)
		{
			empty = UnitySingleton<DataManager>.Instance.GetString(710113);
			Label_Sale.text = goodsdata.Price + empty;
			Price.transform.localPosition = new Vector3(localPosition2.x, localPosition2.y - 10f, 0f);
			Price.gameObject.SetActive(true);
			Label_Sale.gameObject.SetActive(true);
			localPosition2 = MySingleton<Helper>.Instance.DynamicPos(localPosition2, Price.transform);
		}
		else
		{
			Bottom.SetActive(false);
			Label_Sale.gameObject.SetActive(false);
		}
		if (goodsdata.Quality > 0)
		{
			// The quality icon is shown only for a positive Quality.
			LevelIcon.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
			LevelIcon.gameObject.SetActive(true);
		}
		else
		{
			LevelIcon.gameObject.SetActive(false);
		}
		base.gameObject.SetActive(true);
	}

	private void InitBgDynamic()
	{
		float num = 0f;
		float num2 = 0f;
		Vector3 localPosition = base.transform.FindChild("Line").localPosition;
		num = localPosition.y;
		Vector3 localPosition2 = base.transform.FindChild("topLine").localPosition;
		num2 = localPosition2.y;
		tableBox = table.GetComponent<BoxCollider>();
		if (tableBox == null)
		{
			// Rebuilding the collider with AddWidgetCollider makes its size follow the table's
			// current content.
			NGUITools.AddWidgetCollider(table);
			tableBox = table.GetComponent<BoxCollider>();
		}
		else
		{
			UnityEngine.Object.Destroy(tableBox);
			NGUITools.AddWidgetCollider(table);
			tableBox = table.GetComponent<BoxCollider>();
		}
		if (tableBox.size.y <= (float)infopanel.baseClipRegion.w)
		{
			// Content that fits inside the clip height turns off drag scrolling, and only the
			// content height is subtracted. Taller content scrolls, and only the clip height is
			// subtracted. The table needs a UIDragScrollView component.
			tableBox.GetComponent<UIDragScrollView>().enabled = false;
			num -= tableBox.size.y;
		}
		else
		{
			tableBox.GetComponent<UIDragScrollView>().enabled = true;
			num -= (float)infopanel.baseClipRegion.w;
		}
		Bottom.transform.localPosition = new Vector3(Bottom.transform.localPosition.x, num - 10f, 0f);
		BoxCollider boxCollider = Bottom.transform.GetComponent<BoxCollider>();
		if (boxCollider == null)
		{
			NGUITools.AddWidgetCollider(Bottom);
			boxCollider = Bottom.GetComponent<BoxCollider>();
		}
		else
		{
			// Bottom's collider is built only to read its height and is destroyed right after that
			// measurement.
			UnityEngine.Object.Destroy(boxCollider);
			NGUITools.AddWidgetCollider(Bottom);
			boxCollider = Bottom.GetComponent<BoxCollider>();
		}
		num -= boxCollider.size.y;
		UnityEngine.Object.Destroy(boxCollider);
		float num3 = num2 - num;
		if (num3 > 600f)
		{
			num3 = 600f;
		}
		num3 += 25f;
		bg.height = (int)num3;
	}

	/// <summary>
	/// Fills the first stratnum sliders and empties the rest. For example, 3 gives 1,1,1,0,0. It
	/// expects a value from 0 to 5.
	/// </summary>
	private void SetStart(int stratnum)
	{
		for (int i = 0; i < stratnum; i++)
		{
			Strat[i].value = 1f;
		}
		if (stratnum >= 5)
		{
			return;
		}
		for (int j = stratnum; j < 5; j++)
		{
			Strat[j].value = 0f;
		}
	}

	/// <summary>
	/// Only click events are handled, and only the "Bin_Close" button reacts, by closing the
	/// window.
	/// </summary>
	public override void OnUIEvent(string name, EUIEvent envent)
	{
		switch (envent)
		{
		case EUIEvent.OnClick:
			Onclick(name);
			break;
		}
	}

	private void Onclick(string name)
	{
		string text = name;
		if (text != null && text == "Bin_Close")
		{
			Hide();
		}
	}

	/// <summary>
	/// Entry point for showing an item. goods must not be null. Nothing is shown when it has no
	/// GoodsBaseInfo.
	/// </summary>
	public void ShowComper(Goods goods)
	{
		showgoods = goods;
		goodsdata = showgoods.GoodsBaseInfo;
		if (goodsdata != null)
		{
			Show();
		}
	}

	/// <summary>
	/// After Show, the background is rebuilt every frame while the table collider is missing or has
	/// zero size. The first nonzero size ends the polling.
	/// </summary>
	private void Update()
	{
		if (!bInitEnd)
		{
			return;
		}
		if (tableBox == null || tableBox.size.Equals(Vector3.zero))
		{
			InitBgDynamic();
		}
		else
		{
			bInitEnd = false;
		}
	}

	/// <summary>
	/// Builds a header line plus one line for each base addon that Helper resolves to a property
	/// other than the EGAP_NUM sentinel. When the item also carries that property, its value from
	/// Back_Addinfor is appended in purple brackets. num starts at 1 and counts each line added.
	/// </summary>
	private string GetBaseLabel(GoodsData gooddata, Goods showgood, out int num)
	{
		num = 1;
		string empty = string.Empty;
		string empty2 = string.Empty;
		empty = UnitySingleton<DataManager>.Instance.GetString(710017) + ":";
		EGOODS_ADDON_PRO item = EGOODS_ADDON_PRO.EGAP_NUM;
		foreach (AddonInfo value in gooddata.additionIndex.Values)
		{
			empty2 = MySingleton<Helper>.Instance.GetAddionString(value, out item);
			if (item != EGOODS_ADDON_PRO.EGAP_NUM)
			{
				if (showgood.HasAddoninfo(item, 11))
				{
					string text = Helper.Back_Addinfor(showgood.GetAddonInfo(item, 11));
					if (text.Length > 0)
					{
						text.Substring(1, text.Length - 1);
					}
					string text2 = empty;
					empty = text2 + "\n" + empty2 + " [bd4fff](" + UnitySingleton<DataManager>.Instance.GetString(710145) + text + ")[-]";
				}
				else
				{
					empty = empty + "\n" + empty2;
				}
				num++;
			}
			empty2 = string.Empty;
			// The sentinel is reset on each pass so a property from one addon cannot carry into
			// the next.
			item = EGOODS_ADDON_PRO.EGAP_NUM;
		}
		return empty;
	}
}
