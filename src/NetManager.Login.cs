using System.Collections;
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;

/// <summary>
/// Game-server login, entering the world, and the relation (friend, blacklist, enemy), team, chat
/// and role-state messages.
/// </summary>
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    #region 登录游戏服务器
    /// <summary>
    /// Connects to the chosen game server and logs in with the token of the HTTP login
    /// (OnGameServerInfo). The server answers with the account's roles (ResTokenLogin, GetUserInfo).
    /// </summary>
    IEnumerator Login(string ip, int port, string token, long userID, string username)
    {
        Helper.LogError.Invoke("开始连接游戏服务器 " + ip + ":" + port);
        // A fresh login is no reconnect, so the role list it brings is used to enter the game.
        bReConnet = false;
        gameNet.Connect(ip, port);
        // Polls once per frame until the connect attempt settles either way.
        while (gameNet.IsConnecting)
        {
            yield return 0;
        }

        if (gameNet.State == NetState.Connected)
        {
            ReqTokenLoginMessage login = new ReqTokenLoginMessage();
            login.token = token;
            login.userID = userID;
            login.username = username;
            gameNet.Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(login, (int)login.msgID));
            Helper.LogError.Invoke("链接成功");
        }
        else
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
            Helper.LogError.Invoke("连接失败，请检查网络.");
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        }
    }

    /// <summary>Entering waits for the opening movie: the map loaded under it is not yet told to the server.</summary>
    private bool enterHeldByMovie;

    /// <summary>
    /// ResSelectPlayer: the selected role is in the world. The message is kept in
    /// GameApp.EnterGameMsg. A role just made on an account that had none (isNewRole) first sees
    /// the opening movie: it plays once its map has loaded (SendLoadFinished makes StartMovie)
    /// and entering waits until the movie ends or is skipped, which calls this again with the kept
    /// message; then the server hears that the map has loaded. Entering starts the heartbeat and
    /// the ping. The map itself comes with ResChangeMap.
    /// </summary>
    public void OnEnterScene(CmdInfo cmd)
    {
        if (cmd == null)
        {
            return;
        }
        if (isNewRole)
        {
            isNewRole = false;
            UnitySingleton<GameApp>.Instance.PlayStartMovie = true;
        }
        UnitySingleton<GameApp>.Instance.EnterGameMsg = cmd;
        if (UnitySingleton<GameApp>.Instance.PlayStartMovie)
        {
            enterHeldByMovie = true;
            return;
        }
        ResSelectPlayerMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResSelectPlayerMessage>(cmd.body);
        Helper.LogError.Invoke("进入游戏:" + msg.playerid);
        UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        UnitySingleton<UIManager>.Instance.OnLoginGame();
        if (enterHeldByMovie)
        {
            enterHeldByMovie = false;
            EndStartMovie();
            SendLoadFinished();
        }
    }

    /// <summary>
    /// The opening movie is over: its roles leave the map, the movie object goes, and the hidden
    /// main player shows again and is looked after as usual (RoleManager.bStartMovie).
    /// </summary>
    private void EndStartMovie()
    {
        StartMoviePlay movie = StartMoviePlay.GetStartMoviePlay;
        if (movie != null)
        {
            foreach (RoleItem item in movie.ConfigData.RoleItemList)
            {
                Role role = movie.GetRole(item.RoleIndex);
                if (role is Player)
                {
                    UnitySingleton<PlayerManager>.Instance.DelPlayer(role.ID);
                }
                else if (role != null)
                {
                    UnitySingleton<MonsterManager>.Instance.DelMonster(role.ID);
                }
            }
            GameObject.Destroy(movie.gameObject);
        }
        MySingleton<RoleManager>.Instance.bStartMovie = false;
        Player main = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (main != null)
        {
            main.gameObject.SetActive(true);
        }
    }
    #endregion

    #region 社交关系
    /// <summary>
    /// Adds a player by name to a relation list (friend, blacklist, enemy).
    /// </summary>
    public void AddRelation(string playerName, E_NRELATION_TYPE type)
    {
        if (string.IsNullOrEmpty(playerName))
        {
            return;
        }
        ReqAddRelationMessage req = new ReqAddRelationMessage();
        req.relationType = (int)type;
        req.playerName = playerName;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqAddRelationMessage>(req, (int)req.msgID));
    }

    public void DelRelation(long playerID, E_NRELATION_TYPE type)
    {
        ReqDelRelationMessage req = new ReqDelRelationMessage();
        req.relationType = (int)type;
        req.playerID = playerID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqDelRelationMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// Asks for one relation list; type 0 asks for all of them (one ResRelationList each).
    /// </summary>
    public void SendReqRelationList(int type)
    {
        ReqRelationListMessage req = new ReqRelationListMessage();
        req.relationType = type;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqRelationListMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// Chat line (ResChat). Lines from blacklisted players are dropped.
    /// </summary>
    void OnTalk(CmdInfo cmd)
    {
        com.game.proto.ResChatMessage chat = ProtobufSerializer.GetInstance().protobufDeserToObject<com.game.proto.ResChatMessage>(cmd.body);
        if (UnitySingleton<DataManager>.Instance.GetBlack(chat.sendPlayerID) != null)
        {
            return;
        }
        UnitySingleton<UIManager>.Instance.OnChat(chat);
    }

    /// <summary>
    /// A player was added to a relation list; for the team list, a member joined, and the
    /// leader-change type names the new leader.
    /// </summary>
    void OnAddRelation(CmdInfo cmd)
    {
        ResAddRelationMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResAddRelationMessage>(cmd.body);
        RelationBaseData data = msg.basedata;
        if (data == null)
        {
            return;
        }
        switch ((E_NRELATION_TYPE)msg.relationType)
        {
            case E_NRELATION_TYPE.NRELATION_FRIEND:
                SetRelation(UnitySingleton<DataManager>.Instance.FriendList, data);
                UnitySingleton<DataManager>.Instance.SortFrendList();
                UnitySingleton<UIManager>.Instance.AddRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_BLACK:
                SetRelation(UnitySingleton<DataManager>.Instance.BlackList, data);
                UnitySingleton<DataManager>.Instance.SortBlackList();
                UnitySingleton<UIManager>.Instance.AddRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_ENEMY:
                SetRelation(UnitySingleton<DataManager>.Instance.FoeList, data);
                UnitySingleton<DataManager>.Instance.SortFoeList();
                UnitySingleton<UIManager>.Instance.AddRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NERLATION_TEAM:
                UnitySingleton<DataManager>.Instance.AddTeamMemberInfo(data);
                UnitySingleton<UIManager>.Instance.AddTeam(data);
                UnitySingleton<UIManager>.Instance.UpdateUITeam();
                break;
            case E_NRELATION_TYPE.NERLATION_TEAMLEADERCHANGE:
                UnitySingleton<DataManager>.Instance.teamLeaderID = data.playerID;
                UnitySingleton<UIManager>.Instance.UpdateUITeam();
                break;
            case E_NRELATION_TYPE.NERLATIOM_TEAMUPDATE:
                UnitySingleton<DataManager>.Instance.UpdataTeamMemberInfo(data);
                UnitySingleton<UIManager>.Instance.UpdateTeam();
                break;
        }
    }

    /// <summary>
    /// A player was removed from a relation list; for the team list, a member left.
    /// </summary>
    void OnDeleteRelation(CmdInfo cmd)
    {
        ResDelRelationMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResDelRelationMessage>(cmd.body);
        switch ((E_NRELATION_TYPE)msg.relationType)
        {
            case E_NRELATION_TYPE.NRELATION_FRIEND:
                UnitySingleton<DataManager>.Instance.DeleteFrendList(msg.playerID);
                UnitySingleton<UIManager>.Instance.DeleteRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_BLACK:
                UnitySingleton<DataManager>.Instance.DeleteBlackList(msg.playerID);
                UnitySingleton<UIManager>.Instance.DeleteRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_ENEMY:
                UnitySingleton<DataManager>.Instance.DeleteFoeList(msg.playerID);
                UnitySingleton<UIManager>.Instance.DeleteRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NERLATION_TEAM:
                RemoveTeamMember(msg.playerID);
                break;
        }
    }

    /// <summary>
    /// One entry of a relation list changed (level, line, hp...).
    /// </summary>
    void OnUpdateRelation(CmdInfo cmd)
    {
        ResUpdateRelationMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResUpdateRelationMessage>(cmd.body);
        RelationBaseData data = msg.relationData;
        if (data == null)
        {
            return;
        }
        switch ((E_NRELATION_TYPE)msg.relationType)
        {
            case E_NRELATION_TYPE.NRELATION_FRIEND:
                SetRelation(UnitySingleton<DataManager>.Instance.FriendList, data);
                UnitySingleton<DataManager>.Instance.SortFrendList();
                UnitySingleton<UIManager>.Instance.UpdateRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_BLACK:
                SetRelation(UnitySingleton<DataManager>.Instance.BlackList, data);
                UnitySingleton<UIManager>.Instance.UpdateRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_ENEMY:
                SetRelation(UnitySingleton<DataManager>.Instance.FoeList, data);
                UnitySingleton<DataManager>.Instance.SortFoeList();
                UnitySingleton<UIManager>.Instance.UpdateRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NERLATION_TEAMLEADERCHANGE:
                UnitySingleton<DataManager>.Instance.teamLeaderID = data.playerID;
                UnitySingleton<UIManager>.Instance.UpdateUITeam();
                break;
            case E_NRELATION_TYPE.NERLATION_TEAM:
            case E_NRELATION_TYPE.NERLATIOM_TEAMUPDATE:
                UnitySingleton<DataManager>.Instance.UpdataTeamMemberInfo(data);
                UnitySingleton<UIManager>.Instance.UpdateTeam();
                break;
        }
    }

    /// <summary>
    /// A whole relation list; the team list also names the team and its leader.
    /// </summary>
    void OnRelationList(CmdInfo cmd)
    {
        ResRelationListMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRelationListMessage>(cmd.body);
        DataManager data = UnitySingleton<DataManager>.Instance;
        switch ((E_NRELATION_TYPE)msg.relationType)
        {
            case E_NRELATION_TYPE.NRELATION_FRIEND:
                data.FriendList.Clear();
                data.FriendList.AddRange(msg.relationDataList);
                data.SortFrendList();
                UnitySingleton<UIManager>.Instance.UpdateRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_BLACK:
                data.BlackList.Clear();
                data.BlackList.AddRange(msg.relationDataList);
                data.SortBlackList();
                UnitySingleton<UIManager>.Instance.UpdateRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NRELATION_ENEMY:
                data.FoeList.Clear();
                data.FoeList.AddRange(msg.relationDataList);
                data.SortFoeList();
                UnitySingleton<UIManager>.Instance.UpdateRelation(msg.relationType);
                break;
            case E_NRELATION_TYPE.NERLATION_TEAM:
                data.teamMember.Clear();
                for (int i = 0; i < msg.relationDataList.Count; i++)
                {
                    data.AddTeamMemberInfo(msg.relationDataList[i]);
                }
                data.teamID = msg.teamID;
                data.teamLeaderID = msg.teamLeader;
                UnitySingleton<UIManager>.Instance.UpdateUITeam();
                break;
        }
        // The HUD's social button asked for the lists (bOpenSocial); the window opens once they are here.
        if (UnitySingleton<UIManager>.Instance.bOpenSocial)
        {
            UnitySingleton<UIManager>.Instance.bOpenSocial = false;
            UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UISOCIAL);
        }
    }

    /// <summary>
    /// Replaces the entry of the same player, or adds it.
    /// </summary>
    void SetRelation(List<RelationBaseData> list, RelationBaseData data)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].playerID == data.playerID)
            {
                list[i] = data;
                return;
            }
        }
        list.Add(data);
    }
    #endregion

    #region 组队
    /// <summary>
    /// Invites the player to the main player's team, or asks to join the player's team.
    /// </summary>
    public void SendReqAddTeam(long playerID)
    {
        ReqAddTeamRelationMessage req = new ReqAddTeamRelationMessage();
        req.playerID = playerID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqAddTeamRelationMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// Answers a request to join: affirm 1 accepts, 0 refuses.
    /// </summary>
    public void SendReqInTeam(long playerID, int affirm)
    {
        ReqInTeamAffirmMessage req = new ReqInTeamAffirmMessage();
        req.playerID = playerID;
        req.affirm = affirm;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqInTeamAffirmMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// The main player leaves the team.
    /// </summary>
    public void SendReqQuitTeam()
    {
        ReqQuitTeamRelationMessage req = new ReqQuitTeamRelationMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqQuitTeamRelationMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// Team change codes of the team windows: 1 leave the team, 2 put the member out, 3 make the
    /// member leader.
    /// </summary>
    public void SendTeamChangeInfo(int type, long memberID)
    {
        switch (type)
        {
            case 1:
                SendReqQuitTeam();
                break;
            case 2:
                ReqQuitPlayerOutTeam(memberID);
                break;
            case 3:
                {
                    ReqTeamLeaderSwitchMessage req = new ReqTeamLeaderSwitchMessage();
                    req.playerID = memberID;
                    GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqTeamLeaderSwitchMessage>(req, (int)req.msgID));
                }
                break;
        }
    }

    /// <summary>
    /// Asks for the players and teams around the main player (ResRoundPlayerTeamInfo).
    /// </summary>
    public void SendRoundPlayerTeamInfo()
    {
        ReqRoundPlayerTeamInfoMessage req = new ReqRoundPlayerTeamInfoMessage();
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqRoundPlayerTeamInfoMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// Puts a member out of the team (the leader's right).
    /// </summary>
    public void ReqQuitPlayerOutTeam(long playerID)
    {
        ReqQuitPlayerTeamMessage req = new ReqQuitPlayerTeamMessage();
        req.playerID = playerID;
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqQuitPlayerTeamMessage>(req, (int)req.msgID));
    }

    /// <summary>
    /// Someone asks to join the main player's team. With auto-accept on (hot key 11) it is answered
    /// at once; otherwise it is queued for the player to answer.
    /// </summary>
    void OnResAddTeamToLeader(CmdInfo cmd)
    {
        ResAddTeamRelationMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResAddTeamRelationMessage>(cmd.body);
        if (UnitySingleton<DataManager>.Instance.AutoJoinTeam(msg))
        {
            return;
        }
        UnitySingleton<DataManager>.Instance.AddTeamQuest(msg);
        UnitySingleton<UIManager>.Instance.ShowTeamQuest();
    }

    /// <summary>
    /// A member was put out of the team.
    /// </summary>
    void OnResQuitPlayerOutTeam(CmdInfo cmd)
    {
        ResQuitPlayerTeamMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResQuitPlayerTeamMessage>(cmd.body);
        RemoveTeamMember(msg.playerID);
    }

    /// <summary>
    /// A member left the team.
    /// </summary>
    void OnResQuitTeam(CmdInfo cmd)
    {
        ResQuitTeamRelationMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResQuitTeamRelationMessage>(cmd.body);
        RemoveTeamMember(msg.playerID);
    }

    /// <summary>
    /// The team was dissolved.
    /// </summary>
    void OnResRemoveTeam(CmdInfo cmd)
    {
        ClearTeam();
    }

    /// <summary>
    /// A member's hp, life, line or away state changed (Protos_ChangeType).
    /// </summary>
    void OnResPlayerinfoChange(CmdInfo cmd)
    {
        ResPlayerinfoChangeMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerinfoChangeMessage>(cmd.body);
        UnitySingleton<DataManager>.Instance.UpdateTeamPlayerInfo(msg.playerID, (int)msg.changeType, msg.changeValue);
        UnitySingleton<UIManager>.Instance.UpdateTeam();
    }

    void OnResRoundPlayerTeamInfo(CmdInfo cmd)
    {
        ResRoundPlayerTeamInfoMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRoundPlayerTeamInfoMessage>(cmd.body);
        UnitySingleton<UIManager>.Instance.ShowRoundTeam(msg.roundPlayerTeamList);
    }

    /// <summary>
    /// A member is no longer in the team; when it is the main player, the team is gone for it.
    /// </summary>
    void RemoveTeamMember(long playerID)
    {
        if (UnitySingleton<PlayerManager>.Instance.IsMainPlayer(playerID))
        {
            ClearTeam();
            return;
        }
        UnitySingleton<UIManager>.Instance.UpdatePlayerNameColor(playerID, 3);
        UnitySingleton<DataManager>.Instance.DelTeamPlayerByID(playerID);
        if (UnitySingleton<DataManager>.Instance.teamPlayerPoint.ContainsKey(playerID))
        {
            UnitySingleton<DataManager>.Instance.DelTeamPoint(playerID);
        }
        UnitySingleton<UIManager>.Instance.OutTeam(playerID);
    }

    void ClearTeam()
    {
        // Names go back to their normal colour while the members are still known.
        UnitySingleton<UIManager>.Instance.UpdateDelTeamNameColor();
        UnitySingleton<DataManager>.Instance.ClearTeamData();
        UnitySingleton<DataManager>.Instance.teamID = 0;
        UnitySingleton<DataManager>.Instance.CleanTeamPoint();
        UnitySingleton<UIManager>.Instance.TeamDestroy();
    }
    #endregion

    #region 角色状态
    /// <summary>
    /// Reply to ReqLearnSkill: the skill's new level is stored and the skill window refreshed.
    /// </summary>
    void OnResLearnSkill(CmdInfo cmd)
    {
        ResLearnSkillMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResLearnSkillMessage>(cmd.body);
        if (msg.skill == null)
        {
            return;
        }
        UnitySingleton<DataManager>.Instance.AddSkillInfo(msg.skill);
        UnitySingleton<UIManager>.Instance.UpdateSkillShow(msg.skill.skillID);
    }

    void OnMsgRoleRelive(CmdInfo cmd)
    {
        ResPlayerReliveMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerReliveMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.playerId);
        if (player != null)
        {
            player.Relive((uint)msg.hp, (uint)msg.mp);
        }
    }

    void OnMsgPlayerLvUp(CmdInfo cmd)
    {
        ResPlayerLevelUpMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerLevelUpMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.playerId);
        if (player == null)
        {
            return;
        }
        player.ChangeLevel(msg.level);
        if (player.IsMain)
        {
            // The role list of the role-select screen keeps the new level.
            UpUserInfo();
            UnitySingleton<UIManager>.Instance.UpChaterInfo();
        }
    }

    void OnMsgPlayerAddExp(CmdInfo cmd)
    {
        ResPlayerExpChangeMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerExpChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        if (player == null)
        {
            return;
        }
        // Only a gain is shown, measured against the old value before it is replaced.
        long change = msg.currentExp - player.qwExp;
        if (change > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowHitTip((int)TipDefine.ExpChange, change);
        }
        player.qwExp = msg.currentExp;
        UnitySingleton<UIManager>.Instance.SetExpBar();
    }

    void OnResPlayerSpeedChange(CmdInfo cmd)
    {
        ResPlayerSpeedChangeMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerSpeedChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.playerId);
        if (player != null)
        {
            player.Speed = msg.speed;
        }
    }

    void OnResMosterSpeedChange(CmdInfo cmd)
    {
        ResMonsterSpeedChangeMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResMonsterSpeedChangeMessage>(cmd.body);
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(msg.monsterId);
        if (monster != null)
        {
            monster.Speed = msg.speed;
        }
    }

    void OnMsgChangeState(CmdInfo cmd)
    {
        ResPlayerStateChangeMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerStateChangeMessage>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(msg.playerId);
        if (player != null)
        {
            player.ChangeState(msg.state);
        }
    }

    void OnMsgMonsterChangeState(CmdInfo cmd)
    {
        ResMonsterStateChangeMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResMonsterStateChangeMessage>(cmd.body);
        Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(msg.monsterId);
        if (monster != null)
        {
            monster.ChangeState(msg.state);
        }
    }
    #endregion
    /// <summary>
    /// Without a guild the guild-info push is lit, as after a dismissal, and the tips follow it.
    /// </summary>
    void SendGuildTips()
    {
        UnitySingleton<DataManager>.Instance.SetPushData(PushTipUIType.GUILD, PushSystemType.GuildInfo, true);
        UnitySingleton<UIManager>.Instance.SetGuildTipPic();
        UnitySingleton<UIManager>.Instance.SetHeadPushUI();
    }
}
