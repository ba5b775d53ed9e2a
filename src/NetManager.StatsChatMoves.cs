/*
 * Applies server updates to the local player, other players and monsters, and sends a few requests
 * back to the server. Most receive handlers deserialize a protobuf body from a CmdInfo, find the
 * target through the PlayerManager or MonsterManager singleton, write the new value and then
 * refresh UIManager views. The resource handlers work out the gain as new value minus stored value
 * before they overwrite it, and show a tip only when that gain is positive. OnRoleTalkMsg and
 * OnRoleMoveMsg route by cmd.Param to the chat, social, team and movement handlers. The send
 * methods fill a request, serialize it with its msgID and pass the bytes to GetGameNet().Send.
 */
using System.Text;
using System;
using UnityEngine;
using com.game;
using UnityEngine.Networking;
using com.game.proto;
using Newtonsoft.Json;

public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    /// <summary>
    /// Looks the player up by playerId, so it can update any player in view, not just the main one.
    /// It returns quietly when the player is not loaded. The character window is redrawn only while
    /// it is showing.
    /// </summary>
    public void OnResPlayerEquimentLighting(CmdInfo cmds)
    {
        ResPlayerEquimentLightingoMessage lightinginfo = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerEquimentLightingoMessage>(cmds.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(lightinginfo.playerId);
        if (null == player)
        {
            return;
        }
        player.Setlightlist(lightinginfo.Lighting);
        // The coroutine is given the id, not the Player object. It runs on this MonoBehaviour, so
        // it stops if this component's GameObject is disabled or destroyed.
        StartCoroutine(ShowLightCreatModel(lightinginfo.playerId));
        UICharacter ui = UnitySingleton<UIManager>.Instance.GetUICharacter();
        if (null != ui)
        {
            if (ui.showWindow)
            {
                ui.SetLightShow(player);
            }
        }
    }

    /// <summary>
    /// There is no null check on the main player here, so this handler expects it to exist when the
    /// message arrives. Example: pHonor 100, honorValue 150 gives a tip of 50. A drop to 120 shows
    /// no tip, but the value is still stored and the sound still plays.
    /// </summary>
    public void OnResPlayerHonorValueChange(CmdInfo cmd)
    {
        ResPlayerHonorValueChangeMessage changeMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerHonorValueChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        // This must run before pHonor is overwritten below; otherwise the difference would always
        // be zero.
        long changeNum = changeMsg.honorValue - player.pHonor;
        if (changeNum > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.HonorChange, changeNum);
        }
        player.pHonor = changeMsg.honorValue;
        UnitySingleton<UIManager>.Instance.UpShowData();
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("zhuangbei_fenjie");
    }

    /// <summary>
    /// Follows the same difference-then-store order as the honor handler. It also refreshes the
    /// charge activity window, but only while it is showing.
    /// </summary>
    public void OnResPlayerLuckyStarChange(CmdInfo cmd)
    {
        ResPlayerLuckyStarChangeMessage changeMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerLuckyStarChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        long changeNum = changeMsg.luckyStar - player.pLuckyStar;
        if (changeNum > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.LuckValueChange, changeNum);
        }
        player.pLuckyStar = changeMsg.luckyStar;
        UnitySingleton<UIManager>.Instance.UpShowData();
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("zhuangbei_fenjie");
        var chargeactionUI = UnitySingleton<UIManager>.Instance.GetUIChargeAction();
        if (null != chargeactionUI)
        {
            if (chargeactionUI.showWindow)
            {
                chargeactionUI.ChangeLuckyStar();
            }
        }
    }


    /// <summary>
    /// Sends through the singleton instance's connection rather than calling GetGameNet on this
    /// object directly. The msgID is passed as an int so the serializer can tag the packet.
    /// </summary>
    public void SendShopAsk(com.game.proto.ShopType stype)
    {
        ReqShopDataMessage req = new ReqShopDataMessage();
        req.shopType = stype;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqShopDataMessage>(req, (int)req.msgID));
    }


    /// <summary>
    /// Example: MagicStone 20, currentMagicStone 25 gives a tip of 5. Losses update the value
    /// silently.
    /// </summary>
    public void OnResPlayerMagicStoneChange(CmdInfo cmd)
    {
        ResPlayerMagicStoneChangeMessage changeMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerMagicStoneChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        long changeNum = changeMsg.currentMagicStone - player.MagicStone;
        if (changeNum > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.MagicCrystalChange, changeNum);
        }
        player.MagicStone = changeMsg.currentMagicStone;
        UnitySingleton<UIManager>.Instance.UpShowData();
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("zhuangbei_fenjie");
    }

    /// <summary>
    /// If the main player exists, the attributes are applied to it at once. Otherwise the whole
    /// message is kept in the playerfightdata field instead of being dropped.
    /// </summary>
    private void OnRoleFightInfo(CmdInfo cmds)
    {
        ResPlayerAttributeMessage InfoMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerAttributeMessage>(cmds.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (null != player)
        {
            // Only a reason of exactly 2 triggers the fight-value display. It is called before
            // SetFightBaseInfo, so at that moment the player still holds its previous attributes.
            if (InfoMessage.reason == 2)
            {
                UnitySingleton<UIManager>.Instance.UpdataFightShow(InfoMessage.ability.FightValue);
            }
            player.SetFightBaseInfo(InfoMessage);
            UnitySingleton<UIManager>.Instance.UpdataFight(InfoMessage.ability.FightValue);
        }
        else
        {
            playerfightdata = InfoMessage;
        }

    }
    #region 角色信息
    /// <summary>
    /// 角色当前hp变化
    /// </summary>
    /// <param name="cmd"></param>
    private void OnRoleCurrentHpChange(CmdInfo cmd)
    {
        // The current HP is cast to uint before it is applied. The arena check below has its own
        // null guard, so a missing player simply skips both steps.
        ResPlayerHpChangeMessage HpChangeMsg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerHpChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(HpChangeMsg.personId);
        if (player != null)
        {
            player.ChangeHp((uint)HpChangeMsg.currentHp);
        }
        // Robot info is refreshed only in the level-arena scene and only for players that are not
        // the main player, which are the opponents there.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA && player != null && player.isMain == false)
        {
            UnitySingleton<UIManager>.Instance.SetRobotInfo(player);
        }
    }
    private void OnRoleCurrentMpChange(CmdInfo cmd)
    {
        // Mirrors the HP handler for MP, including the arena opponent refresh.
        ResPlayerMpChangeMessage HpChangeMsg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerMpChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(HpChangeMsg.personId);
        if (player != null)
        {
            player.ChangeMp((uint)HpChangeMsg.currentMp);
        }

        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA && player != null && player.isMain == false)
        {
            UnitySingleton<UIManager>.Instance.SetRobotInfo(player);
        }
    }
    /// <summary>
    /// 角色最大hp变化
    /// </summary>
    /// <param name="cmds"></param>
    private void OnRoleMaxHp(CmdInfo cmds)
    {
        // Sets MaxHP and copies it into BattleProperty.MaxHp so both stay equal. It then clamps
        // current HP down if needed and refreshes the HP bar.
        ResPlayerMaxHpChangeMessage MaxHpMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerMaxHpChangeMessage>(cmds.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(MaxHpMsg.personId);
        if (null != player)
        {
            player.MaxHP = (uint)MaxHpMsg.maxHp;
            player.BattleProperty.MaxHp = player.MaxHP;

            // The comparison is strict. Example: Hp 500 and a new max of 400 calls ChangeHp(400),
            // while Hp equal to 400 is left alone.
            if (player.Hp > player.MaxHP)
            {
                player.ChangeHp(player.MaxHP);
            }
            UnitySingleton<UIManager>.Instance.UpdateHpBar();
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 角色MaxMP发送变化
    /// </summary>
    /// <param name="cmds"></param>
    private void OnRoleMaxMp(CmdInfo cmds)
    {
        // Same flow as the max-HP handler: store the new max, mirror it into BattleProperty, clamp
        // wMp if it exceeds the new max, then redraw the MP bar.
        ResPlayerMaxMpChangeMessage MaxMpMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerMaxMpChangeMessage>(cmds.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(MaxMpMsg.personId);
        if (null == player)
        {
            return;
        }
        player.MaxMP = (uint)MaxMpMsg.maxMp;
        player.BattleProperty.MaxMp = player.MaxMP;
        if (player.wMp> player.MaxMP)
        {
            player.ChangeMp(player.MaxMP);
        }
        UnitySingleton<UIManager>.Instance.UpdateMpBar();
    }
    #endregion
    #region 怪物信息


    /// <summary>
    /// 怪物当前hp变化
    /// </summary>
    /// <param name="cmd"></param>
    private void OnRoleMonsterCurrentHpChange(CmdInfo cmd)
    {
        ResMonsterHpChangeMessage HpChangeMsg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResMonsterHpChangeMessage>(cmd.body);
        // Monsters are looked up by monsterId. An unknown id is ignored without logging.
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(HpChangeMsg.monsterId);
        if (monster != null)
        {
            monster.ChangeHp((uint)HpChangeMsg.currentHp);
        }
    }
    private void OnRoleMonsterCurrentMpChange(CmdInfo cmd)
    {
        ResMonsterMpChangeMessage HpChangeMsg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResMonsterMpChangeMessage>(cmd.body);
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(HpChangeMsg.monsterId);
        if (monster != null)
        {
            monster.ChangeMp((uint)HpChangeMsg.currentMp);
        }
    }
    /// <summary>
    /// 怪物Max HP 发生变化
    /// </summary>
    /// <param name="cmds"></param>
    private void OnRoleMonsterMaxHp(CmdInfo cmds)
    {
        // Updates the monster's MaxHP and mirrors it into BattleProperty. No UI bar is refreshed
        // here, unlike the player version.
        ResMonsterMaxHpChangeMessage MaxHpMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResMonsterMaxHpChangeMessage>(cmds.body);
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(MaxHpMsg.monsterId);
        if (null != monster)
        {
            monster.MaxHP = (uint)MaxHpMsg.maxHp;
            monster.BattleProperty.MaxHp = monster.MaxHP;
            // Unlike the player handler, this uses >=. A monster already at exactly the new
            // maximum also gets ChangeHp called with that same value.
            if (monster.Hp >= monster.MaxHP)
            {
                monster.ChangeHp(monster.MaxHP);
            }
        }
        else
        {
            return;
        }
    }

    private void OnRoleMonsterMaxMp(CmdInfo cmds)
    {
        ResMonsterMaxMpChangeMessage MaxMpMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResMonsterMaxMpChangeMessage>(cmds.body);
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(MaxMpMsg.monsterId);
        if (null == monster)
        {
            return;
        }
        monster.MaxMP = (uint)MaxMpMsg.maxMp;
        monster.BattleProperty.MaxMp = monster.MaxMP;
        // The comparison is >=, so a monster whose MP equals the new maximum is also passed
        // through ChangeMp.
        if (monster.wMp >=  monster.MaxMP)
        {
            monster.ChangeMp(monster.MaxMP);
        }
    }
    #endregion
    #region 玩家数值变化
    /// <summary>
    /// A tip appears only for gains of at least 10. Example: Power 50 to 55 shows nothing, while 50
    /// to 60 shows 10. A missing main player is logged and nothing is stored.
    /// </summary>
    public void OnChangePlayerPhyPower(CmdInfo cmd)
    {
        ResPlayerPowerChangeMessage ChangePowerMsg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerPowerChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (player != null)
        {
            long Changenum = ChangePowerMsg.currentPower - player.Power;
            if (Changenum >= 10)
            {
                UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.PhyPowerChange, Changenum);
            }
            player.Power = ChangePowerMsg.currentPower;
            UnitySingleton<UIManager>.Instance.UpdatePowerAtZone();
        }
        else
        {
            Helper.LogError("玩家为空~~~~");
        }
    }

    /// <summary>
    /// moneyORMasonry chooses the currency: 0 is gold, and 1 is gems, split further by bind. For
    /// any other value nothing is stored, but the UI refresh calls at the end still run.
    /// </summary>
    public void OnChangeMoney(CmdInfo cmd)
    {
        ResPlayerMoneyChangeMessage MoneyMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerMoneyChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (player == null)
        {
            Helper.LogError("玩家为空~~~~**");
            return;
        }
        if (MoneyMsg.moneyORMasonry == 0)
        {
            // Example: pMoney 1000, currentMoney 1300 gives a tip of 300. In the gold-more zone
            // that 300 is also added to the running total.
            long Changenum = MoneyMsg.currentMoney - UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney;
            if (Changenum > 0)
            {
                UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.MoneyChange, Changenum);
                // 巨满
                if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_GOLDMORE_ZONE)
                {
                    // Only positive gains are added, so spending gold in this zone never lowers
                    // GoldMoreZoneValue. The room info shows the localized text 720155, a colon
                    // and the total.
                    UnitySingleton<SceneManager>.Instance.GoldMoreZoneValue += Changenum;
                    UnitySingleton<UIManager>.Instance.ShowRoomInfo(UnitySingleton<DataManager>.Instance.GetString(720155) + ":" + UnitySingleton<SceneManager>.Instance.GoldMoreZoneValue);
                }
            }

            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pMoney = MoneyMsg.currentMoney;
        }
        else if (MoneyMsg.moneyORMasonry == 1)
        {
            //非绑定钻石
            if (MoneyMsg.bind == 0)
            {
                // A bind of 0 updates pGem. A bind of 1 updates bindGem. Other bind values change
                // neither.
                long changeNum = MoneyMsg.currentMoney - UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem;
                if (changeNum > 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.NotBindGemChange, changeNum);
                }
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().pGem = MoneyMsg.currentMoney;
            }
            //绑定钻石
            else if (MoneyMsg.bind == 1)
            {
                long changeNum = MoneyMsg.currentMoney - UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem;
                if (changeNum > 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.BindGemChange, changeNum);
                }
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bindGem = MoneyMsg.currentMoney;
            }
        }
        // These refreshes run after the stored values are updated, so each view reads the new
        // amounts. They run whichever currency branch, if any, was taken.
        UnitySingleton<UIManager>.Instance.UpShowData();
        UnitySingleton<UIManager>.Instance.OnChangedMoney();
        UnitySingleton<UIManager>.Instance.UpdateGoldAndGem();
        MymoneyUpData();
        OurmoneyUpData();
    }
    public void OnChangeEssence(CmdInfo cmd)
    {
        // The main player is used without a null check. The resolve window is cleared only while
        // it is showing. EssenceUpData runs after pEssence has been updated.
        ResPlayerEssenceChangeMessage EssenceMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerEssenceChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        long Changenum = EssenceMsg.currentEssence - player.pEssence;
        if (Changenum > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.EssenceChange, Changenum);
        }
        player.pEssence = EssenceMsg.currentEssence;
        //强化界面刷新
        UIReslove ui = UnitySingleton<UIManager>.Instance.GetReslove();
        if (null != ui)
        {
            if (ui.showWindow)
            {
                ui.ClearDate();
            }
        }
        UnitySingleton<UIManager>.Instance.UpShowData();
        EssenceUpData();
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("zhuangbei_fenjie");
    }
    public void OnChangeLifeExp(CmdInfo cmd)
    {
        // Experience gains show a tip. A missing main player is logged and the message is dropped.
        ResPlayerExperienceChangeMessage ChangeMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerExperienceChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (null != player)
        {
            long Changenum = ChangeMsg.currentExperience - player.LifeExp;
            if (Changenum > 0)
            {
                UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.ExpChange, Changenum);
            }
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().LifeExp = ChangeMsg.currentExperience;
        }
        else
        {
            Helper.LogError("玩家为空12");
        }
    }
    public void ResPlayerExploitChange(CmdInfo cmd)
    {
        // UpShowData runs even when the main player was missing, after the error has been logged.
        ResPlayerExploitChangeMessage ExploitMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerExploitChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (null != player)
        {
            long Changenum = ExploitMsg.currentExploit - player.Exploit;
            if (Changenum > 0)
            {
                UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.ExploitChange, Changenum);
            }
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().Exploit = ExploitMsg.currentExploit;
        }
        else
        {
            Helper.LogError("玩家为空12");
        }
        UnitySingleton<UIManager>.Instance.UpShowData();
    }
    public void PlayerTowerintChange(CmdInfo cmd)
    {
        // Tower points follow the same gain-tip-then-store pattern; a tip appears only when the
        // new points exceed TowerIntegral.
        ResPlayerTowerintChangeMessage TowerMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerTowerintChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (null != player)
        {
            long Changenum = TowerMsg.towerint - player.TowerIntegral;
            if (Changenum > 0)
            {
                UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.AddTowerIntegral, Changenum);
            }
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TowerIntegral = TowerMsg.towerint;
        }
        else
        {
            Helper.LogError("玩家为空12");
        }
        UnitySingleton<UIManager>.Instance.UpShowData();
    }
    #endregion
    #region 热键设置
    /// <summary>
    /// 把设置的热键传回服务器保存
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SendToServerPlayerHotkey(int key, int value)
    {
        // Each call saves one slot key and one value (for example a skill id) on the server.
        ReqPlayerHotkeyMessage PlayerHotKeyMsg = new ReqPlayerHotkeyMessage();
        PlayerHotKeyMsg.key = key;
        PlayerHotKeyMsg.value = value;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqPlayerHotkeyMessage>(PlayerHotKeyMsg, (int)PlayerHotKeyMsg.msgID));
    }
    private void OnSetOneHotKey(CmdInfo cmd)
    {
        // The key and value are stored on the main player before any UI work. Keys outside the
        // handled ranges are stored only.
        ResPlayerHotkeyOneMessage HotKeyMesssage = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerHotkeyOneMessage>(cmd.body);
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetHotKey(HotKeyMesssage.key, HotKeyMesssage.value);
        // && binds tighter than ||, so this reads key < 6 || (key > 19 && key < 25). Keys 0–5 and
        // 20–24 are skill-bar slots.
        if (HotKeyMesssage.key < 6 || HotKeyMesssage.key > 19 && HotKeyMesssage.key < 25)
        {
            int pos = HotKeyMesssage.key;
            if (HotKeyMesssage.key > 19)
            {
                // Maps keys 20–24 onto slots 6–10. Example: key 21 becomes pos 7, and key 24
                // becomes pos 10.
                pos = HotKeyMesssage.key - 14;
            }
            UnitySingleton<UIManager>.Instance.SetSkillItem(pos, HotKeyMesssage.value);
            UnitySingleton<UIManager>.Instance.UpdateAllSkillEquipState();
            UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700072));
        }
        else if (HotKeyMesssage.key == (int)HotkeyUpdatePos.AutoSkill)
        {
            // Reached only when the key falls outside both skill ranges and equals AutoSkill. It
            // shows the localized tip 700074 and refreshes the drug setting.
            string content = UnitySingleton<DataManager>.Instance.GetString(700074);
            UnitySingleton<UIManager>.Instance.ShowTip(0, content);
            UnitySingleton<UIManager>.Instance.SetDrug();
        }
    }
    private void OnSetHotkey(string HotKeys)
    {
        // Strings shorter than 4 characters, such as "{}", are ignored without logging.
        if (HotKeys.Length < 4)
        {
            return;
        }
        string HotKeysString = HotKeys;
        HotKeysString = HotKeysString.Replace("{", string.Empty);
        HotKeysString = HotKeysString.Replace("}", string.Empty);
        // Example: "{0:1001,21:2002}" loses its braces to become "0:1001,21:2002", then splits
        // into "0:1001" and "21:2002".
        string[] EveryKeys = HotKeysString.Split(',');
        foreach (string entry in EveryKeys)
        {
            string[] KV = entry.Split(':');
            int key = 0;
            int value = 0;
            // Both halves must parse as int. An entry that fails logs the whole input string, and
            // the loop goes on with the next entry.
            if (int.TryParse(KV[0], out key) && int.TryParse(KV[1], out value))
            {
                // Unlike OnSetOneHotKey, no skill-bar slot is redrawn here. Only an AutoSkill
                // entry triggers a tip and the drug refresh, once per such entry.
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetHotKey(key, value);
                if (key == (int)HotkeyUpdatePos.AutoSkill)
                {
                    string content = UnitySingleton<DataManager>.Instance.GetString(700074);
                    UnitySingleton<UIManager>.Instance.ShowTip(0, content);
                    UnitySingleton<UIManager>.Instance.SetDrug();
                }
            }
            else
            {
                Helper.LogError("热键设置错误:" + HotKeys);
            }
        }
    }

    #endregion
    /// <summary>
    /// 接收技能数据
    /// </summary>
    /// <param name="cmd"></param>
    public void OnSetSkillInfo(CmdInfo cmd)
    {
        ResLearnedSkillMessage textMsg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResLearnedSkillMessage>(cmd.body);
        for (int i = 0; i < textMsg.skillList.Count; i++)
        {
            // Each learned skill is added to DataManager in list order. An empty list adds
            // nothing.
            UnitySingleton<DataManager>.Instance.AddSkillInfo(textMsg.skillList[i]);
        }
        // Below level 5, with hotkey slot 0 empty (0) and at least one skill received, the first
        // skill is placed in slot 0. The client sets it locally first and then saves it to the
        // server.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel < 5 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[0] == 0 && textMsg.skillList.Count > 0)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[0] = textMsg.skillList[0].skillID;
            GetInstance().SendToServerPlayerHotkey(0, textMsg.skillList[0].skillID);
        }
    }
    public void OnAreanSkillInfo(CmdInfo cmd)
    {
        ResArenaSkillMessage textMsg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResArenaSkillMessage>(cmd.body);
        // The index is cleared before refilling, so an empty list leaves it empty rather than
        // keeping older robot skills.
        UnitySingleton<DataManager>.Instance.PlayerSkillIndex.Clear();
        for (int i = 0; i < textMsg.skillList.Count; i++)
        {
            UnitySingleton<DataManager>.Instance.AddRobotSkill(textMsg.skillList[i]);
        }
    }



    /// <summary>
    /// 收到玩家密语
    /// </summary>
    /// <param name="cmd"></param>
    private void OnRoleTalkMsg(CmdInfo cmd)
    {
        // Param values with no matching case are dropped silently. 202 here means monster talk,
        // which is unrelated to the 202 in the movement dispatcher.
        switch (cmd.Param)
        {
            case 202://怪物对话
                OnMonsterTalk(cmd);
                break;
            case (int)SocialCmd.ResNoticeByChatMessage://服务器通知
                OnPersionNotic(cmd);
                break;
            case (int)SocialCmd.ResChatMessage://对话
                OnTalk(cmd);
                break;
            case (int)SocialCmd.ResAddMyRelation://添加好友
                OnAddRelation(cmd);
                break;
            case (int)SocialCmd.ResDeleteRelation://删除好友
                OnDeleteRelation(cmd);
                break;
            case (int)SocialCmd.ResUpdateRelation://更新好友
                OnUpdateRelation(cmd);
                break;
            case (int)SocialCmd.ResRelationList://好友列表
                OnRelationList(cmd);
                break;
            case (int)TeamCmd.ResAddTeamToLeader:
                OnResAddTeamToLeader(cmd);
                break;
            case (int)TeamCmd.ResQuitPlayerOutTeam:
                OnResQuitPlayerOutTeam(cmd);
                break;
            case (int)TeamCmd.ResQuitTeam:
                OnResQuitTeam(cmd);
                break;
            case (int)TeamCmd.ResRemoveTeam:
                OnResRemoveTeam(cmd);
                break;
            case (int)TeamCmd.ResPlayerTeamInfoChange:
                OnResPlayerinfoChange(cmd);
                break;
            case (int)TeamCmd.ResRoundPlayerTeamInfo:
                OnResRoundPlayerTeamInfo(cmd);
                break;
            case (int)TeamCmd.ResMapPlayerTeamInfoMessage:
                OnResMapPlayerTeamInfoMessage(cmd);
                break;
            case (int)TeamCmd.ResCreateTeam:
                OnResCreateTeam(cmd);
                break;
            case (int)TeamCmd.ResGetTeamZoneInfos:
                OnResGetTeamZoneInfos(cmd); //获取队伍副本信息
                break;
        }
    }

    /// <summary>
    /// 发送物品聊天
    /// </summary>
    /// <param name="goodsid"></param>
    /// <param name="goodsindex"></param>
    /// <param name="goodsname"></param>
    public void SendGoodsChat(long goodsid, int goodsindex, string goodsname)
    {
        // The chat channel comes from the UI's current chat type. The item name goes into content,
        // and goodsindex is sent as goodsModelid.
        ReqChatMessage request = new ReqChatMessage();
        request.chatType = (int)UnitySingleton<UIManager>.Instance.GetCurChatType();
        request.goodsid = goodsid;
        request.content = goodsname;
        request.goodsModelid = goodsindex;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqChatMessage>(request, (int)request.msgID));
    }

    /// <summary>
    /// 怪物对话
    /// </summary>
    /// <param name="cmd"></param>
    void OnMonsterTalk(CmdInfo cmd)
    {
        // Messages for monsters that are not loaded are ignored.
        ResMonsterTalkMessage talkMsg = ProtobufSerializer.Instance.protobufDeserToObject<ResMonsterTalkMessage>(cmd.body);
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(talkMsg.monsterID);
        if (null != monster)
        {
            // A positive contentIndex selects indexed talk text. A value of 0 or below falls back
            // to the raw content string.
            if (talkMsg.contentIndex > 0)
            {
                monster.OnTalk(talkMsg.contentIndex);
            }
            else
            {
                monster.OnTalk(talkMsg.content);
            }
        }
    }

    /// <summary>
    /// 收到角色移动信息
    /// </summary>
    private void OnRoleMoveMsg(CmdInfo cmd)
    {
        // Routes by the numeric Param. Values with no case are ignored.
        switch (cmd.Param)
        {
            case 201:
                OnOtherMove(cmd);
                break;
            case 202:
                OnOtherStop(cmd);
                break;
            case 203:
                OnOtherMoveStep(cmd);
                break;
            case 204:
                OnBlockedDown(cmd);
                break;
            case 205:
                OnTelerort(cmd);
                break;
            case 206:
                OnForceMove(cmd);
                break;
            case 207:
                OnMonsterMove(cmd);
                break;
            case 208:
                OnChangeMap(cmd);
                break;
            case 112:
                OnChangeDirMessage(cmd);
                break;
            case 113:
                OnResMapLinesMessage(cmd);
                break;
            case 114:
                OnResChangeLineErrorMessage(cmd);
                break;
            case 119:
                OnResSyncPosY(cmd);
                break;
            case 105:
                OnResChangeMapFailed(cmd);
                break;
            case 106:
                OnChangePosition(cmd);
                break;
        }
    }


    /// <summary>
    /// 收到玩家y值
    /// </summary>
    public void OnResSyncPosY(CmdInfo cmd)
    {
        // Only the height of the named player is changed. An unknown playerID is ignored.
        ResSyncPosYMessage PosMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResSyncPosYMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(PosMessage.playerID);
        if (null != player)
        {
            player.SetCurPosY(PosMessage.y);
        }
    }

    /// <summary>
    /// 服务器通知阻挡回退位置
    /// </summary>
    /// <param name="cmd"></param>
    public void OnBlockedDown(CmdInfo cmd)
    {
        ResBlockDownMessage BackMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResBlockDownMessage>(cmd.body);
        // Grid coordinates are turned into scene space, then lifted by 0.1.
        Vector3 vec = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(BackMessage.destX, BackMessage.destZ);
        vec.y += 0.1f;
        // The distance includes the y lift. Example: player at (10, 0.1, 10) and target (10.3,
        // 0.1, 10.2) is about 0.36 apart, so the correction is skipped. A gap of 0.6 would stop
        // pathfinding and move the player back.
        if (Vector3.Distance(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition, vec) <= 0.5)
        {
            return;
        }
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopFindWay();
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().MoveTo(vec, false);
    }

    /// <summary>
    /// 服务器通知其他玩家移动
    /// </summary>
    /// <param name="cmd"></param>
    public void OnOtherMove(CmdInfo cmd)
    {
        ResShapeMoveMessage MoveMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResShapeMoveMessage>(cmd.body);
        // Only TargetType 1 (players) is handled. Other target types are dropped.
        if (MoveMessage.TargetType == 1)
        {
            // The main player's own movement is not replayed from the server echo.
            if (MoveMessage.TargetID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            {
                return;
            }
            Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(MoveMessage.TargetID);
            if (null != player)
            {
                Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(MoveMessage.fStartX, MoveMessage.fStartZ);
                // The direction is built flat, with y set to 0. The start point is passed so the
                // remote player can resync before moving.
                player.MoveByMsg(new Vector3(MoveMessage.fDirX, 0, MoveMessage.fDirZ), pos);
            }
            player = null;
        }
    }


    /// <summary>
    /// 服务器通知其他玩家停止移动
    /// </summary>
    /// <param name="cmd"></param>
    public void OnOtherStop(CmdInfo cmd)
    {
        ResStopMoveMessage StopMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResStopMoveMessage>(cmd.body);
        // targetType 1 handles players, skipping the main player. targetType 2 handles monsters.
        // Any other value does nothing.
        if (StopMessage.targetType == 1)
        {
            if (StopMessage.targetID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            {
                return;
            }
            Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(StopMessage.targetID);
            if (null != player)
            {
                Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(StopMessage.endX, StopMessage.endZ);
                player.OtherSotpMove(pos);
            }
            player = null;
        }
        else if (StopMessage.targetType == 2)
        {
            Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(StopMessage.targetID);
            if (null != monster)
            {
                Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(StopMessage.endX, StopMessage.endZ);
                monster.StopMove(pos);
            }
            monster = null;
        }
    }

    /// <summary>
    /// 传送角色
    /// </summary>
    /// <param name="cmd"></param>
    public void OnTelerort(CmdInfo cmd)
    {
        ResShapeTeleportMessage TeleMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResShapeTeleportMessage>(cmd.body);
        if (TeleMessage.targetType == 1)
        {
            // For the main player, auto-move is stopped before the jump so it does not keep
            // walking from the old spot.
            if (TeleMessage.targetID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopAutoMove();
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetPosition(UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(TeleMessage.destX, TeleMessage.destZ));
                return;
            }
            Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(TeleMessage.targetID);
            if (null != player)
            {
                player.SetPosition(UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(TeleMessage.destX, TeleMessage.destZ));
            }
            player = null;
        }
        else if (TeleMessage.targetType == 2)
        {
            // Monster ids are cast to uint for this lookup.
            Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster((uint)TeleMessage.targetID);
            if (null != monster)
            {
                monster.SetPosition(UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(TeleMessage.destX, TeleMessage.destZ));
            }
            monster = null;
        }
    }

    /// <summary>
    /// 击退，冲锋--对应服务器ResMonsterFececMoveProto
    /// </summary>
    /// <param name="cmd"></param>
    public void OnForceMove(CmdInfo cmd)
    {
        ResFeceMoveMessage ForceMove = ProtobufSerializer.Instance.protobufDeserToObject<ResFeceMoveMessage>(cmd.body);
        if (ForceMove.targetType == 1)
        {
            // Unlike the stop and move handlers, the main player is not skipped, so server
            // knockbacks and charges also move the local player.
            Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(ForceMove.targetID);


            if (null != player)
            {
                Vector3 pos = Vector3.zero;
                if (player.IsMain)
                {
                    // Block lookup takes Z first, then X. When the cell reads '1', the destination
                    // is cut to whole values and written back into the message before conversion.
                    // Example: 12.7 becomes 12.
                    if (UnitySingleton<SceneManager>.Instance.GetBlockByConfig(ForceMove.destZ, ForceMove.destX) == '1')
                    {
                        ForceMove.destZ = (int)ForceMove.destZ;
                        ForceMove.destX = (int)ForceMove.destX;
                        pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(ForceMove.destX, ForceMove.destZ);
                    }
                    else 
                    {
                        pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(ForceMove.destX, ForceMove.destZ);
                    }
                }
                else
                {
                    pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(ForceMove.destX, ForceMove.destZ);
                }
                // Every player is lifted by 0.1, and the main player by another 0.2, for 0.3 in
                // total.
                pos.y += 0.1f;
                if (player.IsMain)
                {
                    pos.y += 0.2f;
                }

                // moveIM 3 places the transform at once. Other modes go through SetUpdatePos with
                // the mode as a byte and moveTime.
                if (ForceMove.moveIM == 3)
                {
                    player.transform.position = pos;
                }
                else
                {
                    player.SetUpdatePos(pos, (byte)ForceMove.moveIM, ForceMove.moveTime);
                }
            }
        }
        else if (ForceMove.targetType == 2)
        {
            Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(ForceMove.targetID);
            if (null != monster)
            {
                // Monsters get no y lift and no move time; only the mode is passed.
                Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(ForceMove.destX, ForceMove.destZ);
                monster.SetUpdatePos(pos, (byte)ForceMove.moveIM);
            }
        }
    }


    /// <summary>
    /// 服务器改变角色位置
    /// </summary>
    /// <param name="cmd"></param>
    void OnChangePosition(CmdInfo cmd)
    {
        ResChangePositionMessage Position = ProtobufSerializer.Instance.protobufDeserToObject<ResChangePositionMessage>(cmd.body);
        // The map UI is closed before the player lookup, so it closes even when personId is
        // unknown.
        UnitySingleton<UIManager>.Instance.uiMainController.CloseMapUI();
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(Position.personId);
        if (null != player)
        {
            // 试炼之塔
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_GODCEMETERY)
            {
                // In the god cemetery scene, reason 5 shows the progress UI and the room info. The
                // room info is text 700212 followed by the current tower monster count. Nothing
                // happens if the progress UI is null.
                if (Position.reason == 5 && UnitySingleton<UIManager>.Instance.GetUIMapProgress() != null)
                {
                    UnitySingleton<UIManager>.Instance.GetUIMapProgress().Show();
                    UnitySingleton<UIManager>.Instance.ShowRoomInfo(UnitySingleton<DataManager>.Instance.GetString(700212) + "：" + UnitySingleton<DataManager>.Instance.GetCurTowerMonsterNum().ToString());
                }
            }

            // The message's y is used as the scene Z axis, and height is passed as 0. StopMove
            // then cancels any movement already under way.
            player.SetCurPos((float)Position.x, 0, (float)Position.y);
            player.StopMove();
        }
    }

    /// <summary>
    /// 地图切换失败
    /// </summary>
    /// <param name="cmd"></param>
    void OnResChangeMapFailed(CmdInfo cmd)
    {
        // Hides the server wait indicator and resets TromsmitCoolTime to 0 after a failed map
        // change.
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        TromsmitCoolTime = 0;
        Helper.LogError("地图传送失败");
    }
}
