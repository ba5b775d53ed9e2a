/*
 * A partial of the main UI controller that routes calls from gameplay to the HUD's sub-panels:
 * most public methods null-check a cached panel field and forward to that panel's own Show, Hide
 * or update method. Several getters create their panel on first use from a prefab under the Center
 * anchor and keep it in a field, so later calls reuse the same instance and a failed load is
 * retried next time. It also places a shared selection-frame effect, which LoadChooseEffect must
 * finish creating before it can be shown. It spawns scrolling barrage labels in rotating rows, and
 * uses Update to reassert two layers every two seconds and handle function-key test input.
 */
using com.game;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Timers;

public partial class UIMainController : UIController
{
    /// <summary>
    /// Creates the notice panel on first call and caches it in uiNotice; later calls just call Show
    /// on the cached instance.
    /// </summary>
    public void ShowUINotice()
    {
        if (uiNotice == null)
        {
            // If the "UINotice" resource cannot be loaded, uiNotice stays null and nothing is
            // shown, so the next call tries the load again.
            GameObject go = (GameObject)Resources.Load("UINotice");
            if (go != null)
            {
                GameObject tmp = (GameObject)GameObject.Instantiate(go);
                // The panel is parented under the Center anchor at z 600 with unit scale, so it
                // keeps the anchor's layout instead of the prefab's world transform.
                tmp.transform.parent = TranPlane.FindChild("Anchor(Center)").transform;
                tmp.transform.localPosition = new Vector3(0f, 0f, 600f);
                tmp.transform.localScale = Vector3.one;
                // The new object is deactivated first and then shown through Show, which runs on
                // the first call as well as on every reuse.
                tmp.SetActive(false);
                uiNotice = tmp.GetComponent<UINotice>();
                uiNotice.Show();
            }
        }
        else
        {
            uiNotice.Show();
        }
    }

    /// <summary>
    /// Coroutine that waits for the selection-frame effect asset to download, then instantiates one
    /// hidden copy into ChooseEffectObj; SetPublicCheck does nothing until this has completed.
    /// </summary>
    private IEnumerator LoadChooseEffect()
    {
        yield return StartCoroutine(AssetManager.Instance.Down("select_UIkuang", AssetType.Effect));
        ChooseEffectObj = (GameObject)GameObject.Instantiate(AssetManager.Instance.GetResource("select_UIkuang", AssetType.Effect));
        // The loaded resource is cleared once the instance exists; the object already created in
        // the scene is kept.
        AssetManager.Instance.Clear("select_UIkuang", AssetType.Effect, 5f);
        ChooseEffectObj.SetActive(false);
    }

    /// <summary>
    /// 显示通用选择框
    /// </summary>
    /// <param name="ItemTrans"></param>
    public void SetPublicCheck(Transform ItemTrans)
    {
        // A no-op while the effect is still loading or failed to load.
        if (ChooseEffectObj != null)
        {
            Vector3 position = ItemTrans.localPosition;
            // The frame is moved under the item's parent so it shares the item's local coordinates
            // and can reuse its local position directly.
            ChooseEffectObj.transform.parent = ItemTrans.parent;
            // Placed 20 units lower in z than the item, e.g. an item at (10, 40, 0) gets the frame
            // at (10, 40, -20).
            ChooseEffectObj.transform.localPosition = new Vector3(position.x, position.y, position.z - 20f);
            // Fixed scale of 55 by 55 in x and y; z stays 1.
            ChooseEffectObj.transform.localScale = new Vector3(55, 55, 1);
            ChooseEffectObj.SetActive(true);
        }
    }

    /// <summary>
    /// 隐藏通用选择框
    /// </summary>
    public void CancelPublicChoose()
    {
        // Only hides the frame; it stays parented under whichever item it was last placed on until
        // the next SetPublicCheck.
        if (ChooseEffectObj != null)
        {
            ChooseEffectObj.SetActive(false);
        }
    }

