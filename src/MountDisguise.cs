/*
 * Drives a mount-appearance window that lists regular mounts and disguise mounts as clickable
 * icons in one grid, previews a 3D model and shows stats for the selected one, and asks the server
 * to apply it. On Show, the window picks the player's current mount, fills the grid once, and
 * greys out icons the player cannot use. Clicks update the shared curmountid and canDisguise
 * fields, which the use button reads later. Each grid entry is named "item" plus its ID, and every
 * lookup recovers the ID by cutting off that four-letter prefix.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game;
using System.Text;
using System;

public class MountDisguise : UIWindow
{
    /// <summary>
    /// Guards the widget lookups in InitCompent.
    /// </summary>
    bool bInit = false;

    private Transform item;
    private UIGrid Grid;
    private UILabel mName;
    private UILabel Condition;
    private UILabel Attribute;
    private Transform Model;

    /// <summary>
    /// ID of the mount being previewed; 0 means none. Show treats 0 as the cue to load the player's
    /// current mount.
    /// </summary>
    private int curmountid;
    /// <summary>
    /// Model objects for the preview, returned to the pool by ClearModel.
    /// </summary>
    private List<GameObject> modellist = new List<GameObject>();
    /// <summary>
    /// Whether the selected mount may be applied; the use button reads it and Hide resets it to
    /// true.
    /// </summary>
    private bool canDisguise=true;

	// Use this for initialization
	void Start () 
    {
	}
	// Update is called once per frame
	void Update () 
    {
	}
    /// <summary>
    /// Finds the template item, grid, text labels and model anchor by path under this window. The
    /// template is hidden because it is only cloned. It sits under the grid, so it counts toward
    /// the grid's childCount.
    /// </summary>
    private void InitCompent()
    {
        if (!bInit)
        {
            item = this.transform.FindChild("Bootom/UIPanel/MountList/item");
            item.gameObject.SetActive(false);
            Grid = this.transform.FindChild("Bootom/UIPanel/MountList").GetComponent<UIGrid>();
            mName = this.transform.FindChild("Center/descbg/name").GetComponent<UILabel>();
            Condition = this.transform.FindChild("Center/descbg/contions").GetComponent<UILabel>();
            Attribute = this.transform.FindChild("Center/descbg/attribute").GetComponent<UILabel>();
            Model = this.transform.FindChild("Center/Right/Model");
        }
        else
        {
            bInit = true;
        }
    }

    /// <summary>
    /// The lookups run before anything reads the widgets. A nonzero curmountid is kept, so only a
    /// window with no selection loads the current mount.
    /// </summary>
    public override void Show()
    {
        base.Show();
        InitCompent();
        if (curmountid == 0)
        {
            curmountid = UnitySingleton<DataManager>.Instance.CurMountList.modelID;
            CreateModel();
        }
        LoadMountList();

        CheckMountCanUse();
    }
    /// <summary>
    /// Clearing the model and resetting the ID means the next Show starts again from the player's
    /// current mount.
    /// </summary>
    public override void Hide()
    {
        ClearModel();
        curmountid = 0;
        canDisguise = true;
        base.Hide();
    }

    /// <summary>
    /// The grid already holds the hidden template. With more than 8 children it is taken as filled,
    /// and only the marker and info text are refreshed, so reopening adds no duplicate icons.
    /// </summary>
    public void LoadMountList()
    {
        if (Grid.transform.childCount > 8)
        {
            SetMountUseTip(UnitySingleton<DataManager>.Instance.CurMountList.modelID);
            ShowTip();
            return;
        }

        // Regular mounts come first, then disguises. Each clone is named "item" plus its ID, which
        // click handling and the checks below parse back.
        foreach(int i in UnitySingleton<DataManager>.Instance.MountDateXML.Keys){
            Transform ite = GameObject.Instantiate(item) as Transform;
            ite.transform.name = "item" + UnitySingleton<DataManager>.Instance.MountDateXML[i].ID.ToString();
            ite.gameObject.SetActive(true);
            ite.transform.FindChild("ride").GetComponent<UISprite>().spriteName = UnitySingleton<DataManager>.Instance.MountDateXML[i].Icon;
            ite.transform.parent = Grid.transform;
            ite.transform.localScale = Vector3.one;
            ite.transform.localPosition = Vector3.zero;
        }
        
        foreach (int j in UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.Keys){
            Transform ti = GameObject.Instantiate(item) as Transform;
            ti.transform.name = "item" + UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[j].ID.ToString();
            ti.gameObject.SetActive(true);
            ti.transform.parent=Grid.transform;
            ti.transform.FindChild("ride").GetComponent<UISprite>().spriteName = UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[j].Icon;
            ti.transform.localScale = Vector3.one;
            ti.transform.localPosition = Vector3.zero;
        }

        // Asks the grid to lay out the new children and puts the grid at a fixed local offset.
        Grid.repositionNow = true;
        Grid.transform.localPosition = new Vector3(8.34f, 9, 0);
        SetMountUseTip(UnitySingleton<DataManager>.Instance.CurMountList.modelID);
        ShowTip();
    }

    /// <summary>
    /// Looks the ID up among regular mounts first, then disguises. An ID present in both resolves
    /// as a regular mount. Nothing is built when the ID is 0 or found in neither table.
    /// </summary>
    public void CreateModel()
    {
        if (curmountid != 0)
        {
            foreach (int modelid in UnitySingleton<DataManager>.Instance.MountDateXML.Keys)
            {
                if (curmountid == UnitySingleton<DataManager>.Instance.MountDateXML[modelid].ID)
                {
                    // The coroutine gets the model ID, the shared list that ClearModel later
                    // walks, and the anchor. The scale of 200 is set on the anchor right away.
                    StartCoroutine(MySingleton<Helper>.Instance.CreateLeftMountModel(UnitySingleton<DataManager>.Instance.MountDateXML[modelid].ModeId, modellist, Model));
                    Model.localScale = new Vector3(200f, 200f, 200f); 
                    return;
                }
            }
            foreach (int disguiseid in UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.Keys)
            {
                if (curmountid == UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[disguiseid].ID)
                {
                    StartCoroutine(MySingleton<Helper>.Instance.CreateLeftMountModel(UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[disguiseid].ModeId, modellist, Model));
                    Model.localScale = new Vector3(200f, 200f, 200f);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Pooled objects go back by their own name before the anchor detaches its children. curmountid
    /// is also zeroed, so callers must set the new ID after calling this.
    /// </summary>
    public void ClearModel()
    {
        for (int i = 0, length = modellist.Count; i < length; i++)
        {
            UnitySingleton<PoolManager>.Instance.BackPool(modellist[i].name, modellist[i]);
        }
        curmountid = 0;
        if (Model != null)
        {
            Model.DetachChildren();
        }
        modellist.Clear(); 
    }

    /// <summary>
    /// Uses the same lookup order as CreateModel. The flag passed along tells ShowInformation to
    /// use the first stat tier for disguises.
    /// </summary>
    public void ShowTip()
    {
        foreach (int modelid in UnitySingleton<DataManager>.Instance.MountDateXML.Keys)
        {
            if (curmountid == UnitySingleton<DataManager>.Instance.MountDateXML[modelid].ID)
            {
                ShowInformation(UnitySingleton<DataManager>.Instance.MountDateXML[modelid], false);
                return;
            }
        }
        foreach (int disguiseid in UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.Keys)
        {
            if (curmountid == UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[disguiseid].ID)
            {
                ShowInformation(UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[disguiseid], true);
                return;
            }
        }
    }

    /// <summary>
    /// Fills the name, the condition text (looked up as a string ID) and a stat list. A null stat
    /// table hides the stat section and empties its label.
    /// </summary>
    private void ShowInformation(MountItem mo,bool isDisguise)
    {
        mName.text = mo.DescName;
        Condition.text = UnitySingleton<DataManager>.Instance.GetString(mo.DesAttribute);

        String str = string.Empty;
        if (mo.AddValueRate == null)
        {
            transform.FindChild("Center/descbg/_attribute").gameObject.SetActive(false);
            Attribute.text = string.Empty;
            return;
        }
        if (mo.AddValueRate.Count > 0)
        {
            // The stat tier is chosen by the current mount's star level; disguises always use tier
            // 0.
            int extent = UnitySingleton<DataManager>.Instance.CurMountList.Starlevel;
            if (isDisguise)
            {
                extent = 0;
            }
            // A star level equal to the tier count steps back one so the index stays in range.
            // With 5 tiers, star level 5 reads index 4 and star level 3 reads index 3. With a star
            // level above the count, the label keeps its old text.
            if (mo.AddValueRate.Count >= extent)
            {
                if (mo.AddValueRate.Count == extent) extent--;
                for (int i = 0, length = mo.AddValueRate[extent].Count; i < length; i++)
                {
                    // Each line is the reward name, " +", and the amount, for example "name +30".
                    str += mo.AddValueRate[extent][i].backname(mo.AddValueRate[extent][i].rewardModelId) + " +" + mo.AddValueRate[extent][i].rewardNum.ToString() + "\n";
                }
                transform.FindChild("Center/descbg/_attribute").gameObject.SetActive(true);
                Attribute.text = str;
            }
        }
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
               _OnClick(name);
                break;
           
        }
    }

    /// <summary>
    /// Turns the check marker on for the child whose name matches exactly and off for every other
    /// child.
    /// </summary>
    private void checkitem(string zname)
    {
        for (int i = 0, length = Grid.transform.childCount; i < length; i++)
        {
            if (Grid.transform.GetChild(i).name.Equals(zname))
            {
                Grid.transform.GetChild(i).FindChild("check").gameObject.SetActive(true);
            }
            else
            {
                Grid.transform.GetChild(i).FindChild("check").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The template is named just "item", so its suffix is empty. The parse fails, and only the
    /// marker update runs.
    /// </summary>
    private void _OnClick(string sname)
    {
        if (sname.StartsWith("item"))
        {
            int modelid = 0;
            string curitemname = sname.Substring(4);
            checkitem(sname);

            if (int.TryParse(curitemname, out modelid))
            {
                // A regular mount is usable when its Level does not exceed the current mount
                // list's hLevel. A disguise is usable only if the player owns it.
                if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(modelid))
                { 
                    //技能坐骑判断
                    if(UnitySingleton<DataManager>.Instance.MountDateXML[modelid].Level>UnitySingleton<DataManager>.Instance.CurMountList.hLevel){
                        canDisguise=false;
                    }else{
                        canDisguise=true;
                    }
                    // ClearModel zeroes curmountid, so the new ID is assigned after it and before
                    // CreateModel and ShowTip read it.
                    ClearModel();
                    curmountid = modelid;
                    CreateModel();
                    ShowTip();
                }
                else if(UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(modelid))
                {
                    //伪装坐骑判断
                   int disguiselenght= UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.Count;
                   if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.ContainsKey(modelid))
                   {
                       canDisguise = true;
                   }
                   else {
                       canDisguise = false;
                   }
                    ClearModel();
                    curmountid = modelid;
                    CreateModel();
                    ShowTip();
                }
            }

        }

        // Sends the selected ID to the server only when the last selection was usable; otherwise a
        // localized tip is shown. Before any click, canDisguise is true, so the current mount can
        // be sent.
        if (sname.Equals("Btn_Use"))
        {
            if (canDisguise == true)
            {
            // The message is serialized with its own msgID as the type number before sending.
            com.game.proto.ReqAppHorseMessage msg = new com.game.proto.ReqAppHorseMessage();
            msg.modelID = curmountid;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqAppHorseMessage>(msg, (int)msg.msgID));
            }
            else {
                UnitySingleton<UIManager>.Instance.ShowTip(0,UnitySingleton<DataManager>.Instance.GetString(700434));
            }
        }

    }

    /// <summary>
    /// Greys out icons with the same rules as _OnClick and shows usable ones in white. Children
    /// whose suffix does not parse, such as the template, are skipped.
    /// </summary>
    private void CheckMountCanUse() {
        int lenth = Grid.transform.childCount;
        for (int i = 0; i < lenth; i++)
        {
            Transform tf = Grid.transform.GetChild(i);
            string s = tf.name.Substring(4);
            int modelid = 0;
            if (int.TryParse(s, out modelid))
            {
                if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(modelid))
                {
                    //技能坐骑判断
                    if (UnitySingleton<DataManager>.Instance.MountDateXML[modelid].Level > UnitySingleton<DataManager>.Instance.CurMountList.hLevel)
                    {
                        tf.FindChild("ride").GetComponent<UISprite>().color=Color.gray;
                    }
                    else
                    {
                        tf.FindChild("ride").GetComponent<UISprite>().color = Color.white;
                    }
                }
                else if (UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(modelid))
                {
                    //伪装坐骑判断
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.ContainsKey(modelid))
                    {
                        tf.FindChild("ride").GetComponent<UISprite>().color = Color.white;
                    }
                    else
                    {
                        tf.FindChild("ride").GetComponent<UISprite>().color = Color.gray;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the description and check marker only on the entry whose suffix equals modelid, and
    /// only if that mount is usable by the rules in _OnClick. Every other entry, including the
    /// template with its empty suffix, is hidden.
    /// </summary>
    public void SetMountUseTip(int modelid)
    {
        if (Grid.transform.childCount > 0)
        {
            int length = Grid.transform.childCount;
            for (int i = 0; i < length; i++)
            {
                Transform tf = Grid.transform.GetChild(i);
                // This is a plain string match, so "item12" matches 12 but not 120.
                if (tf.name.Substring(4).Equals(modelid.ToString()))
                {
                    
                    //技能坐骑判断
                    if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(modelid))
                    {
                        if (UnitySingleton<DataManager>.Instance.MountDateXML[modelid].Level > UnitySingleton<DataManager>.Instance.CurMountList.hLevel)
                        {
                            tf.FindChild("desc").gameObject.SetActive(false);
                            tf.FindChild("check").gameObject.SetActive(false);
                        }
                        else
                        {
                            tf.FindChild("desc").gameObject.SetActive(true);
                            tf.FindChild("check").gameObject.SetActive(true);
                        }
                    }
                    else if (UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(modelid))
                    {
                        //伪装坐骑判断
                        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.ContainsKey(modelid))
                        {
                            tf.FindChild("desc").gameObject.SetActive(true);
                            tf.FindChild("check").gameObject.SetActive(true);
                        }
                        else
                        {
                            tf.FindChild("desc").gameObject.SetActive(false);
                            tf.FindChild("check").gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    tf.FindChild("desc").gameObject.SetActive(false);
                    tf.FindChild("check").gameObject.SetActive(false);
                }
                tf = null;
            }
        }
    }
}
