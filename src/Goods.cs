/*
 * Holds the client-side state of one item: identity and names resolved from the goods config
 * table, stack count, bag slot, and five attribute tables keyed by addon type. The two SetBaseInfo
 * overloads build an item from a drop message or a full item message, and GoodsUpdate merges later
 * upgrade results into the same tables. Every flag-taking accessor routes by the same codes: 1
 * Addons, 2 ExUpAttribute, 3 StoneAttribute, 4 PackageAttribute, 11 StrengthenAttribute, and any
 * other flag reads nothing. GetAttackValue and the inlay helpers read those tables back, with
 * StoneAttribute holding the inlay hole contents.
 */
using com.game.proto;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Has no constructor logic, so fields keep their defaults until one of the SetBaseInfo overloads
/// runs.
/// </summary>
public class Goods
{
    public long ID;
    public string OrgName = string.Empty;
    public string DisName = string.Empty;

    /// <summary>
    /// Config table index; the drop overload takes it from the message, while the item overload
    /// sets it to the message's modelId.
    /// </summary>
    public int goodindex;

    /// <summary>
    /// The drop overload sets the goods object type; the item overload casts the message's type
    /// field directly.
    /// </summary>
    public BaseObject.OBJECT_TYPE Type { get;set; }

    public bool isShowNewIcon = false;
    /// <summary>
    /// Drop items take it from the config row's Modelid; full items reuse the message's modelId,
    /// the same value stored in goodindex.
    /// </summary>
    public int GraphicsID;//模型id

    /// <summary>
    /// Config row from GoodsManager; it stays null when the lookup fails, and the null checks in
    /// GetAttackValue and GoodsUpdate depend on that.
    /// </summary>
    public GoodsData GoodsBaseInfo;

    protected int m_lMapID;
    protected int m_lRegionID;
    public float m_fPosX;
    public float m_fPosZ;
    protected float m_lDir;

    protected int m_nPos;
    /// <summary>
    /// Speed starts at 6000 until a caller assigns Speed.
    /// </summary>
    protected float m_fSpeed = 6000;
    protected short m_wState;


    public float Speed
    {
        get { return m_fSpeed; }
        set { m_fSpeed = value; }
    }
    public short State
    {
        get { return m_wState; }
        set { m_wState = value; }
    }
    protected short m_wAction;

    protected uint m_dwBasePropertiesIndex;
    protected int m_dwAmount;
    /// <summary>
    /// Filled from the item message's count; drop items leave it at 0.
    /// </summary>
    public int Amount
    {
        get { return m_dwAmount; }
        set { m_dwAmount = value; }
    }
    private int addNum; 
    public int GetAddNum()
    {
        return addNum; 
    }
    //暂时保存位置

    private int packegpos=0;
    /// <summary>
    /// Bag grid index set from the item message's gridId; stays 0 for drop items.
    /// </summary>
    public int PackegPos
    {
        get { return packegpos; }
        set { packegpos = value; }
    }
    //属性基础
    public Dictionary<int, AddonInfo> Addons = new Dictionary<int, AddonInfo>();
    //强化属性
    public Dictionary<int, AddonInfo> StrengthenAttribute = new Dictionary<int, AddonInfo>();
    //遗传属性
    public Dictionary<int, AddonInfo> ExUpAttribute = new Dictionary<int, AddonInfo>();
    //宝石属性
    public Dictionary<int, AddonInfo> StoneAttribute = new Dictionary<int, AddonInfo>();
    //人物的孔属性
    public Dictionary<int, AddonInfo> PackageAttribute = new Dictionary<int, AddonInfo>();
    /// <summary>
    /// Looks only in the base Addons table (flag 1) and returns null for a missing type, unlike the
    /// value getters, which return 0.
    /// </summary>
    public AddonInfo GetAddon(EGOODS_ADDON_PRO type)
    {
        if (Addons.ContainsKey((int)type))
        {
            return Addons[(int)type];
        }
        return null ;
    }
    /// <summary>
    /// A missing type reads as 0, so callers cannot tell an absent addon from one whose value1 is
    /// 0; use GetAddon or HasAddoninfo to tell them apart.
    /// </summary>
    public int GetAddValue(EGOODS_ADDON_PRO type)
    {
        if (Addons.ContainsKey((int)type))
        {
            return Addons[(int)type].value1;
        }
        return 0;
    }