    void Update()
    {
        IsShowDirectionBtnBg();//判断摇杆背景是否是一直隐藏的

        // cooltime counts down by frame time; once it drops below zero it resets to 2, so the
        // layer checks below run about once every two seconds instead of every frame.
        if (cooltime >= 0)
        {
            cooltime -= Time.deltaTime;
        }
        else
        {
            cooltime = 2.0f;
            // Puts UIOther back on the "SpecialUI" layer and the skill panel back on the "Skill"
            // layer if anything changed them in the meantime.
            if (UIOther != null && UIOther.layer != LayerMask.NameToLayer("SpecialUI"))
            {
                UIOther.layer = LayerMask.NameToLayer("SpecialUI");
            }
            if (skillPanelTewwnRo != null)
            {
                if (skillPanelTewwnRo.gameObject.layer != LayerMask.NameToLayer("Skill"))
                {
                    skillPanelTewwnRo.gameObject.layer = LayerMask.NameToLayer("Skill");
                }
            }
        }

        #region For Debug
        // F11 builds 50 bounty entries, each with the loop index appended to its names, and opens
        // the wanted list with them.
        if (Input.GetKeyDown(KeyCode.F11))
        {
            List<com.game.proto.BountyInfo> tempBountyInfo = new List<com.game.proto.BountyInfo>();
            for (int i = 0; i < 50; i++)
            {
                com.game.proto.BountyInfo tempInfo = new com.game.proto.BountyInfo();
                tempInfo.pubPlayerName = "啦啦啦" + i;
                tempInfo.targetPlayerName = "啪啪啪:" + i;
                tempInfo.targetPlayerMapModelId = 201;
                tempBountyInfo.Add(tempInfo);
            }
            ShowWanted(0, 0, 1, tempBountyInfo);
        }
        #endregion
        // F1 turns off the main camera's AudioListener, if that camera and listener exist.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            GameObject go = GameObject.Find("Main Camera");
            if (go != null)
            {
                if (go.transform.GetComponent<AudioListener>() != null)
                {
                    go.transform.GetComponent<AudioListener>().enabled = false;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            GameObject obj = GameObject.Find("Main Camera");

            if (obj != null)
            {
                if (obj.transform.GetComponent<AudioListener>() != null)
                {
                    // obj is non-null inside this block, so its implicit bool conversion is true
                    // and F2 turns the listener back on.
                    obj.transform.GetComponent<AudioListener>().enabled = obj;
                }
            }
        }
    }

    public void CheckShieldState()
    {
    }

    /// <summary>
    /// 摇动手机的测试
    /// </summary>
    private void WaveDevices()
    {
        waveTime += Time.deltaTime;


        if (UnitySingleton<UIManager>.Instance.IsMainScene && waveTime > 1.0f)
        {

            // Shakes are ignored in the three room types listed here, even in the main scene.
            if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ARENAPUBLIC && SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEVELARENA && SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_EXPRESS)
            {
                // Fires when any single acceleration axis is above the acceleration threshold;
                // resetting waveTime enforces at least one second between triggers.
                if (Input.acceleration.x > acceleration || Input.acceleration.y > acceleration || Input.acceleration.z > acceleration)
                {
                    waveTime = 0;
                    OnWave();
                }
            }

        }
    }
    private void OnWave()
    {
        // Each detected shake flips bfirstOneKey before CheckShieldState runs.
        bfirstOneKey = !bfirstOneKey;

        CheckShieldState();
    }


    /// <summary>
    /// 获得功能按钮的位置
    /// </summary>
    /// <param name="fountionindex"></param>
    /// <returns></returns>
    public Vector3 GetFountBtnPostion(int fountionindex)
    {
        Vector3 tempvec3 = Vector3.zero;
        if (uiTopRight != null)
        {
            tempvec3 = uiTopRight.GetFountBtnPostion(fountionindex);
        }


        // Index 20 always means the PK button in the top-left panel, whatever the top-right panel
        // returned.
        if (fountionindex == 20)
        {
            tempvec3 = GetPkBtnPostion();
        }

        // Indices 100 to 103 map to skillItems[1] to skillItems[4]; for example 102 reads
        // skillItems[3]. Each result is the item's local position plus its parent's local
        // position.
        if (fountionindex >= 100 && fountionindex <= 103)
        {
            if (fountionindex == 100)
            {
                tempvec3 = skillItems[1].transform.parent.localPosition + skillItems[1].transform.localPosition;
            }
            if (fountionindex == 101)
            {
                tempvec3 = skillItems[2].transform.parent.localPosition + skillItems[2].transform.localPosition;
            }
            if (fountionindex == 102)
            {
                tempvec3 = skillItems[3].transform.parent.localPosition + skillItems[3].transform.localPosition;
            }
            if (fountionindex == 103)
            {
                tempvec3 = skillItems[4].transform.parent.localPosition + skillItems[4].transform.localPosition;
            }
        }

        // Index 14 means the auto-fight button, but only while uiBottom exists; otherwise the
        // earlier result is kept.
        if (fountionindex == 14 && uiBottom != null)
        {
            tempvec3 = GetFightBtn();
        }
        return tempvec3;
    }

    private Vector3 GetFightBtn()
    {
        if (btnAutoFinght != null)
        {
            // Like the skill items, this adds the button's and its parent's local positions;
            // Vector3.zero is returned when the button is missing.
            return btnAutoFinght.transform.localPosition + btnAutoFinght.transform.parent.localPosition;
        }
        return Vector3.zero;
    }

    public Vector3 GetPkBtnPostion()
    {
        if (uiTopLeft != null)
        {
            return uiTopLeft.GetPkBtnPostion();
        }
        return Vector3.zero;
    }

