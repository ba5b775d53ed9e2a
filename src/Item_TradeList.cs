/*
 * Displays one trade entry in a list, either with an apply status or read-only with a war score.
 * SetData and SetDataOnlyShow both find the child widgets on first use and fill rank, camp icon,
 * name, level and member count. Both also store the family id and apply flag that GetTradeID and
 * GetIsApply later return. updatashowlabel colours and words the apply label from isapply, and
 * Clear only zeroes the stored id.
 */
using UnityEngine;

public class Item_TradeList : MonoBehaviour
{
    private UILabel labRank;
    private UILabel labName;
    private UILabel labLv;
    private UILabel labNum;
    private UILabel labApplay;
    private UISprite sprCamp;
    private Transform labfightwar;
    long TradeID;
    public bool isapply;
    bool bInit = false;
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labRank = transform.FindChild("Label_Rank").GetComponent<UILabel>();
        labNum = transform.FindChild("Label_Nums").GetComponent<UILabel>();
        labLv = transform.FindChild("Label_LV").GetComponent<UILabel>();
        sprCamp = transform.FindChild("spr_Camp").GetComponent<UISprite>();
        labApplay = transform.FindChild("Label_bApply").GetComponent<UILabel>();
        labfightwar = transform.FindChild("Label_Fightwar");
    }

    public void SetData(TradeInfo trade)
    {
        InitCompent();
        // Ranks above 100 show the localized text 700055 rather than the number.
        if (trade.rank > 100)
        labRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
        else
            labRank.text = trade.rank.ToString();
        // Camp 0 hides the icon. Otherwise the sprite name is built from 16 plus camp, so camp 1
        // gives "Icon_0017".
        if(trade.camp==0)
            sprCamp.gameObject.SetActive(false);
        else
        {
            sprCamp.gameObject.SetActive(true);
            sprCamp.spriteName = "Icon_00" + (16+trade.camp).ToString();
        }

        labName.text = trade.familyName;
        labLv.text = trade.familylevel.ToString();
        TradeID = trade.familyid;
        isapply = trade.IsApplay;
        updatashowlabel();
        labNum.text = trade.number + " / " + trade.maxnumber;

        // When MyTradeInfo has no family id, the apply label is set again from trade.IsApplay,
        // green for applied and white otherwise. When the player already has a family the label is
        // emptied, replacing what updatashowlabel wrote.
        if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID == 0)
        {
            if (trade.IsApplay)
            {
                labApplay.color = Color.green;
                labApplay.text = UnitySingleton<DataManager>.Instance.GetString(710213);
            }
            else
            {
                labApplay.color = Color.white;
                labApplay.text = UnitySingleton<DataManager>.Instance.GetString(710212);
            }
        }
        else
        {
            labApplay.text = string.Empty;
        }

    }
    public void SetDataOnlyShow(TradeInfo trade)
    {
        InitCompent();
        if (trade.rank > 100)
            labRank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
        else
            labRank.text = trade.rank.ToString();

        if (trade.camp == 0)
            sprCamp.gameObject.SetActive(false);
        else
        {
            sprCamp.gameObject.SetActive(true);
            sprCamp.spriteName = "Icon_00" + (16 + trade.camp).ToString();
        }


        labName.text = trade.familyName;
        labLv.text = trade.familylevel.ToString();
        TradeID = trade.familyid;
        isapply = trade.IsApplay;
        updatashowlabel();
        labNum.text = trade.number + " / " + trade.maxnumber;

        // The apply label is hidden here. The war score label is optional and is only filled when
        // the child Label_Fightwar was found.
        labApplay.gameObject.SetActive(false);
        if (labfightwar != null)
        {
            labfightwar.GetComponent<UILabel>().text = trade.WarScore.ToString();
        }
    }
    public void Clear()
    {
        TradeID = 0;
    }

    public long GetTradeID()
    {
        return TradeID;
    }
    public bool GetIsApply()
    {
        return isapply;
    }
    /// <summary>
    /// Reads only isapply, so the label follows that field rather than the last TradeInfo passed
    /// in.
    /// </summary>
    public void updatashowlabel()
    {
        if (isapply)
        {
            labApplay.color = Color.green;
            labApplay.text = UnitySingleton<DataManager>.Instance.GetString(710213);
        }
        else
        {
            labApplay.color = Color.white;
            labApplay.text = UnitySingleton<DataManager>.Instance.GetString(710212);
        }
    }
}
