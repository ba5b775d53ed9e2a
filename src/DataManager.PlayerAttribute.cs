/*
 * Holds per-session player state that server messages fill. This covers the team roster and
 * pending team requests, teammate positions, the robot skill index, field boss revive times, title
 * and achievement records, the three welfare day tables, a title display id, combo counters, the
 * mail list and two guild quest id lists. Most members are linear searches over a list, or
 * dictionary upserts keyed by a server id. ClaerPlayerData in the main DataManager file clears
 * much of this state in one pass, and team state is reset through ClearTeamData.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Debug = UnityEngine.Debug;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{

     /// <summary>
    /// 小队队员列表
    /// </summary>
    public List<com.game.proto.RelationBaseData> teamMember = new List<com.game.proto.RelationBaseData>();

    /// <summary>
    /// Keeps at most one pending request per playerID in teamquest. A second message from the same
    /// player is dropped and does not replace the first, so its newer contents are lost.
    /// </summary>
    public void AddTeamQuest(com.game.proto.ResAddTeamRelationMessage addTeam)
    {
        for (int i = 0; i < teamquest.Count; i++)
        {
            if (teamquest[i].playerID == addTeam.playerID)
            {
                // Returns before the Add, so a duplicate never reaches the list.
                return;
            }

        }
        teamquest.Add(addTeam);
    }

    /// <summary>
    ///  清空队测数据
    /// </summary>
    public void ClearTeamData()
    {
        // Resets the team state in one call: pending requests, invites, the leader id (set back to
        // 0) and the roster. teamID, bBigTeam and teamPlayerPoint keep their values, so clear them
        // separately if needed.
        teamquest.Clear();
        teamInvite.Clear();
        teamLeaderID = 0;
        teamMember.Clear();
    }
    /// <summary>
    ///  获取队友的名字
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetTeamPlaerNameByID(long id)
    {
        // Linear search of the roster by playerID. An id that is not on the roster gives
        // string.Empty, not null.
        for (int i = 0; i < teamMember.Count; i++)
        {
            if (teamMember[i].playerID == id)
            {
                return teamMember[i].playerName;
            }

        }
        return string.Empty;
    }
    /// <summary>
    ///  队友是否在线
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool TeamPlayerAwayOrOnline(long id)
    {
        for (int i = 0; i < teamMember.Count; i++)
        {
            if (teamMember[i].playerID == id)
            {
                // True when the teammate has isAway equal to 1 or bLine equal to 0. An id that is
                // not on the roster also gives true, so an unknown player reads the same as an
                // away one.
                return teamMember[i].isAway == 1 || teamMember[i].bLine == 0;
            }

        }
        return true;
    }
    /// <summary>
    ///  是否又此队员
    /// </summary>
    /// <param name="uID"></param>
    /// <returns></returns>
    public bool TeamHaveMember(long uID)
    {
        // Membership test by playerID over the roster list.
        for (int i = 0; i < teamMember.Count; i++)
        {
            if (teamMember[i].playerID == uID)
            {
                return true;
            }
        }
        return false;
    }

    public void DelTeamPlayerByID(long playerID)
    {
        // Removes roster entries whose playerID matches the given id.
        for (int i = 0; i < teamMember.Count; i++)
        {
            if (teamMember[i].playerID == playerID)
            {
                teamMember.RemoveAt(i);
            }
        }
    }
    /// <summary>
    ///  队友状态改变
    /// </summary>
    /// <param name="type"> 0：自动跟随切换；  1：血量；  2：玩家生死
    /// 队友上下线
    /// 队友地图</param>
    public void UpdateTeamPlayerInfo(long id, int type, long value)
    {
        // Finds the roster entry by id, applies one field change and returns. An id that is not on
        // the roster falls through to the error call after the loop.
        for (int i = 0; i < teamMember.Count; i++)
        {
            if (teamMember[i].playerID == id)
            {
                // Each matched update first sets isdie to 0, so a later type 1, 3 or 4 update also
                // leaves the teammate marked not dead; only type 2 sets isdie from value.
                teamMember[i].isdie = 0;
                // type picks the field to change: 1 sets hp from the full long, 2 sets isdie, 3
                // sets bLine and 4 sets isAway. The last three are cast to int. Any other type
                // calls Helper.LogError but still returns.
                switch (type)
                {
                    case 4:
                        teamMember[i].isAway = (int)value;
                        break;
                    case 2:
                        teamMember[i].isdie = (int)value;
                        break;
                    case 1:
                        teamMember[i].hp = value;
                        break;
                    case 3:
                        teamMember[i].bLine = (int)value;
                        break;
                    default:
                        Helper.LogError("未知队友改变类型");
                        break;
                }
                return;
            }
        }
        Helper.LogError("未找到ID为" + id + "的玩家");
    }
    /// <summary>
    ///  升级或者换装
    /// </summary>
    /// <param name="teamData"></param>
    public void UpdataTeamMemberInfo(com.game.proto.RelationBaseData teamData)
    {
        // Replaces the stored record with the incoming object for every entry with the same
        // playerID. Unlike AddTeamMemberInfo, it never appends an unknown player.
        for (int i = 0; i < teamMember.Count; i++)
        {
            if (teamMember[i].playerID == teamData.playerID)
            {
                teamMember[i] = teamData;
            }
        }
    }

    /// <summary>
    /// Upsert: the first record with the same playerID is replaced and the method returns;
    /// otherwise the record is appended. Repeated roster messages therefore never duplicate a
    /// member.
    /// </summary>
    public void AddTeamMemberInfo(com.game.proto.RelationBaseData teamData)
    {
        for (int i = 0; i < teamMember.Count; i++)
        {
            if(teamMember[i].playerID == teamData.playerID)
            {
                teamMember[i] = teamData;
                return;
            }
        }
        teamMember.Add(teamData);
    }

    /// <summary>
    /// 自动组队
    /// </summary>
    /// <param name="addTeam"></param>
    /// <returns></returns>
    public bool AutoJoinTeam(com.game.proto.ResAddTeamRelationMessage addTeam)
    {
        //消息来了就判断是否自动同意了...
        bool bAuto = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[11] == 1 ? true : false;
        // bAuto is true only when the main player's HotKey[11] equals 1. In that case the request
        // is answered at once through SendReqInTeam with the requester's id and 1, and true is
        // returned. Any other value sends nothing and returns false.
        if (bAuto)
        {
            UnitySingleton<NetManager>.Instance.SendReqInTeam(addTeam.playerID, 1);
            return true;
        }

        return false;
     
    }

    /// <summary>
    /// 自动组队记录队友坐标
    /// </summary>
    public Dictionary<long, Vector3> teamPlayerPoint = new Dictionary<long, Vector3>();

    /// <summary>
    /// Insert-or-overwrite keyed by playerID; both branches store Point, so the latest position
    /// always wins.
    /// </summary>
    public void AddTeamPoint(long playerID, Vector3 Point)
    {
        if (!teamPlayerPoint.ContainsKey(playerID))
        {
            teamPlayerPoint.Add(playerID, Point);
        }
        else
        {
            teamPlayerPoint[playerID] = Point;
        }
    }

    /// <summary>
    /// A playerID with no stored point is passed to Helper.LogError instead of being ignored.
    /// </summary>
    public void DelTeamPoint(long playerID)
    {
        if (teamPlayerPoint.ContainsKey(playerID))
        {
            teamPlayerPoint.Remove(playerID);
        }
        else
        {
            Helper.LogError("找不到当前这个ID：" + playerID);
        }
    }

    public void CleanTeamPoint()
    {
        teamPlayerPoint.Clear();
    }

    #region   玩家技能管理

    /// <summary>
    /// 收到机器人技能消息
    /// 玩家自身做一个索引
    /// </summary>
    /// <param name="info"></param>
    public void AddRobotSkill(com.game.proto.SkillInfo info)
    {
        // The first SkillInfo for a skillID wins; later messages for the same id are ignored, not
        // merged. The RobotRoleSkillInfo is filled through setInfo before it is indexed.
        if (!PlayerSkillIndex.ContainsKey(info.skillID))
        {
            RobotRoleSkillInfo roleInfo = new RobotRoleSkillInfo();
            roleInfo.setInfo(info);
            PlayerSkillIndex.Add(info.skillID, roleInfo);
        }

    }

    /// <summary>
    /// Reads the level from the main player's learned skills. A skill that is not in
    /// mianPlayerSkillIndex reports level 1, so callers cannot tell level 1 from not learned.
    /// </summary>
    public int GetLearnedSkillLv(int skillID)
    {
        if (mianPlayerSkillIndex.ContainsKey(skillID))
        {
            return mianPlayerSkillIndex[skillID].skillLv;
        }
        else
        {
            return 1;
        }
    }
    #endregion

    #region 记录野外BOSS刷新时间


    public void AddUpdateOutSideBossRefushInfo(com.game.proto.OutSideBossInfo bossInfo)
    {
        // Insert only: a bossID that is already present keeps its old bossRelive and the duplicate
        // goes to Helper.LogError. UpdateOutSideBossRefushInfo is the path that overwrites an
        // entry.
        if (!OutSideBossRefushInfo.ContainsKey(bossInfo.bossID))
        {
            OutSideBossRefushInfo.Add(bossInfo.bossID, bossInfo.bossRelive);
        }
        else
        {
            Helper.LogError("野外BOSS ID重复:" + bossInfo.bossID);
        }
    }

    public void UpdateOutSideBossRefushInfo(com.game.proto.OutSideBossInfo bossInfo)
    {
        // Overwrites only ids already recorded by AddUpdateOutSideBossRefushInfo; an unknown
        // bossID is ignored without any report.
        if (HasOutSideBossRefushInfo(bossInfo.bossID))
        {
            OutSideBossRefushInfo[bossInfo.bossID] = bossInfo.bossRelive;
        }
    }

    public bool HasOutSideBossRefushInfo(int id)
    {
        return OutSideBossRefushInfo.ContainsKey(id);
    }

    public long GetOutSideBossRefushTime(int id)
    {
        if (HasOutSideBossRefushInfo(id))
        {
            return OutSideBossRefushInfo[id];
        }
        // -1 marks an id with no recorded revive time.
        return -1; 
    }
    #endregion

    #region 称号成就信息记录
    /// <summary>
    /// Upsert keyed by titleid. The message object itself is stored, so later changes to that
    /// object show up in titleInfoDic.
    /// </summary>
    public void AddOrUpdateTitleInfo(com.game.proto.TitleInfo titleInfo)
    {
        if (titleInfoDic.ContainsKey(titleInfo.titleid))
        {
            titleInfoDic[titleInfo.titleid] = titleInfo;
        }
        else
        {
            titleInfoDic.Add(titleInfo.titleid, titleInfo);
        }
    }
    /// <summary>
    /// Only titleInfo.titleid is used; removing an id that is not present does nothing.
    /// </summary>
    public void DeleteTitleInfo(com.game.proto.TitleInfo titleInfo)
    {
        if (titleInfoDic.ContainsKey(titleInfo.titleid))
        {
            titleInfoDic.Remove(titleInfo.titleid);
        }
    }
    public com.game.proto.TitleInfo GetTitleInfoByID(int TitleID)
    {
        if (titleInfoDic.ContainsKey(TitleID))
        {
            return titleInfoDic[TitleID];
        }
        // A miss returns a freshly built TitleInfo, never null, so a null check cannot detect a
        // missing title.
        return new com.game.proto.TitleInfo();
    }


    /// <summary>
    /// Same upsert as AddOrUpdateTitleInfo, keyed by the achievement id.
    /// </summary>
    public void AddOrUpdateAchInfo(com.game.proto.AchInfo achinfo)
    {
        if (achInfoDic.ContainsKey(achinfo.id))
        {
            achInfoDic[achinfo.id] = achinfo;
        }
        else
        {
            achInfoDic.Add(achinfo.id, achinfo);
        }
    }
    public com.game.proto.AchInfo GetAchInfoByID(int achID)
    {
        if (achInfoDic.ContainsKey(achID))
        {
            return achInfoDic[achID];
        }
        // A miss gives a new empty AchInfo rather than null, like GetTitleInfoByID.
        return new com.game.proto.AchInfo();
    }
    #endregion

    #region 福利系统

    public void UpdateNewOnlineRewardData(List<com.game.proto.OnlineTime> onlineList)
    {
        // Day ids are taken from the config table onlineRewardDic, not from onlineRewardInfoDic.
        // Every configured day is set to 0, then the server list is applied on top, so a day
        // absent from the message reads 0. Example: configured days 1 to 3 and a message {2: 5}
        // give {1: 0, 2: 5, 3: 0}.
        List<int> dayID = new List<int>();
        foreach (int id in onlineRewardDic.Keys)
        {
            dayID.Add(id);
        }
        for (int i = 0; i < dayID.Count; i++)
        {
            onlineRewardInfoDic[dayID[i]] = 0;
        }

        for (int i = 0; i < onlineList.Count; i++)
        {
            AddOrUpdateOnlineRewardInfo(onlineList[i]);
        }
    }

    /// <summary>
    /// Upsert of one day's value; the same helper serves the full refresh above.
    /// </summary>
    public void AddOrUpdateOnlineRewardInfo(com.game.proto.OnlineTime onlinetime)
    {
        if (onlineRewardInfoDic.ContainsKey(onlinetime.dayID))
        {
            onlineRewardInfoDic[onlinetime.dayID] = onlinetime.dayvalue;
        }
        else
        {
            onlineRewardInfoDic.Add(onlinetime.dayID, onlinetime.dayvalue);
        }
    }

    /// <summary>
    /// 0 for a day with no entry, the same as a day reset by the refresh.
    /// </summary>
    public int GetOnlineRewardDayValue(int dayID)
    {
        if (onlineRewardInfoDic.ContainsKey(dayID))
        {
            return onlineRewardInfoDic[dayID];
        }
        return 0;
    }

    /// <summary>
    /// /-------30---------
    /// </summary>
    /// <param name="thirtyList"></param>
    public void UpdateNewThirtyRewardData(List<com.game.proto.OnlineTime> thirtyList)
    {
        // Keys are copied into a list first, so thirtyRewardInfoDic is not written while its own
        // key collection is being enumerated. Every stored day is zeroed, then the server list is
        // applied. Example: stored {1: 3, 2: 1} and a message [{2: 4}] give {1: 0, 2: 4}.
        List<int> dayID = new List<int>();
        foreach (int id in thirtyRewardInfoDic.Keys)
        {
            dayID.Add(id);
        }
        for (int i = 0; i < dayID.Count; i++)
        {
            thirtyRewardInfoDic[dayID[i]] = 0;
        }
      
        for (int i = 0; i < thirtyList.Count; i++)
        {
            AddOrUpdateThirtyRewardInfo(thirtyList[i]);
        }
    }

    public void AddOrUpdateThirtyRewardInfo(com.game.proto.OnlineTime onlinetime)
    {
        if (thirtyRewardInfoDic.ContainsKey(onlinetime.dayID))
        {
            thirtyRewardInfoDic[onlinetime.dayID] = onlinetime.dayvalue;
        }
        else
        {
            thirtyRewardInfoDic.Add(onlinetime.dayID, onlinetime.dayvalue);
        }
    }

    /// <summary>
    /// 0 for a day that is not in thirtyRewardInfoDic.
    /// </summary>
    public int GetThirtyRewardDayValue(int dayID)
    {
        if (thirtyRewardInfoDic.ContainsKey(dayID))
        {
            return thirtyRewardInfoDic[dayID];
        }
        return 0;
    }
    /// <summary>
    /// -------7日--------
    /// </summary>
    /// <param name="sevenRewardList"></param>
    public void UpdateNewSevenRewardData(List<com.game.proto.OnlineTime> sevenRewardList)
    {
        // Same snapshot, zero and apply sequence as the thirty-day table, using
        // sevenRewardInfoDic's own keys.
        List<int> dayID = new List<int>();
        foreach (int id in sevenRewardInfoDic.Keys)
        {
            dayID.Add(id);
        }
        for (int i = 0; i < dayID.Count; i++)
        {
            sevenRewardInfoDic[dayID[i]] = 0;
        }

        for (int i = 0; i < sevenRewardList.Count; i++)
        {
            AddOrUpdateSevenRewardInfo(sevenRewardList[i]);
        }
    }

    public void AddOrUpdateSevenRewardInfo(com.game.proto.OnlineTime onlinetime)
    {
        if (sevenRewardInfoDic.ContainsKey(onlinetime.dayID))
        {
            sevenRewardInfoDic[onlinetime.dayID] = onlinetime.dayvalue;
        }
        else
        {
            sevenRewardInfoDic.Add(onlinetime.dayID, onlinetime.dayvalue);
        }
    }

    /// <summary>
    /// 0 for a day that is not in sevenRewardInfoDic.
    /// </summary>
    public int GetSevenRewardDayValue(int dayID)
    {
        if (sevenRewardInfoDic.ContainsKey(dayID))
        {
            return sevenRewardInfoDic[dayID];
        }
        return 0;
    }
    #endregion

    #region---颠峰---

    public int CurTittleShowID
    {
        get
        {
            return curTittleShowID;
        }
        set
        {
            curTittleShowID = value; 
        }
    }

    private int curTittleShowID = 0;// UI称号显示ID

    #endregion

    #region 战场
    //个人积分
    public int ComboNum
    {
        get
        {
            return this.combonum;
        }
        set
        {
            this.combonum = value;
        }
    }
    private int combonum = 0;               // 连击次数


    public float ComboRefTime
    {
        get
        {
            return this.comboRefTime;
        }
        set
        {
            this.comboRefTime = value;
        }
    }
    private float comboRefTime = 0f;        // 连击时间

    #endregion


    #region 邮箱

    /// <summary>
    /// The mail list the server sends. SortEmail and EmailSort order it with ComPer, GetNewEmailNum
    /// counts its state-1 entries and ChecMailNum warns from its size.
    /// </summary>
    public List<com.game.proto.MailItem> MyMailList = new List<com.game.proto.MailItem>();

    public bool bFindMail(long mailid)
    {
        for (int i = 0; i < MyMailList.Count; i++)
        {
            if (MyMailList[i].mailID.Equals(mailid))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 排序邮箱列表
    /// </summary>
    public void SortEmail()
    {
        // Returns early on an empty list; otherwise it does the same sort as EmailSort.
        if (MyMailList.Count == 0)
        {
            return;
        }
        MyMailList.Sort(ComPer);
    }
    /// <summary>
    /// Unread mail (lower state) comes first. Then mail with attachments. Then the nearest deletion
    /// time comes last. Returns 0 for mails that tie on all three.
    /// </summary>
    private int ComPer(com.game.proto.MailItem a, com.game.proto.MailItem b)
    {
        // a.mailState greater than b.mailState reaches the final return 1 and puts a after b.
        // Example: states 1 and 2 give -1, so the state-1 mail sorts first.
        if (a.mailState < b.mailState)
        {
            return -1;
        }
        else if (a.mailState == b.mailState)
        {
            if (a.accessory == b.accessory)
            {
                // Within equal state and attachment flag, a.delTime 100 against b.delTime 200
                // gives 1, so the mail with the larger delTime comes first; equal times give 0.
                return a.delTime == b.delTime ? 0 : (a.delTime < b.delTime ? 1 : -1);
            }
            else
            {
                if (a.accessory && !b.accessory)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        return 1;
    }

    public void EmailSort()
    {
        MyMailList.Sort(ComPer);
    }

    /// <summary>
    /// Returns true as soon as any mail has its accessory flag set.
    /// </summary>
    public bool HaveGoods(int type)
    {
        for (int i = 0; i < MyMailList.Count; i++)
        {
            if (MyMailList[i].accessory)
            {
                return true;
            }
        }
        return false;
    }

    public com.game.proto.MailItem GetMail(long emailid)
    {
        for (int i = 0; i < MyMailList.Count; i++)
        {
            if (MyMailList[i].mailID.Equals(emailid))
            {
                return MyMailList[i];
            }
        }
        // A miss gives a new empty MailItem, not null.
        return new com.game.proto.MailItem();
    }

    /// <summary>
    /// Counts mails in state 1, the state that UpMailInfo assigns when readFlag is false.
    /// </summary>
    public int GetNewEmailNum()
    {
        int num = 0;
        for (int i = 0; i < MyMailList.Count; i++)
        {
            if (MyMailList[i].mailState == 1)
            {
                num++;
            }
        }
        return num;
    }

    public void UpMailInfo(com.game.proto.ResUpdateMailMessage msg)
    {
        for (int i = 0; i < MyMailList.Count; i++)
        {
            if (MyMailList[i].mailID == msg.mailID)
            {
                // readFlag false maps to state 1 and true maps to state 2, the two values ComPer
                // orders by. The attachment flag is copied as sent, and only the first mail with
                // that id changes.
                MyMailList[i].mailState = msg.readFlag == false ? (byte)1 : (byte)2;
                MyMailList[i].accessory = msg.accessory;
                break;
            }
        }
    }

    public void ChecMailNum()
    {
        // default(SCENETYPE) is the enum's zero value, so the warnings appear only while the
        // current scene type is that value; in any other scene the method returns at once.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType != default(SCENETYPE))
            return;

        // A count of exactly 30 shows tip 700387. A count from 25 to 29, or above 30, falls to the
        // next branch and shows tip 700386.
        if (MyMailList.Count == 30)
        {

            UnitySingleton<UIManager>.Instance.CreateTip(true, 700387);
        }
        else if (MyMailList.Count >= 25)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700386);
        }
    }
    #endregion



    #region 公会/组队/家族/拍战场
    //公会战跌荡 
    public List<int> Quest_groupid_1 = new List<int>();
    //公会战荣耀
    public List<int> Quest_groupid_2 = new List<int>();
    #endregion
}
