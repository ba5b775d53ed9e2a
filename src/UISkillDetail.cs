/*
 * Fills the skill detail panel for one skill ID with its current level, cooldown, MP cost, the
 * descriptions of this level and the next, the next level's requirements, and the player's gold
 * and LifeExp. InitCom caches the widgets once. Button state is decided in steps that overwrite
 * each other. ShowSkillInfo first sets level-up visibility from the max level, and
 * SetCamNeedStudySkill then picks a state from whether the skill is learned and the player's
 * level. ShowSkillInfo finally hides level-up again for a learned max-level skill and hides equip
 * when showType is 2.
 */
using UnityEngine;

public class UISkillDetail : MonoBehaviour {
   
    UILabel label_activeskill;
    UILabel label_nextactiveSkill;
    UISprite skillIcon;
    UILabel label_skillName;
    UILabel label_cd;
    UILabel label_mp;
    UILabel label_lv;
    UILabel label_nextneedLv;
    UILabel label_nextneedgoods;
    UILabel label_nextneedGold;
    UILabel label_nextneedlilian;

    UILabel label_gold;
    UILabel label_Lilian;

    GameObject btn_equip;
    UISprite btn_equipSpr;
    UILabel btn_equipLab;

    GameObject btn_leveUp;
    UISprite btn_leveUpSpr;
    bool bInit = false;
    public void ShowSkillInfo(int skillID, bool bEquip,int showType)
    {
        InitCom();
        // lv is the learned level. The next-level model is one level up, or the same level once lv
        // reaches Max_Level.
        int lv = UnitySingleton<DataManager>.Instance.GetLearnedSkillLv(skillID);
        SkillModel skillmode = UnitySingleton<DataManager>.Instance.GetSkillByID(skillID, lv);

        SkillModel skillnextmode = UnitySingleton<DataManager>.Instance.GetSkillByID(skillID, lv >= skillmode.Max_Level ? lv : lv + 1);
        // For a skill not in the player's skill index, the next-level requirements are taken from
        // the current model.
        if (!UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey(skillID))
        {
            skillnextmode = skillmode;
        }
        label_skillName.text = UnitySingleton<DataManager>.Instance.GetString(skillmode.SkillNameID);
        skillIcon.spriteName = skillmode.SkillIconName;

        // CD is divided by 1000 and floored at 1 for display: CD 500 shows 1S, CD 2500 shows 2.5S.
        float cd = skillmode.CD / 1000.0f;
        if (cd < 1)
        {
            cd = 1;
        }
        // Cleared first so a previous skill's goods text is not left behind when no goods are
        // needed or the goods record is missing.
        label_nextneedgoods.text = string.Empty;
        label_cd.text = cd.ToString() + "S";
        label_mp.text = skillmode.NeedMp.ToString();

        // The maximum comes from the model fetched without a level argument.
        label_lv.text = lv+"/"+(UnitySingleton<DataManager>.Instance.GetSkillByID(skillID)).Max_Level;

        label_nextneedLv.text = skillnextmode.NeedGradeLv.ToString();
        label_nextneedlilian.text = skillnextmode.NeedNg.ToString();
        label_nextneedGold.text = skillnextmode.CostGold.ToString();

        label_activeskill.text = UnitySingleton<DataManager>.Instance.GetString(skillmode.LevelDesc);
        // A NeedGoodID above 0 means the next level needs goods; the text formats string 720375
        // with the goods name and NeedGoodNum.
        if (skillnextmode.NeedGoodID() > 0)
        {
            GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(skillnextmode.NeedGoodID());
            if (goodsdata != null)
            {
                label_nextneedgoods.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(720375), UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName), skillnextmode.NeedGoodNum());
            }
        }
        // Level-up is hidden at max level; SetCamNeedStudySkill runs after this and turns it back
        // on for a learned skill, so a learned skill at max level hides it again after that call.
        if (lv >= skillmode.Max_Level)
        {
            btn_leveUp.gameObject.SetActive(false);
            label_nextactiveSkill.text = UnitySingleton<DataManager>.Instance.GetString(300550);
        }
        else
        {
            btn_leveUp.gameObject.SetActive(true);
            label_nextactiveSkill.text = "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(skillnextmode.LevelDesc) + "[-]";
        }

        SetCamNeedStudySkill(skillID);
        if (lv >= skillmode.Max_Level && UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey(skillID))
        {
            btn_leveUp.gameObject.SetActive(false);
        }
        // bEquip only picks the equip label text: 700144 when true and 710011 otherwise.
        if (bEquip)
        {
            btn_equipLab.text = UnitySingleton<DataManager>.Instance.GetString(700144);
        }
        else
        {
            btn_equipLab.text = UnitySingleton<DataManager>.Instance.GetString(710011);
        }
                // showType 2 hides the equip button after SetCamNeedStudySkill may have shown it.
                if (showType == 2)
        {
            btn_equip.gameObject.SetActive(false);
        }


        // Gold and LifeExp are read from the main player on every call.
        label_gold.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
        label_Lilian.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().LifeExp.ToString();
    }
    void InitCom()
    {
        // bInit makes the lookups below run once; ShowSkillInfo calls this first on every call.
        if (bInit)
        {
            return;
        }
        bInit = true;
        label_activeskill = transform.FindChild("SkillDesc/activeSkillDesc").GetComponent<UILabel>();
        label_nextactiveSkill = transform.FindChild("SkillDesc/nextskillDesc").GetComponent<UILabel>();
        skillIcon = transform.FindChild("SkillLabel_Group/skillIcon").GetComponent<UISprite>();
        label_skillName = transform.FindChild("SkillLabel_Group/label_name").GetComponent<UILabel>();
        label_cd = transform.FindChild("SkillLabel_Group/label_cd").GetComponent<UILabel>();
        label_mp = transform.FindChild("SkillLabel_Group/label_mp").GetComponent<UILabel>();
        label_lv = transform.FindChild("SkillLabel_Group/label_lv").GetComponent<UILabel>();

        label_nextneedLv = transform.FindChild("SkillUpLeve/label_upleve").GetComponent<UILabel>();
        label_nextneedGold = transform.FindChild("SkillUpLeve/label_gold").GetComponent<UILabel>();
        label_nextneedlilian = transform.FindChild("SkillUpLeve/label_lilian").GetComponent<UILabel>();
        label_nextneedgoods = transform.FindChild("SkillUpLeve/label_needgoods").GetComponent<UILabel>();

        btn_equip = transform.FindChild("Btn_Equip").gameObject;
        btn_equipSpr = btn_equip.transform.FindChild("Bg").GetComponent<UISprite>();
        btn_equipLab = btn_equip.transform.FindChild("Lab").GetComponent<UILabel>();

        btn_leveUp = transform.FindChild("Btn_LevelUp").gameObject;
        btn_leveUpSpr = btn_leveUp.transform.FindChild("Bg").GetComponent<UISprite>();

        label_gold = transform.FindChild("Goldfrem/label_gold").GetComponent<UILabel>();
        label_Lilian = transform.FindChild("lilianfrem/label_lilian").GetComponent<UILabel>();
    }
    /// <summary>
    /// 可否学习此技能
    /// </summary>
    void SetCamNeedStudySkill(int skillID)
    {
        // SetBtnCanClick gets one of three states. A learned skill gives 3. An unlearned skill
        // whose level-1 NeedGradeLv the main player meets gives 2, and otherwise 1. For example,
        // player level 20 with NeedGradeLv 25 and the skill not learned gives 1.
        if (!UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey(skillID))
        {
            SkillModel skillmode = UnitySingleton<DataManager>.Instance.GetSkillByID(skillID, 1);
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= skillmode.NeedGradeLv)
            {
                SetBtnCanClick(2);
            }
            else
            {
                SetBtnCanClick(1);                
            }
        }
        else
        {
            SetBtnCanClick(3);
        }
    }

    /// <summary>
    /// 按钮是否可点击
    /// </summary>
    void SetBtnCanClick(int type)
    {
        // The level-up label is reset to string 720060 on each call, so the 720377 text set for
        // type 2 does not carry over to another state.
        btn_leveUp.transform.FindChild("Lab").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(720060);
        if (type == 3)
        {
            btn_equip.gameObject.SetActive(true);
            btn_leveUp.gameObject.SetActive(true);
            // Only type 3 restores white sprites and enables both colliders; types 2 and 1 change
            // only visibility and the label.
            btn_equipSpr.color = Color.white;
            btn_leveUpSpr.color = Color.white;
            btn_equip.GetComponent<BoxCollider>().enabled = true;
            btn_leveUp.GetComponent<BoxCollider>().enabled = true;
        }
        else if(type == 2)
        {
            btn_equip.gameObject.SetActive(false);
            btn_leveUp.gameObject.SetActive(true);
            btn_leveUp.transform.FindChild("Lab").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(720377);

        }
        else if(type == 1)
        {
            btn_equip.gameObject.SetActive(false);
            btn_leveUp.gameObject.SetActive(false);
        }
    }
}
