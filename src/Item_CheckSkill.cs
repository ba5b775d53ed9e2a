/*
 * One row of the skill list. It finds its child widgets once, then fills the icon, cost, cooldown,
 * name and level text for one skill ID from DataManager, and keeps an equipped flag and an
 * upgrade-ready marker up to date. SetData is how the list fills a row; UpdateState re-reads the
 * data for the SkillID already stored; SetButtonState re-reads the equipped flag from the main
 * player. Both data methods call Init first, so the widgets exist before any label is written.
 * FixedUpdate re-checks the upgrade marker on every physics step, so it follows the player's
 * level, gold, experience and goods without needing an event.
 */
using UnityEngine;

public class Item_CheckSkill:UIController {

    /// <summary>
    /// Zero means no skill has been assigned. SetData stores a new ID only after the skill record
    /// lookup succeeds.
    /// </summary>
    public int SkillID=0;
    private UISprite sprIcon;
    private UIToggle check;
    private UILabel labName;
    private UILabel labCost;
    private UILabel labCD;
    private GameObject objIsEquip;
    private GameObject pushspr;
    /// <summary>
    /// Only SetButtonState writes this flag, and GetSkillState reads it.
    /// </summary>
    private bool IsEquiped;
    private bool bInit=false;
    private UILabel labLearnLv;
	private int nextLv = 0;
    private GameObject objNewLearn;
    /// <summary>
    /// ski is the per-level record that supplies the icon, cost, cooldown and name; skillModel is
    /// looked up without a level and is used only for Max_Level.
    /// </summary>
    private SkillModel ski;
    private SkillModel skillModel;

	private int skillLvNum = 0;
    public void Init()
    {
        InitCompnent();
    }
	/// <summary>
	/// Gets the skill I.
	/// </summary>
	/// <returns>The skill I.</returns>
	public int GetSkillID(){
        SetLearnShow(false);
		return this.SkillID;
	}

	/// <summary>
	/// Gets the state of the skill.
	/// </summary>
	/// <returns><c>true</c> if this instance get skill state; otherwise, <c>false</c>.</returns>
	public bool GetSkillState(){
		return this.IsEquiped;
	}

	/// <summary>
	/// Inits the compnent.
	/// </summary>
	private void InitCompnent(){
        // SetData and UpdateState call Init every time, so the child widgets are looked up only on
        // the first call.
        if (bInit)
        {
            return;
        }
        bInit = true;
		sprIcon = this.transform.FindChild("sprIcon").GetComponent<UISprite>();
		check = this.GetComponent<UIToggle> ();
		labName = this.transform.FindChild("Label_Name").GetComponent<UILabel>();
		labCost = this.transform.FindChild("Label_Cost").GetComponent<UILabel>();
		objIsEquip = this.transform.FindChild("isEquip").gameObject;
		labCD = this.transform.FindChild("Label_CD").GetComponent<UILabel>();
        labLearnLv = this.transform.FindChild("Label_LearnLv").GetComponent<UILabel>();
		// This runs only on the first initialization, so an ID that SetData stores later survives
		// later Init calls.
		SkillID = 0;
        objNewLearn = this.transform.FindChild("ObjIsNew").gameObject;
		pushspr = this.transform.FindChild("push").gameObject;
	}

    /// <summary>
    /// Needs Init to have run first, because objNewLearn is assigned there.
    /// </summary>
    public void SetLearnShow(bool bshow)
    {
        objNewLearn.SetActive(bshow);
    }

	public void CheckMe(bool bcheck){
        check.value = bcheck;
	}

	public void UpdateState(){
		Init ();
        skillModel = UnitySingleton<DataManager>.Instance.GetSkillByID(SkillID);
		// Reads the level-1 record, while SetData reads the record for the learned level.
		ski = UnitySingleton<DataManager>.Instance.GetSkillByID (SkillID, 1);
		int maxLvNum = UnitySingleton<DataManager>.Instance.GetSkillLvNumByID (SkillID);
		// With no level-1 record the row keeps whatever it showed before.
		if (ski == null) {
			return;
		}
		sprIcon.spriteName = ski.SkillIconName;
		
		if (UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey (SkillID) == false) {//未学习
			objIsEquip.SetActive(false);
			labCost.text = ski.NeedMp.ToString();
			// The value is divided by 1000 and floored at 1. For example, CD 500 gives 0.5 and
			// shows "1s", and CD 2500 shows "2.5s".
			float CDT=ski.CD/1000f;
			if(CDT<1f){
				CDT=1f;
			}
			labCD.text = CDT.ToString()+"s";
			labName.text = UnitySingleton<DataManager>.Instance.GetString(ski.SkillNameID);
            labLearnLv.text = UnitySingleton<DataManager>.Instance.GetString(700247, ski.NeedGradeLv.ToString());
            // A grey icon marks an unlearned skill, and white marks a learned one.
            sprIcon.color = Color.grey;
		} else {//已学习
			int lv=UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex[SkillID].skillLv;
            // The level text, for example "3/10", is written before the range check, so it still
            // shows when the check below stops early.
            labLearnLv.text = lv + "/" + skillModel.Max_Level;
			// A learned level above the number of level records logs an error and returns, leaving
			// cost, cooldown and name as they were.
			if(lv>maxLvNum){
				Helper.LogError.Invoke("技能等级错误");
                return;
			}


			labCost.text = ski.NeedMp.ToString();
			float CDTt=ski.CD/1000f;
			if(CDTt<1){
				CDTt=1;
			}
			labCD.text = CDTt.ToString()+"s";
			labName.text = UnitySingleton<DataManager>.Instance.GetString(ski.SkillNameID);
            sprIcon.color = Color.white;
			nextLv = UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex[SkillID].skillLv + 1;
		}
	}


