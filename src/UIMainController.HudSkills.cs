/*
 * Drives the main HUD: it animates power and attack changes, keeps the skill, drug and auto-state
 * displays current, and forwards calls to child panels. ShowFightValueChange and
 * SetAttackValueChange only record start values and arm a timer. updatafightvalue and
 * FixedUpdateChange then step those displays on each call until the timer runs out. The
 * itemSkillIndex dictionary maps skill ids to skillItems slot indices. The SetSkill overloads fill
 * it, and SetSkillTime and ClearCD read it, so cooldown calls only reach skills that are already
 * on a slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using proto = com.game.proto;

public partial class UIMainController : UIController
{
    /// <summary>
    /// Treats the main player's current PowerValue as the old value and nowfight as the new one. It
    /// shows the old value and stores the size of the change in curfightchange for updatafightvalue
    /// to count through. Example: from 1000 to 1030, the difference is 30, so the text reads "30"
    /// in red with the up flag, and OldFight starts at 1000.
    /// </summary>
    public void ShowFightValueChange(int nowfight)
    {
        int fight = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PowerValue;
        Helper.LogError("当前的战斗力：：" + fight + " 之后的战斗力：：" + nowfight);
        OldFight = fight;
        CurFightValue.text = fight.ToString();

        if (fight == nowfight)
        {
            FightValueChange.gameObject.SetActive(false);
        }

        // Puts the change indicator 5 units right of the value label's right edge, using the
        // label's current width. The tween below reuses that x and moves vertically from 0 to 3.
        float nowp_x = CurFightValue.transform.localPosition.x + CurFightValue.width + 5;
        fightadd.localPosition = new Vector3(nowp_x, fightadd.localPosition.y, fightadd.localPosition.z);
        fightadd.GetComponent<TweenPosition>().from = new Vector3(fightadd.localPosition.x, 0, 0);
        fightadd.GetComponent<TweenPosition>().to = new Vector3(fightadd.localPosition.x, 3, 0);
        // From here fight holds the signed difference (new minus old) rather than the old value.
        fight = (nowfight - fight);
        curfightchange = Mathf.Abs(fight);
        if (fight > 0)
        {
            isfightup = true;
            ChangeFightValue.text = fight.ToString();
            ChangeFightValue.color = Color.red;
            flagdown.gameObject.SetActive(false);
            flagup.gameObject.SetActive(true);
        }
        else if (fight < 0)
        {
            isfightup = false;
            ChangeFightValue.text = Mathf.Abs(fight).ToString();
            ChangeFightValue.color = Color.green;
            flagdown.gameObject.SetActive(true);
            flagup.gameObject.SetActive(false);
        }
        else if (fight == 0)
        {
            flagdown.gameObject.SetActive(false);
            flagup.gameObject.SetActive(false);
            ChangeFightValue.text = string.Empty;
        }

        // Resetting the timer and setting showfightchange is what makes updatafightvalue start
        // animating.
        showFightValueTime = FightTimeStand;
        FightValueChange.gameObject.SetActive(true);
        showfightchange = true;
    }

    /// <summary>
    /// Reuses a child of Center named UISmallStage if one exists, otherwise creates one; either way
    /// uiSmallStage is set afterwards.
    /// </summary>
    void Setsamllstage()
    {
        if (Center.FindChild("UISmallStage") == null)
        {
            DynLoadSmallStage();
        }
        else
        {
            uiSmallStage = Center.FindChild("UISmallStage").GetComponent<UISmallStage>();
        }
    }

    /// <summary>
    /// 动态加载UISmallStage
    /// </summary>
    public void DynLoadSmallStage()
    {
        // Renaming the clone to "UISmallStage" lets Setsamllstage find it later with FindChild.
        // The prefab's local position is saved before reparenting and written back afterwards,
        // because assigning transform.parent keeps the world position and would otherwise shift
        // it.
        GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("NewUI/Anchor(Center)/UISmallStage"));
        obj.name = "UISmallStage";
        Vector3 Pos = obj.transform.localPosition;
        Helper.LogError("pos::" + Pos);
        obj.transform.parent = Center;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Pos;
        uiSmallStage = obj.transform.GetComponent<UISmallStage>();
        // If the prefab has no UISmallStage component, one is added so uiSmallStage is never left
        // null here.
        if (uiSmallStage == null)
        {
            obj.AddComponent<UISmallStage>();
            uiSmallStage = obj.transform.GetComponent<UISmallStage>();
        }
    }

    #region 合击隐藏功能

    /// <summary>
    /// 合击隐藏功能.
    /// </summary>
    private void HadePresigeteFunction()
    {
        //隐藏转生按钮
        Btn_Pre.SetActive(false);
        //移动货币显示位置
        Btn_Currency.transform.localPosition = new Vector3(439, 5.000122f, -0.0001220703f);
        //显示等级封印位置
        Btn_LevelLimit.transform.localPosition = new Vector3(584, 5, 0);
    }
    #endregion

    #region 显示封印的功能
    /// <summary>
    /// Reverses HadePresigeteFunction: it shows Btn_Pre and moves the currency and level-limit
    /// buttons 145 units further right (439 to 584, 584 to 729) to make room for it.
    /// </summary>
    private void ShowPresigeteFunction()
    {
        //显示转生按钮
        Btn_Pre.SetActive(true);
        // The Checkmark child is turned off every time the button is shown.
        Btn_Pre.transform.FindChild("Checkmark").gameObject.SetActive(false);
        //移动货币显示位置
        Btn_Currency.transform.localPosition = new Vector3(584, 5, 0);
        //显示等级封印位置
        Btn_LevelLimit.transform.localPosition = new Vector3(729, 5, 0);
    }
    #endregion

    #region 转生手机界面显示封印
    /// <summary>
    /// 转生手机界面显示封印
    /// </summary>
    /// <returns>UILevelLimit组件</returns>
    public UILevelLimit GetLevelLimit()
    {
        // Returns null when uiMainMenu is not set, so callers must check the result.
        if (uiMainMenu != null)
            return uiMainMenu.GetLevelLimit();
        return null;
    }
    #endregion

    #region 显示或隐藏TeamZonePanel
    /// <summary>
    /// 显示或隐藏TeamZonePanel
    /// </summary>
    /// <param name="boo">true:显示false：不显示 </param>
    public void ShowOrHideTeamZoneDeatPanel(bool boo)
    {
        UI_TeamZoneDeatObj.SetActive(boo);
    }
    #endregion

    #region 战斗力变化
    /// <summary>
    /// Counts down showFightValueTime by Time.deltaTime on each call. While time remains, it moves
    /// OldFight one step toward the new value per call, so the shown number ends after
    /// curfightchange steps or when the timer expires, whichever comes first.
    /// </summary>
    void updatafightvalue()
    {
        if (!showfightchange)
            return;
        showFightValueTime -= Time.deltaTime;
        if (showFightValueTime <= 0)
        {
            // When the timer ends, the label is set from the player's Power property and the
            // change panel is hidden.
            CurFightValue.text = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Power.ToString();
            showfightchange = false;
            FightValueChange.gameObject.SetActive(false);
        }
        else
        {
            // Once all steps are used, the label holds the target value until the timer ends.
            if (curfightchange == 0)
                return;
            if (isfightup)
            {

                OldFight++;
                CurFightValue.text = OldFight.ToString();
            }
            else
            {
                OldFight--;
                CurFightValue.text = OldFight.ToString();
            }
            curfightchange--;
        }
    }
    #endregion

    #region 找队伍界面

    /// <summary>
    /// These find-team calls do nothing when uiFindTeam is not assigned.
    /// </summary>
    public void ShowFindTeam()
    {
        if (uiFindTeam != null)
        {
            uiFindTeam.Show();
        }
    }

    public void HideFindTeam()
    {
        if (uiFindTeam != null)
        {
            uiFindTeam.Hide();
        }
    }

    public void ShowTeamZone(List<proto.TeamZoneInfo> teamZoneList)
    {
        if (uiFindTeam != null)
        {
            uiFindTeam.ShowTeamZone(teamZoneList);
        }
    }

    public void HideCreateTeamPanel()
    {
        if (uiFindTeam != null)
        {
            uiFindTeam.HideCreateTeamPanel();
        }
    }
    #endregion

    #region AchieveTip

    /// <summary>
    /// Nothing is shown when achieveTip is missing.
    /// </summary>
    public void ShowAchieveTip(string sprname, string label, string desc, bool bLink)
    {
        if (achieveTip != null)
        {
            achieveTip.SetData(sprname, label, desc, bLink);
        }
    }

    #endregion

    #region 显示 PK按钮
    /// <summary>
    /// 显示 PK按钮
    /// </summary>
    /// <param name="boo"></param>
    public void SetPKButtonShow(bool boo)
    {
        ChooseCampBtn.SetActive(boo);
    }
    #endregion

    /// <summary>
    /// Only two scene types change the layout. EMPTY shows the left, bottom and drug controls and
    /// rechecks skill slots; ROOM_USAGE_LEVELARENA hides the drug and left controls and resets the
    /// top bar. Any other type leaves everything as it is.
    /// </summary>
    void InitScnenUI()
    {
        switch (UnitySingleton<SceneManager>.Instance.CurSceneType)
        {
            case SCENETYPE.EMPTY:
                uiLeft.gameObject.SetActive(true);
                uiBottom.gameObject.SetActive(true);
                DrugBtn.gameObject.SetActive(true);
                CheckSkillItem();
                break;

            case SCENETYPE.ROOM_USAGE_LEVELARENA:
                DrugBtn.gameObject.SetActive(false);
                uiLeft.gameObject.SetActive(false);
                uiTop.ShowNormal();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Slot 0 is always shown. Slots 1 to 8 depend on function ids: slot 1 uses 100, slot 2 uses
    /// 101, and slots 3 to 8 all use 102, because index is capped at 2. This needs at least nine
    /// entries in skillItems.
    /// </summary>
    public void CheckSkillItem()
    {
        skillItems[0].gameObject.SetActive(true);
        for (int i = 0; i < 8; i++)
        {
            int index = i;
            if (index > 2)
                index = 2;
            skillItems[i + 1].gameObject.SetActive(UnitySingleton<DataManager>.Instance._FunctionCanUse(100 + index, false));
        }

        // ItemAbleToHade follows the same function 102 as slots 3 to 8.
        ItemAbleToHade.SetActive(UnitySingleton<DataManager>.Instance._FunctionCanUse(102, false));
    }

    /// <summary>
    /// Only the upper bound of index is checked. The slot is shown, the hotkey is sent to the
    /// server, and the highlight effect is started as a coroutine on UIManager rather than on this
    /// controller.
    /// </summary>
    public void ShowSkillItemGuide(int index, int skillid)
    {
        if (index < skillItems.Length)
        {
            skillItems[index].gameObject.SetActive(true);
            UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(index, skillid);
            UnitySingleton<UIManager>.Instance.StartCoroutine(PlayerSkillItem(index));
        }
    }

    /// <summary>
    /// Waits for the effect asset download, which is itself a coroutine started on this controller.
    /// It then places the effect at the slot's centre at unit scale, and after 3 seconds clears the
    /// cached asset and destroys the instance.
    /// </summary>
    IEnumerator PlayerSkillItem(int index)
    {
        if (index < skillItems.Length)
        {
            yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down("newui_xiangqian", AssetType.Effect));

            UnityEngine.Object o = UnitySingleton<AssetManager>.Instance.GetResource("newui_xiangqian", AssetType.Effect);
            GameObject obj = (GameObject)UnityEngine.Object.Instantiate(o);
            obj.transform.parent = skillItems[index].transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            yield return new WaitForSeconds(3f);
            UnitySingleton<AssetManager>.Instance.Clear("newui_xiangqian", AssetType.Effect);
            GameObject.DestroyObject(obj);
        }
        else
        {
            yield break;
        }
    }

    #region 显示ping
    public void SetPingSpr()
    {
        if (pingUI != null)
        {
            pingUI.SetPing_Show(GameApp.TimePing);
        }
    }
    #endregion

    #region 显示UI背景 开始界面 以及后面的背景
    /// <summary>
    /// 显示UI背景 开始界面 以及后面的背景
    /// </summary>
    /// <param name="bshow"></param>
    public void ShowUIBg(bool bshow)
    {
        if (uiBg != null)
        {
            uiBg.SetActive(bshow);
        }
    }
    #endregion

    #region 在战斗场景中布局调整
    /// <summary>
    /// 在战斗场景中布局调整
    /// </summary>
    public void PlayerInFightingScenseUIPosi()
    {
        HadeBtn.transform.localPosition = new Vector3(-346.8f, -114f, 0);
        PlaneBg.gameObject.SetActive(false);
        HadeParBtn.SetActive(false);
    }
    #endregion

    /// <summary>
    /// When shown, the button is moved up to uiTopRight's parent, so hiding uiTopRight does not
    /// hide it. When hidden, it goes back under uiTopRight. Reparenting keeps its world position.
    /// </summary>
    public void ShowEndMovieButton(bool show)
    {
        if (btnEndStartMovie != null)
        {
            btnEndStartMovie.SetActive(show);
            if (show)
            {
                btnEndStartMovie.transform.parent = uiTopRight.transform.parent;
            }
            else
            {
                btnEndStartMovie.transform.parent = uiTopRight.transform;
            }
        }
    }

    public void ClearAllTopRightDymi()
    {
        if (uiTopRight != null)
        {
            uiTopRight.ClearAllTopRight();
        }
    }

    #region 复活后初始化自动状态标识
    /// <summary>
    /// Only delegates to ShowPsState with the same flag.
    /// </summary>
    public void DeathspShow(bool bshow)
    {
        ShowPsState(bshow);
    }

    /// <summary>
    /// Type 1 places the label at y 620 and any other value at y 560; z stays 400 in both cases.
    /// </summary>
    public void ChangePosAutoLabel(int type)
    {
        if (type == 1)
        {
            AutoStateLabel.transform.localPosition = new Vector3(0, 620, 400);
        }
        else
        {
            AutoStateLabel.transform.localPosition = new Vector3(0, 560, 400);
        }
    }

    #endregion

    #region 进度条
    /// <summary>
    /// 显示进度条
    /// </summary>
    /// <param name="showtime"></param>
    /// <param name="strid"></param>
    /// <param name="times"></param>
    public void ShowProgressBar(float showtime, int strid, int times, bool bshowarms)
    {
        // If a bar is already showing, it is hidden and shown again, so a new request restarts it
        // with the new values instead of being ignored. uiProgressbar must be assigned here.
        if (!uiProgressbar.IsShow)
        {
            uiProgressbar.Show(showtime, strid, times, bshowarms);
        }
        else
        {
            uiProgressbar.Hide();
            uiProgressbar.Show(showtime, strid, times, bshowarms);
        }
    }
    #endregion

    #region 小红旗领取奖励提示
    /// <summary>
    /// 主菜单小红旗领取奖励提示.
    /// </summary>
    public void CheckUIMenuPush()
    {
        if (uiTopRight != null)
            uiTopRight.CheckUIMenuPush();
    }

    public void SetFuliPush()
    {
        if (uiTopRight != null)
            uiTopRight.SetFuliPush();
    }
    #endregion

    #region 菜单选项布局调整
    /// <summary>
    /// 菜单选项布局调整
    /// </summary>
    public void ShowHideUIMenu(bool boo)
    {
        // The mail label and its background are looked up once, on the first show, and then
        // cached. The null test on MailNumLabel alone guards both lookups. A count of 3 shows "3"
        // with the background; 0 or less clears the text and hides it.
        uiMenu.SetActive(boo);
        if (boo)
        {
            if (MailNumLabel == null)
            {
                MailNumLabel = uiMenu.transform.FindChild("Btn_Email/NumLabel").GetComponent<UILabel>();
                MailBg = uiMenu.transform.FindChild("Btn_Email/bg1").gameObject;
            }

            int mailNum = UnitySingleton<DataManager>.Instance.GetNewEmailNum();
            if (mailNum > 0)
            {
                MailNumLabel.text = mailNum.ToString();
                MailBg.SetActive(true);
            }
            else
            {
                MailNumLabel.text = string.Empty;
                MailBg.SetActive(false);

            }
        }
    }
    #endregion

    /// <summary>
    /// 显示换线界面
    /// </summary>
    public void ShowChangeLine()
    {
        if (ui_ChangeLine != null)
        {
            ui_ChangeLine.Show();
        }
    }

    /// <summary>
    /// Refreshes the map name and line display through uiTopRight.
    /// </summary>
    public void SetCurLine(int curLine)
    {
        SetMiniMapNameLine();
    }

    /// <summary>
    /// 显示当前地图与线
    /// </summary>
    public void SetMiniMapNameLine()
    {
        uiTopRight.ShowMiniMapName();
    }
    /// <summary>
    /// 隐藏进度条
    /// </summary>
    public void HideProgressbar()
    {
        if (uiProgressbar != null)
            uiProgressbar.Hide();
    }

    /// <summary>
    /// 显示自动战斗信息
    /// </summary>
    /// <param name="str"></param>
    public void ShowAutoFightInfo(string str)
    {
        AutoFightLabel.text = str;
    }

    /// <summary>
    /// 显示地图名称
    /// </summary>
    public void ShowMapName(string name)
    {
        if (uiMaptip != null)
        {
            uiMaptip.ShowName(name);
        }
    }

    #region 攻击力变化

    /// <summary>
    /// The difference is cast to int, and nothing happens when it is zero, so any display already
    /// running continues. _addNum is the difference divided by 50 with truncation, forced to at
    /// least one step in magnitude: 120 gives 2, 30 gives 1, and -30 gives -1.
    /// </summary>
    public void SetAttackValueChange()
    {
        CurAttackValue = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().CurAttackValue;
        OldAttackValue = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().OldAttackValue;

        addvalue = (int)(CurAttackValue - OldAttackValue);
        if (addvalue != 0)
        {
            ShowPanel.SetActive(true);
            attTran.gameObject.SetActive(true);
            bShowAttackChange = true;
            _addNum = addvalue / 50;
            if (_addNum == 0)
            {
                _addNum = addvalue <= 0 ? -1 : 1;
            }
            if (addvalue > 0)
            {
                // Positive changes get an explicit "+"; negative values already carry a minus from
                // ToString.
                attAdd.text = "+" + addvalue.ToString();
            }
            else
            {
                attAdd.text = addvalue.ToString();
            }
            attNum.text = OldAttackValue.ToString();
            // Resetting tempTime and both tweens restarts the sequence that FixedUpdateChange
            // plays.
            tempTime = 0f;
            tp.ResetToBeginning();
            ts.ResetToBeginning();
            tp.enabled = true;
            ts.enabled = true;
            // minNum and maxNum set the range that FixedUpdateChange draws random digits from
            // while the value rolls.
            Helper.GetRangeNum((int)CurAttackValue, out minNum, out maxNum);
        }
    }

    /// <summary>
    /// Adds Time.fixedDeltaTime to tempTime on each call. Up to 0.9 seconds it shows random numbers
    /// from Random.Range(minNum, maxNum), whose upper bound is exclusive for ints. From 0.9 to 1.6
    /// it shows the final attack value, and after 1.6 it hides the panel.
    /// </summary>
    void FixedUpdateChange()
    {
        if (bShowAttackChange)
        {
            tempTime += Time.fixedDeltaTime;
            if (tempTime > 1.6f)
            {
                bShowAttackChange = false;
                ShowPanel.SetActive(false);
                attTran.gameObject.SetActive(false);
            }
            else if (tempTime > 0.9f)
            {
                attNum.text = CurAttackValue.ToString();
            }
            else
            {
                attNum.text = UnityEngine.Random.Range(minNum, maxNum).ToString();
            }
        }
    }
    #endregion

    /// <summary>
    /// 显示背包已满的提示
    /// </summary>
    public void ShowPackageTips(bool bshow)
    {
        // Returns early when the state is unchanged, so repeated true calls do not reset
        // packagetime to 10.
        if (bshowpackagetips == bshow)
            return;
        bshowpackagetips = bshow;
        if (bshowpackagetips)
        {
            packagetime = 10;
            Packagetips.SetActive(true);
        }
        else
        {
            Packagetips.SetActive(false);
        }
    }

    /// <summary>
    /// 此为右上角背包满图标
    /// </summary>
    /// <param name="bo">true 表示满/false表示未满</param>
    public void showPackagelogo(bool bo)
    {
        uiTopRight.FullPackgeTip(bo);
    }

    /// <summary>
    /// 显示子UI战力
    /// </summary>
    public void ShowCurPower()
    {
        if (uicharacter != null)
        {
            uicharacter.ShowCurPower();
        }
    }

    /// <summary>
    /// 显示tipmessage
    /// </summary>
    /// <returns></returns>
    public int ShowTipMessage()
    {
        // Returns the TipIndex of the first entry whose LevelStart..LevelEnd range, both ends
        // inclusive, contains the player's level. For example, level 35 with ranges 1-30 and 31-50
        // picks the second. It returns 0 when the list is empty or no range matches.
        int tempId = 0;
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.tipMessage.TipList.Count; i++)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= UnitySingleton<DataManager>.Instance.tipMessage.TipList[i].LevelStart && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel <= UnitySingleton<DataManager>.Instance.tipMessage.TipList[i].LevelEnd)
            {
                tempId = UnitySingleton<DataManager>.Instance.tipMessage.TipList[i].TipIndex;
                break;
            }
        }
        return tempId;
    }

    #region 自动战斗
    /// <summary>
    /// Runs InitCompnent once if the controller is not yet initialised. The player's HUD head is
    /// shown exactly when the auto-state display is hidden.
    /// </summary>
    public void SetShowAutoState(bool show)
    {
        if (!bInit)
        {
            InitCompnent();
        }

        bShowAutoState = show;
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ShowHUDHead(!show);

        if (bShowAutoState)
        {
            ShowPanel.SetActive(true);
            // Both auto modes set isFindingRoad to true and differ only in the label texture; any
            // other AutoState value changes neither the label nor the flag.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AutoState == AUTOSTATE.NO_AUTO)
            {
                AutoStateLabel.gameObject.SetActive(false);
                UnitySingleton<UIManager>.Instance.isFindingRoad = false;
            }
            else if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AutoState == AUTOSTATE.AUTO_FINDWAY)
            {
                AutoStateLabel.gameObject.SetActive(true);
                UnitySingleton<UIManager>.Instance.isFindingRoad = true;
                StartCoroutine(Helper.SetTexture("Xunlu", AutoStateLabel));
            }
            else if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AutoState == AUTOSTATE.AUTO_FIGHT)
            {
                AutoStateLabel.gameObject.SetActive(true);
                UnitySingleton<UIManager>.Instance.isFindingRoad = true;
                StartCoroutine(Helper.SetTexture("Guaji", AutoStateLabel));
            }
        }
        else
        {
            // Hiding also clears the player's bMiniMapFinWay flag. SetBtnAutoFightLabel runs in
            // both branches.
            AutoStateLabel.gameObject.SetActive(false);
            UnitySingleton<UIManager>.Instance.isFindingRoad = false;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bMiniMapFinWay = false;
        }

        SetBtnAutoFightLabel();
    }
    #endregion

    #region 技能

    /// <summary>
    /// 实例 设置 技能cd
    /// </summary>
    /// <param name="time"></param>
    /// <param name="skillID"></param>
    public void SetSkillTime(long time, int skillID)
    {
        // Skill ids without a slot entry in itemSkillIndex are ignored.
        if (itemSkillIndex.ContainsKey(skillID))
        {
            skillItems[itemSkillIndex[skillID]].SetCoolDownTime(time);
        }
    }

    /// <summary>
    /// 技能沉默
    /// </summary>
    public void SetBSilence(bool bSlience)
    {
        for (int i = 0; i < skillItems.Length; i++)
        {
            skillItems[i].SetBSilence(bSlience);
        }
    }

    /// <summary>
    /// 清除cd
    /// </summary>
    public void ClearCD(int sID)
    {
        // An sID of 0 means every skill of the main player. Only skills that currently sit on a
        // slot are cleared.
        if (sID == 0)
        {
            foreach (int key in UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.Keys)
            {
                if (itemSkillIndex.ContainsKey(key))
                {
                    skillItems[itemSkillIndex[key]].ClearCD();
                }
            }
        }
        else
        {
            if (itemSkillIndex.ContainsKey(sID))
            {
                skillItems[itemSkillIndex[sID]].ClearCD();
            }
        }
    }

    /// <summary>
    /// Only the first four slots have their icon colour refreshed.
    /// </summary>
    public void UpdataAllSkillItemIcon()
    {
        for (int i = 0; i < 4; i++)
        {
            skillItems[i].UpdateSkillIconColor();
        }
    }

    public void UpdateAllSkillEquipState()
    {
        uiMainMenu.UpdateAllSkillEquipState();
    }
    #endregion

    /// <summary>
    /// 设置左侧界面类型
    /// </summary>
    /// <param name="type"></param>
    public void SetLeftType(MenuLeftType type)
    {
        // leftType is only stored here and returned by GetLeftType.
        leftType = type;
    }

    /// <summary>
    /// 获取左侧菜单的类型
    /// </summary>
    /// <returns></returns>
    public MenuLeftType GetLeftType()
    {
        return leftType;
    }

    /// <summary>
    /// 设置技能
    /// </summary>
    public void SetSkill()
    {
        // Slots 0 to 5 read HotKey[0..5], and slots from 6 up read HotKey[i + 14], so slot 6 uses
        // 20 and slot 9 uses 23. HotKey entries 6 to 19 are never read for slots; SetDrug reads
        // entry 18. A zero hotkey leaves the slot empty after Init. An id missing from
        // mianPlayerSkillIndex is logged and leaves the slot empty.
        for (int i = 0; i < skillItems.Length; i++)
        {
            skillItems[i].Init();
            int index = i;
            if (index > 5)
            {
                index += 14;
            }
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[index] != 0)
            {
                if (UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[index]))
                {
                    skillItems[i].SetData(UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[index]]);
                    itemSkillIndex[UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[index]] = i;
                }
                else
                {
                    Helper.LogError("技能热键设置失败");
                }
            }
        }
    }

    /// <summary>
    /// Uses the same hotkey-to-slot mapping as SetSkill() but passes every id, including zeros, to
    /// UIManager.SetSkillItem. The equip-state refresh runs once per slot.
    /// </summary>
    public void SetInSceneSkill()
    {
        int[] skillids = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey;

        int id = 0;

        for (int i = 0; i < skillItems.Length; i++)
        {
            id = i;
            if (i > 5)
                id = i + 14;

            skillItems[i].Init();
            UnitySingleton<UIManager>.Instance.SetSkillItem(i, skillids[id]);

            UnitySingleton<UIManager>.Instance.UpdateAllSkillEquipState();
        }
    }

    /// <summary>
    /// 设置药品
    /// </summary>
    public void SetDrug()
    {
        // HotKey[18] holds the goods id of the quick drug; zero hides the icon, clears the count
        // and resets the cooldown bar. If the goods id has no GoodsData, nothing on the drug
        // display changes.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[18] != 0)
        {
            GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[18]);
            if (goodsdata != null)
            {
                DrugIcon.spriteName = goodsdata.IconName;
                DrugIcon.gameObject.SetActive(true);
                int num = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsNum(goodsdata.GoodsName);
                // The icon is white while the player holds at least one and grey at zero; the
                // count text shows the number either way.
                if (num > 0)
                {
                    DrugIcon.color = Color.white;
                }
                else
                {
                    DrugIcon.color = Color.grey;
                }
                DrugNum.text = num.ToString();
                Goods g = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(goodsdata.GoodsName);
                if (g != null)
                {
                    // A positive remaining cooldown stores it in NeedCDTime, with the item's full
                    // CDTime as MaxCDTime. Otherwise, or if the player has no such goods instance,
                    // the cooldown bar is reset to 0.
                    int needcd = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoodsCD(g);
                    if (needcd > 0)
                    {
                        bCD = true;
                        NeedCDTime = needcd;
                        MaxCDTime = goodsdata.CDTime;
                    }
                    else
                    {
                        bCD = false;
                        CDBar.value = 0;
                    }
                }
                else
                {
                    bCD = false;
                    CDBar.value = 0;
                }
            }
        }
        else
        {
            bCD = false;
            CDBar.value = 0;
            DrugNum.text = string.Empty;
            DrugIcon.gameObject.SetActive(false);
        }
    }

    private void ChangeDrugNum()
    {
        this.SetDrug();
    }

    /// <summary>
    /// 设置更新信息
    /// </summary>
    /// <param name="goods"></param>
    public void SetGoodUpInfo(proto.ResStrengthenUpInfoMessage goods)
    {
        uiMainMenu.ShowStrenth(goods);
    }

    /// <summary>
    /// 强化及追加 通知
    /// </summary>
    /// <param name="i"></param>
    public void CreateNotice(proto.EquipmentUpType i)
    {
        uiMainMenu.CreateNotice(i);
    }

    /// <summary>
    /// 更新反馈数据
    /// </summary>
    /// <param name="gd"></param>
    public void UpdateGoodShow(Goods gd)
    {
        // These forging calls reach through uiMainMenu.uiForging, and for some uiStrengh, with no
        // null checks, so those objects must exist.
        uiMainMenu.uiForging.UpdateGoodShow(gd);
    }

    /// <summary>
    /// 合成取回道具
    /// </summary>
    public void TakeOutStrengh()
    {
        uiMainMenu.uiForging.uiStrengh.TakeOutGood();
    }

    /// <summary>
    /// 取回幸运石
    /// </summary>
    public void TakeLuckStone()
    {
        uiMainMenu.uiForging.uiStrengh.TakeLuckStone();
    }

    /// <summary>
    /// 取得当前合成ID
    /// </summary>
    /// <returns></returns>
    public int GetStrengthId()
    {
        return uiMainMenu.uiForging.uiStrengh.GetStrengthId();
    }

    /// <summary>
    /// 放入合成道具
    /// </summary>
    /// <param name="goods"></param>
    public void PutInGoods(Goods goods)
    {
        uiMainMenu.uiForging.uiStrengh.PutInGoods(goods);
    }

    /// <summary>
    /// 将选中的道具放到强化界面
    /// </summary>
    /// <param name="gID"></param>
    public void SetStrenghCheck(long gID)
    {
        uiMainMenu.SetStrenghCheck(gID);
    }

    /// <summary>
    /// 用于称号设置使用
    /// </summary>
    public void SetStrenghCheck()
    {
        uiMainMenu.SetStrenghCheck();
    }
    /// <summary>
    /// 显示菜单页(server)
    /// </summary>
    /// <param name="page"></param>
    public void ShowPage(int page)
    {
        uiMainMenu.ShowPage(page);
    }
    /// <summary>
    /// 显示菜单页（Client）
    /// </summary>
    /// <param name="type"></param>
    public void ShowPackage(MenuLeftType type)
    {
        uiMainMenu.ShowPackage(type);
    }

    /// <summary>
    /// 兑换铜钱到仙币
    /// </summary>
    public void ShowTradeShop()
    {
        uiMainMenu.ShowTradeShop();
    }

    public UIPackage GetUIPagkage()
    {
        return uiMainMenu.GetPackage();
    }

    public UI_Forging GetUIForgin()
    {
        return uiMainMenu.GetUIForgin();
    }

    public UISocial GetUISocial()
    {
        return uiMainMenu.GetUISocial();
    }

    /// <summary>
    /// Only slots 0 to 9 are handled, and -1 means no slot. Example: skill 301 on slot 2, then
    /// SetSkill(2, 305) removes the 301 entry, maps 305 to 2 and loads 305's data into slot 2.
    /// </summary>
    public void SetSkill(int pos, int preValue)
    {
        if (pos == -1)
            return;

        if (pos > 9)
            return;

        if (preValue == 0)
        {
            // With preValue 0, every skill id mapped to pos is removed from the map.
            RemoveSkillIndexForSlot(pos);
            skillItems[pos].Clear();
        }
        else
        {
            // The indexer would also insert a new key, so both branches leave the map with
            // preValue pointing to pos. Any entry for another skill on the same slot is removed
            // first.
            RemoveSkillIndexForSlot(pos);
            if (itemSkillIndex.ContainsKey(preValue))
            {
                itemSkillIndex[preValue] = pos;
            }
            else
            {
                itemSkillIndex.Add(preValue, pos);
            }
            skillItems[pos].SetData(UnitySingleton<DataManager>.Instance.GetMainPlayerSkill(preValue));

        }
    }

    /// <summary>
    /// Keys are copied with ToList before removing, because changing a Dictionary while enumerating
    /// it throws InvalidOperationException.
    /// </summary>
    private void RemoveSkillIndexForSlot(int pos)
    {
        foreach (int key in itemSkillIndex.Where(kv => kv.Value == pos).Select(kv => kv.Key).ToList())
        {
            itemSkillIndex.Remove(key);
        }
    }

    #region 进度条
    /// <summary>
    /// 设置经验等级
    /// </summary>
    public void SetExpBar()
    {
        uiTopLeft.SetExpBar();
    }
    #endregion

    #region 广播相关设置
    /// <summary>
    /// Clicks go to onclick and presses to PressBtn; every other event type is ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent _event)
    {
        switch (_event)
        {
            case EUIEvent.OnClick:
                onclick(name);
                break;
            case EUIEvent.OnPress:
                PressBtn(name);
                break;
            default:
                break;
        }
    }
    #endregion


    #region 是否弹出 轮盘背景
    /// <summary>
    /// 是否弹出 轮盘背景
    /// </summary>.
    private void IsShowDirectionBtnBg()
    {
        // Changes the background only when bMovTouch switches. isDoneOne and isDoneTwo latch each
        // state, so repeated calls with the same value do nothing after the first. For example,
        // the first call with false sets alpha 0 and shows Bagicon; later false calls skip until a
        // true call resets the latch.
        if (bMovTouch == false)
        {
            isDoneTwo = false;
            if (isDoneOne == false)
            {
                isDoneOne = true;
                //隐藏背景
                Btn_Dir_bg.alpha = 0;
                Bagicon.SetActive(true);
            }
        }
        else if (bMovTouch == true)
        {
            isDoneOne = false;
            if (isDoneTwo == false)
            {
                isDoneTwo = true;
                //显示背景
                Btn_Dir_bg.alpha = 0.5f;
                Bagicon.SetActive(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// press事件.
    /// </summary>
    /// <param name="name">按钮节点.</param>
    private void PressBtn(string name)
    {
        // Only "Btn_Dir" is handled. It sets bMovTouch, which IsShowDirectionBtnBg reads, and the
        // scene manager's touch flag. Nothing in this method clears either flag.
        switch (name)
        {
            case "Btn_Dir":
                bMovTouch = true;
                UnitySingleton<SceneManager>.Instance.bTouchMoveButton = true;
                break;
        }

    }
}
