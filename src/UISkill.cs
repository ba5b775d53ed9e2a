/*
 * The skill window. It shows a tabbed list of skill rows (attack, passive, state), a detail panel
 * for the selected skill, an upgrade button that sends a learn request, and a nine-slot hotkey
 * editor. Rows are Item_CheckSkill instances kept in skillShowList and reused across tabs;
 * skillPoint maps skill ID to row index for the current tab and is rebuilt on each tab change.
 * IsShow gates the public refresh methods, so they do nothing while the window is closed.
 * Equipping goes through OnClick: Btn_Equip opens the slot panel, an Equip_Skill button stages the
 * skill locally in equipPos, and Btn_SureEquip sends one slot to the server. Slots 0–5 map to
 * hotkeys 0–5, and slots 6–8 map to hotkeys 20–22.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game.proto;

public class UISkill : UIWindow
{

    private UISkillDetail uiDetail;
    /// <summary>
    /// Slot button objects, indexed 0–8 to match the children Equip_Skill1..Equip_Skill9.
    /// </summary>
    private GameObject[] EquipSkills = new GameObject[9];
    private GameObject objEquip;
    private GameObject effectObj;

    /// <summary>
    /// Local copy of the skill ID in each slot, with 0 meaning empty. ShowEquip reloads it from the
    /// player's HotKey.
    /// </summary>
    private int[] equipPos = new int[9];

    private UISprite[] spritSkill = new UISprite[9];

    private const int equipSkillNum = 9;
    private int curSelectSkill = 0;
    /// <summary>
    /// Row index of the last clicked row, used by Btn_Equip and UpdateAllSkillEquipState. Each tab
    /// rebuild resets it to 0.
    /// </summary>
    private int spos = 0;
    /// <summary>
    /// Slot picked by the last Equip_Skill click, -1 until a slot is picked. Btn_SureEquip sends
    /// it.
    /// </summary>
    private int CheckEPos = -1;
    private int InitSkillID = 0;

    /// <summary>
    /// EOCC_NUMS is a starting value that differs from the player's occupation, so the first init
    /// always builds the player skill list.
    /// </summary>
    private EOCCUPATION curOccType = EOCCUPATION.EOCC_NUMS;

    private bool showEquip;
    /// <summary>
    /// The skill being placed into a slot, set when Btn_Equip opens the slot panel.
    /// </summary>
    private int selectEquipID = 0;
    private BoxCollider btnupBox;


    private bool IsShow = false;
    private bool bInit = false;
    private UIToggle checkAtk;


    //攻击，被动，状态技能放在新的技能模式
    private int curUIShowType = -1; //1 攻击，2 被动，3 状态

    private UIGrid gridP;
    /// <summary>
    /// The grid's original local position. After a tab change the SpringPosition moves the list
    /// back here, to its top.
    /// </summary>
    private Vector3 uiGridStartPos;
    private SpringPosition springPos;

    /// <summary>
    /// 技能列表
    /// </summary>
    List<Item_CheckSkill> skillShowList = new List<Item_CheckSkill>();

    /// <summary>
    /// 技能列表ID和位置的字典
    /// </summary>
    Dictionary<int, int> skillPoint;

    /// <summary>
    /// 根据ID获取位置
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    private int GetSkillPointByID(int skillID)
    {

        if (skillPoint.ContainsKey(skillID))
        {
            return skillPoint[skillID];
        }
        else
        {
            Helper.LogError.Invoke("没有当前技能的位置信息");
            // Callers other than _Show index skillShowList with this result without checking it,
            // so a skill missing from the current tab ends up indexing with -1.
            return -1;
        }
    }

    private bool bTwoPage = false;



    /// <summary>
    /// The row template cloned for new rows. It is deactivated in InitCompent, so clones start
    /// inactive until CreateSkillItem activates them.
    /// </summary>
    private GameObject InstCheckSkill;

    /// <summary>
    /// 初始化技能数据和界面
    /// </summary>
    private void init()
    {
        InitCompent();

        // The skill lists are rebuilt only when the main player's occupation differs from the one
        // last seen.
        if (curOccType != (EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
        {
            curOccType = (EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
            UnitySingleton<DataManager>.Instance.InitPlayerSkillList();
        }
    }

    //升级成功的时候刷新界面
    public void UpdateSkillShow(int sID)
    {
        if (IsShow == false)
        {
            return;
        }
        init();
        //更新列表
        UpdateAllSkill();

        //位置信息
        int pos = GetSkillPointByID(curSelectSkill);

        //显示数据
        uiDetail.ShowSkillInfo(sID, skillShowList[pos].GetSkillState(), curUIShowType);

        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UpFountion((int)MainFor.MF_SKILL);

        int lv = UnitySingleton<DataManager>.Instance.GetLearnedSkillLv(sID);

        // Hides the effect before starting it again, so a repeat upgrade replays it from the
        // start.
        if (effectObj != null)
        {
            effectObj.SetActive(false);
        }
        // The effect plays only when the learned level is above 0.
        if (lv > 0)
        {
            StartCoroutine(ShowUpLvEffect());
        }

    }

    /// <summary>
    /// Creates the "level_up" pool on first use, then waits frame by frame until it exists before
    /// taking one object. That object is kept in effectObj and reused, shown for 2 seconds each
    /// time.
    /// </summary>
    private IEnumerator ShowUpLvEffect()
    {
        // After Hide destroys effectObj, Unity's == null treats it as null, so the next call takes
        // a fresh object from the pool.
        if (effectObj == null)
        {
            if (UnitySingleton<PoolManager>.Instance.HasThisPool("level_up") == false)
            {
                UnitySingleton<PoolManager>.Instance.CreatePool("level_up", "level_up", AssetType.ASSET_PREFAB, 2, true);
                
                yield return 1;
            }
            // Pool creation may finish on a later frame, so this polls once per frame.
            while (UnitySingleton<PoolManager>.Instance.HasThisPool("level_up") == false)
            {
                yield return 1;
            }
            effectObj = UnitySingleton<PoolManager>.Instance.GetPool("level_up").GetObject();
            effectObj.transform.parent = this.transform;
            effectObj.transform.localPosition = new Vector3(0f, 210f, -65.3f);
            effectObj.transform.localScale = new Vector3(150f, 150f, 150f);
            effectObj.SetActive(true);
            yield return new WaitForSeconds(2f);
            effectObj.SetActive(false);
        }
        else
        {
            effectObj.SetActive(true);
            yield return new WaitForSeconds(2f);
            effectObj.SetActive(false);
        }
    }

    //更新装备界面
    public void UpdateAllSkillEquipState()
    {
        if (IsShow == false)
        {
            return;
        }
        // This covers every row in skillShowList, including rows hidden by the last tab change.
        for (int i=0;i<skillShowList.Count;i++)
        {
            skillShowList[i].SetButtonState();
        }
        //刷新详细信息
        Item_CheckSkill temp = skillShowList[spos];
        // GetSkillID also clears that row's "new" badge.
        int id = temp.GetSkillID();
        uiDetail.ShowSkillInfo(id, temp.GetSkillState(), curUIShowType);

    }

    private void InitCompent()
    {
        // Runs once; later init calls skip the child lookups and the pool registration.
        if (bInit)
        {
            return;
        }
        bInit = true;
        uiDetail = this.transform.FindChild("Skill_Detail").GetComponent<UISkillDetail>();
        checkAtk = this.transform.FindChild("CheckBtn/Check_Atk").GetComponent<UIToggle>();

        gridP = this.transform.FindChild("SkillNewPanel/Grid").GetComponent<UIGrid>();
        uiGridStartPos = gridP.transform.localPosition;
        springPos = gridP.GetComponent<SpringPosition>();


        InstCheckSkill = this.transform.FindChild("ItemSkill").gameObject;


        GameObject instSkill = this.transform.FindChild("ItemSkill").gameObject;

        btnupBox = this.transform.FindChild("Skill_Detail/Btn_LevelUp").GetComponent<BoxCollider>();

        // Deactivated before it is registered and before any clone is made, so the template itself
        // never shows in the list.
        instSkill.SetActive(false);

        UnitySingleton<PoolManager>.Instance.CreatePool("ItemSkill", instSkill, 5, false);



        objEquip = this.transform.FindChild("SkillEquip").gameObject;

        // Each slot child is named with a one-based number, for example index 0 →
        // "Equip_Skill1/Sprit_Icon".
        for (int i = 0; i < equipSkillNum; i++)
        {

            spritSkill[i] = objEquip.transform.FindChild("Equip_Skill" + (i + 1).ToString() + "/Sprit_Icon").GetComponent<UISprite>();
            EquipSkills[i] = objEquip.transform.FindChild("Equip_Skill" + (i + 1).ToString()).gameObject;
        }
    }

    /// <summary>
    /// Opens on the attack tab. If the window is already open, _Show returns at once, so only
    /// bTwoPage and the effect are reset.
    /// </summary>
    public override void Show()
    {
        _Show(1);
        bTwoPage = false;

        if (effectObj != null)
        {
            effectObj.SetActive(false);
        }
    }

    /// <summary>
    /// 打开不同类型的技能
    /// </summary>
    /// <param name="showT"></param>
    public void Show(int showT)
    {
        if (IsShow == false)
        {
            _Show(showT);
        }
        else
        {
            ShowSkillByType(showT);
        }
    }

    /// <summary>
    /// Order matters: init sets up widgets and skill lists, UpdateAllSkill refreshes rows left from
    /// the last opening, then the selection is chosen, the window is activated, and finally the tab
    /// is built.
    /// </summary>
    private void _Show(int showT)
    {
        if (IsShow == true)
        {
            return;
        }
        IsShow = true;

        init();

        UpdateAllSkill();


        //可升级技能的操作
        if (UnitySingleton<UIManager>.Instance.NeedShowSkillUP && UnitySingleton<UIManager>.Instance.CanUpSkillID != 0)
        {
            curSelectSkill = UnitySingleton<UIManager>.Instance.CanUpSkillID;
            // The upgrade hint is consumed, so it steers only one opening.
            UnitySingleton<UIManager>.Instance.NeedShowSkillUP = false;
        }
        else
        {
            curSelectSkill = InitSkillID;
        }

        // skillPoint is null until some tab has been built, so on the very first opening the
        // hinted skill cannot be located here.
        if (curSelectSkill != 0 && skillPoint != null)
        {
            //指引的技能
            int pos = GetSkillPointByID(curSelectSkill);
            if (pos >= 0)
            {
                uiDetail.ShowSkillInfo(curSelectSkill, skillShowList[pos].GetSkillState(), showT);
            }
        }

        this.gameObject.SetActive(true);

        ShowSkillByType(showT);
    }

    public override void Hide()
    {
        if (IsShow == false)
        {
            return;
        }
        // Resets the toggles so the next opening starts on the attack tab with the first row
        // checked.
        IsShow = false;

        //释放默认打开的界面
        checkAtk.value = true;
        if (skillShowList.Count > 0)
        {
            skillShowList[0].CheckMe(true);
        }

        this.gameObject.SetActive(false);

        objEquip.SetActive(false);

        if (effectObj != null)
        {
            // Destroyed without setting the field to null; ShowUpLvEffect relies on Unity's null
            // comparison to replace it.
            Destroy(effectObj);
        }
        // Setting -1 makes the next ShowSkillByType rebuild the list even for the tab that was
        // open before.
        curUIShowType = -1;
        showEquip = false;
    }
    
    /// <summary>
    /// 发送装备信息给服务端
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="value"></param>
    private void SendEquipPos(int pos,int value)
    {
        
        // pos is already a hotkey index after the 6–8 → 20–22 mapping; value 0 clears the hotkey.
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(pos, value);
    }

    /// <summary>
    /// 取消装备
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="skillID"></param>
    private void CanelEquip(int pos, int skillID)
    {
        // Clears every hotkey that holds skillID across the nine mapped slots, sending one clear
        // message for each match. Unequipping therefore takes effect at once, with no confirm
        // step.
        int t = 0;
        for (int posD = 0; posD < 9; posD++)
        {
            t = posD;
            if (posD > 5)
            {
                t = posD + 14;
            }
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[t] == skillID)
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[t] = 0;
                SendEquipPos(t, 0);
            }
        }
        // pos is the list row index from the caller, not a slot index, so slots are found by
        // skill ID.
        for (int slot = 0; slot < equipSkillNum; slot++)
        {
            if (equipPos[slot] == skillID)
            {
                equipPos[slot] = 0;
            }
        }
    }

    /// <summary>
    /// 显示装备界面
    /// </summary>
    private void ShowEquip()
    {
        // Makes the panel visible, sets which slots are usable, then reloads equipPos from the
        // player's hotkeys, discarding any staged swaps that were not confirmed.
        objEquip.SetActive(true);
        CheckSkillItem();
        showEquip = true;
        //读取并显示所有可装备技能 equipPos
        int t = 0;
        for (int i = 0; i < equipSkillNum; i++)
        {
            equipPos[i] = 0;
            t = i;
            if (t > 5)
            {
                t = i + 14;
            }
          
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[t] != 0)
            {
                int sid = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[t];
                equipPos[i] = sid;

                spritSkill[i].gameObject.SetActive(true);

                // Icons here come from the record for the learned level, while EquipSkill uses
                // level-1 records.
                spritSkill[i].spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(sid, UnitySingleton<DataManager>.Instance.GetLearnedSkillLv(sid)).SkillIconName;
            }
            else
            {
                spritSkill[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 更新所有列表
    /// </summary>
    private void UpdateAllSkill()
    {

        for (int i = 0; i < skillShowList.Count; i++)
        {
            skillShowList[i].UpdateState();
        }
    }


    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // Only clicks are acted on; the other events are received and ignored.
        switch (envent)
        {
            case EUIEvent.OnPress:

                break;
            case EUIEvent.OnRelease:

                break;
            case EUIEvent.OnClick:
                OnClick(name);
                break;
            case EUIEvent.OnDragUp:
                break;
            case EUIEvent.OnDragFinish:
                
                break;
        }
    }

    /// <summary>
    /// 修改装备栏
    /// </summary>
    private void CheckSkillItem()
    {

        // Slot 1 is always shown. The other slots depend on function checks: slot 2 on 100, slot 3
        // on 101, and slots 4–9 all on 102, because j is capped at 2.
        EquipSkills[0].gameObject.SetActive(true);


        for (int i = 0; i < equipSkillNum-1; i++)
        {
            int j = i;
            if (j > 2)
            {
                j = 2;
            }
            EquipSkills[i + 1].gameObject.SetActive(UnitySingleton<DataManager>.Instance._FunctionCanUse(100 + j, false));
        }

    }


    private int EquipOrUnEquip = 1;       //玩家装备的操作是 装备还是卸载  ,1 表示装备   2 表示 卸载

    private void OnClick(string name)
    {

        // Row names carry a two-digit row index. For example, "ItemSkill_07" parses to 7, which
        // indexes skillShowList directly.
        if (name.StartsWith("ItemSkill_"))
        {
            //新的技能分类的点击操作
            
            string[] t = name.Split('_');
            spos = int.Parse(t[1]);
            Item_CheckSkill ss = skillShowList[spos];
            //设置右侧详细显示
            int ID = ss.GetSkillID();

            uiDetail.ShowSkillInfo(ID, ss.GetSkillState(), curUIShowType);
            curSelectSkill = ID;
        }


        //左下装备栏
        switch (name)
        {

            case "Btn_Equip":           //显示装备栏或者卸载一个技能
                
                // The button toggles: an equipped skill is removed at once, and an unequipped one
                // opens the slot panel only if SkillCanEquip allows it.
                bool equiped = skillShowList[spos].GetSkillState();
                if (equiped)
                {
                    EquipOrUnEquip = 2;
                    CanelEquip(spos, skillShowList[spos].GetSkillID());
                }
                else
                {
                    EquipOrUnEquip = 1;
                    int sID = skillShowList[spos].GetSkillID();

                    if (SkillCanEquip(sID))
                    {
                        ShowEquip();
                        selectEquipID = sID;
                    }
                }
                break;
            case "Equip_Skill1":
                    EquipSkill(0);
                    break;
            case "Equip_Skill2":
                    EquipSkill(1);
                    break;
            case "Equip_Skill3":
                    EquipSkill(2);
                    break;
            case "Equip_Skill4":
                    EquipSkill(3);
                    break;
            case "Equip_Skill5":
                    EquipSkill(4);
                    break;
            case "Equip_Skill6":
                    EquipSkill(5);
                    break;
            case "Equip_Skill7":
                    EquipSkill(6);
                    break;
            case "Equip_Skill8":
                    EquipSkill(7);
                    break;
            case "Equip_Skill9":
                    EquipSkill(8);
                    break;
            case "Btn_SureEquip":

                showEquip = false;
                objEquip.SetActive(false);

                // Maps the picked slot to its hotkey index, for example slot 7 → 21. Only this
                // slot is sent; the other slot changed by a swap in EquipSkill stays local.
                int npos = CheckEPos;
                if (npos > 5)
                {
                    npos = npos + 14;
                }

                //向服务器发送数据
           
                SendEquipPos(npos,selectEquipID);

                break;
            case "Btn_LevelUp":


                //跨服区域学习技能的提示
                if (UnitySingleton<GameApp>.Instance.isCrossServerNow==true)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(710652));
                    return;
                }

                UnitySingleton<NetManager>.Instance.SendLearnSkill(curSelectSkill);
                break;
            case "Check_Atk":

                // Check_Other opens type 3 (SkillPlayerState) and Check_State opens type 2
                // (SkillPlayerPassivity).
                ShowSkillByType(1);

                break;
            case "Check_Other":

                ShowSkillByType(3);


                break;
            case "Check_State":

                ShowSkillByType(2);


                break;
            case "btn_change":

                // Flips the page flag and reloads the slot panel from the hotkeys.
                bTwoPage = !bTwoPage;
                ShowEquip();
                break;
        }
    }
    /// <summary>
    /// 技能升级
    /// </summary>
    private void SendSkillUp()
    {

        // Builds and serializes the learn request by hand, while Btn_LevelUp goes through
        // NetManager.SendLearnSkill.
        ReqLearnSkillMessage req = new ReqLearnSkillMessage();
        req.SkillID = curSelectSkill;
       
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(req, (int)req.msgID));
    }
    /// <summary>
    /// 装备技能
    /// </summary>
    /// <param name="pos"></param>
    private void EquipSkill(int pos)
    {
        // Changes only equipPos and the slot icons; nothing is sent until Btn_SureEquip. Clicking
        // a slot that already holds the selected skill does nothing.
        CheckEPos = pos;
            //在已经装备的位置修改
            if (equipPos[pos] == 0 || equipPos[pos] != selectEquipID)
            {

                //查找是否已经在其他地方装备
                int find = findSkillPos(selectEquipID);
                // For example, with equipPos [A, B, 0, …] and A selected, clicking slot 1 finds A
                // at 0, moves B to slot 0 and puts A in slot 1. If the target slot was empty, the
                // old slot is cleared and its icon hidden.
                if (find == -1)
                {
                    //没找到  直接装备

                    equipPos[pos] = selectEquipID;
                    spritSkill[pos].gameObject.SetActive(true);
                    spritSkill[pos].spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(selectEquipID, 1).SkillIconName;
                }
                else
                {
                    //交换装备的位置
                    equipPos[find] = equipPos[pos];
                    if (equipPos[pos] != 0)
                    {
                        spritSkill[find].spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(equipPos[pos], 1).SkillIconName;
                    }
                    else
                    {
                        spritSkill[find].gameObject.SetActive(false);
                    }

                    equipPos[pos] = selectEquipID;
                    spritSkill[pos].gameObject.SetActive(true);
                    spritSkill[pos].spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(selectEquipID, 1).SkillIconName;

                }
            }

    }

    /// <summary>
    /// 查找已经存在的技能
    /// </summary>
    /// <param name="sID"></param>
    /// <returns></returns>
    private int findSkillPos(int sID)
    {
        // Scans all slots, so it returns the last slot that matches, or -1 if there is none.
        int ret = -1;
        for (int i = 0; i < equipSkillNum; i++)
        {
            if (equipPos[i] == sID)
            {
                ret = i;
            }
        }
        return ret;
    }

    /// <summary>
    /// 技能是否可以装备
    /// </summary>
    /// <param name="sID"></param>
    /// <returns></returns>
    private bool SkillCanEquip(int sID)
    {
        // A skill can be equipped only if the player has learned it, its level-1 record exists,
        // and its SkillType is not 2.
        SkillInfo playerSkill = UnitySingleton<DataManager>.Instance.GetMainPlayerSkill(sID);
        SkillModel model = UnitySingleton<DataManager>.Instance.GetSkillByID(sID, 1);
        //是否学会  1表示序章技能，不是这个技能需要学习
        if (playerSkill == null || model == null || model.SkillType == 2)
        {

            return false;
        }
        return true;


    }
    private bool SkillHas(int sID)
    {
        SkillInfo playerSkill = UnitySingleton<DataManager>.Instance.GetMainPlayerSkill(sID);

        //是否学会
        if (playerSkill == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Index in skillShowList of the next row to reuse, counted from 0 on every rebuild.
    /// </summary>
    private int createSkillIndex = 0;
    private void ShowSkillByType(int type)
    {

        createSkillIndex = 0;
        // Choosing the tab already shown does nothing, so list state and selection are kept.
        if(type==curUIShowType){
            return;
        }
        curUIShowType = type;

        //这样直接实例化和关闭就可以了
        ClearItem();
        
        // A new map on each rebuild. Its values are row indices, because rows are reused from
        // index 0 in list order.
        skillPoint = new Dictionary<int, int>();



        if (curUIShowType == 1)
        {
            // Sets the toggle here so it matches when the attack tab is opened from code rather
            // than by a click.
            checkAtk.value = true;
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.SkillPlayerActive.Count; i++)
            {
                CreateSkillItem(UnitySingleton<DataManager>.Instance.SkillPlayerActive[i], i);
            }
        }
        else if (curUIShowType == 3)
        {
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.SkillPlayerState.Count; i++)
            {
                CreateSkillItem(UnitySingleton<DataManager>.Instance.SkillPlayerState[i], i);
            }
        }
        else if (curUIShowType == 2)
        {
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.SkillPlayerPassivity.Count; i++)
            {
                CreateSkillItem(UnitySingleton<DataManager>.Instance.SkillPlayerPassivity[i], i);
            }
        }



        if (skillShowList.Count == 0)
        {
            return;
        }
        //设置默认打开的第一个
        curSelectSkill = skillShowList[0].GetSkillID();
        skillShowList[0].CheckMe(true);

        spos = 0;

        uiDetail.ShowSkillInfo(skillShowList[0].GetSkillID(), skillShowList[0].GetSkillState(), type);

        //调整位置
        gridP.Reposition();
        gridP.repositionNow = true;
        // Fetched again in case the component was not there during InitCompent.
        if(springPos==null){
            springPos = gridP.GetComponent<SpringPosition>();
        }
        if (springPos != null)
        {
            springPos.target = uiGridStartPos;
            springPos.enabled = true;
        }
    }

    private void ClearItem()
    {
        for (int i = 0; i < skillShowList.Count; i++)
        {
            skillShowList[i].gameObject.SetActive(false);
        }
        
    }


    /// <summary>
    /// Reuses the row at createSkillIndex if there is one; otherwise it clones the template under
    /// the grid and adds the clone to skillShowList.
    /// </summary>
    private void  CreateSkillItem(int sID,int pos)
    {
        Item_CheckSkill item;
        if (createSkillIndex < skillShowList.Count)
        {
            item = skillShowList[createSkillIndex];
        }
        else
        {
            GameObject obj = Instantiate(InstCheckSkill) as GameObject;
            item = obj.GetComponent<Item_CheckSkill>();

            item.transform.parent = gridP.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            skillShowList.Add(item);
            
        }
        item.SetData(sID, pos);
        // Pads to two digits, for example pos 3 → "ItemSkill_03" and pos 12 → "ItemSkill_12",
        // which OnClick parses back to an index.
        item.name = "ItemSkill_" + (pos >= 10 ? pos.ToString() : "0" + pos.ToString());
        // Dictionary.Add throws if the same skill ID appears twice in one tab's list.
        skillPoint.Add(sID, pos);
        item.gameObject.SetActive(true);
        // The "new" badge shows only on the first rebuild after learning, because the ID is
        // removed from SkillNewLearn once displayed.
        if (UnitySingleton<DataManager>.Instance.SkillNewLearn.Contains(sID))
        {
            item.SetLearnShow(true);
            UnitySingleton<DataManager>.Instance.SkillNewLearn.Remove(sID);
        }
        else
        {
            item.SetLearnShow(false);
        }
        createSkillIndex++;
    }

    

    
    public override EUIType GetUIType()
    {
        return EUIType.UISKILL;
    }
     
}
