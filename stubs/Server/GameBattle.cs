// Stand-in of the game server's battlefield part (J61): the battle rooms of q_battle (UIWar's
// "Join"), their map (mapconfig 62, MapZones 7 = ROOM_WAR_SCENE), the two sides, kills scored
// between roles there, the end of the battle when its time is up (results and rewards), and
// leaving. Not the real game server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A role in the battlefield: its side, score and where it came from.</summary>
    public class BattleEntry
    {
        public Role Role;
        public int Room;
        public bool IsA;
        public int Kills, Deaths;
        /// <summary>Kills in a row without dying (ResKilledInfo's "killed" from the fourth, a spree).</summary>
        public int Streak;
        /// <summary>When its last kills were (ResKilledInfo's "killedIn15S" counts those of the last 15 s).</summary>
        public readonly List<DateTime> KillTimes = new List<DateTime>();
        public int ReturnMap;
        public float ReturnX, ReturnZ;
        public int ReturnPkState;
    }

    public partial class GameTcp
    {
        /// <summary>The battlefield map (mapconfig 62) and how long a battle lasts.</summary>
        public const int BATTLE_MAP = 62, BATTLE_SECONDS = 600;
        /// <summary>The q_battle rooms that can be entered (q_id, bopen 1): 1 by Join, 2 across servers.</summary>
        private static readonly int[] BattleRooms = { 1, 2 };

        /// <summary>Roles in the battlefield by role id (read under lock(state)).</summary>
        public readonly Dictionary<long, BattleEntry> Battle = new Dictionary<long, BattleEntry>();
        /// <summary>
        /// Roles of level 15 or below cannot be hurt by roles (the client's rule, Role.UseSkill,
        /// tip 720206), so only roles above it fight in the battlefield.
        /// </summary>
        public const int PVP_MIN_LEVEL = 16;
        /// <summary>When the running battle ends (set to now, it ends at the next tick); past or unset: the next entry starts one.</summary>
        public DateTime BattleEnds;
        /// <summary>The running battle has ended: its results went out and kills no longer count.</summary>
        public bool BattleOver;
        private int battleScoreA, battleScoreB;
        private Timer battleTimer;

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleBattle(Session s, object msg)
        {
            if (s.Role == null)
            {
                return false;
            }
            lock (state)
            {
                switch (msg)
                {
                    case ReqEnterBattleMessage m:
                        EnterBattle(s, m.battleModelid);
                        return true;
                    case ReqOutBattleMessage _ when Battle.ContainsKey(s.Role.Id):
                        LeaveBattle(s);
                        return true;
                    case ReqCrossServerMessage m:
                        SignUpCross(s, m.crossType);
                        return true;
                    case ReqQuitCrossServerMessage _:
                        QuitCross(s);
                        return true;
                    case ReqUseSkillMessage m when m.TargetType == TYPE_ROLE_PLAYER && Battle.ContainsKey(s.Role.Id):
                        BattleSkill(s, s.Role, m);
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Into room ROOM of q_battle: the role joins the side with fewer roles (war side A or B
        /// as its PK mode, so each side attacks only the other), goes to the battlefield map and
        /// learns the room, the time left and the score.
        /// </summary>
        private void EnterBattle(Session s, int room, bool changeMap = true)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            if (Array.IndexOf(BattleRooms, room) < 0 || Battle.ContainsKey(role.Id) || a.MineReturnMap != 0 || a.TowerFloor > 0)
            {
                Console.WriteLine("[tcp] battle " + room + " cannot be entered");
                return;
            }
            if (Battle.Count == 0 || BattleOver || DateTime.UtcNow >= BattleEnds)
            {
                // A new battle: those still on the field of the last one start it from nothing.
                BattleEnds = DateTime.UtcNow.AddSeconds(BATTLE_SECONDS);
                BattleOver = false;
                battleScoreA = battleScoreB = 0;
                foreach (BattleEntry e in Battle.Values)
                {
                    e.Kills = e.Deaths = e.Streak = 0;
                    e.KillTimes.Clear();
                }
                if (battleTimer == null)
                {
                    battleTimer = new Timer(_ => BattleTick(), null, 1000, 1000);
                }
            }
            int sideA = 0;
            foreach (BattleEntry e in Battle.Values)
            {
                sideA += e.IsA ? 1 : 0;
            }
            BattleEntry entry = new BattleEntry
            {
                Role = role, Room = room, IsA = sideA * 2 <= Battle.Count, ReturnMap = role.MapModelId, ReturnX = role.X, ReturnZ = role.Z, ReturnPkState = role.PkState,
            };
            Battle[role.Id] = entry;
            role.PkState = (int)(entry.IsA ? PkStateType.PKMODEL_WAR_A : PkStateType.PKMODEL_WAR_B);
            role.MapId = BATTLE_MAP;
            role.MapModelId = BATTLE_MAP;
            role.X = GameState.START_X;
            role.Z = GameState.START_Z;
            s.InMap = false;
            Send(s, new ResEnterBattleMessage { battleModelid = room });
            if (changeMap)
            {
                Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
            }
        }

        /// <summary>Once the battlefield map has loaded: the time left (the client takes 30 s off) and everyone's score.</summary>
        private void BattleOnEnterMap(Session s)
        {
            BattleEntry entry;
            if (!Battle.TryGetValue(s.Role.Id, out entry) || s.Role.MapModelId != BATTLE_MAP)
            {
                return;
            }
            int left = BattleOver ? 0 : (int)Math.Max(0, (BattleEnds - DateTime.UtcNow).TotalMilliseconds);
            Send(s, new ResBattleTimerMessage { battleid = entry.Room, battleModelid = entry.Room, surplustime = left + 30000 });
            ResBattleRankInfoMessage rank = new ResBattleRankInfoMessage { groupAScore = battleScoreA, groupBScore = battleScoreB };
            foreach (BattleEntry e in Battle.Values)
            {
                rank.BattleRankList.Add(RankOf(e.Role));
            }
            Send(s, rank);
            // The others there (who saw the newcomer come in, GameTcp.EnterMap) get its row on
            // their board (a rank message adds rows; a change message only updates those held);
            // it learns their sides.
            ResBattleRankInfoMessage joined = new ResBattleRankInfoMessage { groupAScore = battleScoreA, groupBScore = battleScoreB };
            joined.BattleRankList.Add(RankOf(s.Role));
            foreach (Session other in InMapLine(BATTLE_MAP, s.Role.Line))
            {
                if (other != s && Battle.ContainsKey(other.Role.Id))
                {
                    Send(other, new ResChangePKStateMessage { personId = s.Role.Id, pkState = s.Role.PkState });
                    Send(other, joined);
                    Send(s, new ResChangePKStateMessage { personId = other.Role.Id, pkState = other.Role.PkState });
                }
            }
        }

        private BattleRankInfo RankOf(Role role)
        {
            BattleEntry e = Battle[role.Id];
            return new BattleRankInfo { playerID = role.Id, name = role.Name, job = role.Job, isA = e.IsA, killNum = e.Kills, deathNum = e.Deaths, tagNum = e.Kills };
        }

        /// <summary>
        /// A skill on a role of the other side within reach: it hits for the caster's attack (as
        /// on monsters); a role it kills scores a kill for the caster and its side: everyone there
        /// learns the score (ResBattleChangeInfo) and the kill (ResKilledInfo).
        /// </summary>
        private void BattleSkill(Session s, Role role, ReqUseSkillMessage m)
        {
            SkillRow skill = SkillOf(role, m.SkillID);
            Session ts = Sessions.Find(x => x.InMap && x.Role != null && x.Role.Id == m.TargetID && x.Role.MapId == role.MapId && x.Role.Line == role.Line);
            BattleEntry mine = Battle[role.Id], theirs = null;
            bool ok = skill != null && role.Skills.ContainsKey(m.SkillID) && ts != null && Battle.TryGetValue(ts.Role.Id, out theirs)
                && theirs.IsA != mine.IsA && !BattleOver && ts.Role.Level >= PVP_MIN_LEVEL && role.Hp > 0 && ts.Role.Hp > 0 && role.Mp >= skill.NeedMp
                && Distance(role.X, role.Z, ts.Role.X, ts.Role.Z) <= skill.Range + MONSTER_REACH;
            if (!ok)
            {
                Send(s, new ResBeginSkillFailMessage { CasterID = role.Id, CasterType = TYPE_ROLE_PLAYER });
                return;
            }
            Role target = ts.Role;
            int damage = SpendCast(s, role, skill);
            foreach (Session other in InMapLine(role.MapId, role.Line))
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
            HitRole(target, damage, TYPE_ROLE_PLAYER, role.Id);
            if (target.Hp == 0)
            {
                BattleKill(s, role, target);
            }
        }

        /// <summary>KILLER's side scores a kill on VICTIM.</summary>
        private void BattleKill(Session s, Role killer, Role victim)
        {
            BattleEntry k = Battle[killer.Id], v = Battle[victim.Id];
            bool first = battleScoreA + battleScoreB == 0;
            k.Kills++;
            k.Streak++;
            DateTime now = DateTime.UtcNow;
            k.KillTimes.RemoveAll(x => (now - x).TotalSeconds > 15);
            k.KillTimes.Add(now);
            v.Deaths++;
            v.Streak = 0;
            if (k.IsA)
            {
                battleScoreA++;
            }
            else
            {
                battleScoreB++;
            }
            ResBattleChangeInfoMessage change = new ResBattleChangeInfoMessage { groupAScore = battleScoreA, groupBScore = battleScoreB };
            change.changeInfo.Add(RankOf(killer));
            change.changeInfo.Add(RankOf(victim));
            ResKilledInfoMessage killed = new ResKilledInfoMessage { name = killer.Name, job = killer.Job, firstblood = first, killed = k.Streak > 3 ? k.Streak : 0, killedIn15S = k.KillTimes.Count };
            foreach (Session other in InMapLine(BATTLE_MAP, killer.Line))
            {
                Send(other, change);
                Send(other, killed);
            }
        }

        /// <summary>Once a second: the running battle ends when its time is up.</summary>
        private void BattleTick()
        {
            lock (state)
            {
                if (Battle.Count > 0 && !BattleOver && DateTime.UtcNow >= BattleEnds)
                {
                    EndBattle();
                }
            }
        }

        /// <summary>
        /// The battle's time is up: the side with more kills wins (1 win, 2 loss, 3 a draw, as
        /// BattleEndInfo.win). Everyone on the field gets the results (ResBattleEndInfo, shown on
        /// the score board) and its clock at 0; each role earns an exploit a kill (exploitNum,
        /// pushed to its exploit) and the room's q_reward goods for its class (the rewards UIWar
        /// shows for the room).
        /// </summary>
        private void EndBattle()
        {
            BattleOver = true;
            ResBattleEndInfoMessage end = new ResBattleEndInfoMessage();
            foreach (BattleEntry e in Battle.Values)
            {
                int mine = e.IsA ? battleScoreA : battleScoreB, theirs = e.IsA ? battleScoreB : battleScoreA;
                end.endInfo.Add(new BattleEndInfo { playerID = e.Role.Id, win = mine > theirs ? 1 : mine < theirs ? 2 : 3, exploitNum = e.Kills });
            }
            foreach (BattleEntry e in Battle.Values.ToList())
            {
                Session s = SessionOf(e.Role);
                if (s != null && s.InMap && e.Role.MapModelId == BATTLE_MAP)
                {
                    Send(s, end);
                    // The HUD's clock stops at 00:00 (the client takes 30 s off).
                    Send(s, new ResBattleTimerMessage { battleid = e.Room, battleModelid = e.Room, surplustime = 30000 });
                }
                if (e.Kills > 0)
                {
                    AddCurrency(s, e.Role, MoneyType.Exploit, e.Kills);
                }
                AddGoods(s, e.Role, GoodsForJob(BattleReward(e.Room), e.Role.Job));
            }
        }

        /// <summary>The q_reward of q_battle room ROOM ("class,goods=count;...").</summary>
        private static string BattleReward(int room)
        {
            XElement row = XmlRows("xml_other_q_battle.unity3d", "q_battle").FirstOrDefault(e => (int?)e.Attribute("q_id") == room);
            return row == null ? "" : (string)row.Attribute("q_reward") ?? "";
        }

        /// <summary>The cross-server battle rooms by cross type (q_battle rows of q_dresstype 2, q_model the type).</summary>
        private static readonly Dictionary<int, int> CrossRooms = new Dictionary<int, int> { { 1, 2 } };
        /// <summary>
        /// Tokens the "public" (cross) server takes a role in by, and the home server takes it back
        /// by: role id and the room it goes to (0 for the way home). The cross server is this same
        /// stand-in at the same address.
        /// </summary>
        private readonly Dictionary<string, (long Role, int Room)> crossTokens = new Dictionary<string, (long, int)>();

        /// <summary>
        /// Sign-up for a cross-server battle of type TYPE: accepted (ResCrossServer 1), and as the
        /// stand-in has no one else to wait for, the match is found at once (ResEnterPublicServer):
        /// the address of the cross server and the tokens into it and back.
        /// </summary>
        private void SignUpCross(Session s, int type)
        {
            Role role = s.Role;
            int room;
            bool ok = CrossRooms.TryGetValue(type, out room) && !Battle.ContainsKey(role.Id) && role.Activities.MineReturnMap == 0 && role.Activities.TowerFloor == 0;
            Send(s, new ResCrossServerMessage { crossType = type, crossResult = ok ? 1 : 0 });
            if (!ok)
            {
                return;
            }
            string into = Guid.NewGuid().ToString("N"), back = Guid.NewGuid().ToString("N");
            crossTokens[into] = (role.Id, room);
            crossTokens[back] = (role.Id, 0);
            System.Net.IPEndPoint here = (System.Net.IPEndPoint)s.Client.Client.LocalEndPoint;
            Send(s, new ResEnterPublicServerMessage
            {
                serverInfo = new ServerInfo { id = 1, ip = here.Address.ToString(), port = here.Port, name = "", zoneid = 1, zonename = "", web = "", version = "" },
                token = into, playerId = role.Id, other = "", backNormalServerToken = back,
            });
        }

        /// <summary>
        /// A login on a new connection by a cross token: into the cross-server battle (as Join does,
        /// then the role's data as on selecting it) or, by the way-home token, back where it was.
        /// False when MSG is no such login.
        /// </summary>
        private bool CrossLogin(Session s, object msg)
        {
            string token;
            long id;
            bool home = msg is ReqBackNormalServerLoginMessage;
            if (msg is ReqCrossServerLoginMessage c)
            {
                token = c.token;
                id = c.playerid;
            }
            else if (msg is ReqBackNormalServerLoginMessage b)
            {
                token = b.token;
                id = b.playerid;
            }
            else
            {
                return false;
            }
            lock (state)
            {
                (long Role, int Room) t;
                Account account = state.Accounts.Find(a => a.Roles.Exists(r => r.Id == id));
                Role role = account?.Roles.Find(r => r.Id == id);
                if (token == null || !crossTokens.TryGetValue(token, out t) || t.Role != id || (t.Room == 0) != home || account == null)
                {
                    Console.WriteLine("[tcp] cross login refused for " + id);
                    if (home)
                    {
                        Send(s, new ResBackNormalServerLoginMessage { result = 0 });
                    }
                    else
                    {
                        Send(s, new ResCrossServerLoginMessage { result = 1 });
                    }
                    return true;
                }
                crossTokens.Remove(token);
                s.Account = account;
                if (home)
                {
                    Send(s, new ResBackNormalServerLoginMessage { result = 1 });
                }
                else
                {
                    s.Role = role;
                    EnterBattle(s, t.Room, false);
                    Send(s, new ResCrossServerLoginMessage { result = 0 });
                }
                SelectPlayer(s, id);
            }
            return true;
        }

        /// <summary>Out of the cross-server battle: as leaving a battle, then the client goes home by its way-home token (ResQuitCrossServer 1).</summary>
        private void QuitCross(Session s)
        {
            if (!Battle.ContainsKey(s.Role.Id))
            {
                Send(s, new ResQuitCrossServerMessage { quitResult = 0, other = "" });
                return;
            }
            LeaveBattle(s, false);
            Send(s, new ResQuitCrossServerMessage { quitResult = 1, other = "" });
        }

        /// <summary>Out of the battlefield, back where the role entered it, in its own PK mode; the others see it go (GameTcp.LeftMap).</summary>
        private void LeaveBattle(Session s, bool changeMap = true)
        {
            Role role = s.Role;
            BattleEntry entry;
            if (!Battle.TryGetValue(role.Id, out entry))
            {
                Console.WriteLine("[tcp] not in the battlefield");
                return;
            }
            Battle.Remove(role.Id);
            role.PkState = entry.ReturnPkState;
            if (role.Hp == 0)
            {
                role.Hp = role.MaxHp;
            }
            role.MapId = entry.ReturnMap;
            role.MapModelId = entry.ReturnMap;
            role.X = entry.ReturnX;
            role.Z = entry.ReturnZ;
            s.InMap = false;
            if (changeMap)
            {
                Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
            }
        }
    }
}
