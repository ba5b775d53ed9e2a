/*
 * Runs one tutorial guide step at a time from GuideData. Show first checks that the step still
 * applies, such as an equipped weapon or an owned item. It then opens an NPC talk panel,
 * highlights a target transform, or finds the needed package slot and re-enters Show with it.
 * Highlighting may clone the target under the guide node and attach a click handler and tip
 * marker; Update keeps the clone aligned and can advance steps on a timer. Steps advance through
 * UIManager.OnGuideEnd(next), and Show, Hide and every abort report indices to
 * DataManager.SetGuideOver, singly or along the whole Next chain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIGuide : UIWindow
{
    #region common data
    /// <summary>
    /// Seconds accumulated by AutoNext; reset on each Show and whenever an automatic advance fires.
    /// </summary>
    float autoTime = 0;
    const float _autoTime = 3f;
    UIGuideTalk TalkUI;
    UILabel NameLabel;
    UILabel DescLabel;
    Transform RolePos;
    GameObject MountGuide;
    /// <summary>
    /// next is the index handed to OnGuideEnd to advance; index is the current step, used for tips
    /// and SetGuideOver.
    /// </summary>
    int next;
    int index;
    int nextAlpha;
    public Transform guide;
    Transform tran;
    /// <summary>
    /// Clone of the highlighted target placed under guide; null when the target itself is used.
    /// </summary>
    public Transform instan;

    GameObject bgObj;
    bool bInit;

    void Awake()
    {
        guide = transform.FindChild("guide");
        MountGuide = transform.FindChild("MountGuide").gameObject;
        MountGuide.SetActive(false);
    }

    void Show(GuideData data, Transform tran, int functionIndex)
    {
        InitCompent();
        autoTime = 0;
        if (data.Fairy != 0)
        {
            UnitySingleton<UIManager>.Instance.SetGuideSp(data);
        }
        else
        {
            UnitySingleton<UIManager>.Instance.HideGuideSp();
        }

        //兼容临时保存的引导
        index = data.Index;
        // A step aimed at the weapon slot or the first package item is dropped, together with its
        // whole chain, when the player has no weapon or the equip check fails.
        if (data.Pos.IndexOf("Box_Equip_Weapon") != -1)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipment(EquipPosition.WEAPON) == null)
            {
                OverGuideGroup();
                index = 0;
                next = 0;
                Hide();
                return;
            }
        }
        if (data.Pos.IndexOf("PackageBox/PackageGrid/Box_PackageItem0") != -1)
        {
            if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bEquipOnEquipment())
            {
                OverGuideGroup();
                index = 0;
                next = 0;
                Hide();
                return;
            }
        }

        transform.FindChild("GuideStart").gameObject.SetActive(false);
        this.tran = null;
        instan = null;
        if (null == guide)
        {
            guide = transform.FindChild("guide");
        }
        next = data.Next;
        index = data.Index;
        nextAlpha = data.NextAlpha;
        bgObj = transform.FindChild("bg").gameObject;
        // Type 1 shows the tinted mask; SetAlpha can later make it transparent.
        if (data.Type == 1)
        {
            bgObj.SetActive(true);
            bgObj.GetComponent<UISprite>().color = new Color(0.3f, 0.5f, 0.5f, 0.46f);
        }
        else
            bgObj.SetActive(false);

        base.Show();
        this.tran = tran;

        // A '#' in Pos marks a talk step. Otherwise a positive functionIndex skips highlighting
        // entirely and only reports the step.
        if (data.Pos.IndexOf("#") != -1)
        {
            CheckTalkPos(data);
        }
        else if (functionIndex <= 0)
        {
            if (tran != null)
            {
                SetGuideShowTran(data, tran);
            }
            else
            {
                // Without a target transform these indices locate an item in the package. A
                // missing item or invalid slot ends the whole group and hides the window.
                switch (data.Index)
                {
                    // Shows the GuideStart panel, which the BtnIndex1 click closes.
                    case 1:
                        transform.FindChild("GuideStart").gameObject.SetActive(true);
                        break;
                    case 301:
                        //检查三维护符的背包位置
                        int pos1 = 0;
                        pos1 = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetFirstTypeGoods(EquipPosition.Jewel);
                        CheckPos(pos1, data);
                        break;
                    case 42:
                        //检查药水的位置
                        var medicine = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("初级治疗药水");
                        if( medicine != null )
                        {
                            int pos2 = medicine.PackegPos;
                            CheckPos(pos2, data);
                        }
                        else
                        {
                            OverGuideGroup();
                            index = 0;
                            next = 0;
                            Hide();
                        }
                        break;

                    case 222:
                        //检查战马的位置
                        var mount = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("祥瑞战马");
                        if( mount != null )
                        {
                            int pos3 = mount.PackegPos;
                            CheckPos(pos3, data);
                        }
                        else
                        {
                            OverGuideGroup();
                            index = 0;
                            next = 0;
                            Hide();
                        }
                        break;
                    case 7201:
                        //检查药池的位置
                        var bigMedicine = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("小瓶生命冰泉");
                        if( bigMedicine != null )
                        {
                            int bigMedicinePos = bigMedicine.PackegPos;
                            CheckPos(bigMedicinePos, data);
                        }
                        else
                        {
                            OverGuideGroup();
                            index = 0;
                            next = 0;
                            Hide();
                        }
                        break;

                    case 124:
                        //检查气血水晶的背包位置
                        var crystal = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("1级气血水晶");
                        if( crystal != null && UnitySingleton<UIManager>.Instance.GetUIPapkage() != null )
                        {
                            // This step takes the slot from the package UI's own lookup rather
                            // than from the item's stored PackegPos.
                            int crystalPackagePos = UnitySingleton<UIManager>.Instance.GetUIPapkage().GetGoodsPos(crystal.ID);
                            CheckPos(crystalPackagePos, data);
                        }
                        else
                        {
                            OverGuideGroup();
                            index = 0;
                            next = 0;
                            Hide();
                        }
                        break;

                    case 227:
                        // The mount panel stays up until its own click hides it and sends
                        // MountAsk.
                        MountGuide.SetActive(true);
                        break;

                    case 373:
                        //检查白石
                        var stone = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("白色血色魔石");
                        if( stone != null )
                        {
                            int crystalPackagePos = stone.PackegPos;
                            CheckPos(crystalPackagePos, data);
                        }
                        else
                        {
                            OverGuideGroup();
                            index = 0;
                            next = 0;
                            Hide();
                        }
                        break;

                    case 444:
                        //检查强效治疗药水的位置
                        var mediumMedicine = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods("强效治疗药水");
                        if( mediumMedicine != null )
                        {
                            int mediumMedicinePos = mediumMedicine.PackegPos;
                            CheckPos(mediumMedicinePos, data);
                        }
                        else
                        {
                            OverGuideGroup();
                            index = 0;
                            next = 0;
                            Hide();
                        }
                        break;

                    default:
                        Helper.LogError( "没有处理该引导："+data.Index);
                        break;
                }
            }
        }
        
        // Reached also after a nested Show from CheckPos, so such a step is reported both there
        // and here.
        OverGuide();
    }

    void CheckPos(int pos, GuideData data)
    {
        // Slots 0 to 99 are accepted, twenty per page: slot 45 opens page 45 / 20 + 1 = 3 and
        // targets Box_PackageItem45.
        if (pos >= 0 && pos <= 99)
        {
            UnitySingleton<UIManager>.Instance.ShowPage(pos / 20 + 1);
            Transform medicine444tran = transform.parent.FindChild("UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem" + pos);
            // Re-enters Show with the slot as target, which leads on to SetGuideShowTran.
            if (medicine444tran != null)
                Show(data, medicine444tran);
            else
            {
                Helper.LogError("not found this UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem" + pos);
                OverGuideGroup();
                index = 0;
                next = 0;
                Hide();
            }
        }
        else
        {
            OverGuideGroup();
            index = 0;
            next = 0;
            Hide();
        }
    }

    public void Show(GuideData data, Transform tran)
    {
        Show(data, tran, 0);
    }

    public void Show(GuideData data, int functionIndex)
    {
        Show(data, null, functionIndex);
    }

    /// <summary>
    /// 初始化引导组件
    /// </summary>
    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            TalkUI = transform.FindChild("TalKUI").GetComponent<UIGuideTalk>();
            NameLabel = TalkUI.transform.FindChild("Label_01NpcName").GetComponent<UILabel>();
            DescLabel = TalkUI.transform.FindChild("Label_02NpcWord").GetComponent<UILabel>();
            RolePos = TalkUI.transform.FindChild("NPCPos");
        }
        if (TalkUI.showWindow)
            TalkUI.Hide();
    }

    public void Show(GuideData data)
    {
        Show(data, null, 0);
    }

    /// <summary>
    /// 设置引导显示范围
    /// </summary>
    void SetGuideShowTran(GuideData gdata,Transform tran)
    {
        // send stays null unless a clone was made, so the uncloned branch always gets a
        // UIGuideClick.
        UIEventSend send = null;
        if (gdata.Type == 1 && gdata.Clone == 0 )
        {
            // Instantiate without a parent leaves the clone at the root. Setting localScale to the
            // target's lossyScale there gives it the same world scale, and assigning parent
            // afterwards keeps that world position and scale. The local z is then forced to 20.
            instan = GameObject.Instantiate(tran.gameObject).transform;
            instan.gameObject.SetActive(true);
            instan.position = tran.position;
            instan.localScale = tran.lossyScale;
            instan.parent = guide;
            instan.name = tran.name;
            instan.localPosition = new Vector3(instan.localPosition.x, instan.localPosition.y, 20);
            send = instan.GetComponent<UIEventSend>();
            SetTips(gdata, instan);
        }
        
        // A clone carrying UIEventSend is given the next index directly. Otherwise a UIGuideClick
        // is added to the clone or to the original target, and the tip marker goes on whichever
        // object receives the click.
        if (send != null)
            send.SetGuide(next);
        else
        {
            UIGuideClick uigc;
            if (gdata.Type == 1 && gdata.Clone == 0)
                uigc = instan.gameObject.AddComponent<UIGuideClick>();
            else
            {
                uigc = tran.gameObject.AddComponent<UIGuideClick>();
                SetTips(gdata, tran);
            }
            uigc.SetGuide(index, next);
        }

        if (instan != null)
        {
            // The clone's drag and press-offset behaviours are switched off, so pressing it
            // neither moves nor shifts it.
            if (instan.GetComponent<UIDragObject>() != null)
            {
                instan.GetComponent<UIDragObject>().enabled = false;
            }

            //调整按下特效
            if (instan.GetComponent<UIButtonOffset>() != null)
            {
                instan.GetComponent<UIButtonOffset>().enabled = false;
            }

            // A cloned skill item copies its display data from the original Item_Skill.
            if (instan.name == "Item_Skill1")
            {
                instan.GetComponent<Item_Skill>().CloneBasicInfo(tran.GetComponent<Item_Skill>());
            }
        }
    }

    /// <summary>
    /// Presses and clicks are both handled by _OnClick.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            case EUIEvent.OnPress:
                _OnClick(name);
                break;
        }
    }

    void _OnClick(string name)
    {
        switch (name)
        {
            // Closing or skipping hides first, then ends every step of the chain. Hide does not
            // reset index, so the chain still starts at this step.
            case "GuideClose":
                Hide();
                OverGuideGroup();
                break;
            case "BtnIndex1":
                transform.FindChild("GuideStart").gameObject.SetActive(false);
                UnitySingleton<UIManager>.Instance.OnGuideEnd(next);
                break;
            case "bg":
                // With nextAlpha 1, a click on the mask shows string 700095 as a tip instead of
                // advancing.
                if (nextAlpha == 1 )
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700095));
                }
                break;
            case "NextBtn":
                UnitySingleton<UIManager>.Instance.OnGuideEnd(next);
                break;
            case "Btn_Skeep":
                Hide();
                OverGuideGroup();
                break;
            case "MountGuide":
                MountGuide.SetActive(false);
                Hide();
                OverGuideGroup();
                UnitySingleton<NetManager>.Instance.MountAsk();
                break;
        }                
    }

    /// <summary>
    /// OverGuide runs first, while index still names this step. InitCompent makes sure TalkUI is
    /// looked up even if Show never ran.
    /// </summary>
    public override void Hide()
    {
        OverGuide();
        HideBtn();
        UnitySingleton<UIManager>.Instance.ClearGuide();
        InitCompent();
        if (TalkUI.showWindow)
            TalkUI.Hide();

        UnitySingleton<UIManager>.Instance.HideGuideSp();
        base.Hide();
    }

    public void HideBtn()
    {
        // Destroy takes effect only at the end of the frame, so childCount does not shrink during
        // the loop and every clone under guide is removed.
        DestroyTips(index);
        tran = null;
        instan = null;
        for (int i = 0; i < guide.childCount; i++)
        {
            GameObject.Destroy(guide.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 配合引导界面遮罩透明度
    /// </summary>
    public void SetAlpha()
    {
        bgObj = transform.FindChild("bg").gameObject;
        // nextAlpha 1 clears the mask completely; any other value restores the tint that Show
        // uses.
        bgObj.GetComponent<UISprite>().color = nextAlpha == 1?new Color(0f, 0f, 0f, 0f):new Color(0.3f, 0.5f, 0.5f, 0.46f);
    }

    void Update()
    {
        ResetTran();
        AutoNext();
    }

    void ResetTran()
    {
        // Realigns only when x differs by more than 0.01 or the world scales differ; y is not
        // compared. The clone is unparented while it is moved and rescaled, for the same reason as
        // in SetGuideShowTran.
        if (tran != null && instan != null)
        {
            if ((tran.position.x-instan.position.x)>0.01f || (tran.position.x - instan.position.x) < -0.01f
                || tran.lossyScale != instan.lossyScale )
            {
                instan.parent = null;
                instan.position = tran.position;
                instan.localScale = tran.lossyScale;
                instan.parent = guide;
                instan.localPosition = new Vector3(instan.localPosition.x, instan.localPosition.y, 20);
            }
        }
    }

    void AutoNext()
    {
        
        // Auto-advance runs only while GameApp.NeedPlayMovie is set. After more than three seconds
        // of frames it calls OnGuideEnd(next) and restarts the count.
        if(UnitySingleton<GameApp>.Instance.NeedPlayMovie)
        {
            autoTime += Time.deltaTime;
            if (autoTime > _autoTime)
            {
                autoTime = 0;
                UnitySingleton<UIManager>.Instance.OnGuideEnd(next);
            }
        }
    }
    #endregion

    void OverGuide()
    {
        UnitySingleton<DataManager>.Instance.SetGuideOver(index);
    }

    void OverGuideGroup()
    {
        // Follows Next from the current index and reports each step until GetGuideData returns
        // null.
        GuideData data = UnitySingleton<DataManager>.Instance.GetGuideData(index);
        while (data != null)
        {
            UnitySingleton<DataManager>.Instance.SetGuideOver(data.Index);
            data = UnitySingleton<DataManager>.Instance.GetGuideData(data.Next);
        }
    }

    #region Tips
    /// <summary>
    /// Tip markers keyed by guide index, at most one per index.
    /// </summary>
    Dictionary<int, GameObject> guideTips = new Dictionary<int, GameObject>();

    void SetTips(GuideData data, Transform parent)
    {
        // The GuideClick prefab is loaded and instantiated for each tip. An older tip for the same
        // index is destroyed first, so Add does not throw on a duplicate key.
        GameObject go = Resources.Load("GuideClick") as GameObject;
        GameObject tar = (GameObject)Instantiate(go);
        DestroyTips(data.Index);
        tar.transform.parent = parent;
        tar.transform.localScale = Vector3.one;
        // The offset comes from OffsetX and OffsetY in the parent's space, with z -30.
        tar.transform.localPosition = new Vector3(data.OffsetX, data.OffsetY, -30);
        guideTips.Add(data.Index, tar);
    }

    public void DestroyTips(int index)
    {
        if (guideTips.ContainsKey(index))
        {
            Destroy(guideTips[index]);
            guideTips.Remove(index);
        }
    }

    #endregion

    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseGuide()
    {
        List<int> lst = new List<int>();

        // Keys are copied first because DestroyTips removes entries, and changing a Dictionary
        // while enumerating it throws.
        foreach (var item in guideTips.Keys)
        {
            lst.Add(item);
        }

        for (int i = 0; i < lst.Count; i++)
        {
            DestroyTips(lst[i]);
        }
        Hide();
    }

    public void CloseGuideAfter()
    {
        // Does nothing before the first Show or while the window is hidden.
        if (bInit && showWindow)
            StartCoroutine(_CloseGuide());
    }

    /// <summary>
    /// 关闭
    /// </summary>
    IEnumerator _CloseGuide()
    {
        // The chain is ended at once; the tips and the window close 0.2 seconds later.
        OverGuideGroup();
        yield return new WaitForSeconds(0.2f);
        CloseGuide();
    }

    /// <summary>
    /// 清除引导索引
    /// </summary>
    public void ClearGuideIndex()
    {
        next = 0;
        index = 0;
    }

    void CheckTalkPos(GuideData info)
    {
        string info_pos = info.Pos;
        // A Pos of '#12' becomes '12' and opens the talk panel for index 12, with Desc as the text
        // id. A Pos that holds '#' but does not start with it, or that fails to parse, shows
        // nothing.
        if (info_pos.StartsWith("#"))
        {
            info_pos = info_pos.Replace("#", string.Empty);

            int NpcIndex = 0;
            if (int.TryParse(info_pos, out NpcIndex))
            {
                ShowTalkUI(NpcIndex,info.Desc);
            }
        }
    }

    void ShowTalkUI(int NpcIndex, int DescIndex)
    {
        // Index 0 means the main player, whose name and equipped character model are shown at
        // RolePos. Other indices are monster ids; an unknown id leaves the previous name and model
        // in place.
        if (NpcIndex == 0)
        {
            NameLabel.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DisName;

            PlayerDisplay display = new PlayerDisplay();
            display.ModelId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ModelID;
			display.Occupation = (byte)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation;
			StartCoroutine(UnitySingleton<UIManager>.Instance.ShowUICharacter(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetCurEquip(), display, RolePos.gameObject));

        }
        else
        {
            MonsterBase monster = UnitySingleton<DataManager>.Instance.GetMonster(NpcIndex);
            if (monster != null)
            {
                NameLabel.text = UnitySingleton<DataManager>.Instance.GetString(monster.nDisName);

                string pmodel=UnitySingleton<DataManager>.Instance.GetModelName(monster.ModelID);
                ShowMonsterModel(pmodel);
            }
           
        }

      
        // The description is set and the panel shown in every case.
        DescLabel.text = UnitySingleton<DataManager>.Instance.GetString(DescIndex);

        TalkUI.Show();
    }

    GameObject NPCModel;

    //显示NPC对话的时候，3D模型
    void ShowMonsterModel(string poolmodel)
    {
        // A model already at RolePos is returned to its pool under its object name and detached
        // before the new one is placed.
        if (RolePos.childCount > 0)
        {
            GameObject go = RolePos.GetChild(0).gameObject;
            UnitySingleton<PoolManager>.Instance.BackPool(go.name, go);
            RolePos.DetachChildren();
        }

        Helper.LogError("npc内存池名称:" + poolmodel);

        if (!string.IsNullOrEmpty(poolmodel))
        {
            // Pool names carry an 'M_' prefix; an empty model name shows no model.
            poolmodel = "M_"+poolmodel;
            Pool pool = UnitySingleton<PoolManager>.Instance.GetPool(poolmodel);
           
                if (null != pool)
                {
                    NPCModel = pool.GetObject();
                    NPCModel.transform.parent = RolePos;

                    NPCModel.transform.localPosition = new Vector3(0, 0, 0);

                    NPCModel.transform.localScale = Vector3.one;

                    NPCModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

                    NPCModel.gameObject.SetActive(true);

                // The animation coroutine runs on UIManager's instance, so it is tied to that
                // object rather than to this window.
                UnitySingleton<UIManager>.Instance.StartCoroutine(PlayAction());
                }
            }
        }

    IEnumerator PlayAction()
    {
        // Reuses or adds an AnimatorController, initialises it, then after two seconds starts
        // PlayLoop with 3000.
        AnimatorController ac = NPCModel.GetComponent<AnimatorController>();
        if (ac != null)
        {
            ac.Init(NPCModel);
            yield return new WaitForSeconds(2);
            ac.PlayLoop(3000);
        }
        else
        {
            ac = NPCModel.gameObject.AddComponent<AnimatorController>();
            ac.Init(NPCModel);
            yield return new WaitForSeconds(2);
            ac.PlayLoop(3000);
        }
    }
}
