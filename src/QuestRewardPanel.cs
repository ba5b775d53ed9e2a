/*
 * Drives the item views of the quest and reward lists. ItemQuestList shows one quest line with a
 * marker sprite for quests in the QUEST_STATE_CANDILIVER state. ItemQuestRewardGoods renders a
 * reward as a goods icon with count text and a quality frame. Its Init overloads all resolve a
 * GoodsData through GoodsManager; the reward-record overloads first map a PayType to a fixed goods
 * index, scaling formula types by the main player's level, and then reach Init(int, int).
 * ItemQuestRewardOther shows such a reward as a fixed icon plus a number, using the same PayType
 * split but with sprite names instead of goods.
 */
using UnityEngine;
using com.game;
using com.game.proto;

public class ItemQuestList:MonoBehaviour
{
	private UILabel labDesc;
    private EQuestState state;
    private int QuestID;
    /// <summary>
    /// Guards InitCompnent so the child lookups happen once per instance.
    /// </summary>
    private bool isinit = false;

    private UISprite queststate;
    /// <summary>
    /// Call before SetData: it finds the widgets once and resets the state and QuestID to empty
    /// values.
    /// </summary>
    public void init()
    {
        InitCompnent();
        state = EQuestState.QUEST_STATE_NONE;
        QuestID = 0;
    }

