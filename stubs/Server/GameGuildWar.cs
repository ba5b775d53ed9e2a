// Stand-in for the game's servers: the game server's guild war ("trade war", J70): sign-up, fighters,
// the war in its own map (model 64, SCENETYPE.ROOM_USAGE_TRADEWAR) and its end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>
    /// The guild war's schedule and state. By the server's clock a sign-up opens SIGNUP_FIRST after
    /// the server starts, then every SIGNUP_EVERY, and lasts SIGNUP_LASTS; the officers online get
    /// the sign-up list when it opens. The sign-up that makes a pair of guilds starts their war at
    /// once; a guild left alone when the sign-up ends is told it is off. A war lasts WAR_LASTS:
    /// each side's fighters kill the war map's guards (the fighting's monsters); the first side to
    /// WinKills kills wins, else the side with more kills when the time is up (equal: a draw).
    /// </summary>
    public class GuildWar
    {
        public static readonly TimeSpan SIGNUP_FIRST = TimeSpan.FromMinutes(3);
        public static readonly TimeSpan SIGNUP_EVERY = TimeSpan.FromMinutes(10);
        public static readonly TimeSpan SIGNUP_LASTS = TimeSpan.FromMinutes(5);
        public static readonly TimeSpan WAR_LASTS = TimeSpan.FromMinutes(5);
        public int WinKills = 3;
        public const int MAP_MODEL = 64;
        public const long MAP_BASE = 6400000;
        /// <summary>The guards (q_monster wolf), how many, and where they stand; a killed guard comes back.</summary>
        public const int GUARD = 30001;
        public static readonly (float X, float Z)[] GuardsAt = { (8f, 16f), (16f, 16f), (24f, 16f) };

        /// <summary>When the next sign-up opens, and when the open one ends (MinValue: none open).</summary>
        public DateTime NextSignUp = DateTime.UtcNow + SIGNUP_FIRST;
        public DateTime SignUpEnds = DateTime.MinValue;
        /// <summary>Guilds signed up and not yet at war, in sign-up order.</summary>
        public readonly List<long> Enrolled = new List<long>();
        /// <summary>Role ids of the members their officers picked as fighters (none picked: all may fight).</summary>
        public readonly HashSet<long> Fighters = new HashSet<long>();
        public readonly List<Battle> Battles = new List<Battle>();
        /// <summary>Where each role stood before it entered the war map (map id, model, x, z).</summary>
        public readonly Dictionary<long, (long, int, float, float)> Back = new Dictionary<long, (long, int, float, float)>();
        public long NextBattle = 1;

        public bool SignUpOpen { get { return SignUpEnds > DateTime.UtcNow; } }

        public Battle Of(long guildId)
        {
            return Battles.Find(b => !b.Over && (b.A == guildId || b.B == guildId));
        }
    }

    /// <summary>One war of two guilds: its map, its end, the kills and deaths of each role.</summary>
    public class Battle
    {
        public long Id, A, B, MapId;
        public DateTime Ends;
        public int KillsA, KillsB;
        public bool Over;
        public readonly Dictionary<long, (int Kills, int Deaths)> Roles = new Dictionary<long, (int, int)>();
    }

    public partial class GameTcp
    {
        /// <summary>Stand-in texts (guild.xml): only an officer may sign up, the sign-up is closed.</summary>
        public const int GUILD_WAR_OFFICERS_ONLY = 997301;
        public const int GUILD_WAR_SIGNUP_CLOSED = 997302;

        public readonly GuildWar GuildWars = new GuildWar();
        private Timer guildWarTimer;

        /// <summary>Answers MSG when it is one of the guild war's requests.</summary>
        private bool HandleGuildWar(Session s, object msg)
        {
            if (guildWarTimer == null)
            {
                guildWarTimer = new Timer(_ => { lock (state) { GuildWarTick(); } }, null, 500, 500);
            }
            Role role = s.Role;
            Guild mine = state.Guilds.Of(role.Id);
            switch (msg)
            {
                case ReqGuildBattleEnrollMessage _:
                    Enroll(s, mine);
                    return true;
                case ReqGuildBattleMemberMessage m:
                    Send(s, WarMembers(state.Guilds.Find(m.guildID)));
                    return true;
                case ReqSetGuildBattleMemberMessage m:
                    SetFighter(s, mine, m.memberID, m.type);
                    return true;
                case ReqEnterGuildBattleMessage _:
                    EnterWar(s, mine);
                    return true;
                case ReqBattleTradeInfoMessage _:
                    Battle b = mine != null ? GuildWars.Of(mine.Id) : null;
                    if (b != null)
                    {
                        Send(s, WarInfo(b));
                    }
                    return true;
                case ReqOutBattleMessage _ when role.MapModelId == GuildWar.MAP_MODEL:
                    LeaveWar(s);
                    return true;
                case ReqGuildBattleVictoryMessage _:
                    // The war map has no altars; nothing to take.
                    return true;
            }
            return false;
        }

        /// <summary>The sign-up list: the guilds signed up, with the seconds left (ms) of the sign-up.</summary>
        private ResGuildBattleEnrollMessage SignUpList()
        {
            ResGuildBattleEnrollMessage res = new ResGuildBattleEnrollMessage
            {
                LastTime = GuildWars.SignUpOpen ? (long)(GuildWars.SignUpEnds - DateTime.UtcNow).TotalMilliseconds : 0,
            };
            foreach (long id in GuildWars.Enrolled)
            {
                Guild g = state.Guilds.Find(id);
                if (g != null)
                {
                    res.GuildList.Add(new GuildBattleInfo
                    {
                        guildID = g.Id, guildName = g.Name, leaderName = g.Leader != null ? g.Leader.Role.Name : "", level = g.Level,
                        rank = state.Guilds.Rank(g), fight = g.Members.Sum(x => (long)x.Role.Power),
                    });
                }
            }
            return res;
        }

        /// <summary>An officer signs the guild up; the sign-up that makes a pair starts their war.</summary>
        private void Enroll(Session s, Guild g)
        {
            if (g == null || !IsOfficer(g, s.Role))
            {
                Send(s, new ResAlertMessage { index = GUILD_WAR_OFFICERS_ONLY });
                return;
            }
            if (!GuildWars.SignUpOpen || GuildWars.Of(g.Id) != null)
            {
                Send(s, new ResAlertMessage { index = GUILD_WAR_SIGNUP_CLOSED });
                return;
            }
            if (!GuildWars.Enrolled.Contains(g.Id))
            {
                GuildWars.Enrolled.Add(g.Id);
            }
            SendToMembers(g, new ResGuildBattleEnrollSucessMessage { retype = 1 });
            // The list opens wherever it arrives, so only the guild that signed up gets it again.
            SendToOfficers(g, SignUpList());
            if (GuildWars.Enrolled.Count >= 2)
            {
                StartWar(state.Guilds.Find(GuildWars.Enrolled[0]), state.Guilds.Find(GuildWars.Enrolled[1]));
            }
        }

        /// <summary>A guild's fighters (all its members while none is picked), strongest first.</summary>
        private ResGuildBattleMemberMessage WarMembers(Guild g)
        {
            ResGuildBattleMemberMessage res = new ResGuildBattleMemberMessage();
            if (g != null)
            {
                List<GuildMember> list = g.Members.FindAll(x => GuildWars.Fighters.Contains(x.Role.Id));
                if (list.Count == 0)
                {
                    list = new List<GuildMember>(g.Members);
                }
                res.MemberList.AddRange(list.OrderByDescending(x => x.Role.Power).Select(MemberData));
            }
            return res;
        }

        /// <summary>An officer picks (type 1) or drops (else) a member as fighter; the guild's officers see it.</summary>
        private void SetFighter(Session s, Guild g, long memberId, int type)
        {
            if (g == null || !IsOfficer(g, s.Role) || g.Member(memberId) == null)
            {
                return;
            }
            if (type == 1)
            {
                GuildWars.Fighters.Add(memberId);
            }
            else
            {
                GuildWars.Fighters.Remove(memberId);
            }
            SendToMembers(g, new ResSetGuildBattleMemberMessage { memberID = memberId, type = type == 1 ? 1 : 2 });
        }

        private void StartWar(Guild a, Guild b)
        {
            GuildWars.Enrolled.Remove(a.Id);
            GuildWars.Enrolled.Remove(b.Id);
            Battle war = new Battle { Id = GuildWars.NextBattle++, A = a.Id, B = b.Id, Ends = DateTime.UtcNow + GuildWar.WAR_LASTS };
            war.MapId = GuildWar.MAP_BASE + war.Id;
            GuildWars.Battles.Add(war);
            foreach ((float x, float z) in GuildWar.GuardsAt)
            {
                SpawnMonster(war.MapId, LINE, GuildWar.GUARD, x, z);
            }
            foreach (Guild g in new[] { a, b })
            {
                foreach (Session other in MemberSessions(g))
                {
                    SendEmpty(other, (int)Protos_Chat.ResGuildBattleStart);
                }
            }
        }

        /// <summary>A fighter of a guild at war goes to the war map (Btn_TradeWarStart).</summary>
        private void EnterWar(Session s, Guild g)
        {
            Role role = s.Role;
            Battle war = g != null ? GuildWars.Of(g.Id) : null;
            bool picked = g != null && g.Members.Exists(x => GuildWars.Fighters.Contains(x.Role.Id));
            if (war == null || role.MapModelId == GuildWar.MAP_MODEL || role.Dungeons.Zone != 0
                || picked && !GuildWars.Fighters.Contains(role.Id))
            {
                return;
            }
            GuildWars.Back[role.Id] = (role.MapId, role.MapModelId, role.X, role.Z);
            if (!war.Roles.ContainsKey(role.Id))
            {
                war.Roles[role.Id] = (0, 0);
            }
            role.MapId = war.MapId;
            role.MapModelId = GuildWar.MAP_MODEL;
            role.X = war.A == g.Id ? 6f : 26f;
            role.Z = 16f;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>
        /// On entering the war map the client gets the war's time left (its bar's clock, which
        /// takes 30 s off what it is told) and the war's snapshot (its bar).
        /// </summary>
        private void GuildWarOnEnterMap(Session s)
        {
            Battle war = GuildWars.Battles.Find(b => b.MapId == s.Role.MapId);
            if (war != null)
            {
                int left = (int)Math.Max(0, (war.Ends - DateTime.UtcNow).TotalMilliseconds);
                Send(s, new ResBattleTimerMessage { battleid = war.Id, battleModelid = GuildWar.MAP_MODEL, surplustime = left + 30000 });
                Send(s, WarInfo(war));
            }
        }

        /// <summary>Back from the war map to where the role stood before (btn_RunAway).</summary>
        private void LeaveWar(Session s)
        {
            Role role = s.Role;
            (long, int, float, float) back;
            if (!GuildWars.Back.TryGetValue(role.Id, out back))
            {
                return;
            }
            GuildWars.Back.Remove(role.Id);
            (role.MapId, role.MapModelId, role.X, role.Z) = back;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>The war's snapshot: the two guilds, their kills and each role's kills and deaths.</summary>
        private ResBattleTradeInfoMessage WarInfo(Battle war)
        {
            Guild a = state.Guilds.Find(war.A), b = state.Guilds.Find(war.B);
            ResBattleTradeInfoMessage res = new ResBattleTradeInfoMessage
            {
                groupAScore = war.KillsA, groupBScore = war.KillsB, groupAResource = war.KillsA, groupBResource = war.KillsB,
                groupAResourceMax = GuildWars.WinKills, groupBResourceMax = GuildWars.WinKills,
                guildA = new com.game.proto.GuildInfo { guildID = war.A, guildName = a != null ? a.Name : "" },
                guildB = new com.game.proto.GuildInfo { guildID = war.B, guildName = b != null ? b.Name : "" },
            };
            foreach (KeyValuePair<long, (int Kills, int Deaths)> kv in war.Roles.OrderByDescending(x => x.Value.Kills))
            {
                Role r = RoleById(kv.Key);
                if (r != null)
                {
                    res.BattleRankList.Add(new BattleRankInfo
                    {
                        playerID = r.Id, name = r.Name, job = r.Job, isA = a != null && a.Member(r.Id) != null,
                        killNum = kv.Value.Kills, deathNum = kv.Value.Deaths,
                    });
                }
            }
            return res;
        }

        /// <summary>A guard killed in a war map scores for the killer's side.</summary>
        private void GuildWarKill(Session s, Role role, WorldMonster m)
        {
            Battle war = GuildWars.Battles.Find(b => !b.Over && b.MapId == m.MapId);
            Guild g = state.Guilds.Of(role.Id);
            if (war == null || g == null || g.Id != war.A && g.Id != war.B)
            {
                return;
            }
            if (g.Id == war.A)
            {
                war.KillsA++;
            }
            else
            {
                war.KillsB++;
            }
            (int kills, int deaths) = war.Roles.TryGetValue(role.Id, out var kd) ? kd : (0, 0);
            war.Roles[role.Id] = (kills + 1, deaths);
            ResBattleTradeInfoMessage info = WarInfo(war);
            foreach (Session other in InMapLine(war.MapId, LINE))
            {
                Send(other, info);
            }
            if (war.KillsA >= GuildWars.WinKills || war.KillsB >= GuildWars.WinKills)
            {
                EndWar(war);
            }
        }

        /// <summary>The war ends: each guild's members get their result (1 won, 2 lost, 3 a draw); its guards go.</summary>
        private void EndWar(Battle war)
        {
            war.Over = true;
            monsters.RemoveAll(x => x.MapId == war.MapId);
            int a = war.KillsA > war.KillsB ? 1 : war.KillsA < war.KillsB ? 2 : 3;
            foreach ((long id, int ret) in new[] { (war.A, a), (war.B, a == 3 ? 3 : 3 - a) })
            {
                Guild g = state.Guilds.Find(id);
                if (g != null)
                {
                    SendToMembers(g, new ResGuildBattleEndMessage { ret = ret });
                }
            }
        }

        /// <summary>The clock: sign-ups open and end, wars whose time is up end.</summary>
        private void GuildWarTick()
        {
            DateTime now = DateTime.UtcNow;
            if (GuildWars.SignUpEnds != DateTime.MinValue && now >= GuildWars.SignUpEnds)
            {
                GuildWars.SignUpEnds = DateTime.MinValue;
                foreach (long id in GuildWars.Enrolled)
                {
                    Guild g = state.Guilds.Find(id);
                    if (g != null)
                    {
                        SendToMembers(g, new ResGuildBattleEnrollSucessMessage { retype = 0 });
                    }
                }
                GuildWars.Enrolled.Clear();
            }
            if (now >= GuildWars.NextSignUp)
            {
                GuildWars.NextSignUp = now + GuildWar.SIGNUP_EVERY;
                GuildWars.SignUpEnds = now + GuildWar.SIGNUP_LASTS;
                foreach (Guild g in state.Guilds.All.Where(x => GuildWars.Of(x.Id) == null))
                {
                    SendToOfficers(g, SignUpList());
                }
            }
            foreach (Battle war in GuildWars.Battles.FindAll(b => !b.Over && now >= b.Ends))
            {
                EndWar(war);
            }
        }
    }
}