    public void ReachEffectFly()
    {
        if (uiTopRight != null)
        {
            uiTopRight.ReachEffectFly();
        }
    }

    #region Show Method

    /// <summary>
    /// 屏蔽界面
    /// </summary>
    /// <param name="bshow"></param>
    public void ShieldUI(bool bshow)
    {
        // All these panel fields must be assigned, because they are toggled without null checks.
        uiTopLeft.gameObject.SetActive(bshow);
        uiTopRight.gameObject.SetActive(bshow);
        uiBottom.gameObject.SetActive(bshow);

        objBottomRight.SetActive(bshow);
        objBottomLeft.SetActive(bshow);
        objRight.SetActive(bshow);
        uiLeft.gameObject.SetActive(bshow);
        uiTop.gameObject.SetActive(bshow);

        // After the HUD is shown again, the UI manager is asked to reposition its tab tracking.
        if (bshow)
        {
            UnitySingleton<UIManager>.Instance.RepositionTabTrack();
        }
    }
    /// <summary>
    /// 屏蔽弹窗
    /// </summary>
    /// <param name="bclose"></param>
    public void BCloseHit(bool bclose)
    {
        // Toggles the Center anchor and UIOther together; like ShieldUI, both fields must already
        // be assigned.
        Center.gameObject.SetActive(bclose);
        UIOther.SetActive(bclose);
    }

    //弹幕活动 -- start
    #region Barrange

    /// <summary>
    /// 显示Barrage
    /// </summary>
    /// <param name="bshow"></param>
    public void ShowUIBarrage(bool bshow)
    {
        // The barrage root is looked up by name under TranPlane on first use and cached in
        // UIBarrage.
        if (UIBarrage == null)
        {
            UIBarrage = TranPlane.FindChild("UIBarrage").gameObject;
        }

        UIBarrage.SetActive(bshow);

        if (bshow)
        {
            if (BarrageTA == null)
            {
                BarrageTA = UIBarrage.transform.FindChild("BlackBg").GetComponent<TweenAlpha>();
            }

            // Fades the black background from fully opaque to transparent once over 3 seconds;
            // ResetToBeginning restarts the fade even if an earlier one is still running.
            if (BarrageTA != null)
            {
                BarrageTA.from = 1f;
                BarrageTA.to = 0f;
                BarrageTA.style = UITweener.Style.Once;
                BarrageTA.delay = 0;
                BarrageTA.duration = 3f;
                BarrageTA.ResetToBeginning();
                BarrageTA.enabled = true;
            }
        }
    }

    /// <summary>
    /// 背景暗下去的动画
    /// </summary>
    public void ShowBarrageBlack()
    {
        if (UIBarrage != null)
        {
            if (BarrageTA == null)
            {
                BarrageTA = UIBarrage.transform.FindChild("BlackBg").GetComponent<TweenAlpha>();
            }

            if (BarrageTA != null)
            {
                BarrageTA.from = 0f;
                BarrageTA.to = 1f;
                BarrageTA.style = UITweener.Style.Once;
                BarrageTA.delay = 0;
                BarrageTA.duration = 3f;
                BarrageTA.ResetToBeginning();
                BarrageTA.enabled = true;
            }
        }
    }