    public void cancelCheck()
    {
    }
    private void InitCompnent()
    {
        if (isinit)
            return;
        isinit = true;
        labDesc = transform.FindChild("Label_DescState").GetComponent<UILabel>();
        queststate = transform.FindChild("state").GetComponent<UISprite>();

    }
    /// <summary>
    /// Stores the id and state and shows desc. The FR_button3 marker is shown only for
    /// QUEST_STATE_CANDILIVER; any other state hides it.
    /// </summary>
    public void SetData(string desc, EQuestState sqt, int id)
    {
        QuestID = id;
        state = sqt;
        labDesc.text = desc;
        if (state == EQuestState.QUEST_STATE_CANDILIVER)
        {
            queststate.spriteName = "FR_button3";
            queststate.gameObject.SetActive(true);
        }
        else
        {
            queststate.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maps the stored state to the same marker sprite name SetData uses, or to an empty string for
    /// any other state.
    /// </summary>
    private string GetQState()
    {
        switch (state)
        {
            case EQuestState.QUEST_STATE_CANDILIVER:
                return "FR_button3";
        }
        return string.Empty;
    }
}


public class ItemQuestRewardGoods : MonoBehaviour
{
    /// <summary>
    /// Set only by Init(string, int); the other Init overloads leave it alone, so GetName returns
    /// the last name given there.
    /// </summary>
    private string goodName;
    private UISprite sprIcon;
    private UILabel labNum;
    private UISprite Goodslevel;
    /// <summary>
    /// Goods behind the slot. It is null after InitCompnent or ClearInfo, or when a lookup fails,
    /// and then OnClick does nothing.
    /// </summary>
    private GoodsData goodsdata = null;
    /// <summary>
    /// Resolves the goods by name and, if found, renders it through its index. An unknown name only
    /// leaves goodsdata null; the widgets keep what they showed before.
    /// </summary>
    public void Init(string gName, int num)
    {
        InitCompnent();
        goodName = gName;
        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodName);
        if (goodsdata != null)
        {
            Init(goodsdata.GoodIndex, num);
        }
    }

    /// <summary>
    /// Hides Sprite_Goods, then shows the icon, the count and a quality frame for any Quality above
    /// 0; an unknown index blanks the count and hides the icon and frame.
    /// </summary>
    public void Init(int goodsindex, int num)
    {
        InitCompnent();
        transform.FindChild("Sprite_Goods").gameObject.SetActive(false);
        Goodslevel = transform.FindChild("Sprite_force").GetComponent<UISprite>();

        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);



        if (goodsdata != null)
        {
            sprIcon.gameObject.SetActive(true);
            sprIcon.spriteName = goodsdata.IconName;
            string str = num.ToString();

            // Counts -1, -2 and -3 are replaced by localized strings instead of a number; any
            // other count is shown as is, e.g. 5 as "5".
            switch (num)
            {
                case -1:
                    {
                        str = UnitySingleton<DataManager>.Instance.GetString(700140);
                    }
                    break;
                case -2:
                    {
                        str = UnitySingleton<DataManager>.Instance.GetString(700141);
                    }
                    break;
                case -3:
                    {
                        str = UnitySingleton<DataManager>.Instance.GetString(700142);
                    }
                    break;
            }

            labNum.text = str;
            if (goodsdata.Quality > 0)
            {
                Goodslevel.gameObject.SetActive(true);
                Goodslevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
            }
            else
            {
                Goodslevel.gameObject.SetActive(false);
            }
        }
        else
        {
            labNum.text = string.Empty;
            Goodslevel.gameObject.SetActive(false);
            sprIcon.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Works like Init(int, int), but shows caller text as the count, shows the frame only for
    /// Quality above 1 and leaves Sprite_Goods as it is.
    /// </summary>
    public void Init(int goodsindex, string str)
    {
        InitCompnent();       
        Goodslevel = transform.FindChild("Sprite_force").GetComponent<UISprite>();

        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);



        if (goodsdata != null)
        {
            sprIcon.gameObject.SetActive(true);
            sprIcon.spriteName = goodsdata.IconName;
          
            labNum.text = str;
            if (goodsdata.Quality > 1)
            {
                Goodslevel.gameObject.SetActive(true);
                Goodslevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
            }
            else
            {
                Goodslevel.gameObject.SetActive(false);
            }
        }
        else
        {
            labNum.text = string.Empty;
            Goodslevel.gameObject.SetActive(false);
            sprIcon.gameObject.SetActive(false);
        }
    }
    public void Init(int goodsindex, int num, bool bshow)
    {
        InitCompnent();
        Goodslevel = transform.FindChild("Sprite_force").GetComponent<UISprite>();

        goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);



        if (goodsdata != null)
        {
            sprIcon.gameObject.SetActive(true);
            sprIcon.spriteName = goodsdata.IconName;
            // bshow puts the count on its own line in white NGUI colour markup: name N with num 3
            // gives "N\n[ffffff]x3[-]"; otherwise it shows "Nx3" on one line.
            if (bshow)
            {

                labNum.text =  UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName)+"\n[ffffff]x" + num.ToString()+ "[-]";
            }
            else
            {
                labNum.text = UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName) + "x" + num.ToString();
            }
            if (goodsdata.Quality > 1)
            {
                Goodslevel.gameObject.SetActive(true);
                Goodslevel.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsdata.Quality);
            }
            else
            {
                Goodslevel.gameObject.SetActive(false);
            }
        }
        else
        {
            labNum.text = string.Empty;
            Goodslevel.gameObject.SetActive(false);
            sprIcon.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Goodslevel is normally found by an Init overload, so it is looked up here when ClearInfo
    /// comes first; then the count is blanked and the icon and frame are hidden.
    /// </summary>
    public void ClearInfo()
    {
        if (Goodslevel == null)
        {
			Goodslevel = transform.FindChild("Sprite_force").GetComponent<UISprite>();
        }

        InitCompnent();
        goodsdata = null;
        labNum.text = string.Empty;
        Goodslevel.gameObject.SetActive(false);
        sprIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs on every Init and ClearInfo with no guard: it drops the previous goods and finds
    /// spr_Icon and Label_Num again each time.
    /// </summary>
    private void InitCompnent()
    {
        goodsdata = null;
        sprIcon = transform.FindChild("spr_Icon").GetComponent<UISprite>();
        labNum = transform.FindChild("Label_Num").GetComponent<UILabel>();
    }
    public string GetName()
    {
        return goodName;
    }

    /// <summary>
    /// NGUI sends OnClick to components on a clicked collider; the tooltip opens only when a goods
    /// has been resolved.
    /// </summary>
    void OnClick()
    {
        if (goodsdata != null)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTips(goodsdata, ShowType.SHOW_OTHER);
        }
    }

    /// <summary>
    /// Maps a reward type to a fixed goods index and the amount to display; each _FORMULA type also
    /// multiplies the value by the main player's byLevel. Example: PAY_TYPE_GOLD_FORMULA with value
    /// 50 at level 20 shows goods 33000 with 1000. A type not listed keeps index 0 and the raw
    /// value.
    /// </summary>
    private void _Init(int value, int type)
    {
        goodsdata = null;
        int goodsindex = 0;
        int realValue = value;
        // Read before the switch even for flat types, so every call needs a main player.
        int mainlv = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
        switch ((PayType)type)
        {
            case PayType.PAY_TYPE_EXP:
                goodsindex = 33016;
                break;
            case PayType.PAY_TYPE_GOLD:
                goodsindex = 33000;
                break;
            case PayType.PAY_TYPE_LILIAN:
                goodsindex = 33040;
                break;
            case PayType.PAY_TYPE_PRESTIGE:
                goodsindex = 33042;
                break;
            case PayType.PAY_TYPE_EXPLOIT:
                goodsindex = 33041;
                break;
            case PayType.PAY_TYPE_STONE:
                goodsindex = 33001;
                break;
            case PayType.PAY_TYPE_EXP_FORMULA:
                goodsindex = 33016;
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_GOLD_FORMULA:
                goodsindex = 33000;
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_LILIAN_FORMULA:
                goodsindex = 33040;
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_PRESTIGE_FORMULA:
                goodsindex = 33042;
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_EXPLOIT_FORMULA:
                goodsindex = 33041;
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_STONE_FORMULA:
                goodsindex = 33001;
                realValue *= mainlv;
                break;
        }
        Init(goodsindex, realValue);
    }

    public void Init(RewardBasic info)
    {
        _Init(info._value, info._type);
    }

    public void Init(QuestReward info)
    {
        _Init(info.Value, info.type);
    }

    /// <summary>
    /// Keeps the reward type from info but replaces its value; the new value is still scaled for
    /// _FORMULA types.
    /// </summary>
    public void Init(QuestReward info, int newValue)
    {
        _Init(newValue, info.type);
    }

    /// <summary>
    /// Looks the goods up by info.index and renders it by its GoodIndex, with num cast to int; an
    /// unknown index changes nothing.
    /// </summary>
    public void Init(RewardInfo info)
    {
        GoodsData rewardGoods = UnitySingleton<GoodsManager>.Instance.GetGoods(info.index);
        if (rewardGoods != null)
        {
            Init(rewardGoods.GoodIndex, (int)info.num);
        }
    }
}

