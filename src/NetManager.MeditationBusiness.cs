/*
 * Handles one slice of client–server messaging: mounts and mount disguises, meditation, stamina
 * purchases, returning-player and daily activity rewards, renames, field-boss notices, teammate
 * positions, and recharge activity tables. Each Send method fills a protobuf request, serializes
 * it with its msgID and passes the bytes to GetGameNet().Send. Each handler deserializes cmd.body
 * into the matching response type, writes the result into DataManager or PlayerManager state, then
 * refreshes a UIManager window, often only when that window exists. OnRechargeAction routes
 * recharge-related commands by cmd.Param. OnResGetOriginalBusinessInfo rebuilds the recharge
 * tables and only then calls SendDataChargemoneyActionAsk.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    //骑乘
    public void RideMount(Player rideplayer, int id, bool isRun)
    {
        // The state changes before the id is looked up. If the id is in neither table, the player
        // stays in mount state with no model created.
        rideplayer.ChangeState((int)RoleState.State_Mount);//当前状态改为骑乘状态

        string modelid = string.Empty;
        int mounttype = 0; // 骑宠类型
        MountItem item;
        // The regular mount table is checked first and the disguise table second. An id found in
        // both uses the regular entry, and an id found in neither does nothing beyond the state
        // change above.
        if (UnitySingleton<DataManager>.Instance.MountDateXML.ContainsKey(id))
        {
            modelid = UnitySingleton<DataManager>.Instance.MountDateXML[id].ModeId;
            item = UnitySingleton<DataManager>.Instance.MountDateXML[id];
            mounttype = UnitySingleton<DataManager>.Instance.MountDateXML[id].MountActionType;

            // An empty ModeId skips model creation and the head UI offset, but the mount state set
            // above stays in place.
            if (null != rideplayer && modelid != string.Empty)
            {
                rideplayer.MountName = modelid;
                // MountName is set first because the dismount path in OnRideMountStatus rebuilds
                // the model's removal key from it.
                rideplayer.CreateMountModel(modelid, isRun, rideplayer, mounttype, item);
                // HeadTipHeight from the table lifts the head UI to fit this mount. Dismounting
                // puts it back to a fixed 0.8.
                rideplayer.SetHeadUI(UnitySingleton<DataManager>.Instance.MountDateXML[id].HeadTipHeight);
            }
        }
        else if (UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(id))
        {
            modelid = UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[id].ModeId;
            mounttype = UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[id].MountActionType;
            item = UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[id];

            if (null != rideplayer && modelid != string.Empty)
            {
                rideplayer.MountName = modelid;
                rideplayer.CreateMountModel(modelid, isRun, rideplayer, mounttype, item);
                rideplayer.SetHeadUI(UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[id].HeadTipHeight);
            }
        }
    }

    /// <summary>
    /// Acts only for the main player. needridetofindroad is a one-shot flag: it is cleared after
    /// FindRoadByRide, so later calls do nothing until something sets it again.
    /// </summary>
    public void FindRoadByMount(Player rideplayer)
    {
        if (rideplayer.ID != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
            return;

        if (rideplayer.needridetofindroad == true)
        {
            rideplayer.FindRoadByRide();
            rideplayer.needridetofindroad = false;
        }
    }

    ///////////////////////////骑乘模型替换刷新//////////////////////////////////
    private void OnRideMountStatus(CmdInfo cmd)
    {
        // Players the PlayerManager does not know are ignored. UsedType 1 plays the success UI,
        // but only for the main player; UsedType 3 dismounts any player. Any other UsedType
        // changes nothing.
        com.game.proto.ResRideMountStatusMessage body = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResRideMountStatusMessage>(cmd.body);

        Player rideplayer = UnitySingleton<PlayerManager>.Instance.GetPlayer(body.playerid);
        if (null != rideplayer)
        {
            if (body.UsedType == 1)
            {
                if (rideplayer.ID == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
                {
                    UnitySingleton<UIManager>.Instance.MountHotKeyScuess();
                    UnitySingleton<UIManager>.Instance.MountScuess();
                    UnitySingleton<UIManager>.Instance.MountEffect(3);
                }
            }
            else if (body.UsedType == 3)
            {
                if (rideplayer.MountName != null)
                {
                   // The removal key is "M_" plus MountName, so MountName must still hold the
                   // model id stored by RideMount. For example, MountName "1001" removes "M_1001".
                   rideplayer.RemoveMount("M_" + rideplayer.MountName);
                    // Restores the fixed head UI height in place of the mount's HeadTipHeight.
                    rideplayer.SetHeadUI(0.8f);
                }
                rideplayer.ChangeState((int)RoleState.State_Idle);

                // Runs for every dismount message, including other players' dismounts, not just
                // the main player's.
                UnitySingleton<UIManager>.Instance.ToDownHorseL();
            }
        }
    }

    /////////////////////重新装配坐骑///////////////////////
    private void OnResAppHorse(CmdInfo cmd)
    {
        // Only ret 1 is handled. Any other value leaves CurMountList and the UI unchanged.
        com.game.proto.ResAppHorseMessage postListInfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResAppHorseMessage>(cmd.body);

        if (postListInfo.ret == 1)
        {
            // The new model id is stored even when the mount window is closed, so later mount
            // requests can read it from CurMountList.
            UnitySingleton<DataManager>.Instance.CurMountList.modelID = postListInfo.modelID;
            UIMount mui = UnitySingleton<UIManager>.Instance.GetUIMount();
            if (null != mui)
            {
                mui.setMountDisguiseUse(postListInfo.modelID);

                // When the main player is already riding, MountAsk asks again so the new disguise
                // model replaces the old one. This only happens while the mount window is open.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState == RoleState.State_Mount)
                {
                    MountAsk();
                }
            }
        }
    }

    private void OnResAppHorseInfo(CmdInfo cmd)
    {
        com.game.proto.ResAppHorseInfoMessage postListInfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResAppHorseInfoMessage>(cmd.body);
        // Logged through the error channel, although this is an ordinary event.
        Helper.LogError.Invoke("新得到的坐骑：" + postListInfo.ID);
        // PlayerMountDisguise uses the disguise id as both key and value, and the check keeps
        // repeated notices from adding a duplicate key.
        if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.ContainsKey(postListInfo.ID))
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PlayerMountDisguise.Add(postListInfo.ID, postListInfo.ID);
        }

        // The achievement tip needs the disguise's config entry for its icon and name, so ids
        // missing from the table are recorded but shown to no one.
        if (UnitySingleton<DataManager>.Instance.MountDisguiseDateXML.ContainsKey(postListInfo.ID))
        {
            MountItem item = UnitySingleton<DataManager>.Instance.MountDisguiseDateXML[postListInfo.ID];

            UnitySingleton<UIManager>.Instance.ShowAchieveTip(item.Icon,
                              UnitySingleton<DataManager>.Instance.GetString(700447), item.DescName, false);
        }
    }

    /////////////////////修炼///////////////////////////
    public void SendReqStartMeditationMessage()
    {
        // The main player's level is compared with Meditationinfo.ID. Below that value no request
        // is sent at all. For example, byLevel 29 against ID 30 returns early.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < UnitySingleton<DataManager>.Instance.Meditationinfo.ID)
            return;

        com.game.proto.ReqStartMeditationMessage postListInfo = new com.game.proto.ReqStartMeditationMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqStartMeditationMessage>(postListInfo, (int)postListInfo.msgID));
    }

    /// <summary>
    /// The response body is not read. Its arrival alone marks meditation as started.
    /// </summary>
    private void OnResStartMeditationMessage(CmdInfo cmd)
    {
        // IsMeditation is set before the button refresh, so UpdateMeditationBtnState reads the new
        // state.
        UnitySingleton<DataManager>.Instance.IsMeditation = true;
        UnitySingleton<UIManager>.Instance.UpdateMeditationBtnState();
        UnitySingleton<UIManager>.Instance.ShowMeditationTip();
    }

    public void SendReqStopMeditation()
    {
        com.game.proto.ReqStopMeditationMessage postListInfo = new com.game.proto.ReqStopMeditationMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqStopMeditationMessage>(postListInfo, (int)postListInfo.msgID));
    }

    private void OnResStopMeditationMessage(CmdInfo cmd)
    {
        // Clears the flag before the button refresh, the reverse of OnResStartMeditationMessage.
        UnitySingleton<DataManager>.Instance.IsMeditation = false;
        UnitySingleton<UIManager>.Instance.UpdateMeditationBtnState();
        UnitySingleton<UIManager>.Instance.HideMediataionTip();

        // Stopping resets the main player's meditationTimer to 1800 and zeroes
        // MeditationDeltaTime, so the next session starts from these values.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().meditationTimer = 1800;
        UnitySingleton<DataManager>.Instance.MeditationDeltaTime = 0;
    }

    public void SendReqGetMeditationRawardMessage(int type)
    {
        com.game.proto.ReqGetMeditationRawardMessage postListInfo = new com.game.proto.ReqGetMeditationRawardMessage();

        // type is passed to the server unchanged. No check on its range is done here.
        postListInfo.type = type;

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqGetMeditationRawardMessage>(postListInfo, (int)postListInfo.msgID));
    }

    /// <summary>
    /// A claimed reward zeroes the accumulated time and total. UpdateMeditationInfo runs before
    /// MeditationDeltaTime is cleared.
    /// </summary>
    private void OnResGetMeditationRawardMessage(CmdInfo cmd)
    {
        UnitySingleton<DataManager>.Instance.MeditationTimers = 0;
        UnitySingleton<DataManager>.Instance.MeditationNumAll = 0;
        UnitySingleton<UIManager>.Instance.UpdateMeditationInfo();
        UnitySingleton<DataManager>.Instance.MeditationDeltaTime = 0;
        if (UnitySingleton<DataManager>.Instance.MeditationRewards != null &&
            UnitySingleton<DataManager>.Instance.MeditationRewards.Count > 0)
        {
            // Each reward keeps its entry, but goodsNum is zeroed in place. The list object stays
            // the one stored by OnResMeditationTimersMessage.
            for (int i = 0; i < UnitySingleton<DataManager>.Instance.MeditationRewards.Count; i++)
            {
                UnitySingleton<DataManager>.Instance.MeditationRewards[i].goodsNum = 0;
            }
        }
    }

    public void SendReqMeditationTimers()
    {
        com.game.proto.ReqMeditationTimersMessage postListInfo = new com.game.proto.ReqMeditationTimersMessage();

        GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<com.game.proto.ReqMeditationTimersMessage>(postListInfo, (int)postListInfo.msgID));
    }

    private void OnResMeditationTimersMessage(CmdInfo cmd)
    {
        com.game.proto.ResMeditationTimersMessage postListInfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResMeditationTimersMessage>(cmd.body);

        // The server reports timers that are multiplied by 60 before storing. For example, timers
        // 5 becomes MeditationTimers 300.
        int length = postListInfo.timers;
        UnitySingleton<DataManager>.Instance.MeditationTimers = length * 60;
        // MeditationNumAll restarts at 0 on every timer report.
        UnitySingleton<DataManager>.Instance.MeditationNumAll = 0;

        // The rewards list is stored by reference. OnResGetMeditationRawardMessage later zeroes
        // goodsNum on these same objects.
        UnitySingleton<DataManager>.Instance.MeditationRewards = postListInfo.rewards;

        // Only meditationType 1 opens the meditation window. Other types update the data silently.
        if (postListInfo.meditationType == 1)
        {
            UnitySingleton<UIManager>.Instance.ShowMeditation();
        }
    }

    ///////////////////体力购买///////////////////////////////
    public void SendReqBuyPowerMessage()
    {
        com.game.proto.ReqBuyPowerMessage postListInfo = new com.game.proto.ReqBuyPowerMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqBuyPowerMessage>(postListInfo, (int)postListInfo.msgID));
    }

    /// <summary>
    /// The purchase response is not read. Nothing changes locally when it arrives.
    /// </summary>
    private void OnResBuyPowerMessage(CmdInfo cmd)
    {
    }

    public void SendReqCanBuyPowerNumMessage()
    {
        com.game.proto.ReqCanBuyPowerNumMessage postListInfo = new com.game.proto.ReqCanBuyPowerNumMessage();

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqCanBuyPowerNumMessage>(postListInfo, (int)postListInfo.msgID));
    }

    private void OnResCanBuyPowerNumMessage(CmdInfo cmd)
    {
        com.game.proto.ResCanBuyPowerNumMessage postListInfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResCanBuyPowerNumMessage>(cmd.body);

        int num = postListInfo.useNum;

        // The remaining purchase count is stored before the panel opens, so the panel reads the
        // fresh number.
        UnitySingleton<DataManager>.Instance.PhyPowerUseNum = num;
        UnitySingleton<UIManager>.Instance.ShowBuyPowerpanelAtZone();
    }

/////////////////////回归有礼///////////////////////////////
    private void ActiveCallBackInfoMessage(CmdInfo cmd)
    {
        // The response is merged into DataManager only when the callback window exists. Otherwise
        // it is dropped and the stored list stays as it was.
        com.game.proto.ResActiveCallBackInfoMessage Info = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResActiveCallBackInfoMessage>(cmd.body);
        UICallBackAction call = UnitySingleton<UIManager>.Instance.GetuiCallBackAction();
        if (null != call)
        {
            SetData(Info);
            call.SetData();
        }
    }

    /// <summary>
    /// Merges server entries into UICallBackActionInfoList keyed by activeId. The server's type
    /// field is stored as isCallback.
    /// </summary>
    void SetData(com.game.proto.ResActiveCallBackInfoMessage res)
    {
        int length = res.CallBackInfoList.Count;
        for (int i = 0; i < length; i++)
        {
            // An existing entry only has its times and isCallback updated. needs is read only when
            // the entry is first created, so later changes to needs are not applied here.
            if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.ContainsKey(res.CallBackInfoList[i].activeId))
            {
                UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[res.CallBackInfoList[i].activeId].activeTimes
                    = res.CallBackInfoList[i].activeTimes;
                UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[res.CallBackInfoList[i].activeId].isCallback
                    = res.CallBackInfoList[i].type;
            }
            else
            {
                UICallBackActionInfo uiCallBackActionInfo = new UICallBackActionInfo();
                uiCallBackActionInfo.activeId = res.CallBackInfoList[i].activeId;
                uiCallBackActionInfo.activeTimes = res.CallBackInfoList[i].activeTimes;
                uiCallBackActionInfo.isCallback = res.CallBackInfoList[i].type;
                uiCallBackActionInfo.SetList(res.CallBackInfoList[i].needs);
                // Add is safe here because the ContainsKey check above ruled out this activeId.
                UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.Add(uiCallBackActionInfo.activeId, uiCallBackActionInfo);
            }
        }

    }
    /// <summary>
    /// Marks one activity as claimed by setting isCallback to 2, then lets the window refresh from
    /// the message. With no window open, neither step happens.
    /// </summary>
    private void ActiveCallBackMessage(CmdInfo cmd)
    {
        com.game.proto.ResActiveCallBackMessage Info = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResActiveCallBackMessage>(cmd.body);

        UICallBackAction call = UnitySingleton<UIManager>.Instance.GetuiCallBackAction();
        if (null != call)
        {
            // An unknown activeId skips the flag update, but call.UpData still receives the
            // message.
            if (UnitySingleton<DataManager>.Instance.UICallBackActionInfoList.ContainsKey(Info.activeId))
            {
                UnitySingleton<DataManager>.Instance.UICallBackActionInfoList[Info.activeId].isCallback = 2;
            }
            call.UpData(Info);
        }
    }

    /////////////////Day活动
    private void OnResDynsMessage(CmdInfo cmd)
    {
        com.game.proto.ResDynsMessage daysAction = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResDynsMessage>(cmd.body);
        // The liveness value is stored even when the daily window is closed. Everything below runs
        // only while the window is showing.
        UnitySingleton<DataManager>.Instance.curLivenessVaule = daysAction.dnyValue;
        UIDayAction action = UnitySingleton<UIManager>.Instance.GetUIDayAction();
        if (null != action)
        {
            if (action.showWindow == true)
            {
                // Every task's CurNumber is reset to -1 first, so tasks missing from this message
                // read -1 rather than a stale count.
                foreach (int k in UnitySingleton<DataManager>.Instance.LivenessData.Keys)
                {
                    UnitySingleton<DataManager>.Instance.LivenessData[k].CurNumber = -1;
                }
                int length = daysAction.dnys.Count;
                for (int i = 0; i < length; i++)
                {
                    // Task ids the server sends that are absent from LivenessData are skipped.
                    if (UnitySingleton<DataManager>.Instance.LivenessData.ContainsKey(daysAction.dnys[i].id))
                    {
                        UnitySingleton<DataManager>.Instance.LivenessData[daysAction.dnys[i].id].CurNumber = daysAction.dnys[i].finishNum;
                    }
                }

                length = daysAction.dynAward.Count;
                for (int i = 0; i < length; i++)
                {
                    // isGet 2 marks an award as claimed and isGet 1 marks it unclaimed. Any other
                    // value leaves the stored flag unchanged.
                    if (daysAction.dynAward[i].isGet == 2)
                    {
                        UnitySingleton<DataManager>.Instance.LivenessawardData[daysAction.dynAward[i].id].isget = true;
                    }
                    else if (daysAction.dynAward[i].isGet == 1)
                    {
                        UnitySingleton<DataManager>.Instance.LivenessawardData[daysAction.dynAward[i].id].isget = false;
                    }
                }
                // Reached only inside the outer showWindow branch, so SetData runs after both
                // tables are updated.
                if (action.showWindow == true)
                {
                    action.SetData();
                }

            }
        }
    }

    private void OnResDynAwardMessage(CmdInfo cmd)
    {
        com.game.proto.ResDynAwardMessage res = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResDynAwardMessage>(cmd.body);
        // Award ids unknown to LivenessawardData are ignored entirely, including the new liveness
        // value in the same message.
        if (UnitySingleton<DataManager>.Instance.LivenessawardData.ContainsKey(res.dnyAwardId))
        {
            UnitySingleton<DataManager>.Instance.LivenessawardData[res.dnyAwardId].isget = true;
            UnitySingleton<DataManager>.Instance.curLivenessVaule = res.dnyValue;

            UIDayAction action = UnitySingleton<UIManager>.Instance.GetUIDayAction();
            if (null != action)
            {
                // upData receives only the award id. The flag and the value are already in
                // DataManager when it runs.
                action.upData(res.dnyAwardId);
            }
        }
    }


    //=========================================================================================================
    private void InsideDelegate()
    {
        // Makes sure each of these six delegate fields has a no-op subscriber. MymoneyUpData and
        // EssenceUpData use DataDelegate, OurmoneyUpData uses Action, and the trade quest fields
        // use QuestDataDelegate.
        CheckDeleaget(ref MymoneyUpData);
        CheckDeleagetA(ref OurmoneyUpData);
        CheckDeleaget(ref EssenceUpData);
        CheckQuestDeleaget(ref AddTradeQuest);
        CheckQuestDeleaget(ref GiveupTradeQuest);
        CheckQuestDeleaget(ref SucessTradeQuest);
    }

    public delegate void DragDelegate(bool isleft);
    /// <summary>
    /// A null delegate first gets changeother. The invocation list is then searched for a method
    /// whose name starts with "changeother", and one is added only if none is found, so repeated
    /// calls do not stack duplicates.
    /// </summary>
    void CheckDeleagetA(ref System.Action obj)
    {

        if (obj == null)
        {
            obj += new Action(changeother);
        }
        // obj is never null at this point, because the branch above assigned it when it was null.
        Delegate[] dels = obj.GetInvocationList();
        int idf = 0;
        if (dels.Length > 0)
        {
            for (int i = 0; i < dels.Length; i++)
            {
                // The match is by method name prefix only. Any method whose name begins with
                // "changeother", on any target, counts as already subscribed.
                if (dels[i].Method.Name.StartsWith("changeother"))
                {
                    idf++;
                    break;
                }
            }
            if (idf == 0)
            {
                obj += new Action(changeother);
            }
        }
        else
        {
            obj += new Action(changeother);
        }
    }
    public delegate void DataDelegate();

    /// <summary>
    /// Does the same as CheckDeleagetA for DataDelegate fields. It checks for changeother by name
    /// prefix and adds it only when no match exists.
    /// </summary>
    void CheckDeleaget(ref DataDelegate obj)
    {

        if (obj == null)
        {
            obj += new DataDelegate(changeother);
        }
        Delegate[] dels = obj.GetInvocationList();
        int idf = 0;
        if (dels.Length > 0)
        {
            for (int i = 0; i < dels.Length; i++)
            {
                if (dels[i].Method.Name.StartsWith("changeother"))
                {
                    idf++;
                    break;
                }
            }
            if (idf == 0)
            {
                obj += new DataDelegate(changeother);
            }
        }
        else
        {
            obj += new DataDelegate(changeother);
        }
    }
    public delegate void QuestDataDelegate(Quest que);

    /// <summary>
    /// Does the same for QuestDataDelegate fields, using changequest as the no-op subscriber. A
    /// single call leaves exactly one changequest on a field that had none.
    /// </summary>
    void CheckQuestDeleaget(ref QuestDataDelegate eventobj)
    {

        if (eventobj == null)
        {
            eventobj += new QuestDataDelegate(changequest);
        }
        Delegate[] dels = eventobj.GetInvocationList();
        int idf = 0;
        if (dels.Length > 0)
        {
            for (int i = 0; i < dels.Length; i++)
            {
                if (dels[i].Method.Name.StartsWith("changequest"))
                {
                    idf++;
                    break;
                }
            }
            if (idf == 0)
            {
                eventobj += new QuestDataDelegate(changequest);
            }
        }
        else
        {
            eventobj += new QuestDataDelegate(changequest);
        }
    }
    /// <summary>
    /// Has an empty body. Once it is subscribed, the delegate fields are non-null and can be
    /// invoked without a null check.
    /// </summary>
    public void changeother()
    {
    }
    /// <summary>
    /// Has an empty body, with a Quest parameter so it fits QuestDataDelegate.
    /// </summary>
    public void changequest(Quest que)
    {
    }
    /// <summary>
    /// Passes isleft straight through to DragUpData.
    /// </summary>
    public void changedrag(bool isleft)
    {
        DragUpData(isleft);
    }

    void OnResNeedRenameMessage(CmdInfo cmd)
    {
        // The server chooses which player must rename. Its id is handed to the rename dialog,
        // which later sends it back through SendReqRenameMessage.
        com.game.proto.ResNeedRenameMessage resultinfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResNeedRenameMessage>(cmd.body);
        long playerID = resultinfo.playerid;

        UnitySingleton<UIManager>.Instance.ShowChangeName(playerID);
    }

    /// <summary>
    /// Sends the player id and new name as given. No local check is done on the name.
    /// </summary>
    public void SendReqRenameMessage(long playerID, String name)
    {
        com.game.proto.ReqRenameMessage askinfo = new com.game.proto.ReqRenameMessage();
        askinfo.playerid = playerID;
        askinfo.newname = name;

        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqRenameMessage>(askinfo, (int)askinfo.msgID));
    }

    void OnResRenameMessage(CmdInfo cmd)
    {
        com.game.proto.ResRenameMessage resultinfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResRenameMessage>(cmd.body);
        // Only result 1 counts as success. The outcome is logged and changes no other state.
        int result = resultinfo.result;
        Helper.LogError.Invoke("改名结果:" + (result != 1 ? "失败" : "成功"));
    }

    ///////////////////外围boss///////////////////////////
    void OnResOutSideBossAllRefushMessage(CmdInfo cmd)
    {
        com.game.proto.ResOutSideBossAllRefushMessage resultinfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResOutSideBossAllRefushMessage>(cmd.body);
        // Each boss record is passed in message order. How inserts and updates are merged is left
        // to AddUpdateOutSideBossRefushInfo.
        int count = resultinfo.bossInfo.Count;
        for (int i = 0; i < count; i++)
        {
            UnitySingleton<DataManager>.Instance.AddUpdateOutSideBossRefushInfo(resultinfo.bossInfo[i]);
        }
    }

    void OnResOutSideBossKilledMessage(CmdInfo cmd)
    {
        com.game.proto.ResOutSideBossKilledMessage resultinfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResOutSideBossKilledMessage>(cmd.body);
        // The kill record is stored before the notice text is built.
        UnitySingleton<DataManager>.Instance.UpdateOutSideBossRefushInfo(resultinfo.boss);
        MonsterBase mb = UnitySingleton<DataManager>.Instance.GetMonster(resultinfo.boss.bossID);
        string str = UnitySingleton<DataManager>.Instance.GetString(720259);

        // Text entry 720259 is formatted with the killer's name as {0} and the boss display name
        // from the monster table as {1}.
        str = string.Format(str, resultinfo.playerName, (UnitySingleton<DataManager>.Instance.GetString(mb.nDisName)));
        UnitySingleton<UIManager>.Instance.ShowTip((int)TIPS_TYPE.TIP_BOTTOM_MIDDLE, str);
    }

    void OnResOutSideBossRefushMessage(CmdInfo cmd)
    {
        com.game.proto.ResOutSideBossRefushMessage resultinfo = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResOutSideBossRefushMessage>(cmd.body);
        // The refresh message carries only a boss id, so a fresh OutSideBossInfo is built with
        // bossRelive set to 0 to overwrite that boss's stored record.
        com.game.proto.OutSideBossInfo info = new com.game.proto.OutSideBossInfo();
        info.bossID = resultinfo.RefushBossID;
        info.bossRelive = 0;
        UnitySingleton<DataManager>.Instance.UpdateOutSideBossRefushInfo(info);
        MonsterBase mb = UnitySingleton<DataManager>.Instance.GetMonster(resultinfo.RefushBossID);
        string str = UnitySingleton<DataManager>.Instance.GetString(720260);
        // Text entry 720260 takes the boss display name as its only argument.
        str = string.Format(str, UnitySingleton<DataManager>.Instance.GetString(mb.nDisName));
        UnitySingleton<UIManager>.Instance.ShowTip((int)TIPS_TYPE.TIP_BOTTOM_MIDDLE, str);
    }

    ///////////////////队友位置信息///////////////////////////
    void OnResMapPlayerTeamInfoMessage(CmdInfo cmd)
    {
        com.game.proto.ResMapPlayerTeamInfoMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResMapPlayerTeamInfoMessage>(cmd.body);
        long playerid = msg.playerID;
        // Server x and y become world X and Z on the ground plane. For example, (12, 30) becomes
        // Vector3(12, 0, 30).
        Vector3 pos = new Vector3(msg.x, 0, msg.y);
        // The position is stored in DataManager and also pushed to the map UI, keyed by the
        // teammate's player id.
        UnitySingleton<DataManager>.Instance.AddTeamPoint(playerid, pos);
        UnitySingleton<UIManager>.Instance.SetTeamPointAtUIMap(playerid, pos);
    }

    //////////////////充值处理相关 开始
    void OnRechargeAction(CmdInfo cmd)
    {
        // Routes recharge commands to their handlers by cmd.Param. An unlisted Param is ignored.
        switch (cmd.Param)
        {
            case NetMsgCommand.RELOADRECHARGEACTION_CMD:
                OnGetBusinessInfos(cmd);
                break;
            case NetMsgCommand.RELOADIOSRECHARGEACTION_CMD:
                OnResUpdateBusinessInfo(cmd);
                break;
            case NetMsgCommand.PURCHASEGROUPBUY_CMD:
                OnResTeamBuyingInfo(cmd);
                break;
            case NetMsgCommand.RELOADOPERARECHARGEACTION_CMD:
                OnResGetOriginalBusinessInfo(cmd);
                break;
            case NetMsgCommand.LUCKTURNTABLE_CMD:
                OnLuckturnTable(cmd);
                break;
            case NetMsgCommand.WORLDLUCKTURNTABLE_CMD:
                OnWorldLuckturnTable(cmd);
                break;
            default:
                break;
        }
    }




    void SendReqGetOriginalBusiness()
    {
        com.game.proto.ReqGetOriginalBusinessInfosMessage rmsg = new com.game.proto.ReqGetOriginalBusinessInfosMessage();
        // The platform id from AllSDKManager lets the server choose which activity list to return.
        rmsg.platform = UnitySingleton<AllSDKManager>.Instance.GetPlatFormID();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqGetOriginalBusinessInfosMessage>(rmsg, (int)rmsg.msgID));
    }

    void OnResGetOriginalBusinessInfo(CmdInfo cmd)
    {
        com.game.proto.ResGetOriginalBusinessInfosMessage respost = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResGetOriginalBusinessInfosMessage>(cmd.body);
        // Both charge tables are emptied first, so any indexes taken from the previous list become
        // invalid during the rebuild.
        UnitySingleton<DataManager>.Instance.ChargemoneyTable.Clear();
        UnitySingleton<DataManager>.Instance.ChargemoneyOralTable.Clear();
        int Qtypenum = 0;
        int length = respost.mlist.Count;
        for (int i = 0; i < length; i++)
        {
            // Qtypenum becomes the highest q_type in the list.
            if (Qtypenum < respost.mlist[i].q_type)
            {
                Qtypenum = respost.mlist[i].q_type;
            }
        }

        // The slot count is raised to at least PAYTYPE_COUNT. For example, if that count is 20, a
        // highest q_type of 7 gives 20 slots and a highest of 23 gives 23.
        if (Qtypenum < (int)MONEYCATEGORY.PAYTYPE_COUNT)  //最少添加到20个大分类，目前到第20个大分类按钮类型
        {
            Qtypenum = (int)MONEYCATEGORY.PAYTYPE_COUNT;
        }

        // Both tables get the same number of empty dictionaries, but only ChargemoneyOralTable is
        // filled below. ChargemoneyTable keeps empty slots.
        for (int i = 0; i < Qtypenum; i++)
        {
            UnitySingleton<DataManager>.Instance.ChargemoneyTable.Add(new Dictionary<int, Chargemoney>());
            UnitySingleton<DataManager>.Instance.ChargemoneyOralTable.Add(new Dictionary<int, Chargemoney>());
        }

        for (int i = 0; i < length; i++)
        {
            Chargemoney cgm = new Chargemoney();
            cgm.ZoneID = respost.mlist[i].q_agents;
            cgm.ServerID = respost.mlist[i].q_zones;
            cgm.PatchID = respost.mlist[i].q_ditch;
            cgm.ID = respost.mlist[i].q_holeid;
            cgm.type = respost.mlist[i].q_type;
            cgm.qName = respost.mlist[i].q_name;
            cgm.Icon = respost.mlist[i].q_icon;
            cgm.appcommodity = respost.mlist[i].q_appcommodity;
            cgm.AppID = respost.mlist[i].q_appid;
            cgm.Lv = respost.mlist[i].q_Lv;
            cgm.money = respost.mlist[i].q_money;
            cgm.stone = respost.mlist[i].q_gold;
            cgm.qTime = respost.mlist[i].q_time;
            cgm.qTimeTotal = respost.mlist[i].q_time1;
            cgm.qShowWhenTimeOver = respost.mlist[i].q_timeend;
            cgm.qRebate = respost.mlist[i].q_rebate;
            cgm.qDiamond = respost.mlist[i].q_diamond;
            cgm.qDescribe = respost.mlist[i].q_describe;
            cgm.qGetRewardTimes = respost.mlist[i].q_xhxianzhicishu;
            cgm.qShowaward = respost.mlist[i].q_showaward;
            cgm.qAward = respost.mlist[i].q_award;
            Helper.LogError.Invoke(cgm.PatchID + "飞机发的运营活动:" + cgm.ID + " " + cgm.qName + " type:" + cgm.type);
            // An entry of type t goes in slot t - 1. Type 1 uses index 0, and Qtypenum is at least
            // the highest type, so that slot exists.
            if (cgm.type <= Qtypenum)
            {
                if (!UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[cgm.type - 1].ContainsKey(cgm.ID))
                {
                    UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[cgm.type - 1].Add(cgm.ID, cgm);
                }
                else
                {
                    // A repeated ID within the same type replaces the earlier entry, so the last
                    // one in the list wins.
                    UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[cgm.type - 1][cgm.ID] = cgm;
                }
                // Deserialize and ClearReward run on the stored entry, which is the newest cgm
                // after an add or a replace.
                UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[cgm.type - 1][cgm.ID].Deserialize();
                UnitySingleton<DataManager>.Instance.ChargemoneyOralTable[cgm.type - 1][cgm.ID].ClearReward();
            }
        }
        // Both group-buy lists are emptied after LoadGroupBuyTable and refilled from nlist, so
        // earlier entries are dropped.
        LoadGroupBuyTable();
        UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy.Clear();
        UnitySingleton<DataManager>.Instance.gPurchaseGroupPay.Clear();
        length = respost.nlist.Count;
        for (int i = 0; i < length; i++)
        {
            Gpurchase gase = new Gpurchase();
            gase.Id = respost.nlist[i].q_id;
            gase.Type = respost.nlist[i].q_type;
            gase.Goodindex = respost.nlist[i].q_goods;
            gase.Goodsnumber = respost.nlist[i].q_goodsnumber;
            gase.Rmb = respost.nlist[i].q_rmb;
            gase.Pricenumber = respost.nlist[i].q_pricenumber;
            gase.Price = respost.nlist[i].q_price;
            gase.qTimes = respost.nlist[i].q_number;
            gase.Headcount = respost.nlist[i].q_headcount;
            // The per-entry counters start at 0 and are not read from this message.
            gase.curTimes = 0;
            gase.totalTimes = 0;
            // Entries of type PAYTYPE_JIANRUCANYU go to gPurchaseGroupBuy and every other type to
            // gPurchaseGroupPay.
            if (respost.nlist[i].q_type == (int)MONEYCATEGORY.PAYTYPE_JIANRUCANYU)
            {
                UnitySingleton<DataManager>.Instance.gPurchaseGroupBuy.Add(gase);
            }
            else
            {
                UnitySingleton<DataManager>.Instance.gPurchaseGroupPay.Add(gase);
            }
        }

        int festivalLength = respost.flist.Count;
        // FestivalInfos is replaced with a new list sized to the incoming count, so any held
        // reference to the old list is left stale.
        UnitySingleton<DataManager>.Instance.FestivalInfos = new List<FestivalItem>(festivalLength);
        for(int i = 0; i<festivalLength; i++)
        {
            FestivalItem item = new FestivalItem(respost.flist[i].q_id, respost.flist[i].q_type, respost.flist[i].q_goodsDemand, respost.flist[i].q_goodsAfter);
            UnitySingleton<DataManager>.Instance.FestivalInfos.Add(item);
        }

        // Both lucky-draw history lists are cleared and the draw table is nulled, so it stays null
        // when LuckturnInfo is missing.
        UnitySingleton<DataManager>.Instance.myluckgoodslist.Clear();
        UnitySingleton<DataManager>.Instance.myworldluckgoodslist.Clear();
        UnitySingleton<DataManager>.Instance.myLuckDrawTable = null;
        if (respost.LuckturnInfo != null)
        {
            UnitySingleton<DataManager>.Instance.myLuckDrawTable = respost.LuckturnInfo;
            int luckgoodscount = UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfoGets.Count;
            for (int i = 0; i < luckgoodscount; i++)
            {
                LuckyRewards my = new LuckyRewards();
                // Goods ids that GoodsManager cannot resolve are skipped, so the history can be
                // shorter than goodsInfoGets.
                GoodsData item = UnitySingleton<GoodsManager>.Instance.GetGoods(UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfoGets[i].goodsmodelid);
                if (item != null)
                {
                    my.igood = item;
                    my.number = UnitySingleton<DataManager>.Instance.myLuckDrawTable.goodsInfoGets[i].goodscount;
                    UnitySingleton<DataManager>.Instance.myluckgoodslist.Add(my);
                }
            }
        }

        // The activity request goes out only after every table above has been rebuilt.
        SendDataChargemoneyActionAsk();
    }

    /// <summary>
    /// Returns true as soon as any entry in ChargemoneyTable slot 1, the slot for q_type 2 under
    /// the type - 1 indexing, has UseTimes above 0. It returns false when that slot is empty.
    /// </summary>
    public bool isPayYet()
    {
        foreach (int k in UnitySingleton<DataManager>.Instance.ChargemoneyTable[1].Keys)
        {
            if (UnitySingleton<DataManager>.Instance.ChargemoneyTable[1][k].UseTimes > 0)
            {
                return true;
            }
        }
        return false;
    }

    public void SendLuckturnTable(int flge)
    {
        com.game.proto.ReqLuckturnTableMessage asklucktablemessage = new com.game.proto.ReqLuckturnTableMessage();
        // The argument is sent as the message's count field unchanged.
        asklucktablemessage.count = flge;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqLuckturnTableMessage>(asklucktablemessage, (int)asklucktablemessage.msgID));
    }

    void OnLuckturnTable(CmdInfo cmd)
    {
        com.game.proto.ResLuckturnTableMessage respost = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResLuckturnTableMessage>(cmd.body);
        // New prizes are appended to myluckgoodslist. Unresolvable goods and one fixed GoodIndex
        // are left out.
        for (int i = 0; i < respost.goodsInfos1.Count; i++)
        {
            LuckyRewards my = new LuckyRewards();
            GoodsData igood = UnitySingleton<GoodsManager>.Instance.GetGoods(respost.goodsInfos1[i].goodsmodelid);
            if (igood != null&&igood.GoodIndex!=34197)
            {
                my.igood = igood;
                my.number = respost.goodsInfos1[i].goodscount;
                UnitySingleton<DataManager>.Instance.myluckgoodslist.Add(my);
            }
        }

        // The history is trimmed from the front so only the newest 10 remain. For example, 13
        // entries lose the first 3.
        int hht = UnitySingleton<DataManager>.Instance.myluckgoodslist.Count - 10;
        if (hht > 0)
        {
            for (int i = 0; i < hht; i++)
            {
                UnitySingleton<DataManager>.Instance.myluckgoodslist.RemoveAt(0);
            }
        }

        UIChargeAction action = UnitySingleton<UIManager>.Instance.GetUIChargeAction();
        // The prize display runs only when the charge window exists and is showing. The list is
        // updated either way.
        if (null != action && action.showWindow == true)
        {
            action.ShowmyLuckyRewards(respost);
        }
    }

    //////////////////充值处理相关 结束
}
