/*
 * Renders one mount-collection group row: its name, up to four stat bonuses for the player's
 * occupation, up to four mount icons tinted by whether each mount is active, and an activate
 * button styled by the group's activation state. ShowItem is the entry point. It first calls
 * InComte, which looks up the child widgets on the first call and hides the bonus labels on every
 * call, and then fills the row from a MountCollectionItem. OnUIEvent reads the group id back from
 * the parent object's "Item_" name. It uses that id to send an activation request through
 * NetManager or to show a tip from NetManager.MountCollectList. IsActived is public so the owning
 * list window can mark the row as activated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ItemReward : UIWindow
{
    private UILabel GroupName;
    private GameObject ItemGroupOfMount;
    private UISprite MountItem1;
    private UISprite MountItem2;
    private UISprite MountItem3;
    private UISprite MountItem4;
    private UILabel[] PropertyAdd = new UILabel[4];
    private UISprite[] MountItem = new UISprite[4];
    /// <summary>
    /// Guards the one-time child lookup in InComte, so repeated ShowItem calls reuse the cached
    /// widgets.
    /// </summary>
    private bool IsInte = false;
    /// <summary>
    /// Scratch list of "type=value" bonus strings for the current ShowItem call; it is cleared at
    /// the end of that call.
    /// </summary>
    private List<String> ActorDescr = new List<string>();
    private UISprite Btn_Active_Bg;
    private UILabel Btn_Active_label;
    /// <summary>
    /// Becomes true when the group state is 2, or when MountCollection reports a successful
    /// activation; while true, the activate button sends no request.
    /// </summary>
    public bool IsActived = false;
    private void Start()
    {
        
    }
    /// <summary>
    /// 隐藏显示属性的Label
    /// </summary>
    private void HideUIActor()
    {
        // Hides every bonus label so a row refilled with fewer bonuses than before shows no
        // leftover text; ShowItem re-enables only the labels it fills.
        for (int i = 0; i < PropertyAdd.Length; i++) 
        {
            PropertyAdd[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void InComte()
    {
        
        // Each FindChild path must exist under this row, otherwise the following GetComponent call
        // fails on the missing child.
        if (IsInte == false)
        {
            IsInte = true;
            GroupName = transform.FindChild("GroupName").GetComponent<UILabel>();
            PropertyAdd[0] = transform.FindChild("PropertyAdd1").GetComponent<UILabel>();
            PropertyAdd[1] = transform.FindChild("PropertyAdd2").GetComponent<UILabel>();
            PropertyAdd[2] = transform.FindChild("PropertyAdd3").GetComponent<UILabel>();
            PropertyAdd[3] = transform.FindChild("PropertyAdd4").GetComponent<UILabel>();
            ItemGroupOfMount = transform.FindChild("ItemGroupOfMount").gameObject;
            MountItem[0] = ItemGroupOfMount.transform.FindChild("MountItem1/bgShow").GetComponent<UISprite>();
            MountItem[1] = ItemGroupOfMount.transform.FindChild("MountItem2/bgShow").GetComponent<UISprite>();
            MountItem[2] = ItemGroupOfMount.transform.FindChild("MountItem3/bgShow").GetComponent<UISprite>();
            MountItem[3] = ItemGroupOfMount.transform.FindChild("MountItem4/bgShow").GetComponent<UISprite>();
            Btn_Active_Bg = transform.FindChild("Btn_Active/Sprite").GetComponent<UISprite>();
            Btn_Active_label = transform.FindChild("Btn_Active/Label").GetComponent<UILabel>();
        }
        // Runs on every call, not only the first, so each ShowItem starts from an empty set of
        // bonus labels.
        HideUIActor();
    }
    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
       // The clicked control sits directly under the row object, whose name ("Item_007", for
       // example) carries the group id.
       String name = obj.transform.parent.name;

       if(obj.transform.name.StartsWith("Btn_Active") && name.StartsWith("Item"))
       {
             // "Item_007" becomes "007", which int.TryParse reads as 7.
             name = name.Replace("Item_", string.Empty);
             int id = 0;
             if(int.TryParse(name,out id))
             {
                    // Once the group is activated, further clicks do nothing, which prevents a
                    // repeat request.
                    if (!IsActived)
                    {
                        UnitySingleton<NetManager>.Instance.SendReqCollectHorseMessage(id);
                    }
             }
       }
       if (obj.transform.name.StartsWith("Btn_FindTips") && name.StartsWith("Item"))
       {
                name = name.Replace("Item_", string.Empty);
                int id = 0;
              if(int.TryParse(name,out id))
              {
                    Helper.LogError("HelP" + id);
                    // Uses the group id as a 1-based position in MountCollectList, so id 7 reads
                    // element 6.
                    if (UnitySingleton<NetManager>.Instance.MountCollectList[id-1] != null)
                    {
                        int descText = UnitySingleton<NetManager>.Instance.MountCollectList[id-1].q_desc;
                        UnitySingleton<UIManager>.Instance.ShowTip(descText);
                        Helper.LogError("HelP" + descText);
                    }
              }
       }
    }
    private void _OnClick(string name)
    {
        
        switch (name)
        {
            case "Btn_Active":
                break;
            case "Btn_FindTips":
                break;
        }
    }
    /// <summary>
    /// 依条件隐藏坐骑
    /// </summary>
    private void DoneShowIcon()
    {
        int n=MountItem.Length;
        for (int i = 0; i < n; i++)
        {
            // A slot whose sprite is still "ZB_empty" after filling has no mount, so it is hidden.
            if(MountItem[i].spriteName=="ZB_empty"){
                MountItem[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 显示相应Item
    /// </summary>
    /// <param name="obj">坐骑收藏组数据</param>
    /// <param name="actor">角色职业</param>
    public void ShowItem(MountCollectionItem obj,int actor)
    {
        InComte();
        GroupName.text =  UnitySingleton<DataManager>.Instance.GetString(obj.q_name);
        int ActorCount = obj.ActorGroup.Count;
        string ss = string.Empty;
        // Among ActorGroup entries, the last one whose text begins with the occupation number is
        // kept; if none match, ss stays empty and no bonuses are shown.
        for (int i = 0; i < ActorCount; i++)
        {
            string ActorMark = actor.ToString();
            if (obj.ActorGroup[i].StartsWith(ActorMark))
            {
                
                ss = obj.ActorGroup[i];
            }
        }
        // Example: for the entry "2,5=30,7=10", ds is ["2","5=30","7=10"]; the loop skips ds[0],
        // the occupation, and queues "5=30" and "7=10". An empty ss splits to one element, so
        // nothing is queued.
        string[] ds = ss.Split(',');
        for (int i = 1; i < ds.Length; i++)
        {
            ActorDescr.Add(ds[i]);
        }
        string test = string.Empty;
        for (int i = 0; i < ActorDescr.Count; i++)
        {
            string[] ss1 = ActorDescr[i].Split('=');
            int Descr= 0;
            int Num = 0;
            // Each queued item is split into an attribute type and a value; if either part fails
            // to parse, that label stays hidden.
            if (int.TryParse(ss1[0], out Descr) && int.TryParse(ss1[1], out Num))
            {
                AddonInfo info = new AddonInfo();
                info.type =  Descr;
                string SettingContent =  MySingleton<Helper>.Instance.GetAddionString(info);
                // The text for the attribute type is built with no value set. When it ends in
                // "+0", that suffix is removed, and a few long attribute names are replaced with
                // their short forms before the real value is appended.
                if (SettingContent.EndsWith("+0"))
                {
                    SettingContent = SettingContent.Replace("+0", string.Empty);
                    switch (SettingContent)
                    { 
                        case "魔法反伤:":
                            SettingContent = "魔反";
                            break;
                        case "物理反伤:":
                            SettingContent = "物反";
                            break;
                        case "魔伤减免:":
                            SettingContent = "魔减";
                            break;
                        case "物伤减免:":
                            SettingContent = "物减";
                            break;
                        case "暴击伤害:":
                            SettingContent = "暴伤";
                            break;
                    }
                   
                }
                // Appends the value inside an NGUI colour tag; for type text "X:" and Num 30 the
                // label reads "X:[2BEE2BFF]+30[-]".
                test = SettingContent + "[2BEE2BFF]" + "+" + Num + "[-]";
                // The label index follows the pair's position in ActorDescr, so the second pair
                // always goes to the second label.
                PropertyAdd[i].text = test;
                PropertyAdd[i].gameObject.SetActive(true);
            }
        }
        // Because ActorDescr is a field, skipping this Clear would make the next ShowItem call
        // show this group's bonuses again.
        ActorDescr.Clear();
        int IdCount = obj.IdAndState.Count;
        for(int i=0;i<IdCount;i++)
        {
            int id = 0;

            id = obj.IdAndState[i].rewardId;
            bool b = obj.IdAndState[i].IsActive;
            // The reward id is looked up as a mount first and then as a disguise; if both tables
            // contain it, the disguise icon wins because it is applied last. Active mounts are
            // white and inactive ones gray.
            if(UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(id))
            {
                MountItem[i].spriteName= UnitySingleton<DataManager>.Instance.MountDateXML[id].Icon;
                if (b)
                {
                    MountItem[i].color = Color.white;
                }
                else
                {
                    MountItem[i].color = Color.gray;
                }
            }
            if(UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(id))
            {
                MountItem[i].spriteName= UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[id].Icon;
                if (b)
                {
                    MountItem[i].color = Color.white;
                }
                else
                {
                    MountItem[i].color = Color.gray;
                }
            }
        }
        // Runs after the icons are assigned, so only slots that no reward id filled still carry
        // the empty sprite.
        DoneShowIcon();
        int isActive = obj.IsActivate;
        // State 0 and state 1 share the same label text but use different button sprites; state 2
        // marks the row activated and switches both sprite and label. Any other value leaves the
        // button unchanged.
        if (isActive.Equals(0))
        {
            Btn_Active_Bg.spriteName = "SK__button5hb";
            Btn_Active_label.text = UnitySingleton<DataManager>.Instance.GetString(710301);
        }
        if (isActive.Equals(1))
        {
            Btn_Active_Bg.spriteName = "SK__button5";
            Btn_Active_label.text = UnitySingleton<DataManager>.Instance.GetString(710301);
        }

        if (isActive.Equals(2))
        {
            IsActived = true;
            Btn_Active_Bg.spriteName = "ZB_button";
            Btn_Active_label.text = UnitySingleton<DataManager>.Instance.GetString(700433);
        }
    }
    private void Update()
    { 
        
    }
}