public class ItemQuestRewardOther:MonoBehaviour
{
    /// <summary>
    /// Set once InitCompent has found the icon and label, so later SetData calls reuse them.
    /// </summary>
    private bool bInit = false;
    private UISprite sprIcon;
    private UILabel labReward;

    private void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            sprIcon = transform.FindChild("Sprit_Icon").GetComponent<UISprite>();
            labReward = transform.FindChild("Label_Reward").GetComponent<UILabel>();
        }
    }
    /// <summary>
    /// Picks the icon by type and shows rValue, multiplied by mainlv for the _FORMULA types:
    /// PAY_TYPE_EXP_FORMULA with 10 at level 30 shows 300. PAY_TYPE_STONE_FORMULA keeps the current
    /// icon and an unscaled value, and PAY_TYPE_STONE and unlisted types also keep the current
    /// icon.
    /// </summary>
    public void SetData(PayType type, int rValue, int mainlv)
    {
        InitCompent();
        int realValue = rValue ;
        switch (type)
        {
            case PayType.PAY_TYPE_EXP:
                sprIcon.spriteName = "Icon_0033";
                break;
            case PayType.PAY_TYPE_GOLD:
                sprIcon.spriteName = "Icon_0032";
                break;
            case PayType.PAY_TYPE_LILIAN:
                sprIcon.spriteName = "Icon_0034";
                break;
            case PayType.PAY_TYPE_PRESTIGE:
                sprIcon.spriteName = "Icon_0071";
                break;
            case PayType.PAY_TYPE_EXPLOIT:
                sprIcon.spriteName = "Icon_0085";
                break;
            case PayType.PAY_TYPE_EXP_FORMULA:
                sprIcon.spriteName = "Icon_0033";
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_GOLD_FORMULA:
                sprIcon.spriteName = "Icon_0032";
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_LILIAN_FORMULA:
                sprIcon.spriteName = "Icon_0034";
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_PRESTIGE_FORMULA:
                sprIcon.spriteName = "Icon_0071";
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_EXPLOIT_FORMULA:
                sprIcon.spriteName = "Icon_0085";
                realValue *= mainlv;
                break;
            case PayType.PAY_TYPE_STONE_FORMULA:
                break;


        }

        labReward.text = realValue.ToString();
    }

    /// <summary>
    /// Shows the caller's text without scaling. Unlike the numeric overload, PAY_TYPE_STONE gets
    /// its own icon here, and the formula types keep the current icon.
    /// </summary>
    public void SetData(PayType type, string rValue)
    {
        InitCompent();
        labReward.text = rValue;
        switch (type)
        {
            case PayType.PAY_TYPE_EXP:
                sprIcon.spriteName = "Icon_0033";
                break;
            case PayType.PAY_TYPE_GOLD:
                sprIcon.spriteName = "Icon_0032";
                break;
            case PayType.PAY_TYPE_LILIAN:
                sprIcon.spriteName = "Icon_0034";
                break;
            case PayType.PAY_TYPE_PRESTIGE:
                sprIcon.spriteName = "Icon_0071";
                break;
            case PayType.PAY_TYPE_EXPLOIT:
                sprIcon.spriteName = "Icon_0085";
                break;
            case PayType.PAY_TYPE_STONE:
                sprIcon.spriteName = "Icon_0070";
                break;
        }
    }
}