    /// <summary>
    /// Only overwrites an addon already present in Addons; an absent type is ignored, never added.
    /// Negative values are clamped, so -5 is stored as 0.
    /// </summary>
    public void SetAddValue(EGOODS_ADDON_PRO type, int _value)
    {
        if (Addons.ContainsKey ((int)type))
        {
            if (_value >= 0)
            {
                Addons[(int)type].value1 = _value;
            }
            else
            {
                Addons[(int)type].value1 = 0;
            }
        }
    }

    /// <summary>
    /// Uses the same flag routing as HasAddoninfo and GetAddonInfo; an unknown flag such as 5 falls
    /// through the switch and yields 0, the same as a missing type.
    /// </summary>
    public int GetAddValue(EGOODS_ADDON_PRO type,int flag)
    {
        switch (flag)
        {
            case 1:
                if (Addons.ContainsKey((int) type))
                {
                    return Addons[(int) type].value1;
                }
                break;
            case 2:
                if (ExUpAttribute.ContainsKey((int)type))
                {
                    return ExUpAttribute[(int)type].value1;
                }
                break;
            case 3:
                if (StoneAttribute.ContainsKey((int)type))
                {
                    return StoneAttribute[(int)type].value1;
                }
                break;
            case 11:

                if (StrengthenAttribute.ContainsKey((int)type))
                {
                    return StrengthenAttribute[(int)type].value1;
                } 
                break;
            case 4:
                if (PackageAttribute.ContainsKey((int)type))
                {
                    return PackageAttribute[(int)type].value1;
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Reads value2 instead of value1, from the base table only.
    /// </summary>
    public int GetAddValue2(EGOODS_ADDON_PRO type)
    {
        if (Addons.ContainsKey((int)type))
        {
            return Addons[(int)type].value2;
        }
        return 0;
    }
    /// <summary>
    /// value2 counterpart of the flagged GetAddValue, with the same routing and the same 0
    /// fallback.
    /// </summary>
    public int GetAddValue2(EGOODS_ADDON_PRO type, int flag)
    {
        switch (flag)
        {
            case 1:
                if (Addons.ContainsKey((int)type))
                {
                    return Addons[(int)type].value2;
                }
                break;
            case 2:
                if (ExUpAttribute.ContainsKey((int)type))
                {
                    return ExUpAttribute[(int)type].value2;
                }
                break;
            case 3:
                if (StoneAttribute.ContainsKey((int)type))
                {
                    return StoneAttribute[(int)type].value2;
                }
                break;
            case 11:
                if (StrengthenAttribute.ContainsKey((int)type))
                {
                    return StrengthenAttribute[(int)type].value2;
                }
                break;
            case 4:
                if (PackageAttribute.ContainsKey((int)type))
                {
                    return PackageAttribute[(int)type].value2;
                }
                break;
        }
        return 0;
    }
    /// <summary>
    /// Reads the addon's min bound from Addons only; 0 when the type is absent.
    /// </summary>
    public int GetAddMin(EGOODS_ADDON_PRO type)
    {
        if (Addons.ContainsKey((int)type))
        {
            return Addons[(int)type].min;
        }
        return 0;
    }

    /// <summary>
    /// GetAttackValue uses the flag 3 min of the open-hole addon as its gate for counting inlaid
    /// gems.
    /// </summary>
    public int GetAddMin(EGOODS_ADDON_PRO type,int flag)
    {
        switch (flag)
        {
            case 1:
                if (Addons.ContainsKey((int)type))
                {
                    return Addons[(int)type].min;
                }
                break;
            case 2:
                if (ExUpAttribute.ContainsKey((int)type))
                {
                    return ExUpAttribute[(int)type].min;
                }
                break;
            case 3:
                if (StoneAttribute.ContainsKey((int)type))
                {
                    return StoneAttribute[(int)type].min;
                }
                break;
            case 11:

                if (StrengthenAttribute.ContainsKey((int)type))
                {
                    return StrengthenAttribute[(int)type].min;
                }
                break;
            case 4:
                if (PackageAttribute.ContainsKey((int)type))
                {
                    return PackageAttribute[(int)type].min;
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Reads the addon's max bound from Addons only; 0 when the type is absent.
    /// </summary>
    public int GetAddMax(EGOODS_ADDON_PRO type)
    {
        if (Addons.ContainsKey((int)type))
        {
            return Addons[(int)type].max;
        }
        return 0;
    }

    /// <summary>
    /// max counterpart of the flagged GetAddMin, with the same routing and 0 fallback.
    /// </summary>
    public int GetAddMax(EGOODS_ADDON_PRO type,int flag)
    {
        switch (flag)
        {
            case 1:
                if (Addons.ContainsKey((int)type))
                {
                    return Addons[(int)type].max;
                }
                break;
            case 2:
                if (ExUpAttribute.ContainsKey((int)type))
                {
                    return ExUpAttribute[(int)type].max;
                }
                break;
            case 3:
                if (StoneAttribute.ContainsKey((int)type))
                {
                    return StoneAttribute[(int)type].max;
                }
                break;
            case 11:

                if (StrengthenAttribute.ContainsKey((int)type))
                {
                    return StrengthenAttribute[(int)type].max;
                }
                break;
            case 4:
                if (PackageAttribute.ContainsKey((int)type))
                {
                    return PackageAttribute[(int)type].max;
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Set only by the item-message overload; drop items keep false.
    /// </summary>
    public bool bBind;
    public int FightValue;
    /// <summary>
    /// startgettime and lasthastime copy the message's createTime and losttime unchanged; no unit
    /// conversion happens here.
    /// </summary>
    public long startgettime;
    public long lasthastime;

    public int MagcIndex;
    public GoodsAutcion goodAuction;

    /// <summary>
    /// Presence test only; the stored value is not checked, so an entry with value1 of 0 still
    /// counts.
    /// </summary>
    public bool HasStoneAttribute(EGOODS_ADDON_PRO type)
    {
        if (StoneAttribute.ContainsKey((int)type))
        {
            return true;
        }
        return false;
    }

    ulong m_creaetid = 0;
    public ulong m_CreateID
    {
        get { return m_creaetid; }
    }

    /// <summary>
    /// Builds a ground drop. If the config lookup by goodindex fails it returns early, leaving
    /// DisName empty, GraphicsID 0 and the position unset, while OrgName keeps the message's raw
    /// name.
    /// </summary>
    public void SetBaseInfo(com.game.proto.DropGoodsAttribute bin)
    {
        Type = BaseObject.OBJECT_TYPE.NTYPE_GOODS;
        ID = bin.goodid;
        OrgName = bin.OrgName;
        goodindex = bin.goodindex;
        
        GoodsBaseInfo = UnitySingleton<GoodsManager>.Instance.GetGoods(goodindex);
        if (GoodsBaseInfo == null)
        {
            return;
        }
        // When the lookup succeeds, the message name is replaced by the localized text from the
        // config's TextName.
        OrgName = UnitySingleton<DataManager>.Instance.GetString(GoodsBaseInfo.TextName);

        if (GoodsBaseInfo != null)
        {
            DisName = UnitySingleton<DataManager>.Instance.GetString(GoodsBaseInfo.TextName);
            OrgName = UnitySingleton<DataManager>.Instance.GetString(GoodsBaseInfo.TextName);
        }
        else
        {
            DisName = string.Empty;
        }
        GraphicsID = GoodsBaseInfo.Modelid;
        
        // Only the X and Z coordinates are stored.
        m_fPosX = bin.pos_x;
	    m_fPosZ = bin.pos_z;
        
    }

    #region 混合属性,公式

    /// <summary>
    /// Two-step threshold: refine below 5 gives level 0, so 4 gives 0 and 5 or more gives 1;
    /// negative input also gives 0.
    /// </summary>
    public static int GetRefineEffectLV(int refine)
    {
        int level;
        if (refine < 5)
        {
            level = (int)0;
        }
        else
        {
            level = (int)1;
        }
        return level;
    }

    /// <summary>
    /// Returns the highest effect level among filled holes. Entries of 0 or less are skipped; each
    /// other entry is used as a goods config id whose GoodLevel is mapped through GetInlayLevel.
    /// With gems of GoodLevel 4 and 11 the levels are 1 and 3, so the result is 3; all-empty holes
    /// give 0.
    /// </summary>
    public static int GetInlayEffectLV(int[] holes)
    {
        int i;
        int nTemp = 0;
        int level = 0;
        for (i = 0; i < holes.Length; i++)
        {
            if (holes[i] <= 0) continue;

            nTemp = GetInlayLevel(UnitySingleton<GoodsManager>.Instance.GetGoods(holes[i]).GoodLevel);
            level = level < nTemp ? nTemp : level;
        }
        return level;
    }
    /// <summary>
    /// Thresholds are checked from the top: 10 and up gives 3, 6 to 9 gives 2, 3 to 5 gives 1, and
    /// below 3 gives 0; for example, 7 gives 2.
    /// </summary>
    private static int GetInlayLevel(int inlaylevel)
    {
        if (inlaylevel >= 10)
            return 3;
        else if (inlaylevel >= 6)
            return 2;
        else if (inlaylevel >= 3)
            return 1;
        else
            return 0;
    }
    /// <summary>
    /// Reads the hole contents from StoneAttribute (flag 3), as HaveInlay and GetAttackValue do.
    /// </summary>
    public int GetInlayEffect()
    {
        int[] inlay = new int[5];
        inlay[0] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1, 3);
        inlay[1] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2, 3);
        inlay[2] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3, 3);
        inlay[3] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4, 3);
        inlay[4] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5, 3);
        return GetInlayEffectLV(inlay);
    }
    /// <summary>
    /// Returns true as soon as any of the five hole entries in StoneAttribute holds a positive id.
    /// </summary>
    public bool HaveInlay()
    {
        int[] inlay = new int[5];
        inlay[0] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1, 3);
        inlay[1] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2, 3);
        inlay[2] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3, 3);
        inlay[3] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4, 3);
        inlay[4] = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5, 3);
        for (int i = 0; i < 5; i++)
        {
            if (inlay[i] > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sums per-addon attack contributions from GoodsManager and rounds up at the end, so a total
    /// of 12.2 becomes 13.
    /// </summary>
    public int GetAttackValue()
    {
        // Occupation used for the weights is the item's occupation limit, or the main player's
        // occupation when the limit is 0 or the item has no config.
        int equip_occupation = 0;
        if (GoodsBaseInfo != null)
        {
            equip_occupation = GoodsBaseInfo.OccLimit;
        }

        if (equip_occupation == 0)
            equip_occupation = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
        float fTemp = 0;
        // The base, strengthen and inheritance tables are summed directly; StoneAttribute and
        // PackageAttribute entries are not, and stones contribute only through the gem configs
        // added below.
        foreach (AddonInfo addon in Addons.Values)
        {
            fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(addon, equip_occupation);
        }
        foreach (AddonInfo addon in StrengthenAttribute.Values)
        {
            fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(addon, equip_occupation);
        }
        foreach (AddonInfo addon in ExUpAttribute.Values)
        {
            fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(addon, equip_occupation);
        }
        // Gems count only when the open-hole addon in StoneAttribute has a min above 0. Each of
        // the five holes then holds a gem config id in value1; 0 means empty, and a missing config
        // row is skipped.
        if (GetAddMin(EGOODS_ADDON_PRO.EGAP_INLAY_OPEN_HOLE, 3) > 0)
        {
            GoodsData inlayData = new GoodsData();
            int holeitem = 0;
            holeitem = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_1, 3);
            if (holeitem != 0)
            {
                inlayData = UnitySingleton<GoodsManager>.Instance.GetGoods(holeitem);
                if (inlayData != null)
                {
                    for (int j = 0, count = inlayData.addInfo.Count; j < count; j++)
                    {
                        fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(inlayData.addInfo[j], equip_occupation);
                    }
                }
            }
            holeitem = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_2, 3);
            if (holeitem != 0)
            {
                inlayData = UnitySingleton<GoodsManager>.Instance.GetGoods(holeitem);
                if (inlayData != null)
                {
                    for (int j = 0, count = inlayData.addInfo.Count; j < count; j++)
                    {
                        fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(inlayData.addInfo[j], equip_occupation);
                    }
                }
            }

            holeitem = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_3, 3);
            if (holeitem != 0)
            {
                inlayData = UnitySingleton<GoodsManager>.Instance.GetGoods(holeitem);
                if (inlayData != null)
                {
                    for (int j = 0, count = inlayData.addInfo.Count; j < count; j++)
                    {
                        fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(inlayData.addInfo[j], equip_occupation);
                    }
                }
            }
            holeitem = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_4, 3);
            if (holeitem != 0)
            {
                inlayData = UnitySingleton<GoodsManager>.Instance.GetGoods(holeitem);
                if (inlayData != null)
                {
                    for (int j = 0, count = inlayData.addInfo.Count; j < count; j++)
                    {
                        fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(inlayData.addInfo[j], equip_occupation);
                    }
                }
            }
            holeitem = GetAddValue(EGOODS_ADDON_PRO.EGAP_INLAY_HOLE_5, 3);
            if (holeitem != 0)
            {
                inlayData = UnitySingleton<GoodsManager>.Instance.GetGoods(holeitem);
                if (inlayData != null)
                {
                    for (int j = 0, count = inlayData.addInfo.Count; j < count; j++)
                    {
                        fTemp += UnitySingleton<GoodsManager>.Instance.GetAddonAtckValue(inlayData.addInfo[j], equip_occupation);
                    }
                }
            }
        }
        return Mathf.CeilToInt(fTemp);
    }



    /// <summary>
    /// Applies an upgrade result from the server to the attribute tables and reports whether a
    /// refine or inlay effect level changed.
    /// </summary>
    public bool GoodsUpdate(com.game.proto.ResStrengthenUpMessage bin,int pos)
    {
        // Level tracking happens only for pos 2 with EquipType 10; for every other item the method
        // returns false.
        bool b = false;
        if (GoodsBaseInfo!=null)
        {
            b = pos == 2 && (GoodsBaseInfo.EquipType == 10);
        }

        
        int oldrefine = 0;
        int oldinlay = 0;
        if (b)
        {
            // The refine level comes from value1 of the random-prop-class addon in Addons, mapped
            // through GetRefineEffectLV.
            oldrefine = GetRefineEffectLV(GetAddValue(EGOODS_ADDON_PRO.EGAP_RANDOMPROP_CLASS));


            oldinlay = GetInlayEffect();
        }
        // Strengthen and inheritance results replace the whole strengthen table, so old entries
        // missing from the update list disappear; other result types only merge.
        if (bin.Reslut.type == EquipmentUpType.StrengthenUp)
        {
            StrengthenAttribute  .Clear ();
        }
        if (bin.Reslut.type == EquipmentUpType.InheritanceSucess)
        {
            StrengthenAttribute.Clear();
        }
        // Each entry goes into the table chosen by its flag and replaces an existing entry of the
        // same type; entries with other flags are dropped. Unlike the item overload, randMaxVal is
        // not copied from the update.
        for (int i = 0,end = bin.Reslut.updatalist.Count; i < end; i++)
        {
            AddonInfo added = new AddonInfo();
            added.type = bin.Reslut.updatalist[i].type;
            added.hide = 0;
            added.value1 = bin.Reslut.updatalist[i].value1;
            added.value2 = bin.Reslut.updatalist[i].value2;
            added.value3 = bin.Reslut.updatalist[i].value3;
            added.min = bin.Reslut.updatalist[i].minvalue;
            added.max = bin.Reslut.updatalist[i].maxvalue;
            added.flog = bin.Reslut.updatalist[i].flag;

            switch (added.flog)
            {
                case 1:
                    if (this.Addons.ContainsKey(added.type))
                    {
                        this.Addons[added.type] = added;
                    }
                    else
                    {
                        this.Addons.Add(added.type, added);
                    }

                    break;
                case 2:
                    if (this.ExUpAttribute.ContainsKey(added.type))
                    {
                        this.ExUpAttribute[added.type] = added;
                    }
                    else
                    {
                        this.ExUpAttribute.Add(added.type, added);
                    }
                    break;
                case 3:
                    if (this.StoneAttribute.ContainsKey(added.type))
                    {
                        this.StoneAttribute[added.type] = added;
                    }
                    else
                    {
                        this.StoneAttribute.Add(added.type, added);
                    }
                    break;
                case 11:
                    if (this.StrengthenAttribute.ContainsKey(added.type))
                    {
                        this.StrengthenAttribute[added.type] = added;
                    }
                    else
                    {
                        this.StrengthenAttribute.Add(added.type, added);
                    }
                    break;
                case 4:
                    if (this.PackageAttribute.ContainsKey(added.type))
                    {
                        this.PackageAttribute[added.type] = added;
                    }
                    else
                    {
                        this.PackageAttribute.Add(added.type, added);
                    }
                    break;
            }
           
            added = null;
        }

        // For config Type 2, the random max of addon types 402, 403, 405, 406 and 6 in Addons is
        // forced to 0 after every merge.
        if (GoodsBaseInfo != null && (GoodsBaseInfo.Type == 2))
        {
            foreach (var addon in this.Addons.Values)
            {
                  if (addon.type == 402 || addon.type == 403 || addon.type == 405 || addon.type == 406 || addon.type == 6)
                  {
                      addon.nRandMaxVal = 0;
                  }
            }
        }

        // Refreshes this item in the package UI only when that window exists.
        if (UnitySingleton<UIManager>.Instance.GetUIPapkage() != null)
        {
            UnitySingleton<UIManager>.Instance.GetUIPapkage().UpItemGoods(this);
        }
       

        // The levels are compared after the merge. If the refine value rises from 4 to 5, the
        // level moves from 0 to 1, so the method returns true even when the inlay level is
        // unchanged.
        if (b)
        {
            int ret = GetRefineEffectLV(GetAddValue(EGOODS_ADDON_PRO.EGAP_RANDOMPROP_CLASS));

            int newrefine = ret;
            int newinlay = GetInlayEffect();
            if (oldrefine != newrefine || oldinlay != newinlay)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Builds a bag item from a full item message. The message's modelId serves as goodindex,
    /// GraphicsID and config key; if the lookup fails, the method logs and returns before names,
    /// count, slot, times and addons are filled.
    /// </summary>
    public void SetBaseInfo(com.game.proto.ItemAttribute bin)
    {
        Type = (BaseObject.OBJECT_TYPE)bin.type;
        ID = bin.id;
        bBind = bin.bind;
        GraphicsID = goodindex = bin.modelId;
        GoodsBaseInfo = UnitySingleton<GoodsManager>.Instance.GetGoods((int)bin.modelId);
        if (GoodsBaseInfo == null)
        {
            Helper.LogError("物品配置表错误: " + bin.modelId);
            return;
        }
        OrgName = GoodsBaseInfo.GoodsName;
        DisName = UnitySingleton<DataManager>.Instance.GetString(GoodsBaseInfo.TextName);
        m_dwAmount = bin.count;
        PackegPos = bin.gridId;
        startgettime = bin.createTime;
        lasthastime = bin.losttime;
        MagcIndex = bin.IllusionModelId;
        // Addons are distributed by flag as in GoodsUpdate: a later entry with the same type and
        // flag overwrites an earlier one, and unknown flags are dropped. Here randMaxVal is copied
        // into nRandMaxVal.
        for (int i = 0, end = bin.addition.Count; i < end; i++)
        {
            AddonInfo added = new AddonInfo();
            added.type = bin.addition[i].type;
            added.hide = 0;
            added.value1 = bin.addition[i].value1;
            added.value2 = bin.addition[i].value2;
            added.value3 = bin.addition[i].value3;
            added.min = bin.addition[i].minvalue;
            added.max = bin.addition[i].maxvalue;
            added.flog = bin.addition[i].flag;
            added.nRandMaxVal = bin.addition[i].randMaxVal;

            
            switch (added.flog)
            {
                case 1:
                    if (this.Addons.ContainsKey(added.type))
                    {
                        this.Addons[added.type] = added;
                    }
                    else
                    {
                        this.Addons.Add(added.type, added);
                    }

                    break;
                case 2:
                    if (this.ExUpAttribute.ContainsKey(added.type))
                    {
                        this.ExUpAttribute[added.type] = added;
                    }
                    else
                    {
                        this.ExUpAttribute.Add(added.type, added);
                    }

                    if (added.type == 144)
                    {
                        ExUpAttribute[added.type].nRandMaxVal = added.nRandMaxVal;
                    }
                    break;
                case 3:
                    if (this.StoneAttribute.ContainsKey(added.type))
                    {
                        this.StoneAttribute[added.type] = added;
                    }
                    else
                    {
                        this.StoneAttribute.Add(added.type, added);
                    }
                    break;
                case 11:
                    if (this.StrengthenAttribute.ContainsKey(added.type))
                    {
                        this.StrengthenAttribute[added.type] = added;
                    }
                    else
                    {
                        this.StrengthenAttribute.Add(added.type, added);
                    }
                    break;
                case 4:
                    if (this.PackageAttribute.ContainsKey(added.type))
                    {
                        this.PackageAttribute[added.type] = added;
                    }
                    else
                    {
                        this.PackageAttribute.Add(added.type, added);
                    }
                    break;
            }
            
            added = null;
        }

        // Applies the same Type 2 rule as GoodsUpdate, so both paths leave those addons with a
        // random max of 0.
        if (GoodsBaseInfo != null && (GoodsBaseInfo.Type == 2))
        {
            foreach (var addon in this.Addons.Values)
            {
                if (addon.type == 402 || addon.type == 403 || addon.type == 405 || addon.type == 406 || addon.type == 6)
                {
                    addon.nRandMaxVal = 0;
                }
            }
        }
    }

    /// <summary>
    /// Presence check with the shared flag routing; unknown flags give false.
    /// </summary>
    public bool HasAddoninfo(EGOODS_ADDON_PRO type, int flag)
    {
        switch (flag)
        {
            case 1:
                if (Addons.ContainsKey((int)type))
                {
                    return true;
                }
                break;
            case 2:
                if (ExUpAttribute.ContainsKey((int)type))
                {
                    return true;
                }
                break;
            case 3:
                if (StoneAttribute.ContainsKey((int)type))
                {
                    return true;
                }
                break;
            case 11:
                if (StrengthenAttribute.ContainsKey((int)type))
                {
                    return true;
                }
                break;
            case 4:
                if (PackageAttribute.ContainsKey((int)type))
                {
                    return true;
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// Returns the stored AddonInfo object itself, so changes made through it alter this item's
    /// table; returns null for a missing type or an unknown flag.
    /// </summary>
    public AddonInfo GetAddonInfo(EGOODS_ADDON_PRO type, int flag)
    {
        switch (flag)
        {
            case 1:
                if (Addons.ContainsKey((int)type))
                {
                    return Addons[(int)type];
                }
                break;
            case 2:
                if (ExUpAttribute.ContainsKey((int)type))
                {
                    return ExUpAttribute[(int)type];
                }
                break;
            case 3:
                if (StoneAttribute.ContainsKey((int)type))
                {
                    return StoneAttribute[(int)type];
                }
                break;
            case 11:
                if (StrengthenAttribute.ContainsKey((int)type))
                {
                    return StrengthenAttribute[(int)type];
                }
                break;
            case 4:
                if (PackageAttribute.ContainsKey((int)type))
                {
                    return PackageAttribute[(int)type];
                }
                break;
        }
        return null;
    }
}