	/// <summary>
	/// 设置技能按钮状态
	/// </summary>
	public void SetButtonState(){
		// Rows with no assigned ID keep their previous equipped flag.
		if (SkillID > 0) {
			if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SkillIsEquip (SkillID)) {
				IsEquiped=true;
				objIsEquip.SetActive(true);
			} else {
				IsEquiped=false;
				objIsEquip.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// 设置技能数据
	/// </summary>
	/// <param name="sID">技能ID</param>
	/// <param name="pos">位置信息</param>
	public void SetData( int sID,int pos){
		Init ();
		ski = UnitySingleton<DataManager>.Instance.GetSkillByID (sID, UnitySingleton<DataManager>.Instance.GetLearnedSkillLv (sID));

		skillLvNum = UnitySingleton<DataManager>.Instance.GetSkillLvNumByID (sID);
		// Returns before SkillID is stored, so a failed lookup leaves the row's old ID and
		// contents in place.
		if (ski == null) {
			return;
		}
        SkillID = sID;
        skillModel = UnitySingleton<DataManager>.Instance.GetSkillByID(SkillID);

		// Must run after SkillID is set, because it reads that ID.
		SetButtonState ();
		sprIcon.spriteName = ski.SkillIconName;
		if (UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey (sID)==false) {
			labCost.text = ski.NeedMp.ToString();
			float CDTt=ski.CD/1000f;
			if(CDTt<1f){
				CDTt=1f;
			}
			labCD.text = CDTt.ToString()+"s";
			labName.text = UnitySingleton<DataManager>.Instance.GetString(ski.SkillNameID);
            labLearnLv.text = UnitySingleton<DataManager>.Instance.GetString(700247, ski.NeedGradeLv.ToString());
            sprIcon.color = Color.grey;
		} else {
			int lv=UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex[sID].skillLv;


				if(lv>skillLvNum){
					Helper.LogError.Invoke("技能等级错误");
					return;
				}

			labCost.text = ski.NeedMp.ToString();
			float CDTt=ski.CD/1000f;
			if(CDTt<1){
				CDTt=1;
			}
			labCD.text = CDTt.ToString()+"s";
            labLearnLv.text = UnitySingleton<DataManager>.Instance.GetLearnedSkillLv(ski.SkillID) + "/" + skillModel.Max_Level;
			labName.text = UnitySingleton<DataManager>.Instance.GetString(ski.SkillNameID);
            sprIcon.color = Color.white;
			nextLv = UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex[sID].skillLv + 1;
		}
		// Sets the marker right away instead of waiting for the next FixedUpdate.
		SetSkillPush ();
	}
	/// <summary>
	/// Runs only while the row is active, so rows hidden by the window stop re-checking.
	/// </summary>
	private void FixedUpdate(){
		SetSkillPush ();
	}
	private void SetSkillPush(){
		Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        // Looks up the record for the next level (learned level + 1); if there is none, the marker
        // is hidden.
        SkillModel model = UnitySingleton<DataManager>.Instance.GetSkillByID(SkillID, UnitySingleton<DataManager>.Instance.GetLearnedSkillLv(SkillID) + 1);
		if (model != null&&player !=null) {
			// All conditions must hold. For example, with NeedGradeLv 30 and player level 29 the
			// marker stays hidden whatever the gold.
			if (player.byLevel >= model.NeedGradeLv&&player.pMoney >= model.CostGold && player.LifeExp >= model.NeedNg) {
				if (player.GetGoodsNum ((int)model.NeedGoodID()) >= model.NeedGoodNum ()) {
					pushspr.SetActive (true);	
				} else {
					pushspr.SetActive (false);	
				}
			} else {
				pushspr.SetActive (false);	
			}
		} else {
			pushspr.SetActive(false);	
		}


	}
}
