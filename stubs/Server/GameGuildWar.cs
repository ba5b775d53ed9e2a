// Stand-in for the game's servers: the game server's guild war ("trade war", J70): sign-up, fighters,
// the war in its own map (model 64, SCENETYPE.ROOM_USAGE_TRADEWAR), kills between the two guilds' roles there, its altars and its end.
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
    /// the fighters of each side (in guild PK mode there) slay the other guild's roles (the
    /// client's score, "Kills", and each role's kills and deaths on the board); the first side to
    /// WinKills kills wins, else the side with more kills when the time is up (equal: a draw).
    /// The members the server plays (online without a client) join their side when the war starts.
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
        /// <summary>Where each side enters the war map and revives (A west, B east).</summary>
        public static readonly (float X, float Z) SideA = (6f, 16f), SideB = (26f, 16f);
        /// <summary>Seconds a slain role the server plays lies dead before it revives where it fell.</summary>
        public const int REVIVE_SECONDS = 3;
        /// <summary>
        /// The altars of a war map (NPCs of model ALTAR_MODEL, q_NpcType 11), one a little way in
        /// front of each side's entry. A role claims one within ALTAR_REACH (the client asks
        /// within 5 units); the claim takes CLAIM_MS, then the altar is its guild's.
        /// </summary>
        public static readonly (long Id, float X, float Z)[] Altars = { (960001, 10f, 16f), (960002, 22f, 16f) };
        public const int ALTAR_MODEL = 40004, CLAIM_MS = 3000;
        public const float ALTAR_REACH = 6f;

        /// <summary>When the next sign-up opens, and when the open one ends (MinValue: none open).</summary>
        public DateTime NextSignUp = DateTime.UtcNow + SIGNUP_FIRST;
        public DateTime SignUpEnds = DateTime.MinValue;
        /// <summary>Guilds signed up and not yet at war, in sign-up order.</summary>
        public readonly List<long> Enrolled = new List<long>();
        /// <summary>Role ids of the members their officers picked as fighters (none picked: all may fight).</summary>
        public readonly HashSet<long> Fighters = new HashSet<long>();
        public readonly List<Battle> Battles = new List<Battle>();
        /// <summary>Where each role stood before it entered the war map (map id, model, x, z) and its PK mode.</summary>
        public readonly Dictionary<long, (long, int, float, float, int)> Back = new Dictionary<long, (long, int, float, float, int)>();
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
        /// <summary>The roles the server plays in the war map, and when each slain one revives.</summary>
        public readonly Dictionary<long, DateTime> Played = new Dictionary<long, DateTime>();
        /// <summary>The guild holding each altar claimed, and the claims under way (the role, when it is done).</summary>
        public readonly Dictionary<long, long> AltarOwners = new Dictionary<long, long>();
        public readonly Dictionary<long, (long Role, DateTime Done)> Claims = new Dictionary<long, (long, DateTime)>();
    }

    public partial class GameTcp
    {
        /// <summary>Stand-in texts (guild.xml): only an officer may sign up, the sign-up is closed, the guild holds that altar.</summary>
        public const int GUILD_WAR_OFFICERS_ONLY = 997301;
        public const int GUILD_WAR_SIGNUP_CLOSED = 997302;
        public const int GUILD_WAR_ALTAR_HELD = 997304;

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
                case ReqGuildBattleVictoryMessage m:
                    ClaimAltar(s, mine, m.victoryID);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The war map's own fighting, before the world's and the fighting part's: a skill on a
        /// role, and a revive there. False when the role is in no war map.
        /// </summary>
        private bool HandleGuildWarFight(Session s, object msg)
        {
            if (s.Role == null || s.Role.MapModelId != GuildWar.MAP_MODEL)
            {
                return false;
            }
            lock (state)
            {
                Battle war = GuildWars.Battles.Find(b => b.MapId == s.Role.MapId);
                if (war == null)
                {
                    return false;
                }
                switch (msg)
                {
                    case ReqUseSkillMessage m when m.TargetType == TYPE_ROLE_PLAYER:
                        WarSkill(s, s.Role, war, m);
                        return true;
                    case ReqReviveMessage _:
                        WarRevive(s, s.Role, war);
                        return true;
                }
                return false;
            }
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
            foreach (Guild g in new[] { a, b })
            {
                foreach (Session other in MemberSessions(g))
                {
                    SendEmpty(other, (int)Protos_Chat.ResGuildBattleStart);
                }
                // The members the server plays join their side at once.
                foreach (GuildMember m in g.Members.ToList())
                {
                    if (m.Role.Trade.Online && OnlineSession(m.Role.Id) == null && MayFight(g, m.Role))
                    {
                        PutInWar(m.Role, war, g);
                        war.Played[m.Role.Id] = DateTime.MinValue;
                    }
                }
            }
        }

        /// <summary>A role may fight for G when it is one of the picked fighters, or none is picked.</summary>
        private bool MayFight(Guild g, Role role)
        {
            bool picked = g.Members.Exists(x => GuildWars.Fighters.Contains(x.Role.Id));
            return !picked || GuildWars.Fighters.Contains(role.Id);
        }

        /// <summary>ROLE goes to WAR's map at its side, in guild PK mode (it attacks the roles of other guilds).</summary>
        private void PutInWar(Role role, Battle war, Guild g)
        {
            GuildWars.Back[role.Id] = (role.MapId, role.MapModelId, role.X, role.Z, role.PkState);
            if (!war.Roles.ContainsKey(role.Id))
            {
                war.Roles[role.Id] = (0, 0);
            }
            role.MapId = war.MapId;
            role.MapModelId = GuildWar.MAP_MODEL;
            (role.X, role.Z) = war.A == g.Id ? GuildWar.SideA : GuildWar.SideB;
            role.PkState = (int)PkStateType.PKMODEL_GUILDMODE;
        }

        /// <summary>A fighter of a guild at war goes to the war map (Btn_TradeWarStart).</summary>
        private void EnterWar(Session s, Guild g)
        {
            Role role = s.Role;
            Battle war = g != null ? GuildWars.Of(g.Id) : null;
            if (war == null || role.MapModelId == GuildWar.MAP_MODEL || role.Dungeons.Zone != 0 || !MayFight(g, role))
            {
                return;
            }
            PutInWar(role, war, g);
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>The roles in WAR's map: those of clients that have loaded it, and those the server plays.</summary>
        private List<Role> InWar(Battle war)
        {
            List<Role> list = InMapLine(war.MapId, LINE).Select(x => x.Role).ToList();
            foreach (long id in war.Played.Keys)
            {
                Role r = RoleById(id);
                if (r != null && r.MapId == war.MapId)
                {
                    list.Add(r);
                }
            }
            return list;
        }

        /// <summary>ROLE as the other clients see it in a war map: with its guild (its side) and PK mode.</summary>
        private PlayerAttribute WarAttribute(Role role)
        {
            PlayerAttribute a = Attribute(role);
            a.guildinfo = GuildOf(role);
            return a;
        }

        private PlayerGuildInfo GuildOf(Role role)
        {
            Guild g = state.Guilds.Of(role.Id);
            GuildMember m = g != null ? g.Member(role.Id) : null;
            return m == null ? new PlayerGuildInfo() : new PlayerGuildInfo { guildid = g.Id, name = g.Name, alias = "", job = m.Job, level = g.Level };
        }

        /// <summary>
        /// On entering the war map the client gets the war's time left (its bar's clock, which
        /// takes 30 s off what it is told), the war's snapshot (its bar), the roles the server plays
        /// there and the guild and PK mode of everyone there; the others there (who saw it come in,
        /// GameTcp.EnterMap) learn its PK mode and get the snapshot too (its row on their board).
        /// </summary>
        private void GuildWarOnEnterMap(Session s)
        {
            Battle war = GuildWars.Battles.Find(b => b.MapId == s.Role.MapId);
            if (war == null)
            {
                return;
            }
            int left = (int)Math.Max(0, (war.Ends - DateTime.UtcNow).TotalMilliseconds);
            Send(s, new ResBattleTimerMessage { battleid = war.Id, battleModelid = GuildWar.MAP_MODEL, surplustime = left + 30000 });
            ResBattleTradeInfoMessage info = WarInfo(war);
            foreach (Session other in InMapLine(war.MapId, LINE))
            {
                Send(other, info);
            }
            List<Role> others = InWar(war).FindAll(r => r != s.Role);
            ResRoundObjectsMessage round = new ResRoundObjectsMessage();
            round.players.AddRange(others.Where(r => war.Played.ContainsKey(r.Id)).Select(WarAttribute));
            round.npcs.AddRange(GuildWar.Altars.Select(x => new NpcAttribute { npcId = x.Id, npcModelId = GuildWar.ALTAR_MODEL, x = x.X, z = x.Z }));
            Send(s, round);
            foreach (long altar in war.AltarOwners.Keys)
            {
                Send(s, AltarHeld(war, altar));
            }
            ResUpdataRoundPlayerTradeMessage guilds = new ResUpdataRoundPlayerTradeMessage();
            guilds.infolist.AddRange(others.Select(r => new RoundPlayerTradeInfo { playerid = r.Id, info = GuildOf(r) }));
            Send(s, guilds);
            foreach (Role other in others)
            {
                Send(s, new ResChangePKStateMessage { personId = other.Id, pkState = other.PkState });
                Session os = OnlineSession(other.Id);
                if (os != null && os.InMap)
                {
                    Send(os, new ResChangePKStateMessage { personId = s.Role.Id, pkState = s.Role.PkState });
                }
            }
        }

        /// <summary>
        /// A role of a guild at war claims an altar of its war map within reach that its guild
        /// does not hold and no one is claiming: everyone there sees its progress bar (type 11);
        /// the clock ends the claim (GuildWarTick).
        /// </summary>
        private void ClaimAltar(Session s, Guild g, long altarId)
        {
            Role role = s.Role;
            Battle war = g != null ? GuildWars.Of(g.Id) : null;
            (long Id, float X, float Z) altar = Array.Find(GuildWar.Altars, x => x.Id == altarId);
            long owner;
            if (war == null || role.MapId != war.MapId || altar.Id == 0 || role.Hp == 0 || war.Claims.ContainsKey(altarId)
                || Distance(role.X, role.Z, altar.X, altar.Z) > GuildWar.ALTAR_REACH)
            {
                Console.WriteLine("[tcp] altar " + altarId + " cannot be claimed");
                return;
            }
            if (war.AltarOwners.TryGetValue(altarId, out owner) && owner == g.Id)
            {
                Send(s, new ResAlertMessage { index = GUILD_WAR_ALTAR_HELD });
                return;
            }
            war.Claims[altarId] = (role.Id, DateTime.UtcNow.AddMilliseconds(GuildWar.CLAIM_MS));
            foreach (Session other in InMapLine(war.MapId, LINE))
            {
                Send(other, new ResProgressBarMessage { playerID = role.Id, type = 11, builderID = altarId, lastTime = GuildWar.CLAIM_MS, loopTime = 1 });
            }
        }

        /// <summary>Who holds ALTAR: its guild's name and side (1 A, 2 B).</summary>
        private ResGuildBattleVictoryMessage AltarHeld(Battle war, long altar)
        {
            Guild g = state.Guilds.Find(war.AltarOwners[altar]);
            return new ResGuildBattleVictoryMessage { victoryID = altar, guildname = g != null ? g.Name : "", group = war.AltarOwners[altar] == war.A ? 1 : 2 };
        }

        /// <summary>
        /// Claims whose time is up: the bar stops for everyone there, and the altar is the
        /// claimer's guild's while it is alive in the war map (else the claim is lost).
        /// </summary>
        private void EndClaims(Battle war, DateTime now)
        {
            foreach (KeyValuePair<long, (long Role, DateTime Done)> kv in war.Claims.Where(x => now >= x.Value.Done).ToList())
            {
                war.Claims.Remove(kv.Key);
                Role r = RoleById(kv.Value.Role);
                Guild g = r != null && r.MapId == war.MapId && r.Hp > 0 ? state.Guilds.Of(r.Id) : null;
                if (g != null)
                {
                    war.AltarOwners[kv.Key] = g.Id;
                }
                foreach (Session other in InMapLine(war.MapId, LINE))
                {
                    Send(other, new ResStopGatherMessage { personId = kv.Value.Role, builderID = kv.Key });
                    if (g != null)
                    {
                        Send(other, AltarHeld(war, kv.Key));
                    }
                }
            }
        }

        /// <summary>The other clients in WAR's map stop showing ROLE, one the server plays (a client's role is told by GameTcp.LeftMap).</summary>
        private void GoneFromWar(Battle war, Role role)
        {
            ResRoundObjectsMessage gone = new ResRoundObjectsMessage();
            gone.playerIds.Add(role.Id);
            foreach (Session other in InMapLine(war.MapId, LINE))
            {
                if (other.Role != role)
                {
                    Send(other, gone);
                }
            }
        }

        /// <summary>Back from the war map to where the role stood before, in its own PK mode (btn_RunAway).</summary>
        private void LeaveWar(Session s)
        {
            Role role = s.Role;
            if (!GuildWars.Back.ContainsKey(role.Id))
            {
                return;
            }
            GoBack(role);
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>ROLE is where it stood before the war, in its own PK mode, alive.</summary>
        private void GoBack(Role role)
        {
            (long, int, float, float, int) back = GuildWars.Back[role.Id];
            GuildWars.Back.Remove(role.Id);
            (role.MapId, role.MapModelId, role.X, role.Z, role.PkState) = back;
            if (role.Hp == 0)
            {
                role.Hp = role.MaxHp;
            }
        }

        /// <summary>The war's snapshot: the two guilds, their kills and each role's kills and deaths.</summary>
        private ResBattleTradeInfoMessage WarInfo(Battle war)
        {
            Guild a = state.Guilds.Find(war.A), b = state.Guilds.Find(war.B);
            // The client counts a side's kills as its score plus the kills of its listed roles
            // (DataManager.AddWarInfo); the score is what the listed roles do not account for.
            // The resource bar shows the kills toward the WinKills that win the war.
            int listedA = war.Roles.Where(x => a != null && a.Member(x.Key) != null).Sum(x => x.Value.Kills);
            int listedB = war.Roles.Where(x => a == null || a.Member(x.Key) == null).Sum(x => x.Value.Kills);
            ResBattleTradeInfoMessage res = new ResBattleTradeInfoMessage
            {
                groupAScore = war.KillsA - listedA, groupBScore = war.KillsB - listedB, groupAResource = war.KillsA, groupBResource = war.KillsB,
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

        /// <summary>
        /// A skill on a role of the other guild in the war map, while the war runs, within the
        /// skill's reach: it hits for the caster's attack (as on monsters; GameFight.UseSkill); a
        /// role it slays scores a kill for the caster's guild (WarKill). Anything else fails.
        /// </summary>
        private void WarSkill(Session s, Role role, Battle war, ReqUseSkillMessage m)
        {
            SkillRow skill = SkillOf(role, m.SkillID);
            Role target = InWar(war).Find(r => r.Id == m.TargetID);
            Guild mine = state.Guilds.Of(role.Id), theirs = target != null ? state.Guilds.Of(target.Id) : null;
            DateTime ready;
            bool cooling = castReady.TryGetValue(role.Id, out ready) && ready > DateTime.UtcNow;
            bool ok = !war.Over && skill != null && role.Skills.ContainsKey(m.SkillID) && target != null && mine != null && theirs != null
                && mine != theirs && (theirs.Id == war.A || theirs.Id == war.B) && role.Hp > 0 && target.Hp > 0 && !cooling
                && role.Mp >= skill.NeedMp && Distance(role.X, role.Z, target.X, target.Z) <= skill.Range + MONSTER_REACH;
            if (!ok)
            {
                Send(s, new ResBeginSkillFailMessage { CasterID = role.Id, CasterType = TYPE_ROLE_PLAYER });
                return;
            }
            castReady[role.Id] = DateTime.UtcNow.AddMilliseconds(skill.PublicCdMs);
            int damage = SpendCast(s, role, skill);
            foreach (Session other in InMapLine(war.MapId, LINE))
            {
                Send(other, new ResBeginSkillMessage
                {
                    CasterID = role.Id, CasterType = TYPE_ROLE_PLAYER, SkillID = m.SkillID, TargetID = target.Id, TargetType = TYPE_ROLE_PLAYER,
                    x = target.X, y = target.Z, SkillUseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                });
                Send(other, new ResSkillHurtResultMessage
                {
                    CasterID = role.Id, CasterType = TYPE_ROLE_PLAYER, TargetID = target.Id, TargetType = TYPE_ROLE_PLAYER, SkillID = m.SkillID, HpHurt = damage,
                });
            }
            if (war.Played.ContainsKey(target.Id))
            {
                // A role the server plays has no client: its HP and death are told here.
                target.Hp = (uint)Math.Max(0, (int)target.Hp - damage);
                foreach (Session other in InMapLine(war.MapId, LINE))
                {
                    Send(other, new ResPlayerHpChangeMessage { personId = target.Id, currentHp = (int)target.Hp });
                    if (target.Hp == 0)
                    {
                        Send(other, new ResPlayerDieMessage { playerId = target.Id, killerType = TYPE_ROLE_PLAYER, killer = role.Id, diamondNum = REVIVE_GEMS });
                    }
                }
                if (target.Hp == 0)
                {
                    war.Played[target.Id] = DateTime.UtcNow.AddSeconds(GuildWar.REVIVE_SECONDS);
                }
            }
            else
            {
                HitRole(target, damage, TYPE_ROLE_PLAYER, role.Id);
            }
            if (target.Hp == 0)
            {
                WarKill(war, role, target, mine);
            }
        }

        /// <summary>KILLER slew VICTIM: a kill for the killer and its guild, a death for the victim; everyone there sees the score; at WinKills the war ends.</summary>
        private void WarKill(Battle war, Role killer, Role victim, Guild g)
        {
            if (g.Id == war.A)
            {
                war.KillsA++;
            }
            else
            {
                war.KillsB++;
            }
            (int kills, int deaths) = war.Roles.TryGetValue(killer.Id, out var kd) ? kd : (0, 0);
            war.Roles[killer.Id] = (kills + 1, deaths);
            (kills, deaths) = war.Roles.TryGetValue(victim.Id, out kd) ? kd : (0, 0);
            war.Roles[victim.Id] = (kills, deaths + 1);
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

        /// <summary>
        /// A slain role of the war revives with full HP and MP at its side's entry (the revive
        /// "back" of the death tip; the one on the spot is not offered in a war map): the others
        /// there see it go, and come back when its client has moved it.
        /// </summary>
        private void WarRevive(Session s, Role role, Battle war)
        {
            Guild g = state.Guilds.Of(role.Id);
            if (role.Hp > 0 || g == null)
            {
                return;
            }
            role.Hp = role.MaxHp;
            role.Mp = role.MaxMp;
            Send(s, new ResPlayerReliveMessage { playerId = role.Id, hp = (int)role.Hp, mp = (int)role.Mp });
            (role.X, role.Z) = war.A == g.Id ? GuildWar.SideA : GuildWar.SideB;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>
        /// The war ends: each guild's members get their result (1 won, 2 lost, 3 a draw; the
        /// clients in the war map show it on the board, whose button takes them back); the roles
        /// the server plays go back at once.
        /// </summary>
        private void EndWar(Battle war)
        {
            war.Over = true;
            foreach (long id in war.Played.Keys)
            {
                Role r = RoleById(id);
                if (r != null && r.MapId == war.MapId && GuildWars.Back.ContainsKey(id))
                {
                    GoneFromWar(war, r);
                    GoBack(r);
                }
            }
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

        /// <summary>The clock: sign-ups open and end, slain roles the server plays revive, wars whose time is up end.</summary>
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
            foreach (Battle war in GuildWars.Battles.FindAll(b => !b.Over))
            {
                foreach (KeyValuePair<long, DateTime> kv in war.Played.Where(x => x.Value != DateTime.MinValue && now >= x.Value).ToList())
                {
                    war.Played[kv.Key] = DateTime.MinValue;
                    Role r = RoleById(kv.Key);
                    if (r != null && r.MapId == war.MapId)
                    {
                        r.Hp = r.MaxHp;
                        r.Mp = r.MaxMp;
                        foreach (Session other in InMapLine(war.MapId, LINE))
                        {
                            Send(other, new ResPlayerReliveMessage { playerId = r.Id, hp = (int)r.Hp, mp = (int)r.Mp });
                        }
                    }
                }
                EndClaims(war, now);
                if (now >= war.Ends)
                {
                    EndWar(war);
                }
            }
        }
    }
}