    public void ShowBarrage(string str, float lasttime)
    {
        // The label under UIBarrage is kept hidden and only used as a template; every message is a
        // new copy of it.
        if (brragelabel == null)
        {
            brragelabel = TranPlane.FindChild("UIBarrage/Label").GetComponent<UILabel>();
            brragelabel.gameObject.SetActive(false);
        }

        if (brragelabel != null)
        {
            GameObject obj = GameObject.Instantiate(brragelabel.gameObject) as GameObject;
            if (obj != null)
            {
                obj.SetActive(true);
                obj.transform.parent = TranPlane.FindChild("UIBarrage");
                // index cycles through rows: once it reaches 3 it wraps to -3, so after a wrap
                // successive messages get y values -300, -200, -100, 0, 100, 200 and then start
                // again at -300.
                if (index >= 3)
                {
                    index = -3;
                }

                int i;
                i = index++;
                i = i * 100;
                // Each copy starts at x 512 on its row.
                obj.transform.localPosition = new Vector3(512, i, 0);
                obj.transform.localScale = Vector3.one;

                UILabel label = obj.GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = str;
                }

                TweenPosition pos = obj.GetComponent<TweenPosition>();
                if (pos != null)
                {

                    // The tween slides the label from x 512 to x -1500, a distance of 2012 units
                    // covered in lasttime seconds, keeping the row's y; the copies are not
                    // destroyed here.
                    pos.from = obj.transform.localPosition;
                    pos.to = new Vector3(-1500f, obj.transform.localPosition.y, 0);
                    pos.style = UITweener.Style.Once;
                    pos.duration = lasttime;
                    pos.enabled = true;
                }
            }
        }
    }
    #endregion
    //弹幕活动 -- end

    /// <summary>
    /// 显示宝物技能施法条
    /// </summary>
    /// <param name="str"></param>
    public void ShowProceeds(string str)
    {
        if (uiBottom != null)
        {
            uiBottom.ShowProceeds(str);
        }
    }


    /// <summary>
    /// 设置经验值
    /// </summary>
    /// <param name="val"></param>
    public void SetExpBar(float val)
    {
        if (uiBottom != null)
        {
            uiBottom.SetExpBar(val);
        }
    }

    /// <summary>
    ///  显示副本活动:  活动界面     /// 
    /// </summary>
    public void ShowActivePanel()
    {
        // Unlike most forwarders here, this and several of the methods below call their panel
        // without a null check, so those panels must already be assigned.
        uiActivity.Show();
    }

    /// <summary>
    /// 显示 诅咒神殿活动 血量条
    /// </summary>
    public void ShowBStrong()
    {
        if (uiBStrong != null)
        {
            uiBStrong.Show();
        }
    }
    /// <summary>
    /// 关闭 诅咒神殿活动 血量条
    /// </summary>
    public void HideBStrong()
    {
        if (uiBStrong != null)
        {
            uiBStrong.Hide();
        }
    }
    /// <summary>
    /// 显示 公会Boss召唤界面
    /// </summary>
    public void ShowBossCall()
    {
        uiGuildBossCall.Show();
    }
    /// <summary>
    /// 炼金活动界面
    /// </summary>
    public void ShowAlchemy(ActivityData activity)
    {
        uiAlchemy.Show(activity);
    }

    /// <summary>
    /// 炼金活动界面
    /// </summary>
    public void UpdateAlchemyDesc(ActivityData activity)
    {
        uiAlchemy.UpdateAlchemyDesc(activity);
    }

    public void ShowGetGold()
    {
        uiAlchemy.ShowGetGold();
    }
    
    /// <summary>
    /// 活动任务界面(混沌深渊)
    /// </summary>
    public void ShowActivityQuest()
    {
        // Opening the quest panel also hides the activity panel's "UIActivity/Right" child and
        // records the quest panel as open in isshowActivityQuest.
        uIActivityQuest.Show();
        uiActivity.transform.FindChild("UIActivity/Right").gameObject.SetActive(false);
        isshowActivityQuest = true;
    }

    public void HideActivityQuest()
    {
        uIActivityQuest.Hide();
        // Only clears isshowActivityQuest; it does not touch the activity panel's Right child.
        isshowActivityQuest = false;
    }

    public void ActivityQuestDataSet()
    {
        // Quest updates are forwarded only while the quest window is showing, and the same rule
        // applies to the three methods below; updates that arrive while it is closed are dropped.
        if (uIActivityQuest.showWindow)
        {
            uIActivityQuest.SetQuest();

        }
    }
 
    public void ActivityQuestGiveUp(int gid, int qid)
    {
        if (uIActivityQuest.showWindow)
        {
            uIActivityQuest.ActivityQuestGiveUp(gid, qid);
        }
    }

    public void ActivityQuestRefresh(Quest que)
    {
        if (uIActivityQuest.showWindow)
        {
            uIActivityQuest.ActivityQuestRefresh(que);
        }
    }

    public void ChangeQuestState(Quest que)
    {
        if (uIActivityQuest.showWindow)
        {
            uIActivityQuest.ChangeQuestState(que);
        }
    }

    /// <summary>
    /// 控制药盒开关
    /// </summary>
    /// <param name="mm"></param>
    public void CheckBtnDrug(bool mm)
    {
        // Passing true also sets DataManager.ShowDragBox; passing false only hides the button and
        // leaves that flag as it was.
        if (mm == true)
        {
            UnitySingleton<DataManager>.Instance.ShowDragBox = true;
        }
        DrugBtn.gameObject.SetActive(mm);
    }

    /// <summary>
    /// 关闭炼金界面
    /// </summary>
    public void HideAlchemy()
    {
        uiAlchemy.Hide();
    }
    /// <summary>
    /// 关闭聊天界面
    /// </summary>
    public void HideChatUI()
    {
        if (uiChat != null)
        {
            uiChat.HidChatUI();
        }
    }

    /// <summary>
    /// 游戏倒计时(多人副本专用)
    /// </summary>
    public void RoomLifeTime()
    {
        uiTopRight.RoomLifeTime();
    }

    public void ShowRoomInfoTime(long time)
    {
        uiTopRight.ShowRoomInfo(time);
    }
    #endregion


    #region Set Function Method



    /// <summary>
    /// 购买弹窗
    /// </summary>
    /// <param name="mallgoods"></param>
    public void BuyInMall(MallGoods mallgoods)
    {
        if (uiBuy != null)
        {
            uiBuy.ShowBuy(mallgoods);
        }
    }

    /// <summary>
    /// 商城购买界面
    /// </summary>
    /// <param name="shopgoods"></param>
    /// <param name="shoptype"></param>
    /// <param name="CurNum"></param>
    public void BuyInShop(ShopGoods shopgoods, int shoptype, int CurNum)
    {
        if (uiBuy != null)
        {
            uiBuy.ShowBuy(shopgoods, shoptype, CurNum);
        }
    }
    /// <summary>
    /// 设置BtnAutoFightLabel的状态，因为现在的事只有两种了（不知道会不会改变，于是就这样了）
    /// </summary>
    public void SetBtnAutoFightLabel()
    {
        // Reads the player's auto-fight flag and shows string 700001 while auto-fight is on and
        // 700000 while it is off.
        UILabel label = btnAutoFinght.transform.FindChild("Label").GetComponent<UILabel>();

        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoFight)
        {
            label.text = UnitySingleton<DataManager>.Instance.GetString(700001);
        }
        else
        {
            label.text = UnitySingleton<DataManager>.Instance.GetString(700000);
        }
    }

    /// <summary>
    /// 显示自动战斗按钮
    /// </summary>
    /// <param name="bshow"></param>
    public void SetAutoFightState(bool bshow)
    {
        btnAutoFinght.SetActive(bshow);
    }

    /// <summary>
    /// 头像模块战力值
    /// </summary>
    /// <param name="power"></param>
    public void ChangeTopLeftPower(int power)
    {
        if (uiTopLeft != null)
        {
            uiTopLeft.ChangeAttackValue(power);
        }
    }

    /// <summary>
    /// 查看右边装备是否是穿在身上的装备
    /// </summary>
    /// <param name="obj"></param>
    public void CheckEquimentWeared(Goods obj)
    {
        if (uiBottom != null)
        {
            uiBottom.CheckEquimentWeared(obj);
        }
    }

    /// <summary>
    /// 去掉提示
    /// </summary>
    public void ClearCheckEquiment()
    {
        if (uiBottom != null)
        {
            uiBottom.ClearCheckEquiment();
        }
    }
    #endregion

    #region 区域扫荡

    public void ZoneSweep(int zoneModelID)
    {
        uiZoneSweep.Show(zoneModelID);
    }

    public void SetZoneSweepReward(int zoneModelID, List<com.game.proto.RewardGoods> rewardList, int need)
    {
        uiZoneSweep.SetSweepReward(zoneModelID, rewardList, need);
    }
    #endregion

    #region 极品龙珠

    /// <summary>
    /// Passes every reward value through to the reward panel unchanged; nothing happens if that
    /// panel is missing.
    /// </summary>
    public void SetZoneRewardData(int rewardNum, int lotteryIndex, int indexConsumeType, int indexConsumeValue, int starLv, int useTime, int gold, int exp, int experience)
    {
        if (uiZoneReward != null)
        {
            uiZoneReward.SetData(rewardNum, lotteryIndex, indexConsumeType, indexConsumeValue, starLv, useTime, gold, exp, experience);
        }
    }

    public void HideZoneReward()
    {
        if (uiZoneReward != null)
        {
            uiZoneReward.Hide();
        }
    }

    public void SetZoneTurnCard(long goodID, int goodNum, int curentIndex, int nextConsumeType, int nextConsumeValue)
    {
        if (uiZoneReward != null)
        {
            uiZoneReward.SetTurnCard(goodID, goodNum, curentIndex, nextConsumeType, nextConsumeValue);
        }
    }

    public void ShowTurnAll(List<com.game.proto.RewardGoods> rewardGoods)
    {
        if (uiZoneReward != null)
        {
            uiZoneReward.ShowTurnAll(rewardGoods);
        }
    }
    #endregion

    #region 日常任务


    /// <summary>
    /// 任务刷新日常按钮红点
    /// </summary>
    public void ReShowQuest()
    {
        if (uiMainMenu != null)
        {
            uiMainMenu.ReShowQuest();
        }
    }

    /// <summary>
    /// 关闭主菜单按钮界面
    /// </summary>
    public void HideCurPanel()
    {
        // Unlike ReShowQuest, this calls uiMainMenu without a null check.
        uiMainMenu.HideCurPanel();
    }
    #endregion


    public void ShowHitTip(GoodsData goodsdata, long num)
    {
        if (showHitTip != null)
        {
            showHitTip.ShowHittip(goodsdata, num);
        }
    }

    #region Getter and Setter Method


    /// <summary>
    ///  获取底部物品任务道具的位置
    /// </summary>
    /// <returns></returns>
    public Transform Get_QuestItem()
    {
        // When uiBottom is missing, this looks it up under "Anchor(Bottom)" so later calls can use
        // it, but this call still returns null.
        if (uiBottom != null)
        {
            return uiBottom.Get_QuestItem();
        }

        uiBottom = TranPlane.FindChild("Anchor(Bottom)").GetComponent<UIBottom>();
        return null;
    }
    /// <summary>
    ///  设置队伍的属性设置
    /// </summary>
    /// <param name="postype">0，默认隐藏，1，左边，2，右边</param>
    /// <param name="traget"></param>
    public void SetUIRoleSpin(int postype, Transform traget)
    {
        // 0 hides the role spinner; 1 shows it at x -235 and 2 at x 228, both at z 200 and aimed
        // at traget. Any other value leaves the spinner unchanged.
        switch (postype)
        {
            case 0:
                RoleSpin.gameObject.SetActive(false);
                break;
            case 1:
                {
                    RoleSpin.gameObject.SetActive(true);
                    RoleSpin.transform.localPosition = new Vector3(-235, 0, 200);
                    RoleSpin.target = traget;
                }
                break;
            case 2:
                {
                    RoleSpin.gameObject.SetActive(true);
                    RoleSpin.transform.localPosition = new Vector3(228, 0, 200);
                    RoleSpin.target = traget;
                }
                break;
        }
    }
    #endregion
    /// <summary>
    /// 设置假人衣服的类型
    /// </summary>
    /// <param name="player"></param>
    public void SetRobotInfo(Player player)
    {
        if (uiTopRight != null)
        {
            uiTopRight.SetRobotInfo(player);
        }
    }

    #region UIContest

    /// <summary>
    /// 获取斗武界面
    /// </summary>
    /// <returns></returns>
    public UIContest GetConstestUI()
    {
        if (uiContest != null)
        {
            return uiContest;
        }
        else
        {
            uiContest = AssetManager.Instance.LoadUIPrefab<UIContest>("NewUI/Anchor(Center)/UIContest", Center);

            if (uiContest != null)
            {
                return uiContest;
            }
        }

        return null;
    }
    #endregion

    #region UIContest结算

    /// <summary>
    /// 获取斗武结算界面
    /// </summary>
    /// <returns></returns>
    public UIConstestEnding GetConstestEnding()
    {
        if (uiContestEnding != null)
        {
            return uiContestEnding;
        }
        else 
        {
            uiContestEnding = AssetManager.Instance.LoadUIPrefab<UIConstestEnding>("NewUI/Anchor(Center)/UIContestEnding", Center);

            if (uiContestEnding != null)
            {
                return uiContestEnding;
            }
        }
        return null;
    }
    #endregion

    #region 显示次要功能按钮
    /// <summary>
    /// 显示次要功能按钮
    /// </summary>
    /// <param name="type"></param>
    public void ShowBtnByType(int type)
    {
        if (uiTopRight != null)
        {
            uiTopRight.ShowBtnByType(type);
        }

        // Type 14 also shows the auto-fight button, the same button GetFountBtnPostion returns for
        // index 14.
        if (uiBottom != null && type == 14)
        {
            btnAutoFinght.SetActive(true);
        }
    }
    #endregion

    #region 更新战力
    /// <summary>
    /// 更新战力
    /// </summary>
    /// <param name="fight"></param>
    public void UpdataFight(int fight)
    {
        uiMainMenu.UpdataFight(fight);
    }
    #endregion

    #region VIP和充值
    /// <summary>
    /// 获取VIP和充值
    /// </summary>
    /// <returns></returns>
    public UIVipAndRecharge GetUIVipAndRecharge()
    {
        if (uiVipAdnRecharage != null)
        {
            return uiVipAdnRecharage;
        }
        else
        {
            uiVipAdnRecharage = AssetManager.Instance.LoadUIPrefab<UIVipAndRecharge>("NewUI/Anchor(Center)/UIVipAndRecharge", Center);

            if (uiVipAdnRecharage != null)
            {
                return uiVipAdnRecharage;
            }
        }
        return null;
    }
    #endregion

    #region 铜雀台
    #region 铜雀台UIWar
    /// <summary>
    /// 获取铜雀台界面
    /// </summary>
    /// <returns></returns>
    public UIWar GetUIWar()
    {
        if (uiWar != null)
        {
            return uiWar;
        }
        else
        {
            // The war panel is deactivated as soon as it is loaded, so callers need to show it
            // themselves.
            uiWar = AssetManager.Instance.LoadUIPrefab<UIWar>("NewUI/Anchor(Center)/UIWar", Center);
            uiWar.gameObject.SetActive(false);

            if (uiWar != null)
            {
                return uiWar;
            }
        }
        return null;
    }
    #endregion
    #region 铜雀台排行UIWarRankInfo
    /// <summary>
    /// 获取铜雀台排行界面
    /// </summary>
    /// <returns></returns>
    public UIWarRankInfo GetUIWarRankInfo()
    {
        if (uiWarRankInfo != null)
        {
            return uiWarRankInfo;
        }
        else
        {
            uiWarRankInfo = AssetManager.Instance.LoadUIPrefab<UIWarRankInfo>("NewUI/Anchor(Center)/UIWarRankInfo", Center);
            // The rank panel is also deactivated when first loaded, but only after the null check
            // succeeds.
            if (uiWarRankInfo != null)
            {
                uiWarRankInfo.gameObject.SetActive(false);
                return uiWarRankInfo;
            }
        }
        return null;
    }
    #endregion
    #region 铜雀台击杀提示
    /// <summary>
    /// 铜雀台击杀提示
    /// </summary>
    /// <param name="msg"></param>
    public void CreateWarKillInfo(com.game.proto.ResKilledInfoMessage msg)
    {
        // Loads a new kill-tip instance on every call rather than caching one, so each message
        // gets its own tip object.
        UIWarKillTips uiWarKillTips = AssetManager.Instance.LoadUIPrefab<UIWarKillTips>("NewUI/Anchor(Center)/UIWarKillTips", Center);
        
        if (uiWarKillTips != null)
        {
            uiWarKillTips.SetWarKillTips(msg);
        }
    }
    #endregion
    #endregion
 

    /// <summary>
    /// 显示boss界面
    /// </summary>
    public void ShowOutSideBoss()
    {
        if (uiOutSideBoss != null)
        {
            uiOutSideBoss.Show();
        }
    }

    /// <summary>
    /// 隐藏boss界面
    /// </summary>
    public void HideOutSideBoss()
    {
        if (uiOutSideBoss != null)
        {
            uiOutSideBoss.Hide();
        }
    }

    #region 冥想界面
    public void ShowMeditation()
    {
        if (uiMeditation != null)
        {
            uiMeditation.Show();
        }
    }

    public void ShowMeditationTip()
    {
        if (uiMeditationTip != null)
        {
            uiMeditationTip.Show();
        }
    }
    public void HideMeditation()
    {
        if (uiMeditation != null)
        {
            uiMeditation.Hide();
        }
    }

    public void HideMediataionTip()
    {
        if (uiMeditationTip != null)
        {
            uiMeditationTip.Hide();
        }
    }

    /// <summary>
    /// Refreshes each meditation panel only while its window is showing; uiMeditation and
    /// uiMeditationTip are dereferenced without null checks, so both must be assigned.
    /// </summary>
    public void UpdateMeditationInfo()
    {
        if (uiMeditation.showWindow)
        {
            uiMeditation.UpdateMeditationInfo();
        }

        if (uiMeditationTip.showWindow)
        {
            uiMeditationTip.UpdateMeditationTipInfo();
        }
    }

    public void UpdateMeditationBtnState()
    {
        if (uiMeditation.showWindow)
        {
            uiMeditation.SetBtnData();
        }
    }
    #endregion

    #region 获得物品界面
    public GetEquiment GetEquimentObj()
    {
        return GetEquimentPanecl;
    }
    #endregion
    public void SetMeditatonPush()
    {
        // The button's visibility follows the push timer's meditation flag.
        btn_MediataionPush.SetActive(UnitySingleton<PushTimerManager>.Instance.BMeditationPush);
    }

    public void SetGuildTipPic()
    {
        if (uiTop != null)
        {
            uiTop.ShowGuildTipPic();
        }
    }

    /// <summary>
    /// 设置头部上的信息 - 技能推送
    /// </summary>
    public void SetHeadPushUI()
    {
        if (uiTopLeft != null && uiTopLeft.headui != null)
        {
            // The head portrait shows its red mark when either the skill tip check passes or the
            // skill push flag is set, and clears it only when both are off.
            if (UnitySingleton<DataManager>.Instance.CheckShowPushTip(TIP_IAMGE.TIPID_SKILL) || UnitySingleton<PushTimerManager>.Instance.BSkillPush)
            {
                uiTopLeft.headui.SetHeadRed(true);
            }
            else
            {
                uiTopLeft.headui.SetHeadRed(false);
            }
        }
    }
    #region 飘字界面

    /// <summary>
    /// 设置技能引导界面
    /// </summary>
    /// <returns></returns>
    public UIGuideSp GetUIGuideSp()
    {
        if (uiGuideSp != null)
        {
            return uiGuideSp;
        }
        else
        {
            uiGuideSp = AssetManager.Instance.LoadUIPrefab<UIGuideSp>("NewUI/Anchor(Center)/UIGuideSp", Center);
            if (uiGuideSp != null)
            {
                return uiGuideSp;
            }
        }
        return null;
    }

    /// <summary>
    /// 从外部设置uiGuideSp
    /// </summary>
    /// <param name="data"></param>
    public void SetGuideSp(GuideData data)
    {
        // Makes sure the guide panel exists by going through the lazy getter, and does nothing if
        // loading still fails.
        if (uiGuideSp == null)
        {
            GetUIGuideSp();
        }
        if (uiGuideSp != null)
        {
            // The guide is moved under TranPlane and set to z -500 with its x and y kept before
            // the data is shown.
            uiGuideSp.transform.parent = TranPlane;
            uiGuideSp.transform.localPosition = new Vector3(uiGuideSp.transform.localPosition.x, uiGuideSp.transform.localPosition.y, -500);
            uiGuideSp.ShowGuideSp(data);
        }
    }
    #endregion

    /// <summary>
    /// 展示组队轮盘
    /// </summary>
    /// <param name="roundPlayerTeamList"></param>
    public void ShowRoundTeam(List<com.game.proto.RoundPlayerTeam> roundPlayerTeamList)
    {
        if (uiRoundTeam != null)
        {
            uiRoundTeam.ShowRoundPanel(roundPlayerTeamList);
        }
    }

    #region 玩家回归

    /// <summary>
    /// 玩家回归界面
    /// </summary>
    /// <returns></returns>
    public UICallBackAction GetuiCallBackAction()
    {
        // Returns only an already-assigned instance and never loads one, unlike the prefab getters
        // above; GetUIDayAction works the same way.
        if (uiCallBackAction != null)
        {
            return uiCallBackAction;
        }
        return null;
    }
    #endregion

    #region 新天天爱返利
    public UIDayAction GetUIDayAction()
    {
        if (uiDayAction != null)
        {
            return uiDayAction;
        }
        return null;
    }
    #endregion

    #region UIWorship膜拜

    /// <summary>
    /// 获取UIWorship膜拜界面
    /// </summary>
    /// <returns></returns>
    public UIWorship GetUIWorship()
    {
        if (uiWorship != null)
        {
            return uiWorship;
        }
        else
        {
            uiWorship = AssetManager.Instance.LoadUIPrefab<UIWorship>("NewUI/Anchor(Center)/UIWorship", Center);

            if (uiWorship != null)
            {
                return uiWorship;
            }
        }
        return null;
    }
    #endregion

    #region 镇妖塔

    /// <summary>
    /// 获取镇妖塔
    /// </summary>
    /// <returns></returns>
    public UIBrushTower GetUIBrushTower()
    {
        if (uiBrushTower != null)
        {
            return uiBrushTower;
        }
        else
        {
            uiBrushTower = AssetManager.Instance.LoadUIPrefab<UIBrushTower>("NewUI/Anchor(Center)/UIBrushTower", Center);

            if (uiBrushTower != null)
            {
                return uiBrushTower;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取镇妖塔buff
    /// </summary>
    /// <returns></returns>
    public UIBuyBuff GetUIBuyBuff()
    {
        if (uiBuyBuff != null)
        {
            return uiBuyBuff;
        }
        else
        {
            uiBuyBuff = AssetManager.Instance.LoadUIPrefab<UIBuyBuff>("NewUI/Anchor(Center)/UIBuyBuff", Center);

            if (uiBuyBuff != null)
            {
                return uiBuyBuff;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取镇妖塔奖励
    /// </summary>
    /// <returns></returns>
    public UITowerReword GetUITowerReword()
    {
        if (uiTowerReword != null)
        {
            return uiTowerReword;
        }
        else
        {
            uiTowerReword = AssetManager.Instance.LoadUIPrefab<UITowerReword>("NewUI/Anchor(Center)/UITowerReword", Center);

            if (uiTowerReword != null)
            {
                return uiTowerReword;
            }
        }
        return null;
    }

    /// <summary>
    /// 背包保持您当前所在的页数
    /// </summary>
    /// <param name="flag">0下架，1上架</param>
    /// <param name="good"></param>
    public void ShowCurPageSmallStage(int flag, Goods good)
    {
        // flag is 0 for taking an item off sale and 1 for putting it on sale; the change is
        // forwarded only while the small-stage window is showing, so the backpack stays on its
        // current page.
        if (uiSmallStage != null && uiSmallStage.showWindow)
        {
            uiSmallStage.ShowCurPageChanged(flag, good);
        }
    }
    #endregion

    #region 通关进度界面
    /// <summary>
    /// Same lazy load-and-cache pattern for the clear-progress panel; it returns null when the
    /// prefab cannot be loaded.
    /// </summary>
    public UIMapProgress GetUIMapProgress()
    {
        if (uiMapProgress != null)
        {
            return uiMapProgress;
        }
        else
        {
            uiMapProgress = AssetManager.Instance.LoadUIPrefab<UIMapProgress>("NewUI/Anchor(Center)/UIMapProgress", Center);

            if (uiMapProgress != null)
            {
                return uiMapProgress;
            }
        }
        return null;
    }
    #endregion
}
