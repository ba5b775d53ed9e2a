// Stand-in for the game's servers: the city war (sign-up, the war on map 63, its damage ranking and
// end) and the king's board (seats, eggs and roses).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A seat of the king's board: the role sitting there and the eggs and roses thrown at it.</summary>
    public class KingSeat
    {
        public Role Role;
        public int Eggs, Roses;
    }

    /// <summary>
    /// The city war: the guild holding the city, the guilds signed up against it, the war's start (a
    /// fixed time after the first sign-up, by the server's clock), the damage each guild deals to the
    /// city's guardian on map 63, and the king's board (seat 1 the king, the holder's leader).
    /// </summary>
    public class CityWarBook
    {
        public const int MAP_MODEL = 63;
        public const long MAP_ID = 6300000;
        public const int LINE = 1;
        /// <summary>The city's guardian (monster_basic), which the guilds fight.</summary>
        public const int GUARD = 30201;
        public const float GUARD_X = 16f, GUARD_Z = 20f, ENTRY_X = 16f, ENTRY_Z = 14f;
        /// <summary>The war starts this many seconds after the first sign-up, and lasts at most WAR_SECONDS.</summary>
        public const int SIGNUP_SECONDS = 10;
        public const int WAR_SECONDS = 300;
        /// <summary>Stand-in text (guild.xml): the city's name.</summary>
        public const int CITY_NAME = 997400;
        public const int SEATS = 10;

        public long Holder;
        public readonly List<long> Attackers = new List<long>();
        public DateTime? StartAt;
        public bool Running;
        public DateTime EndAt;
        public WorldMonster Guard;
        /// <summary>Damage dealt to the guardian, per guild id.</summary>
        public readonly Dictionary<long, long> Hurt = new Dictionary<long, long>();
        public readonly KingSeat[] Seats = new KingSeat[SEATS];
        /// <summary>Leaders asked to sign up in this round.</summary>
        public readonly HashSet<long> Invited = new HashSet<long>();
        /// <summary>"thrower/target/type/day" of the throws: one egg and one rose a target a day.</summary>
        public readonly HashSet<string> Thrown = new HashSet<string>();
        public readonly Dictionary<long, (long MapId, int Model, int Line, float X, float Z)> Back = new Dictionary<long, (long, int, int, float, float)>();

        /// <summary>The office of seat POS (1 king, 2 chancellor, 3-6 generals, 7-10 guards), as the client's board numbers them.</summary>
        public static int PositionOf(int pos)
        {
            return pos == 1 ? 1 : pos == 2 ? 2 : pos <= 6 ? 3 : 4;
        }
    }

    public partial class GameTcp
    {
        /// <summary>Stand-in texts (guild.xml): already thrown today; already signed up or holding the city; the war runs; not a member of a warring guild.</summary>
        public const int CITYWAR_THROWN = 997402;
        public const int CITYWAR_SIGNED = 997403;
        public const int CITYWAR_RUNNING = 997404;
        public const int CITYWAR_NOT_IN = 997405;
        /// <summary>Stand-in texts (guild.xml), told to everyone at the war's end: the guild that takes the city and its king; the holder keeps it; nobody holds it.</summary>
        public const int CITYWAR_TAKEN = 997600;
        public const int CITYWAR_HELD = 997601;
        public const int CITYWAR_UNHELD = 997602;

        private Timer cityWarTimer;

        private bool HandleCityWar(Session s, object msg)
        {
            Role role = s.Role;
            if (role == null)
            {
                return false;
            }
            CityWarBook war = state.CityWar;
            Guild mine = state.Guilds.Of(role.Id);
            switch (msg)
            {
                case ReqAskKingBroadMessage _:
                    Send(s, KingBoard());
                    return true;
                case ReqSetpositionMessage m:
                    SetSeat(s, mine, m);
                    return true;
                case ReqEggsAndRoseMessage m:
                    Throw(s, m);
                    return true;
                case ReqSignupMessage m:
                    SignUp(s, mine, m.tradeid);
                    return true;
                case ReqCityWarStartMessage _:
                    EnterCityWar(s, mine);
                    return true;
            }
            return false;
        }

        private KingBroadMemberInfo SeatInfo(int pos)
        {
            KingSeat seat = state.CityWar.Seats[pos - 1];
            return new KingBroadMemberInfo
            {
                playerID = seat.Role.Id, playername = seat.Role.Name, pos = pos, position = CityWarBook.PositionOf(pos),
                occtype = seat.Role.Job, fight = seat.Role.Power, eggs = seat.Eggs, rose = seat.Roses,
            };
        }

        private ResAskKingBroadMessage KingBoard()
        {
            CityWarBook war = state.CityWar;
            ResAskKingBroadMessage res = new ResAskKingBroadMessage { tradeid = war.Holder, cityname = CityWarBook.CITY_NAME };
            for (int pos = 1; pos <= CityWarBook.SEATS; pos++)
            {
                if (war.Seats[pos - 1] != null)
                {
                    res.broadlist.Add(SeatInfo(pos));
                }
            }
            return res;
        }

        /// <summary>ROLE's guild as others see it (Player.SetBaseInfo), with the city's holder: the war ground tags defenders and attackers by it; null without a guild.</summary>
        private PlayerGuildInfo GuildTag(Role role)
        {
            Guild g = state.Guilds.Of(role.Id);
            return g == null ? null : new PlayerGuildInfo
            {
                guildid = g.Id, name = g.Name, level = g.Level, job = g.Member(role.Id).Job, citywarid = state.CityWar.Holder,
            };
        }

        /// <summary>ROLE's office on the king's board (1 king ... 4 guard, PositionOf), 0 when not seated: the guild info's cityJob.</summary>
        private int CityJob(Role role)
        {
            KingSeat[] seats = state.CityWar.Seats;
            int i = Array.FindIndex(seats, x => x != null && x.Role.Id == role.Id);
            return i < 0 ? 0 : CityWarBook.PositionOf(i + 1);
        }

        /// <summary>The king (the holding guild's leader) seats a member of the guild (type 1) or unseats one (type 2); seat 1 is the king's own.</summary>
        private void SetSeat(Session s, Guild g, ReqSetpositionMessage m)
        {
            CityWarBook war = state.CityWar;
            bool king = g != null && g.Id == war.Holder && g.Member(s.Role.Id).Job == GuildMember.LEADER;
            bool ok = false;
            if (king && m.pos >= 2 && m.pos <= CityWarBook.SEATS)
            {
                KingSeat seat = war.Seats[m.pos - 1];
                GuildMember target = g.Member(m.ID);
                if (m.type == (int)EKingBroadChangepos.EKINGBROAD_UP_SERVE && seat == null && target != null
                    && !war.Seats.Any(x => x != null && x.Role.Id == m.ID))
                {
                    war.Seats[m.pos - 1] = new KingSeat { Role = target.Role };
                    ok = true;
                }
                else if (m.type == (int)EKingBroadChangepos.EKINGBROAD_UP_UNSErVE && seat != null && seat.Role.Id == m.ID)
                {
                    ok = true;
                }
            }
            KingBroadMemberInfo member = ok ? SeatInfo(m.pos) : new KingBroadMemberInfo { pos = m.pos, playerID = m.ID };
            if (ok && m.type == (int)EKingBroadChangepos.EKINGBROAD_UP_UNSErVE)
            {
                war.Seats[m.pos - 1] = null;
            }
            Send(s, new ResSetpositionMessage { type = m.type, finallys = ok ? 1 : 0, member = member });
            // The member seated or unseated gets the new office (cityJob) in the guild info.
            Session seated = ok ? OnlineSession(m.ID) : null;
            if (seated != null)
            {
                Send(seated, GuildInfo(seated.Role, g));
            }
        }

        /// <summary>An egg (type 1) or a rose (type 2) at a seated role: one of each a target a day; the answer is the new count.</summary>
        private void Throw(Session s, ReqEggsAndRoseMessage m)
        {
            CityWarBook war = state.CityWar;
            KingSeat seat = war.Seats.FirstOrDefault(x => x != null && x.Role.Id == m.playerID);
            if (seat == null || (m.type != 1 && m.type != 2))
            {
                return;
            }
            if (!war.Thrown.Add(s.Role.Id + "/" + m.playerID + "/" + m.type + "/" + DateTime.UtcNow.ToString("yyyyMMdd")))
            {
                Send(s, new ResAlertMessage { index = CITYWAR_THROWN });
                return;
            }
            int number = m.type == 1 ? ++seat.Eggs : ++seat.Roses;
            Send(s, new ResEggsAndRoseMessage { type = m.type, number = number });
        }

        /// <summary>A guild leader signs the guild up against the city's holder; the first sign-up sets the war's start.</summary>
        private void SignUp(Session s, Guild g, long guildId)
        {
            CityWarBook war = state.CityWar;
            if (g == null || g.Id != guildId || g.Member(s.Role.Id).Job != GuildMember.LEADER)
            {
                return;
            }
            if (war.Running)
            {
                Send(s, new ResAlertMessage { index = CITYWAR_RUNNING });
                return;
            }
            if (g.Id == war.Holder || war.Attackers.Contains(g.Id))
            {
                Send(s, new ResAlertMessage { index = CITYWAR_SIGNED });
                return;
            }
            war.Attackers.Add(g.Id);
            if (war.StartAt == null)
            {
                war.StartAt = DateTime.UtcNow.AddSeconds(CityWarBook.SIGNUP_SECONDS);
            }
            int seconds = Math.Max(1, (int)Math.Ceiling((war.StartAt.Value - DateTime.UtcNow).TotalSeconds));
            Send(s, new ResSignupMessage { type = 1, finallys = 1, seconds = seconds, tname = g.Name });
        }

        /// <summary>A member of a warring guild goes to the war ground (map 63) while the war runs.</summary>
        private void EnterCityWar(Session s, Guild g)
        {
            CityWarBook war = state.CityWar;
            Role role = s.Role;
            if (role.MapModelId == CityWarBook.MAP_MODEL)
            {
                return;
            }
            if (!war.Running || g == null || (g.Id != war.Holder && !war.Attackers.Contains(g.Id)))
            {
                Send(s, new ResAlertMessage { index = CITYWAR_NOT_IN });
                return;
            }
            war.Back[role.Id] = (role.MapId, role.MapModelId, role.Line, role.X, role.Z);
            role.MapId = CityWarBook.MAP_ID;
            role.MapModelId = CityWarBook.MAP_MODEL;
            role.Line = CityWarBook.LINE;
            role.X = CityWarBook.ENTRY_X;
            role.Z = CityWarBook.ENTRY_Z;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>On the war ground the damage ranking shows from the start.</summary>
        private void CityWarOnEnterMap(Session s)
        {
            if (s.Role.MapId == CityWarBook.MAP_ID && state.CityWar.Running)
            {
                Send(s, HurtRanking());
            }
            StartCityWarTimer();
        }

        private ResCityWarRankListMessage HurtRanking()
        {
            CityWarBook war = state.CityWar;
            long total = war.Hurt.Values.Sum();
            ResCityWarRankListMessage res = new ResCityWarRankListMessage();
            foreach (KeyValuePair<long, long> kv in war.Hurt.OrderByDescending(x => x.Value))
            {
                Guild g = state.Guilds.Find(kv.Key);
                res.tradehurtlist.Add(new CityWarMemberInfo { ID = kv.Key, tname = g != null ? g.Name : "", hurtvalue = kv.Value, totalhurtvalue = total });
            }
            return res;
        }

        /// <summary>A blow at the guardian counts for the striker's guild; everyone on the ground sees the ranking.</summary>
        private void CityWarHurt(Role role, WorldMonster target, int damage)
        {
            CityWarBook war = state.CityWar;
            Guild g = state.Guilds.Of(role.Id);
            if (!war.Running || target != war.Guard || g == null)
            {
                return;
            }
            long hurt;
            war.Hurt.TryGetValue(g.Id, out hurt);
            war.Hurt[g.Id] = hurt + damage;
            ResCityWarRankListMessage ranking = HurtRanking();
            foreach (Session other in InMapLine(CityWarBook.MAP_ID, CityWarBook.LINE))
            {
                Send(other, ranking);
            }
        }

        /// <summary>The guardian falls: the guild that dealt it most damage takes the city.</summary>
        private void CityWarKill(WorldMonster m)
        {
            CityWarBook war = state.CityWar;
            if (war.Running && m == war.Guard)
            {
                long winner = war.Hurt.Count > 0 ? war.Hurt.OrderByDescending(x => x.Value).First().Key : war.Holder;
                EndCityWar(winner);
            }
        }

        private void StartCityWarTimer()
        {
            if (cityWarTimer == null)
            {
                cityWarTimer = new Timer(_ => CityWarTick(), null, 1000, 1000);
            }
        }

        private IEnumerable<Session> WarringSessions()
        {
            CityWarBook war = state.CityWar;
            return Sessions.Where(x => x.Role != null && x.InMap && state.Guilds.Of(x.Role.Id) is Guild g
                && (g.Id == war.Holder || war.Attackers.Contains(g.Id)));
        }

        /// <summary>
        /// Every second: leaders of guilds not yet in the war are asked to sign up (once a round);
        /// the war starts when its time comes and ends when its time is up (the holder keeps the city).
        /// </summary>
        private void CityWarTick()
        {
            lock (state)
            {
                CityWarBook war = state.CityWar;
                DateTime now = DateTime.UtcNow;
                if (war.Running)
                {
                    if (now >= war.EndAt)
                    {
                        EndCityWar(war.Holder);
                    }
                    return;
                }
                if (war.StartAt != null && now >= war.StartAt.Value)
                {
                    StartCityWar();
                    return;
                }
                Guild holder = state.Guilds.Find(war.Holder);
                foreach (Session s in Sessions)
                {
                    Guild g = s.Role != null && s.InMap ? state.Guilds.Of(s.Role.Id) : null;
                    if (g != null && g.Member(s.Role.Id).Job == GuildMember.LEADER && g.Id != war.Holder
                        && !war.Attackers.Contains(g.Id) && war.Invited.Add(s.Role.Id))
                    {
                        Send(s, new ResSignupMessage { type = 2, tname = holder != null ? holder.Name : "-" });
                    }
                }
            }
        }

        private void StartCityWar()
        {
            CityWarBook war = state.CityWar;
            war.StartAt = null;
            war.Running = true;
            war.EndAt = DateTime.UtcNow.AddSeconds(CityWarBook.WAR_SECONDS);
            war.Hurt.Clear();
            war.Guard = SpawnMonster(CityWarBook.MAP_ID, CityWarBook.LINE, CityWarBook.GUARD, CityWarBook.GUARD_X, CityWarBook.GUARD_Z, false);
            Guild holder = state.Guilds.Find(war.Holder);
            ResCityWarListMessage list = new ResCityWarListMessage
            {
                deffence = new CityWarMemberInfo { ID = war.Holder, tname = holder != null ? holder.Name : "-" },
            };
            foreach (long id in war.Attackers)
            {
                Guild g = state.Guilds.Find(id);
                list.attack.Add(new CityWarMemberInfo { ID = id, tname = g != null ? g.Name : "" });
            }
            foreach (Session s in WarringSessions())
            {
                Send(s, new ResCityWarStartMessage());
                Send(s, list);
            }
        }

        /// <summary>The war ends: WINNER holds the city and its leader is king (seat 1, the other seats empty); everyone on the ground goes back.</summary>
        private void EndCityWar(long winner)
        {
            CityWarBook war = state.CityWar;
            List<Session> warring = WarringSessions().ToList();
            if (war.Guard != null && !war.Guard.Dead)
            {
                monsters.Remove(war.Guard);
                foreach (Session other in InMapLine(CityWarBook.MAP_ID, CityWarBook.LINE))
                {
                    Send(other, new ResMonsterDieMessage { monsterId = war.Guard.Id });
                }
            }
            war.Guard = null;
            war.Running = false;
            war.Attackers.Clear();
            war.Invited.Clear();
            Guild g = state.Guilds.Find(winner);
            bool taken = winner != war.Holder && g != null && g.Leader != null;
            if (taken)
            {
                war.Holder = winner;
                Array.Clear(war.Seats, 0, war.Seats.Length);
                war.Seats[0] = new KingSeat { Role = g.Leader.Role };
                war.Thrown.Clear();
            }
            foreach (Session s in warring)
            {
                Send(s, new ResCityWarOverMessage());
            }
            foreach (Session s in Sessions.Where(x => x.Role != null && x.Role.MapModelId == CityWarBook.MAP_MODEL))
            {
                Role role = s.Role;
                (long MapId, int Model, int Line, float X, float Z) back;
                if (!war.Back.TryGetValue(role.Id, out back))
                {
                    back = (GameState.MAP_ID, GameState.MAP_ID, GameTcp.LINE, GameState.START_X, GameState.START_Z);
                }
                war.Back.Remove(role.Id);
                (role.MapId, role.MapModelId, role.Line, role.X, role.Z) = back;
                s.InMap = false;
                Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
            }
            // Everyone in the game is told the result; with a new holder every guild member gets the
            // guild info again (the city's holder, and the king's office).
            Guild holder = state.Guilds.Find(war.Holder);
            ResAlertMessage result = new ResAlertMessage { index = taken ? CITYWAR_TAKEN : holder != null ? CITYWAR_HELD : CITYWAR_UNHELD };
            if (holder != null)
            {
                result.values.Add(holder.Name);
            }
            result.values.Add(CityWarBook.CITY_NAME.ToString());
            if (taken)
            {
                result.values.Add(g.Leader.Role.Name);
            }
            foreach (Session s in Sessions.Where(x => x.Role != null))
            {
                Send(s, result);
                Guild mine = taken ? state.Guilds.Of(s.Role.Id) : null;
                if (mine != null)
                {
                    Send(s, GuildInfo(s.Role, mine));
                }
            }
        }
    }
}
