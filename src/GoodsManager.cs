/*
 * Loads item definitions from asset bundles into lookup tables and tracks item drops placed in the
 * world. Init starts the LoadGoodsData coroutine. That coroutine reads a list file, then each
 * listed file, and fills GoodsInfo (index to data) and GoodsIDList (name to index). LoadingOver
 * turns true only after every file is read. The lookup, addon, inlay and refine helpers read
 * GoodsInfo or an item's addon entries and build numbers or color-tagged display strings. Drops
 * come from a pool made by CreateDropPool and are tracked in DropGoodsList, which Init creates, so
 * Init must run before any drop method.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using com.game.proto;
using System.Threading;
using UnityEngine;

public class GoodsManager : UnitySingleton<GoodsManager>, IManager
{
    /// <summary>
    /// Maps a drop id (long) to its DropGoods. The table is non-generic, so reads cast the value
    /// back, and it stays null until Init runs.
    /// </summary>
    System.Collections.Hashtable DropGoodsList;
    /// <summary>
    /// Maps an item name to its item index and is filled by LoadGoodsData. When a name repeats, the
    /// first entry is kept.
    /// </summary>
    Dictionary<string, int> GoodsIDList = new Dictionary<string, int>();
    /// <summary>
    /// Maps an item index to its definition and is filled by LoadGoodsData. When an index repeats,
    /// the first definition is kept.
    /// </summary>
    Dictionary<long, GoodsData> GoodsInfo = new Dictionary<long, GoodsData>();

    /// <summary>
    /// False while LoadGoodsData runs and true once every file is read. It stays false if any
    /// download fails, so lookups made before it turns true may find nothing.
    /// </summary>
    public bool LoadingOver;

    /// <summary>
    /// Returns the definition for an index, or logs an error and returns null when none is loaded.
    /// </summary>
    public GoodsData GetGoods(long id)
    {
        if (GoodsInfo.ContainsKey(id))
        {
            return GoodsInfo[id];
        }

        Helper.LogError("GoodsData Can't find id: " + id);

        return null;
    }

    /// <summary>
    /// Works like the long overload; the int is widened to match the long keys of GoodsInfo.
    /// </summary>
    public GoodsData GetGoods(int id)
    {
        if (GoodsInfo.ContainsKey(id))
        {
            return GoodsInfo[id];
        }

        Helper.LogError("GoodsData Can't find id: " + id);

        return null;
    }

    /// <summary>
    /// Unlike GetGoods, a missing index returns null without logging anything.
    /// </summary>
    public string GetGoodsIconName(int id)
    {
        if (GoodsInfo.ContainsKey(id))
        {
            return GoodsInfo[id].IconName;
        }

        return null;
    }

    /// <summary>
    /// A missing index returns 0 without logging, so a 0 result cannot tell an unknown item from a
    /// quality-0 item.
    /// </summary>
    public byte GetGoodsQuality(int id)
    {
        if (GoodsInfo.ContainsKey(id))
        {
            return GoodsInfo[id].Quality;
        }

        return 0;
    }

    /// <summary>
    /// Resolves the name through GoodsIDList to an index, then looks that index up. A name whose
    /// index was rejected as a duplicate still resolves, but to the definition loaded first for
    /// that index.
    /// </summary>
    public GoodsData GetGoods(string oldname)
    {
        if (GoodsIDList.ContainsKey(oldname))
        {
            return GetGoods(GoodsIDList[oldname]);
        }

        Helper.LogError("GoodsData Can't find name: " + oldname);

        return null;
    }

    /// <summary>
    /// Starts the asynchronous load and returns true at once, before any data is in, so callers
    /// must poll LoadingOver.
    /// </summary>
    public bool Init()
    {
        StartCoroutine(LoadGoodsData());
        DropGoodsList = new Hashtable();
        return true;
    }

    /// <summary>
    /// Creates the drop pool of five objects from the DropObj resource on the first call only;
    /// later calls leave the existing pool alone. CreateDrop needs this pool to exist.
    /// </summary>
    public void CreateDropPool()
    {
        if (UnitySingleton<PoolManager>.Instance.GetPool("EmpDrop") == null)
        {
            UnitySingleton<PoolManager>.Instance.CreatePool("EmpDrop", (GameObject)Resources.Load("DropObj"), 5, false);
        }
    }

    /// <summary>
    /// Downloads one bundle per file and parses its text asset as XML. Unload(false) frees each
    /// bundle after parsing while leaving assets already loaded from it in place.
    /// </summary>
    IEnumerator LoadGoodsData()
    {
        string url;

        LoadingOver = false;

        // The list file names every item file that is read below.
        url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_goods_goodsList");

        WWW _www = new WWW(url);

        yield return _www;

        // A failed download ends the coroutine here, so LoadingOver stays false.
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        FileConfig files = MyXML.LoadXml<FileConfig>(_www.assetBundle.LoadAsset("goodsList") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;
        for (int j = 0; j < files.files.Count; j++)
        {
            GoodsSet Allgoods = new GoodsSet();
            // Bundle keys and asset names are the listed file names without the .xml suffix; for
            // example, a listed items.xml gives the key xml_goods_items.
            url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_goods_" + files.files[j].FName.Replace(".xml",string.Empty));
            _www = new WWW(url);
            yield return _www;

            if (_www.error != null)
            {
                Helper.LogError(_www.error);
                // A failure on any item file also stops the whole load, leaving only the files
                // read so far in the tables.
                yield break;
            }

            Allgoods = MyXML.LoadXml<GoodsSet>(_www.assetBundle.LoadAsset(files.files[j].FName.Replace(".xml", string.Empty)) as TextAsset);
            _www.assetBundle.Unload(false);
            _www = null;
            if (Allgoods != null)
            {
                if (Allgoods.GoodsList.Count != 0)
                {
                    for (int i = 0; i < Allgoods.GoodsList.Count; i++)
                    {
                        GoodsData addobj = Allgoods.GoodsList[i];
                        // Builds the per-item addon index keyed by addon type, so lookups such as
                        // GetAddValue3 need no scan. Each type may appear once per item, because
                        // Dictionary.Add throws on a repeated key.
                        addobj.additionIndex = new Dictionary<EGOODS_ADDON_PRO, AddonInfo>();
                        for (int k = 0; k < addobj.addInfo.Count; k++)
                        {
                            addobj.additionIndex.Add((EGOODS_ADDON_PRO)addobj.addInfo[k].type, addobj.addInfo[k]);
                        }
                        // A repeated name is logged and the first index is kept; the item itself
                        // can still enter GoodsInfo below.
                        if (!GoodsIDList.ContainsKey(addobj.GoodsName))
                        {
                            GoodsIDList.Add(addobj.GoodsName, addobj.GoodIndex);
                        }
                        else
                        {
                            Helper.LogError("物品名重复  " + addobj.GoodsName);
                        }
                        // A repeated index is logged and the first definition is kept.
                        if (!GoodsInfo.ContainsKey(addobj.GoodIndex))
                        {
                            GoodsInfo.Add(addobj.GoodIndex, addobj);
                        }
                        else
                        {
                            Helper.LogError("物品ID重复 "+addobj.GoodIndex);
                        }

                        addobj = null;
                    }

                }

            }

            Allgoods = null;
        }


        LoadingOver = true;

    }

    /// <summary>
    /// Returns value3 of the item's addon of the given type, or 0 when either the item or that
    /// addon is missing.
    /// </summary>
    public int GetAddValue3(int id, EGOODS_ADDON_PRO type)
    {
        if (GoodsInfo.ContainsKey(id))
        {
            GoodsData goods = GoodsInfo[id];
            if (goods.additionIndex.ContainsKey(type))
            {
                return goods.additionIndex[type].value3;
            }

            return 0;
        }

        return 0;
    }

    /// <summary>
    /// Takes a pooled drop object, parents it under the pool root, puts it on the Monster layer and
    /// keeps it across scene loads. It then hands the id, position and goods to the object's
    /// DropGoods component, adding one if the pooled object lacks it. This method only checks
    /// DropGoodsList and never adds to it; AddDropGoods does that. CreateDropPool must have run
    /// first.
    /// </summary>
    public void CreateDrop(long id, float x, float z, Goods goods)
    {
        if (!DropGoodsList.ContainsKey(id))
        {
            GameObject DropObj = UnitySingleton<PoolManager>.Instance.GetPool("EmpDrop").GetObject();

            DropObj.transform.parent = UnitySingleton<PoolManager>.Instance.RootObject;
            DropObj.SetActive(true);
            DropObj.layer = LayerMask.NameToLayer("Monster");
            UnityEngine.Object.DontDestroyOnLoad(DropObj);

            DropGoods drop = DropObj.GetComponent<DropGoods>();
            if (drop == null)
            {
                drop = DropObj.AddComponent<DropGoods>();
            }
            drop.Init(id, x, z, goods);
            drop = null;
        }
    }

    /// <summary>
    /// Registers a drop. An id that is already present is ignored and keeps its first entry.
    /// </summary>
    public void AddDropGoods(long id, DropGoods g)
    {
        if (!DropGoodsList.ContainsKey(id))
        {
            DropGoodsList.Add(id, g);
        }
    }

    public DropGoods GetDropGoods(long id)
    {
        if (DropGoodsList.ContainsKey(id))
        {
            return (DropGoods)DropGoodsList[id];
        }
        return null;
    }

    /// <summary>
    /// Lets the drop tear itself down through DestoryDrop before removing its entry; unknown ids
    /// are ignored.
    /// </summary>
    public void DeleteDropGoods(long id)
    {
        if (DropGoodsList.ContainsKey(id))
        {
            ((DropGoods)DropGoodsList[id]).DestoryDrop();
            DropGoodsList.Remove(id);
        }
    }

    /// <summary>
    /// Tears down every drop, then empties the table. An exception from any drop is logged and
    /// skips Clear, so the entries stay in the table.
    /// </summary>
    public void ClearAllDropGoods()
    {
        try
        {
            foreach (DropGoods dropGoods in DropGoodsList.Values)
            {
                dropGoods.DestoryDrop();
            }

            DropGoodsList.Clear();
        }
        catch (Exception e)
        {
            Helper.LogError("进入了死循环  " + e.Message);
        }

    }

    /// <summary>
    /// Weights an addon by the factor table that occ selects: the result is info.max times the
    /// factor for info.type. Occ values 1 to 5 pick a table from DataManager. Any other occ keeps
    /// the empty table created first, so it gives 0, as do types not handled below or missing from
    /// the table. Example: info.max 50 with a factor of 0.4 gives 20.
    /// </summary>
    public float GetAddonAtckValue(AddonInfo info, int occ)
    {
        Dictionary<EGOODS_ADDON_PRO, float> Forces = new Dictionary<EGOODS_ADDON_PRO, float>();

        // The weight uses info.max, not value1.
        int value = info.max;

        float temp = 0;

        switch (occ)
        {
            case 1:
                Forces = UnitySingleton<DataManager>.Instance.GoodForce_Knight;
                break;
            case 2:
                Forces = UnitySingleton<DataManager>.Instance.GoodForce_Magic;
                break;
            case 3:
                Forces = UnitySingleton<DataManager>.Instance.GoodForce_Hunter;
                break;
            case 5:
                Forces = UnitySingleton<DataManager>.Instance.GoodForce_MadWarrior;
                break;
            case 4:
                Forces = UnitySingleton<DataManager>.Instance.GoodForce_Creed;
                break;
        }

        // A null table from DataManager also gives 0.
        if (Forces != null)
        {
            switch (info.type)
            {
                case (int)EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_ATK_PHY_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_ATK_ELE_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_ADDTION_ARMOR_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_RESIST_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_HIT_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_DODGE_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_TEN_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_CT_Frame_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_CT_VALUE_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_METAL_PHY_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_MOFAJIANFEI_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_WULIJIANFEI_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_WUIFANSHANG_ADD];
                    }
                    break;
                case (int)EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD:
                    if (Forces.ContainsKey(EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD))
                    {
                        temp = value * Forces[EGOODS_ADDON_PRO.EGAP_MOFAFANSHANG_ADD];
                    }
                    break;
            }
        }

        return temp;
    }

    /// <summary>
    /// Builds a label followed by value1 for the four addon types handled below; any other type
    /// gives an empty string. Non-empty text is wrapped in the color GetPropColor returns for
    /// value1 against nRandMaxVal and closed with [-]. bEnter appends a newline only to non-empty
    /// text. Example: an HP addon with value1 30 gives the string GetString returns for its id,
    /// followed by 30.
    /// </summary>
    public string GetAddonString(AddonInfo info,bool bEnter)
    {
        string temp = string.Empty;

        switch ((EGOODS_ADDON_PRO)info.type)
        {
            case EGOODS_ADDON_PRO.EGAP_ATK_PHY_MAX_VALUE_ADD:
                temp = UnitySingleton<DataManager>.Instance.GetString(700068) + info.value1.ToString();
                break;
            case EGOODS_ADDON_PRO.EGAP_ATK_ELE_MAX_VALUE_ADD:
                temp = UnitySingleton<DataManager>.Instance.GetString(700069) + info.value1.ToString();
                break;
            case EGOODS_ADDON_PRO.EGAP_HP_VALUE_ADD:
                temp = UnitySingleton<DataManager>.Instance.GetString(700070) + info.value1.ToString();
                break;
            case EGOODS_ADDON_PRO.EGAP_MP_VALUE_ADD:
                temp = UnitySingleton<DataManager>.Instance.GetString(700071) + info.value1.ToString();
                break;
        }

        if (!temp.Equals(string.Empty))
        {
            string color = UnitySingleton<DataManager>.Instance.GetPropColor(info.value1, info.nRandMaxVal);

            // An empty color leaves the text untagged.
            if (!color.Equals(string.Empty))
                temp = color + temp + "[-]";
        }


        if (bEnter)
        {
            if (!temp.Equals(string.Empty))
                temp += "\n";
        }

        return temp;
    }

    /// <summary>
    /// Joins the display string of each of the item's addons, each wrapped in the item's quality
    /// color and followed by three spaces, so the result ends with spaces. Addons whose string is
    /// empty are skipped. An unknown index gives an empty string after GetGoods logs the miss.
    /// </summary>
    public string GetInlayAddonString(int goodsindex)
    {
        string temp = string.Empty;

        GoodsData mygood = GetGoods(goodsindex);

        if (mygood != null)
        {
            foreach (AddonInfo info in mygood.additionIndex.Values)
            {
                string str = MySingleton<Helper>.Instance.GetAddionString(info);
                if (!str.Equals(string.Empty))
                {
                    string color = UnitySingleton<DataManager>.Instance.GetNameColor(mygood.Quality);

                    temp += color + str + "[-]" + "   ";
                }
            }
        }

        return temp;
    }

    /// <summary>
    /// Returns the item's icon name, or an empty string when the index is unknown (GetGoodsIconName
    /// returns null instead).
    /// </summary>
    public string GetInlayAddonIcon(int goodsindex)
    {
        GoodsData mygood = GetGoods(goodsindex);

        if (mygood != null)
        {
            return mygood.IconName;
        }

        return string.Empty;
    }

    /// <summary>
    /// Sums GetAddonAtckValue over the item's addons, using the item's OccLimit as occ. Example:
    /// two addons weighted 20 and 15 give 35. An unknown index gives 0.
    /// </summary>
    public float GetInlayAtackValue(int goodsindex)
    {
        GoodsData mygood = GetGoods(goodsindex);
        float value = 0;
        if (mygood != null)
        {
            foreach (AddonInfo info in mygood.additionIndex.Values)
            {
                value += GetAddonAtckValue(info, mygood.OccLimit);
            }
        }

        return value;
    }

    /// <summary>
    /// Maps a quality to a frame icon name. Qualities 0 and 1 share white, and any value above 6
    /// gives an empty string.
    /// </summary>
    public string GetLevelIconName(byte Quality)
    {
        string name = string.Empty;
        switch (Quality)
        {
            case 0:
            case 1:
                name = "Goods_white";
                break;
            case 2:
                name = "Goods_green";
                break;
            case 3:
                name = "Goods_blue";
                break;
            case 4:
                name = "Goods_purple";
                break;
            case 5:
                name = "Goods_orange";
                break;
            case 6:
                name = "Goods_red";
                break;
        }

        return name;
    }

    /// <summary>
    /// Copies the drops into a new list while holding the table's monitor, so callers can walk or
    /// change the list without touching DropGoodsList.
    /// </summary>
    public List<DropGoods> GetAllDropGoods()
    {
        List<DropGoods> tempa = new List<DropGoods>();
        Monitor.Enter(DropGoodsList);
        try
        {
           
            foreach (DropGoods g in DropGoodsList.Values)
            {
                tempa.Add(g);
            }
        }
        finally
        {
            Monitor.Exit(DropGoodsList);
        }


        return tempa;
    }
    public bool InGoodsList(long id)
    {
        return DropGoodsList.ContainsKey(id);
    }

    /// <summary>
    /// Inlay rules: equipment types 1 to 6 accept stones 1, 4 and 5; types 7 and 8 accept stones 6,
    /// 7 and 9; types 9 and 10 accept stones 2, 3 and 8; every other type is refused. Example:
    /// equiptype 8 returns true with stonetype 7 and false with stonetype 1.
    /// </summary>
    public bool bCanInlay(int equiptype,int stonetype)
    {
        bool bcan = false;
        switch (equiptype)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                if (stonetype == 1 || stonetype == 4 || stonetype == 5)
                {
                    bcan = true;
                }
                break;
            case 7:
            case 8:
                if (stonetype == 6 || stonetype == 7 || stonetype == 9)
                {
                    bcan = true;
                }
                break;
            case 9:
            case 10:
                if (stonetype == 2 || stonetype == 3 || stonetype == 8)
                {
                    bcan = true;
                }
                break;
        }

        return bcan;
    }

    /// <summary>
    /// Has the Comparison&lt;Goods&gt; shape and orders by GetAttackValue ascending: it returns 1
    /// when a is higher, 0 when the values are equal and -1 when a is lower.
    /// </summary>
    public int ComperGoodsAttack(Goods a,Goods b)
    {
        int avalue = a.GetAttackValue();
        int bvalue = b.GetAttackValue();

        if(avalue>bvalue)
        {
            return 1;
        }
        else if(avalue==bvalue)
        {
            return 0;
        }
        else if (avalue<bvalue)
        {
            return -1;
        }
        return 1;
    }
    /// <summary>
    /// Wraps each refine attribute's text in the [ff9c00] color tag and puts it on its own line,
    /// each prefixed with a newline, so a non-empty result starts with one. An attribute for which
    /// GetAddionString leaves type at EGAP_NUM is dropped.
    /// </summary>
    public string SetRefineShow(Goods good)
    {
        EGOODS_ADDON_PRO  type = EGOODS_ADDON_PRO.EGAP_NUM;
        string str = string.Empty;
        foreach (var VARIABLE in good.ExUpAttribute.Values)
        {
            string r = "[ff9c00]" + MySingleton<Helper>.Instance.GetAddionString(VARIABLE, out  type)+"[-]";
            if (type != EGOODS_ADDON_PRO.EGAP_NUM)
            {
                str += "\n" + r;
            }
        }
        return str;
    }
    /// <summary>
    /// Builds only the status suffix for each attribute that SetRefineShow keeps, using the same
    /// filter over the same values, so each line here matches the same line there. A line reads
    /// (Maxed) when value2 equals min truncated to int. It shows value2 formatted into the string
    /// for 710372 when value2 is positive, and it is empty otherwise. Example: value2 12 with min
    /// 12 gives (Maxed); value2 5 with min 12 gives the formatted text.
    /// </summary>
    public string SetRefineShowMax(Goods good)
    {
        EGOODS_ADDON_PRO type = EGOODS_ADDON_PRO.EGAP_NUM;
        string str = string.Empty;
        foreach (var VARIABLE in good.ExUpAttribute.Values)
        {
            string r = string.Empty;
            MySingleton<Helper>.Instance.GetAddionString(VARIABLE, out  type);   
            if (type != EGOODS_ADDON_PRO.EGAP_NUM)
            {
                if (VARIABLE.value2 == (int) VARIABLE.min)
                {
                    r += "[7d7d7d](Maxed)[-]";
                }
                else if (VARIABLE.value2 > 0)
                {
                    r += "[7d7d7d]" + string.Format(UnitySingleton<DataManager>.Instance.GetString(710372),  VARIABLE.value2 ) +"[-]";
                }
                str += "\n" + r;
            }
        }
        return str;
    }

    /// <summary>
    /// Works like SetRefineShow, but appends (Max) when value2 equals min truncated to int, and
    /// otherwise Max followed by value2, for example (Max5) when value2 is 5. Unlike SetRefineShow,
    /// it adds a line for every attribute; attributes left at EGAP_NUM just get no suffix.
    /// </summary>
    public string SetRefineShow(Goods good, bool show)
    {

        EGOODS_ADDON_PRO type = EGOODS_ADDON_PRO.EGAP_NUM;
        string str = string.Empty;
        foreach (var VARIABLE in good.ExUpAttribute.Values)
        {
            string r = "[ff9c00]" + MySingleton<Helper>.Instance.GetAddionString(VARIABLE, out type) + "[-]";
            if (type != EGOODS_ADDON_PRO.EGAP_NUM)
            {
                if (VARIABLE.value2 == (int) VARIABLE.min)
                {
                    r +="[7d7d7d](Max)[-]";
                }
                else    
                {
                    r +="[7d7d7d](Max"+ VARIABLE.value2+")[-]";
                }
            }
            str += "\n" + r;
        }
        return str;
    }
    /// <summary>
    /// Picks a color from min as a share of value2, taken as a truncated percentage, and wraps str
    /// in it; the percentage is also logged. The bands end at 20, 40, 60 and 80, with one more
    /// above 80. Example: min 3 and value2 10 give 0.3, so 30, which falls in the second band.
    /// </summary>
    string SetColor(string str, AddonInfo obj)
    {
        float  value = 1f*obj.min / obj.value2;
        int show = (int) (value*100);
        Helper.LogError(str+":"+show+"%");
       
        if (show <= 20)
        {
            str = "[17e317]" +str+ "[-]";
        }
        else if (show <= 40)
        {
            str = "[073cff]" + str + "[-]";
        }
        else if (show <= 60)
        {
            str = "[740dd9]" + str + "[-]";
        }
        else if (show <= 80)
        {
            str = "[f39700]" + str + "[-]";
        }
        else if (show <= 80)
        {
            str = "[ff0000]" + str + "[-]";
        }
        else
        {
            str = "[ff0000]" + str + "[-]";;
        }
        return str;
    }
}
