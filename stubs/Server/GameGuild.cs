// Stand-in for the game's servers: the game server's replies about the guild and the mount.
using System;
using System.Collections.Generic;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A guild member: the role and its office (1 leader, 2 deputy, 3 elder, 4 member).</summary>
    public class GuildMember
    {
        public const int LEADER = 1;
        public const int DEPUTY = 2;
        public const int ELDER = 3;
        public const int MEMBER = 4;

        public Role Role;
        public int Job;
        public long Contribute;
        /// <summary>Gold and diamonds given today, and how many times each.</summary>
        public long GoldToday;
        public long StoneToday;
        public int GoldTimes;
        public int StoneTimes;
    }

    /// <summary>A guild of the game server: its members and the roles that applied to join.</summary>
    public class Guild
    {
        public long Id;
        public string Name;
        public int Level = 1;
        public long Exp;
        public string Notice = "";
        /// <summary>Guild funds (gold), filled by the members' donations.</summary>
        public long Money;
        public readonly List<GuildMember> Members = new List<GuildMember>();
        /// <summary>Roles waiting for an answer to their application, in the order they applied.</summary>
        public readonly List<Role> Applicants = new List<Role>();

        public GuildMember Member(long roleId)
        {
            return Members.Find(m => m.Role.Id == roleId);
        }

        public GuildMember Leader
        {
            get { return Members.Find(m => m.Job == GuildMember.LEADER); }
        }
    }

    /// <summary>
    /// A role's mount: its table id (the client's q_mount), its stars (0..MAX_STAR) and the progress
    /// towards the next star, and whether the role rides it.
    /// </summary>
    public class Mount
    {
        public const int MAX_STAR = 5;
        /// <summary>Progress one star-up try gives, and the progress a star needs for each mount (q_mount q_starnumber).</summary>
        public const int STEP = 2;
        public static readonly Dictionary<int, int> StarNeeds = new Dictionary<int, int> { { 1, 10 }, { 2, 20 } };
        /// <summary>Gold (Role.Money) one star-up try costs.</summary>
        public const int COST = 100;

        public int Id = 1;
        public int Star;
        public int StarValue;
        public bool Riding;

        public com.game.proto.MountInfomation Info()
        {
            return new com.game.proto.MountInfomation { ID = Id, modelID = Id, Starlevel = Star, Starvalue = StarValue, hLevel = 1 };
        }
    }

    /// <summary>All guilds of the game server (GameState.Guilds); read and written under lock(GameState).</summary>
    public class GuildBook
    {
        /// <summary>Guild level table (the client's q_guild): members a guild of level N may hold.</summary>
        public static readonly int[] MaxMembers = { 0, 20, 30, 40 };
        /// <summary>Name length limit in bytes, as the client checks it (UITradeList.SendCreateTrade).</summary>
        public const int NAME_BYTES = 16;
        /// <summary>Donations of each kind a member may make a day (q_guild q_moneydonate / q_diamonddonate).</summary>
        public const int DONATIONS_A_DAY = 3;
        /// <summary>Contribution one gold coin / one diamond of a donation is worth.</summary>
        public const double CONTRIBUTE_PER_GOLD = 0.1;
        public const int CONTRIBUTE_PER_STONE = 10;

        public readonly List<Guild> All = new List<Guild>();
        private long nextId = 1;

        /// <summary>Every role's mount (the server keeps it here, by role id); a role gets the first mount on entering.</summary>
        public readonly Dictionary<long, Mount> Mounts = new Dictionary<long, Mount>();

        public Mount MountOf(long roleId)
        {
            Mount m;
            if (!Mounts.TryGetValue(roleId, out m))
            {
                m = new Mount();
                Mounts[roleId] = m;
            }
            return m;
        }

        public Guild Find(long id)
        {
            return All.Find(g => g.Id == id);
        }

        public Guild FindByName(string name)
        {
            return All.Find(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The guild ROLEID is a member of, or null.</summary>
        public Guild Of(long roleId)
        {
            return All.Find(g => g.Member(roleId) != null);
        }

        /// <summary>A new level-1 guild NAME led by LEADER.</summary>
        public Guild Create(string name, Role leader)
        {
            Guild g = new Guild { Id = nextId++, Name = name };
            g.Members.Add(new GuildMember { Role = leader, Job = GuildMember.LEADER });
            All.Add(g);
            WithdrawApplications(leader);
            return g;
        }

        /// <summary>Takes ROLE off every guild's applicant list (on joining or founding a guild).</summary>
        public void WithdrawApplications(Role role)
        {
            foreach (Guild g in All)
            {
                g.Applicants.Remove(role);
            }
        }

        /// <summary>Rank of a guild: 1 for the highest level, then the most members, then the oldest.</summary>
        public int Rank(Guild guild)
        {
            List<Guild> order = new List<Guild>(All);
            order.Sort((a, b) => a.Level != b.Level ? b.Level.CompareTo(a.Level)
                : a.Members.Count != b.Members.Count ? b.Members.Count.CompareTo(a.Members.Count) : a.Id.CompareTo(b.Id));
            return order.IndexOf(guild) + 1;
        }
    }

    public partial class GameTcp
    {
        /// <summary>Language id of "a guild of that name already exists" (ResAlert).</summary>
        public const int GUILD_NAME_TAKEN = 710341;
        /// <summary>Language id of "that guild is full" (ResAlert).</summary>
        public const int GUILD_FULL = 710342;
        /// <summary>Language ids of "no donations of that kind left today" and "you do not have that much" (ResAlert).</summary>
        public const int GUILD_DONATIONS_USED = 710343;
        public const int GUILD_NOT_ENOUGH = 710344;

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleGuild(Session s, object msg)
        {
            Role role = s.Role;
            if (role == null)
            {
                return false;
            }
            GuildBook book = state.Guilds;
            Guild mine = book.Of(role.Id);
            switch (msg)
            {
                case ReqGuildInfoMessage _:
                    Send(s, GuildInfo(role, mine));
                    return true;
                case ReqGuildListMessage _:
                    Send(s, GuildList(role));
                    return true;
                case ReqGuildBaseInfoMessage _:
                    if (mine != null)
                    {
                        Send(s, GuildBaseInfo(mine));
                    }
                    return true;
                case ReqGuildCreateMessage m:
                    CreateGuild(s, m.Name);
                    return true;
                case ReqGuildJoinMessage m:
                    ApplyToGuild(s, book.Find(m.guildId));
                    return true;
                case ReqGuildRemoveJoinMessage m:
                    {
                        Guild g = book.Find(m.guildId);
                        if (g != null && g.Applicants.Remove(role))
                        {
                            Send(s, new ResGuildRemoveJoinMessage { guildId = g.Id });
                            SendToOfficers(g, Applicants(2, role));
                        }
                        return true;
                    }
                case ReqGuildJoinListMessage _:
                    if (mine != null && IsOfficer(mine, role))
                    {
                        Send(s, Applicants(3, mine.Applicants.ToArray()));
                    }
                    return true;
                case ReqAskJoinGuildCountMessage _:
                    if (mine != null)
                    {
                        Send(s, new ResAskJoinGuildCountMessage { number = mine.Applicants.Count });
                    }
                    return true;
                case ReqGuildReplyJoinMessage m:
                    ReplyToApplicant(s, mine, m.playerId, m.Agreed);
                    return true;
                case ReqGuildLeaveMessage _:
                    if (mine != null && mine.Member(role.Id).Job != GuildMember.LEADER)
                    {
                        RemoveMember(mine, role, (int)Protos_Chat.ResGuildLeave);
                    }
                    return true;
                case ReqGuildKickMemberMessage m:
                    {
                        GuildMember target = mine != null ? mine.Member(m.playerId) : null;
                        if (target != null && IsOfficer(mine, role) && target.Job > mine.Member(role.Id).Job)
                        {
                            RemoveMember(mine, target.Role, (int)Protos_Chat.ResGuildKickMember);
                        }
                        return true;
                    }
                case ReqGuildRemoveMessage _:
                    if (mine != null && mine.Member(role.Id).Job == GuildMember.LEADER)
                    {
                        book.All.Remove(mine);
                        foreach (Session other in MemberSessions(mine))
                        {
                            SendEmpty(other, (int)Protos_Chat.ResGuildRemove);
                        }
                    }
                    return true;
                case ReqGuildNoticeMessage m:
                    if (mine != null && mine.Member(role.Id).Job == GuildMember.LEADER)
                    {
                        mine.Notice = m.notice ?? "";
                        SendToMembers(mine, new ResGuildNoticeMessage { notice = mine.Notice });
                    }
                    return true;
                case ReqGuildContributeMessage m:
                    Contribute(s, mine, m.type, m.num);
                    return true;
                case ReqGuildJobUpdateMessage m:
                    ChangeJob(s, mine, m.memberId, m.guildJob);
                    return true;
                case ReqMountQHMessage m:
                    MountStarUp(s, m);
                    return true;
                case ReqRideMountMessage m:
                    RideMount(s, m.UsedType);
                    return true;
            }
            return false;
        }

        /// <summary>On entering a map the client gets its mount (ResMountInfoMessage type 0: the full load).</summary>
        private void GuildOnEnterMap(Session s)
        {
            Mount mount = state.Guilds.MountOf(s.Role.Id);
            Send(s, new ResMountInfoMessage { type = 0, MountInfomation = mount.Info() });
        }

        /// <summary>
        /// One star-up try of the mount (type1 1): costs Mount.COST gold and gives Mount.STEP progress;
        /// full progress makes a star. At MAX_STAR or without the gold it fails (ResStarUpFailed).
        /// </summary>
        private void MountStarUp(Session s, ReqMountQHMessage m)
        {
            Role role = s.Role;
            Mount mount = state.Guilds.MountOf(role.Id);
            if (m.type1 != 1)
            {
                return;
            }
            if (mount.Star >= Mount.MAX_STAR || role.Money < Mount.COST)
            {
                Send(s, new ResStarUpFailedMessage { type = 1 });
                return;
            }
            role.Money -= Mount.COST;
            PushMoney(s, role);
            mount.StarValue += Mount.STEP;
            int need = Mount.StarNeeds[mount.Id];
            if (mount.StarValue >= need)
            {
                mount.Star++;
                mount.StarValue = 0;
            }
            Send(s, new ResMountQHMessage { type1 = 1, type2 = m.type2, pos = m.pos, Starlevel = mount.Star, Starvalue = mount.StarValue });
        }

        /// <summary>Rides (usedType 2) or gets off (3) the mount; everyone on the map sees it.</summary>
        private void RideMount(Session s, int usedType)
        {
            Role role = s.Role;
            Mount mount = state.Guilds.MountOf(role.Id);
            if (usedType == 2 && !mount.Riding)
            {
                mount.Riding = true;
                foreach (Session other in Sessions)
                {
                    if (other.InMap && other.Role != null && other.Role.MapId == role.MapId)
                    {
                        Send(other, new ResRideMountMessage { playerid = role.Id, MountInfomation = mount.Info() });
                    }
                }
            }
            else if (usedType == 3 && mount.Riding)
            {
                mount.Riding = false;
                foreach (Session other in Sessions)
                {
                    if (other.InMap && other.Role != null && other.Role.MapId == role.MapId)
                    {
                        Send(other, new ResRideMountStatusMessage { playerid = role.Id, UsedType = 3 });
                    }
                }
            }
        }

        private void CreateGuild(Session s, string name)
        {
            GuildBook book = state.Guilds;
            if (book.Of(s.Role.Id) != null || string.IsNullOrWhiteSpace(name)
                || System.Text.Encoding.UTF8.GetByteCount(name) > GuildBook.NAME_BYTES || state.HasBadWord(name))
            {
                return;
            }
            if (book.FindByName(name) != null)
            {
                Send(s, new ResAlertMessage { index = GUILD_NAME_TAKEN });
                return;
            }
            Guild g = book.Create(name.Trim(), s.Role);
            ResGuildCreateMessage res = new ResGuildCreateMessage { baseInfo = BaseInfo(g) };
            res.memberList.AddRange(Members(g));
            Send(s, res);
        }

        private void ApplyToGuild(Session s, Guild g)
        {
            Role role = s.Role;
            if (g == null || state.Guilds.Of(role.Id) != null || g.Applicants.Contains(role))
            {
                return;
            }
            if (g.Members.Count >= GuildBook.MaxMembers[Math.Min(g.Level, GuildBook.MaxMembers.Length - 1)])
            {
                Send(s, new ResAlertMessage { index = GUILD_FULL });
                return;
            }
            g.Applicants.Add(role);
            Send(s, new ResGuildJoinMessage { guildId = g.Id });
            SendToOfficers(g, Applicants(1, role));
        }

        /// <summary>An officer takes or turns down an applicant; taken, the role joins as a member.</summary>
        private void ReplyToApplicant(Session s, Guild g, long playerId, bool agreed)
        {
            if (g == null || !IsOfficer(g, s.Role))
            {
                return;
            }
            Role applicant = g.Applicants.Find(r => r.Id == playerId);
            if (applicant == null)
            {
                return;
            }
            g.Applicants.Remove(applicant);
            SendToOfficers(g, Applicants(2, applicant));
            if (!agreed || state.Guilds.Of(applicant.Id) != null)
            {
                return;
            }
            state.Guilds.WithdrawApplications(applicant);
            GuildMember joined = new GuildMember { Role = applicant, Job = GuildMember.MEMBER };
            g.Members.Add(joined);
            ResGuildMemberInfoMessage added = new ResGuildMemberInfoMessage { joinType = 1 };
            added.memberList.Add(MemberData(joined));
            foreach (Session other in MemberSessions(g))
            {
                if (other.Role == applicant)
                {
                    Send(other, GuildInfo(applicant, g));
                    Send(other, GuildBaseInfo(g));
                }
                else
                {
                    Send(other, added);
                }
            }
        }

        /// <summary>ROLE leaves G (leaving or kicked): it gets REPLYID, the others its removal.</summary>
        private void RemoveMember(Guild g, Role role, int replyId)
        {
            g.Members.RemoveAll(m => m.Role == role);
            ResGuildMemberInfoMessage removed = new ResGuildMemberInfoMessage { joinType = 2 };
            removed.memberList.Add(new GuildMemberBaseData { playerId = role.Id, name = role.Name });
            SendToMembers(g, removed);
            foreach (Session other in Sessions)
            {
                if (other.Role == role)
                {
                    SendEmpty(other, replyId);
                }
            }
        }

        private void ChangeJob(Session s, Guild g, long memberId, int job)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            GuildMember target = g != null ? g.Member(memberId) : null;
            if (me == null || target == null || me.Job != GuildMember.LEADER || target == me
                || job < GuildMember.LEADER || job > GuildMember.MEMBER)
            {
                return;
            }
            if (job == GuildMember.LEADER)
            {
                // Handing over: the old leader becomes a plain member.
                me.Job = GuildMember.MEMBER;
                SendToMembers(g, new ResGuildJobUpdateMessage { memberId = me.Role.Id, guildJob = me.Job });
            }
            target.Job = job;
            SendToMembers(g, new ResGuildJobUpdateMessage { memberId = target.Role.Id, guildJob = job });
        }

        /// <summary>
        /// A member gives gold (type 0, from Money) or diamonds (type 1, from Gold) to the guild:
        /// gold goes to the guild funds, both earn contribution; every member hears of it.
        /// </summary>
        private void Contribute(Session s, Guild g, int type, int num)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            if (me == null || num <= 0 || (type != 0 && type != 1))
            {
                return;
            }
            Role role = s.Role;
            if ((type == 0 ? me.GoldTimes : me.StoneTimes) >= GuildBook.DONATIONS_A_DAY)
            {
                Send(s, new ResAlertMessage { index = GUILD_DONATIONS_USED });
                return;
            }
            if ((type == 0 ? role.Money : role.Gold) < num)
            {
                Send(s, new ResAlertMessage { index = GUILD_NOT_ENOUGH });
                return;
            }
            if (type == 0)
            {
                role.Money -= num;
                g.Money += num;
                me.GoldToday += num;
                me.GoldTimes++;
                me.Contribute += (long)(num * GuildBook.CONTRIBUTE_PER_GOLD);
            }
            else
            {
                role.Gold -= num;
                me.StoneToday += num;
                me.StoneTimes++;
                me.Contribute += (long)num * GuildBook.CONTRIBUTE_PER_STONE;
            }
            PushMoney(s, role);
            SendToMembers(g, new ResGuildContributeMessage
            {
                memberId = role.Id, guildgold = g.Money, myContribute = me.Contribute, myContributeMax = me.Contribute,
                myContributegoldToday = me.GoldToday, myContributestoneToday = me.StoneToday,
            });
        }

        private static bool IsOfficer(Guild g, Role role)
        {
            GuildMember m = g.Member(role.Id);
            return m != null && (m.Job == GuildMember.LEADER || m.Job == GuildMember.DEPUTY);
        }

        private List<Session> MemberSessions(Guild g)
        {
            List<Session> list = new List<Session>();
            foreach (Session other in Sessions)
            {
                if (other.Role != null && g.Member(other.Role.Id) != null)
                {
                    list.Add(other);
                }
            }
            return list;
        }

        private void SendToMembers(Guild g, object msg)
        {
            foreach (Session other in MemberSessions(g))
            {
                Send(other, msg);
            }
        }

        private void SendToOfficers(Guild g, object msg)
        {
            foreach (Session other in MemberSessions(g))
            {
                if (IsOfficer(g, other.Role))
                {
                    Send(other, msg);
                }
            }
        }

        private bool IsOnline(Role role)
        {
            foreach (Session other in Sessions)
            {
                if (other.Role == role)
                {
                    return true;
                }
            }
            return false;
        }

        private ResGuildInfoMessage GuildInfo(Role role, Guild g)
        {
            ResGuildInfoMessage res = new ResGuildInfoMessage();
            if (g != null)
            {
                res.guildId = g.Id;
                res.guildName = g.Name;
                res.guildLevel = g.Level;
                res.guildJob = g.Member(role.Id).Job;
                res.askjioncount = IsOfficer(g, role) ? g.Applicants.Count : 0;
                res.memberlist.AddRange(Members(g));
            }
            return res;
        }

        /// <summary>Every guild (joinType 3 replaces the client's list), with whether ROLE applied to it.</summary>
        private ResGuildListMessage GuildList(Role role)
        {
            ResGuildListMessage res = new ResGuildListMessage { joinType = 3 };
            foreach (Guild g in state.Guilds.All)
            {
                GuildBaseInfoData data = BaseInfo(g);
                data.isApplay = g.Applicants.Contains(role);
                res.guildList.Add(data);
            }
            return res;
        }

        private ResGuildBaseInfoMessage GuildBaseInfo(Guild g)
        {
            ResGuildBaseInfoMessage res = new ResGuildBaseInfoMessage { baseInfo = BaseInfo(g) };
            res.memberList.AddRange(Members(g));
            return res;
        }

        private GuildBaseInfoData BaseInfo(Guild g)
        {
            GuildMember leader = g.Leader;
            GuildBaseInfoData data = new GuildBaseInfoData
            {
                guildID = g.Id, guildName = g.Name, level = g.Level, rank = state.Guilds.Rank(g),
                leaderName = leader != null ? leader.Role.Name : "", guildNotice = g.Notice,
                playerCount = g.Members.Count, exp = g.Exp, moneyValue = g.Money,
            };
            long fight = 0;
            foreach (GuildMember m in g.Members)
            {
                fight += m.Role.Power;
                data.Contribute += m.Contribute;
            }
            data.fight = fight;
            // The client reads the first building's level as the guild hall's (OnGuildData).
            data.Building.Add(new TradeBuilding { BuildingType = 1, BuildingCurLv = 1, BuildingMaxLv = 1 });
            return data;
        }

        private List<GuildMemberBaseData> Members(Guild g)
        {
            List<GuildMemberBaseData> list = new List<GuildMemberBaseData>();
            foreach (GuildMember m in g.Members)
            {
                list.Add(MemberData(m));
            }
            return list;
        }

        private GuildMemberBaseData MemberData(GuildMember m)
        {
            Role r = m.Role;
            return new GuildMemberBaseData
            {
                playerId = r.Id, name = r.Name, level = r.Level, job = r.Job, guildJob = m.Job,
                fight = r.Power, contribute = m.Contribute, contributeMax = m.Contribute,
                online = IsOnline(r), place = IsOnline(r) ? (int)r.MapModelId : 0,
            };
        }

        /// <summary>The applicant list message: joinType 3 the whole list, 1 added, 2 removed.</summary>
        private static ResGuildJoinListMessage Applicants(int joinType, params Role[] roles)
        {
            ResGuildJoinListMessage res = new ResGuildJoinListMessage { joinType = joinType };
            foreach (Role r in roles)
            {
                res.guildApplicantList.Add(new GuildApplicantData { playerId = r.Id, name = r.Name, level = r.Level, job = r.Job, fight = r.Power });
            }
            return res;
        }
    }
}
