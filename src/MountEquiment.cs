/*
 * Drives a mount equipment upgrade window: it shows the current mount's model, eight equipment
 * slots, and the selected slot's attributes, upgrade cost and star progress, and it sends upgrade
 * requests through NetManager. Show builds every view for slot 1, and clicking an eitem slot
 * switches the selection. Each view reads the selected slot's 1-based position from checkpos,
 * together with DataManager's config table and the player's equipment list. Before each request
 * the slot's level is stored in beforelv, so eUpDataStar can tell whether the level changed and
 * whether the attribute and cost text must be rebuilt. Automatic mode queues further requests
 * through eSendAutoStarUp only while StarUpType is Atuo, and it stops when Btn_Direct is pressed
 * again or starupfailed runs.
 */
using com.game.proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
    public class MountEquiment : UIWindow
    {
        /// <summary>
        /// Holds the model instances for CreateModel; ClearModel hands each one back to PoolManager
        /// by name and then empties the list.
        /// </summary>
        private List<GameObject> modellist = new List<GameObject>();
        /// <summary>
        /// Set on the first InitCompent call, so later Show calls reuse the cached components.
        /// </summary>
        private bool bInit;
        /// <summary>
        /// Current upgrade mode; eSendAutoStarUp continues only while it is Atuo, and Show and Hide
        /// reset it to GiveUp.
        /// </summary>
        private StarUp StarUpType;
        private UILabel mE_Name;
        private UILabel mE_Contions;
        private UILabel mE_curlv;
        private UILabel mE_curattribute;
        private UILabel mE_nextattribute;
        /// <summary>
        /// Level of the selected slot, recorded just before a request; eUpDataStar compares it with
        /// the level after the update.
        /// </summary>
        private int beforelv;
        /// <summary>
        /// Slot transforms eitem0 to eitem7; a slot position p maps to index p - 1.
        /// </summary>
        private Transform[] MountEquipmentList = new Transform[8];
        /// <summary>
        /// Eight star sprites; setstar lights the first hLevel of them.
        /// </summary>
        private UISprite[] StarList = new UISprite[8];
        /// <summary>
        /// 1-based position of the selected slot; Show sets it to 1 before any view reads it.
        /// </summary>
        private int checkpos = -1;
        private UILabel mountname;
        private UILabel atuolvup;
        private Transform Model;
        /// <summary>
        /// When true, a request is sent even if CheckItemNumber reports too few materials, and the
        /// flag is passed along with the request.
        /// </summary>
        private bool AutoUseStone;
        private UILabel GoodLabel;
        private UILabel StoneLabel;
        /// <summary>
        /// Two cost slots: index 0 takes id 34050 and index 1 takes the other cost item; an id of 0
        /// means ShowCost has not filled that slot.
        /// </summary>
        private StartLevelUp[] itemlist = new StartLevelUp[2];
        private UISlider SkillSlider;
        private UILabel ExpValue;
        private bool setequipment;
        /// <summary>
        /// Id of the mount whose model is on display; 0 means no model has been built.
        /// </summary>
        private int curmountid;
        /// <summary>
        /// Goods id and amount for cost slot 1, recorded by ShowCost; CheckItemNumber tests them
        /// before every request.
        /// </summary>
        private int costitem;
        private int costnumber;
        private UILabel AutoUseStoneLabel;
        private Transform AutoUsebg;
        private GameObject effectobj;

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// Caches all UI references on first use; every path must exist in the window's hierarchy,
        /// or the chained GetComponent call throws.
        /// </summary>
        private void InitCompent()
        {
            if (!this.bInit)
            {
                this.bInit = true;
                this.mE_Name = base.transform.FindChild("Center/descbg/name").GetComponent<UILabel>();
                this.mE_Contions = base.transform.FindChild("Center/descbg/contions").GetComponent<UILabel>();
                this.mE_curlv = base.transform.FindChild("Center/descbg/curlv").GetComponent<UILabel>();
                this.mE_curattribute = base.transform.FindChild("Center/descbg/curarriuate").GetComponent<UILabel>();
                this.mE_nextattribute = base.transform.FindChild("Center/descbg/nextarriuate").GetComponent<UILabel>();
                this.mountname = base.transform.FindChild("Center/model/desc").GetComponent<UILabel>();
                this.Model = base.transform.FindChild("Center/model/Model");
                this.AutoUseStoneLabel = base.transform.FindChild("Bootom/UIMoney/Check_AutoBuy/Label").GetComponent<UILabel>();
                this.AutoUsebg = base.transform.FindChild("Bootom/UIMoney/Check_AutoBuy/Checkmark");
                // Slot transforms are named eitem0 to eitem7, which matches the indices used by
                // SetEquipmentList and the digit parsed in _OnClick.
                for (int i = 0; i < 8; i++)
                {
                    this.MountEquipmentList[i] = base.transform.FindChild("Center/EquimentList/eitem" + i.ToString());
                }
                for (int j = 0; j < 8; j++)
                {
                    this.StarList[j] = base.transform.FindChild("Bootom/UIStar/mountstar/mountstar" + j.ToString()).GetComponent<UISprite>();
                }
                this.atuolvup = base.transform.FindChild("Buttons/Btn_Direct/Label").GetComponent<UILabel>();
                // The two cost-slot holders are created here so that ShowCost and ShowStone can
                // write their id and obj.
                this.itemlist[0] = new StartLevelUp();
                this.itemlist[1] = new StartLevelUp();
                this.itemlist[0].obj = base.transform.FindChild("Bootom/UIMoney/item0");
                this.itemlist[1].obj = base.transform.FindChild("Bootom/UIMoney/item1");
                this.SkillSlider = base.transform.FindChild("Bootom/UIStar/MountEquimentSkillSlider").GetComponent<UISlider>();
                this.ExpValue = base.transform.FindChild("Bootom/UIStar/expvalue").GetComponent<UILabel>();
                this.GoodLabel = base.transform.FindChild("Bootom/UICost/gold/value").GetComponent<UILabel>();
                this.StoneLabel = base.transform.FindChild("Bootom/UICost/stone/value").GetComponent<UILabel>();
            }
        }

        public override void Show()
        {
            base.Show();
            // Each opening starts in the GiveUp mode with slot 1 selected, so no automatic run
            // carries over from a previous opening.
            this.StarUpType = StarUp.GiveUp;
            this.checkpos = 1;
            // Must run before the calls below, which write to the cached labels.
            this.InitCompent();
            this.atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
            // Builds the model first, then the slot icons, then the selected slot's text, cost,
            // progress and highlight.
            this.SetModenID();
            this.SetEquipmentList();
            this.ShowArribute(this.checkpos);
            this.ShowCost(this.checkpos);
            this.SetStarValue(this.checkpos);
            this.ShowCurCheckEquipment(this.checkpos);
            this.changemoney();
            // The auto-use option and its checkmark are reset on every opening.
            this.AutoUseStone = false;
            this.AutoUsebg.gameObject.SetActive(false);
            // Loads the newui_xiangqian effect unless UIMount already holds an object of that
            // name; eUpDataStar later moves that object under the slider.
            if (UIMount.effectobj == null)
            {
                base.StartCoroutine(UnitySingleton<DataManager>.Instance.LoadMountUIEffect("newui_xiangqian"));
            }
            else if (!UIMount.effectobj.name.Equals("newui_xiangqian"))
            {
                base.StartCoroutine(UnitySingleton<DataManager>.Instance.LoadMountUIEffect("newui_xiangqian"));
            }
        }

        public override void Hide()
        {
            // Stopping the mode on hide makes any later eSendAutoStarUp call do nothing.
            this.StarUpType = StarUp.GiveUp;
            base.Hide();
        }

        public void SetModenID()
        {
            // Id 0 means nothing is shown yet. A different mount id sends the old model back to
            // the pool before the new one is built, and the same id keeps the existing model.
            if (this.curmountid == 0)
            {
                this.curmountid = UnitySingleton<DataManager>.Instance.CurMountList.ID;
                this.CreateModel();
            }
            else if (this.curmountid != UnitySingleton<DataManager>.Instance.CurMountList.ID)
            {
                // ClearModel resets curmountid to 0, so the new id must be assigned after it.
                this.ClearModel();
                this.curmountid = UnitySingleton<DataManager>.Instance.CurMountList.ID;
                this.CreateModel();
            }
        }

        public void CreateModel()
        {
            // Scans the MountDateXML entries for the one whose ID equals curmountid; with no
            // match, the name label and model stay unchanged.
            if (this.curmountid != 0)
            {
                foreach (int i in UnitySingleton<DataManager>.Instance.MountDateXML.Keys)
                {
                    if (this.curmountid == UnitySingleton<DataManager>.Instance.MountDateXML[i].ID)
                    {
                        this.mountname.text = UnitySingleton<DataManager>.Instance.MountDateXML[i].DescName;
                        // The same modellist is the one ClearModel later walks to return objects
                        // to the pool.
                        base.StartCoroutine(MySingleton<Helper>.Instance.CreateLeftMountModel(UnitySingleton<DataManager>.Instance.MountDateXML[i].ModeId, this.modellist, this.Model));
                        this.Model.localScale = new Vector3(200f, 200f, 200f);
                        break;
                    }
                }
            }
        }

        public void ClearModel()
        {
            int count = this.modellist.Count;
            for (int i = 0; i < count; i++)
            {
                // Each object is returned to the pool under its own name before it is detached
                // from Model.
                UnitySingleton<PoolManager>.Instance.BackPool(this.modellist[i].name, this.modellist[i]);
            }
            this.curmountid = 0;
            if (this.Model != null)
            {
                // Detaching stops the pooled objects from remaining children of the model holder.
                this.Model.DetachChildren();
            }
            this.modellist.Clear();
        }

        public void SetEquipmentList()
        {
            this.setequipment = true;
            int index = 0;
            // First pass hides the icon and useful marker for every configured position, so slots
            // without equipment look empty; position p uses slot p - 1, so position 3 uses eitem2.
            foreach (int pos in UnitySingleton<DataManager>.Instance.MountEquimentDateXML.Keys)
            {
                index = pos - 1;
                // Positions above 8 have no slot and are skipped.
                if (index < this.MountEquipmentList.Length)
                {
                    this.MountEquipmentList[index].FindChild("icon").gameObject.SetActive(false);
                    this.MountEquipmentList[index].FindChild("useful").gameObject.SetActive(false);
                }
            }
            int count = UnitySingleton<DataManager>.Instance.CurMountEquipmentList.Count;
            // Second pass shows the configured icon for each owned piece whose position has a
            // config entry.
            for (int i = 0; i < count; i++)
            {
                if (UnitySingleton<DataManager>.Instance.MountEquimentDateXML.ContainsKey(UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].pos))
                {
                    string spriteName = UnitySingleton<DataManager>.Instance.MountEquimentDateXML[UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].pos].Icon;
                    index = UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].pos - 1;
                    if (index < this.MountEquipmentList.Length)
                    {
                        this.MountEquipmentList[index].FindChild("icon").GetComponent<UISprite>().spriteName = spriteName;
                        this.MountEquipmentList[index].FindChild("icon").gameObject.SetActive(true);
                        this.MountEquipmentList[index].FindChild("useful").gameObject.SetActive(true);
                    }
                }
            }
        }

        public void changemoney()
        {
            // The null check lets this run before InitCompent has cached the labels.
            if (this.GoodLabel != null)
            {
                this.GoodLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney.ToString();
                this.StoneLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem.ToString();
            }
        }

        public void changestone()
        {
            // Delays the count refresh by 0.2 seconds through ShowStone.
            base.StartCoroutine(this.ShowStone());
        }

        private IEnumerator ShowStone()
        {
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < 2; i++)
            {
                // Slots with id 0 were not filled by ShowCost and are skipped; id 34050 is skipped
                // because its label holds only the cost, with no owned count.
                if (this.itemlist[i].id == 0)
                {
                    continue;
                }
                if (this.itemlist[i].id != 34050)
                {
                    string number = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(this.itemlist[i].id).ToString();
                    UILabel numLabel = this.itemlist[i].obj.transform.FindChild("num").GetComponent<UILabel>();
                    string text = numLabel.text;
                    // Keeps the text from the slash onward and replaces the owned count before it,
                    // so 3/10 with 5 owned becomes 5/10; a label without a slash is left as it is.
                    if (text.Contains("/"))
                    {
                        int pos = text.IndexOf("/");
                        numLabel.text = number + text.Substring(pos, text.Length - pos);
                    }
                }
            }
        }

        public void ShowCurCheckEquipment(int lv)
        {
            // Clears every highlight, then marks the slot at position lv, which is 1-based like
            // checkpos.
            for (int i = 0; i < this.MountEquipmentList.Length; i++)
            {
                this.MountEquipmentList[i].FindChild("check").gameObject.SetActive(false);
            }
            if ((lv - 1) < this.MountEquipmentList.Length)
            {
                this.MountEquipmentList[lv - 1].FindChild("check").gameObject.SetActive(true);
            }
        }

        public void ShowArribute(int lv)
        {
            // An unknown position leaves the name, conditions and attributes showing the previous
            // slot's text.
            if (UnitySingleton<DataManager>.Instance.MountEquimentDateXML.ContainsKey(lv))
            {
                this.mE_Name.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv].Name);
                this.mE_Contions.text = UnitySingleton<DataManager>.Instance.GetString(710498) + ":" + UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv].Condtion);
                this.setaddarribute(lv);
            }
        }

        /// <summary>
        /// Builds both attribute sections into mE_curattribute: the current values at the slot's
        /// level and, when the rate table has the next level, the values for level + 1.
        /// </summary>
        private void setaddarribute(int key)
        {
            StringBuilder builder;
            string attributeText = UnitySingleton<DataManager>.Instance.GetString(710499) + ":\n";
            // Stays 0 when the player has no equipment at this position; current values then use
            // rate[0] if it exists, and mE_curlv keeps its previous text.
            int level = 0;
            int attributeIndex = 0;
            int count = UnitySingleton<DataManager>.Instance.CurMountEquipmentList.Count;
            for (int i = 0; i < count; i++)
            {
                if (UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].pos == key)
                {
                    level = UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].hLevel;
                    this.mE_curlv.text = UnitySingleton<DataManager>.Instance.GetString(710278) + ":" + level.ToString();
                    break;
                }
            }
            foreach (int attributeId in UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAdd.Keys)
            {
                attributeIndex++;
                int value = UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAdd[attributeId];
                // Each value is base + (int)(base * rate[level]); for example, base 100 with rate
                // 0.5 gives 150, and a level missing from the rate table gives the base alone.
                if (UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAddRate.ContainsKey(level))
                {
                    value += (int) (UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAdd[attributeId] * UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAddRate[level]);
                }
                // Odd entries end with two spaces and even entries with a newline, so attributes
                // sit two per line: A, B, C give "A +x  B +y", then a newline, then "C +z".
                if ((attributeIndex % 2) == 1)
                {
                    builder = new StringBuilder(attributeText);
                    builder.Append(MySingleton<Helper>.Instance.GetAddionString(attributeId) + " +" + value.ToString() + "  ");
                    attributeText = builder.ToString();
                }
                else
                {
                    builder = new StringBuilder(attributeText);
                    builder.Append(MySingleton<Helper>.Instance.GetAddionString(attributeId) + " +" + value.ToString() + "\n");
                    attributeText = builder.ToString();
                }
            }
            // An odd count leaves the last line open, so a newline closes it before the next
            // section.
            if ((attributeIndex % 2) == 1)
            {
                attributeText = attributeText + "\n";
            }
            // The next-level section appears only when eStarAddRate has an entry for level + 1, so
            // a slot at the table's last level shows just the current values.
            level++;
            if (UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAddRate.ContainsKey(level))
            {
                // The pair counter restarts so that the next section's two-per-line layout begins
                // afresh.
                attributeIndex = 0;
                attributeText = attributeText + "\n" + UnitySingleton<DataManager>.Instance.GetString(710500) + ":\n ";
                foreach (int nextAttributeId in UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAdd.Keys)
                {
                    int nextValue = UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAdd[nextAttributeId];
                    if (UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAddRate.ContainsKey(level))
                    {
                        nextValue += (int) (UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAdd[nextAttributeId] * UnitySingleton<DataManager>.Instance.MountEquimentDateXML[key].eStarAddRate[level]);
                    }
                    attributeIndex++;
                    if ((attributeIndex % 2) == 1)
                    {
                        builder = new StringBuilder(attributeText);
                        builder.Append(MySingleton<Helper>.Instance.GetAddionString(nextAttributeId) + " +" + nextValue.ToString() + "  ");
                        attributeText = builder.ToString();
                    }
                    else
                    {
                        builder = new StringBuilder(attributeText);
                        builder.Append(MySingleton<Helper>.Instance.GetAddionString(nextAttributeId) + " +" + nextValue.ToString() + "\n");
                        attributeText = builder.ToString();
                    }
                }
            }
            this.mE_curattribute.text = attributeText;
        }

        public void ShowCost(int lv)
        {
            MountEquimentItem item = new MountEquimentItem();
            if (UnitySingleton<DataManager>.Instance.MountEquimentDateXML.ContainsKey(lv))
            {
                item = UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv];
            }
            if (item != null)
            {
                // Each cost entry maps a goods id to an amount; ids that GoodsManager does not
                // know are skipped.
                foreach (int i in item.eStarUpCost.Keys)
                {
                    GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(i);
                    if (goods != null)
                    {
                        // Id 34050 fills slot 0 with the plain amount and the ZB_gold sprite; any
                        // other id fills slot 1 with an owned/needed count, the quality frame and
                        // the goods icon.
                        if (i == 34050)
                        {
                            // This method overwrites slot ids but does not clear them, so a slot
                            // keeps its earlier id when the new cost table lacks that kind of
                            // entry.
                            this.itemlist[0].id = i;
                            this.itemlist[0].obj.transform.FindChild("num").GetComponent<UILabel>().text = item.eStarUpCost[i].ToString();
                            this.itemlist[0].obj.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "ZB_gold";
                        }
                        else
                        {
                            int ownedNumber = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goods.GoodIndex);
                            string costText = ownedNumber.ToString() + "/" + item.eStarUpCost[i].ToString();
                            this.itemlist[1].id = i;
                            this.itemlist[1].obj.transform.FindChild("iconbg").GetComponent<UISprite>().spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
                            this.itemlist[1].obj.transform.FindChild("num").GetComponent<UILabel>().text = costText;
                            this.itemlist[1].obj.transform.FindChild("icon").GetComponent<UISprite>().spriteName = goods.IconName;
                            // These two values gate every request through CheckItemNumber; with
                            // several non-34050 entries, the last one iterated wins slot 1.
                            this.costitem = i;
                            this.costnumber = item.eStarUpCost[i];
                        }
                    }
                }
                // The auto-use checkbox text is string 710488 formatted with the config's
                // StoneCost.
                this.AutoUseStoneLabel.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(710488), item.StoneCost.ToString());
            }
        }

        public void SetStarValue(int lv)
        {
            // Finds the player's equipment at position lv; the progress bar and label compare its
            // Starlevel with eStarUpValue at its hLevel.
            com.game.proto.MountEquipment equipment = new com.game.proto.MountEquipment();
            int count = UnitySingleton<DataManager>.Instance.CurMountEquipmentList.Count;
            for (int i = 0; i < count; i++)
            {
                if (UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].pos == lv)
                {
                    equipment = UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i];
                    break;
                }
            }
            if (equipment != null)
            {
                // Progress is drawn only when the config has both the position and an entry for
                // the current hLevel; the stars are set in either case.
                if (UnitySingleton<DataManager>.Instance.MountEquimentDateXML.ContainsKey(lv) && UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv].eStarUpValue.ContainsKey(equipment.hLevel))
                {
                    int starUpValue = UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv].eStarUpValue[equipment.hLevel];
                    // A need of 0 is shown as a full bar with the previous level's need on both
                    // sides of the slash, for example 500/500.
                    if (starUpValue == 0)
                    {
                        this.SkillSlider.value = 1f;
                        starUpValue = UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv].eStarUpValue[equipment.hLevel - 1];
                        this.ExpValue.text = starUpValue.ToString() + "/" + starUpValue.ToString();
                    }
                    else
                    {
                        // Otherwise the bar shows Starlevel / need; for example, 30 of 120 gives
                        // 0.25 and the label 30/120.
                        this.SkillSlider.value = ((float) equipment.Starlevel) / ((float) UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv].eStarUpValue[equipment.hLevel]);
                        this.ExpValue.text = equipment.Starlevel.ToString() + "/" + UnitySingleton<DataManager>.Instance.MountEquimentDateXML[lv].eStarUpValue[equipment.hLevel].ToString();
                    }
                }
                this.setstar(equipment.hLevel);
            }
            else
            {
                this.SkillSlider.value = 0f;
                this.ExpValue.text = string.Empty;
                this.setstar(0);
            }
        }

        private void setstar(int star)
        {
            // Resets all eight sprites to Star4, then turns the first star entries to Star3; a
            // value of 0 or less lights none.
            for (int i = 0; i < this.StarList.Length; i++)
            {
                this.StarList[i].spriteName = "Star4";
            }
            for (int j = 0; j < star; j++)
            {
                this.StarList[j].spriteName = "Star3";
            }
        }

        public void eUpDataStar(int pos)
        {
            // beforelv was stored just before the request. An unchanged level needs only new
            // progress, while a new level also changes the attributes and cost, so those are
            // rebuilt.
            int curlv = this.getcurlv(pos);
            if (this.beforelv == curlv)
            {
                this.SetStarValue(pos);
            }
            else
            {
                this.ShowArribute(pos);
                this.ShowCost(pos);
                this.SetStarValue(pos);
            }
            // Moves the shared effect under the slider at local x 147, unless its parent already
            // has the slider's name, then activates it; the check compares names, not objects.
            if (UIMount.effectobj != null)
            {
                if (UIMount.effectobj.transform.parent == null)
                {
                    UIMount.effectobj.transform.parent = this.SkillSlider.transform;
                    UIMount.effectobj.transform.localPosition = new Vector3(147f, 0f, 0f);
                    UIMount.effectobj.transform.localScale = Vector3.one;
                }
                else if (!UIMount.effectobj.transform.parent.name.Equals(this.SkillSlider.transform.name))
                {
                    UIMount.effectobj.transform.parent = this.SkillSlider.transform;
                    UIMount.effectobj.transform.localPosition = new Vector3(147f, 0f, 0f);
                    UIMount.effectobj.transform.localScale = Vector3.one;
                }
                UIMount.effectobj.SetActive(true);
            }
        }

        public void eSendAutoStarUp(int id)
        {
            // Queues the next automatic request only while the mode is Atuo, so changing the mode
            // ends the chain.
            if (this.StarUpType == StarUp.Atuo)
            {
                base.StartCoroutine(this.AutoSendUp(id));
            }
        }

        private IEnumerator AutoSendUp(int lv)
        {
            yield return new WaitForSeconds(0.2f);
            // After a 0.2 second wait, the material check is repeated; AutoUseStone lets the
            // request go out regardless of the result.
            if (MySingleton<Helper>.Instance.CheckItemNumber(this.costitem, this.costnumber) || this.AutoUseStone)
            {
                this.beforelv = this.getcurlv(lv);
                // Automatic requests pass the literal 2 where manual ones pass (int)StarUp.Handle,
                // which is 0; lv is the slot position handed to eSendAutoStarUp.
                UnitySingleton<NetManager>.Instance.ReqMountQHMessage(3, 2, lv, this.AutoUseStone);
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710497));
            }
        }

        public void starupfailed()
        {
            // Restores the button text and stops automatic mode, so the next eSendAutoStarUp call
            // does nothing.
            this.atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
            this.StarUpType = StarUp.GiveUp;
        }

        public override void OnUIEvent(string name, EUIEvent envent)
        {
            // Only click events are handled; all other events are ignored.
            if (envent == EUIEvent.OnClick)
            {
                this._OnClick(name);
            }
        }

        private void _OnClick(string name)
        {
            // Slot names are eitem plus one digit: eitem3 parses to 3, passes if the config has
            // more than 3 entries, and selects position 4.
            if (name.StartsWith("eitem"))
            {
                string str = name.Substring(5, 1);
                int result = 0;
                if (int.TryParse(str, out result) && (result < UnitySingleton<DataManager>.Instance.MountEquimentDateXML.Count))
                {
                    result++;
                    this.checkpos = result;
                    this.ShowArribute(this.checkpos);
                    this.ShowCost(this.checkpos);
                    this.SetStarValue(this.checkpos);
                    this.ShowCurCheckEquipment(this.checkpos);
                }
            }
            // Clicking item0 or item1 shows the tooltip for the slot 1 goods, whichever of the two
            // was clicked.
            if (name.StartsWith("item") && (this.itemlist[1].id != 0))
            {
                GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(this.itemlist[1].id);
                if (goods != null)
                {
                    UnitySingleton<UIManager>.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
                }
            }
            switch (name)
            {
                case "Btn_LevelUp":
                    // Nothing happens without an active mount.
                    if (UnitySingleton<DataManager>.Instance.CurMountList.ID != 0)
                    {
                        int curlv;
                        // Pressing the manual button during an automatic run resets the button
                        // label; the mode then becomes Handle when the slot is at level 8 or a
                        // request is sent.
                        if (this.StarUpType == StarUp.Atuo)
                        {
                            this.atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
                        }
                        // Level 8 is the top level; getcurlv returns -1 for an empty slot, which
                        // passes this check.
                        if ((curlv = this.getcurlv(this.checkpos)) == 8)
                        {
                            this.StarUpType = StarUp.Handle;
                            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710453));
                            break;
                        }
                        if (MySingleton<Helper>.Instance.CheckItemNumber(this.costitem, this.costnumber) || this.AutoUseStone)
                        {
                            this.beforelv = curlv;
                            this.StarUpType = StarUp.Handle;
                            // Manual requests send (int)StarUp.Handle, which is 0, as the second
                            // argument.
                            UnitySingleton<NetManager>.Instance.ReqMountQHMessage(3, (int) this.StarUpType, this.checkpos, this.AutoUseStone);
                        }
                        else
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710497));
                        }
                    }
                    break;

                case "Btn_Direct":
                {
                    // The button toggles: while automatic mode runs, one press stops it without
                    // sending a request.
                    if (this.StarUpType == StarUp.Atuo)
                    {
                        this.StarUpType = StarUp.GiveUp;
                        this.atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710490);
                        break;
                    }
                    if (UnitySingleton<DataManager>.Instance.CurMountList.ID == 0)
                    {
                        break;
                    }
                    // Applies the same checks as the manual button: an active mount, a level below
                    // 8, and enough materials or AutoUseStone.
                    int item = this.getcurlv(this.checkpos);
                    if (item == 8)
                    {
                        this.StarUpType = StarUp.GiveUp;
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710453));
                        break;
                    }
                    if (!MySingleton<Helper>.Instance.CheckItemNumber(this.costitem, this.costnumber) && !this.AutoUseStone)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710497));
                        break;
                    }
                    this.beforelv = item;
                    // Switching to Atuo before sending lets eSendAutoStarUp continue the chain.
                    this.StarUpType = StarUp.Atuo;
                    this.atuolvup.text = UnitySingleton<DataManager>.Instance.GetString(710494);
                    UnitySingleton<NetManager>.Instance.ReqMountQHMessage(3, 2, this.checkpos, this.AutoUseStone);
                    break;
                }
                case "Check_AutoBuy":
                    // Flips the auto-use option and shows the checkmark only while the option is
                    // on.
                    this.AutoUseStone = !this.AutoUseStone;
                    if (!this.AutoUseStone)
                    {
                        this.AutoUsebg.gameObject.SetActive(false);
                        break;
                    }
                    this.AutoUsebg.gameObject.SetActive(true);
                    break;
            }
        }

        private int getcurlv(int id)
        {
            // Returns the hLevel of the first owned piece at position id, or -1 when the player
            // has none there.
            int count = UnitySingleton<DataManager>.Instance.CurMountEquipmentList.Count;
            for (int i = 0; i < count; i++)
            {
                if (UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].pos == id)
                {
                    return UnitySingleton<DataManager>.Instance.CurMountEquipmentList[i].hLevel;
                }
            }
            return -1;
        }
    }
