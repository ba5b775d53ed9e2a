// Stand-in for the game's servers: the game server's replies about quests and activities: calendar, liveness, daily quests, dungeons, meditation, alchemy, bosses, mining, tower, arena, roll, battlefield, bounty, worship.
using System;
using System.Collections.Generic;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>One quest a role holds: accepted (in progress or ready to deliver).</summary>
    public class RoleQuest
    {
        public int Chapter;
        public int TaskId;
        /// <summary>EQuestState: 0 doing, 1 ready to deliver.</summary>
        public int State;
        /// <summary>Progress per condition model (monster or goods id).</summary>
        public readonly Dictionary<int, int> Progress = new Dictionary<int, int>();
        /// <summary>Daily quests: stars (quality, 1-5) and the multiple of their rewards, raised by a refresh.</summary>
        public int Quality = DAILY_QUALITY, Multiple = 1;
        public const int DAILY_QUALITY = 3;
    }

    /// <summary>A role's quests and activity state.</summary>
    public class RoleActivities
    {
        /// <summary>False until the role first enters a map and gets its starting quests.</summary>
        public bool QuestsGiven;
        public readonly List<RoleQuest> Quests = new List<RoleQuest>();
        /// <summary>Quests delivered (chapter * 1000 + task id).</summary>
        public readonly HashSet<int> Done = new HashSet<int>();
        /// <summary>Times joined today per activity (q_activity q_id).</summary>
        public readonly Dictionary<int, int> Joined = new Dictionary<int, int>();
        /// <summary>The day (UTC) Joined counts; at the next day's first look they turn into the missed joins.</summary>
        public DateTime Day = DateTime.UtcNow.Date;
        /// <summary>Call back: joins of each activity the role missed the day before, not yet recovered.</summary>
        public readonly Dictionary<int, int> Missed = new Dictionary<int, int>();
        /// <summary>Meditation: minutes banked (not yet claimed), and since when the role meditates (null when not).</summary>
        public int MeditationMinutes;
        public DateTime? MeditatingSince;
        /// <summary>Liveness chests claimed today (q_livenessaward q_id).</summary>
        public readonly HashSet<int> LivenessClaimed = new HashSet<int>();
        /// <summary>Demon tower: floors cleared, and floors swept today.</summary>
        public int TowerCleared, TowerSwept;
        /// <summary>Demon tower: the floor fought now (0 = not in the tower), the power a buff bought there adds,
        /// and where the role goes back to when it leaves (map model id, x, z).</summary>
        public int TowerFloor;
        public int TowerBuffPower;
        public int TowerReturnMap;
        public float TowerReturnX, TowerReturnZ;
        /// <summary>Arena: place in the ranking (0 = not yet ranked), best place, duels fought today.</summary>
        public int ArenaRank, ArenaBest, ArenaFought;
        /// <summary>Arena: challenges bought today, and the duels fought, newest first.</summary>
        public int ArenaBought;
        public readonly List<ArenaHistoryInfo> ArenaHistory = new List<ArenaHistoryInfo>();
        /// <summary>Mining: veins dug today, and where the role goes back to from the mine (map model id, x, z; 0 = not in the mine).</summary>
        public int Mined;
        public int MineReturnMap;
        public float MineReturnX, MineReturnZ;
        /// <summary>Worships of the champion's statue today.</summary>
        public int Worshipped;
        /// <summary>Daily quests accepted today.</summary>
        public int DailyAccepted;
        /// <summary>Dungeons cleared (q_zone q_id) and the best stars earned in each.</summary>
        public readonly Dictionary<int, int> ZoneStars = new Dictionary<int, int>();
    }

    public partial class GameTcp
    {
        /// <summary>A quest the server offers: its definition as TaskModel carries it.</summary>
        private class QuestDef
        {
            public int Chapter, TaskId, Type, Name, Desc, Target;
            /// <summary>Kill condition: monster id and count; 0 for none.</summary>
            public int Monster, Count;
            /// <summary>Rewards: exp (34052) and gold (34050).</summary>
            public int Exp, Gold;
            /// <summary>Whether a new role starts with it accepted.</summary>
            public bool Start;
            /// <summary>Model id of the NPC who gives it and takes it back; 0 for none.</summary>
            public int Npc;
        }

        // EQuestType: 1 common (branch), 2 activity, 6 main.
        private const int QUEST_MAIN = 6, QUEST_BRANCH = 1, QUEST_ACTIVITY = 2;
        private const int WOLF = 30001;
        /// <summary>The elder by map 1's start point (GameWorld's NPCs), who gives the side quest.</summary>
        private const int ELDER = 40001;
        /// <summary>Text of a kill target: "Slay {name}" (language id, activities.xml).</summary>
        private const int TEXT_SLAY = 996004;

        private static readonly QuestDef[] Quests =
        {
            new QuestDef { Chapter = 1, TaskId = 101, Type = QUEST_MAIN, Name = 996001, Desc = 996002, Target = 996003, Monster = WOLF, Count = 3, Exp = 200, Gold = 100, Start = true, Npc = ELDER },
            new QuestDef { Chapter = 2, TaskId = 201, Type = QUEST_BRANCH, Name = 996005, Desc = 996006, Target = 996003, Monster = WOLF, Count = 1, Exp = 50, Gold = 30, Start = true, Npc = ELDER },
            new QuestDef { Chapter = 3, TaskId = 301, Type = QUEST_BRANCH, Name = 996007, Desc = 996008, Target = 996003, Monster = WOLF, Count = 5, Exp = 120, Gold = 60, Npc = ELDER },
            // Daily (activity) quests, offered on the calendar's quest board.
            new QuestDef { Chapter = 10, TaskId = 1001, Type = QUEST_ACTIVITY, Name = 996150, Desc = 996152, Target = 996003, Monster = WOLF, Count = 4, Exp = 300, Gold = 150 },
            new QuestDef { Chapter = 10, TaskId = 1002, Type = QUEST_ACTIVITY, Name = 996151, Desc = 996153, Target = 996003, Monster = WOLF, Count = 8, Exp = 600, Gold = 300 },
            // Guild quests, offered to guild members in the guild window (GameGuild.cs).
            new QuestDef { Chapter = 20, TaskId = 2001, Type = QUEST_GUILD, Name = 997100, Desc = 997101, Target = 996003, Monster = WOLF, Count = 3, Exp = 250, Gold = 120 },
        };

        private static QuestDef QuestOf(int chapter, int taskId)
        {
            return Array.Find(Quests, q => q.Chapter == chapter && q.TaskId == taskId);
        }

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleActivities(Session s, object msg)
        {
            if (s.Role == null)
            {
                return false;
            }
            switch (msg)
            {
                case ReqTaskAcceptMessage m:
                    AcceptQuest(s, m.q_chapter, m.q_taskid);
                    return true;
                case ReqTaskGiveUpMessage m:
                    GiveUpQuest(s, m.q_chapter, m.q_taskid, m.q_tasktype);
                    return true;
                case ReqTaskFinshMessage m:
                    DeliverQuest(s, m.taskId, m.type);
                    return true;
                case ReqActivityInfoMessage _:
                    Send(s, ActivityCounts(s.Role, false));
                    return true;
                case ReqZoneActivitiesMessage m:
                    JoinActivity(s, m.activeModelID);
                    return true;
                case ReqBountyMessage m:
                    Send(s, BountyPage(s.Role, m.currentPage));
                    return true;
                case ReqPubBountyMessage m:
                    PostBounty(s, m);
                    return true;
                case ReqMeditationTimersMessage _:
                    Send(s, MeditationInfo(s.Role));
                    return true;
                case ReqStartMeditationMessage _:
                    StartMeditation(s);
                    return true;
                case ReqStopMeditationMessage _:
                    StopMeditation(s);
                    return true;
                case ReqGetMeditationRawardMessage m:
                    ClaimMeditation(s, m.type);
                    return true;
                case ReqEnterFairyLandMessage m:
                    EnterMine(s, m.mapId);
                    return true;
                case ReqOutFairyLandMessage _:
                    LeaveMine(s);
                    return true;
                case ReqWorshipMessage m:
                    Worship(s, m.NpcID, m.type);
                    return true;
                case ReqActiveCallBackInfoMessage _:
                    Send(s, CallBackInfo(s.Role));
                    return true;
                case ReqActiveCallBackMessage m:
                    CallBack(s, m.activeId, m.type);
                    return true;
                case ReqDynsMessage m:
                    Send(s, Liveness(s.Role, m.dnyType));
                    return true;
                case ReqDynAwardMessage m:
                    ClaimLiveness(s, m.dnyAwardId);
                    return true;
                case ReqSweepTowerInfoMessage _:
                    Send(s, TowerInfo(s.Role));
                    return true;
                case ReqSweepZoneTowerMessage m:
                    SweepTowerFloor(s, m.towerFloor);
                    return true;
                case ReqNextTowerMessage _:
                    NextTowerFloor(s);
                    return true;
                case ReqSweepTowerBuffMessage m:
                    BuyTowerBuff(s, m.costType);
                    return true;
                case ReqArenaInfoMessage _:
                    Send(s, ArenaInfo(s.Role));
                    return true;
                case ReqArenaPKMessage m:
                    ArenaFight(s, m.playerID, m.arenaLevel);
                    return true;
                case ReqBuyAreanTimesMessage _:
                    BuyArenaFight(s);
                    return true;
                case ReqAreanOutMessage _:
                    // Duels are decided at once (ArenaFight): the role never stands in an arena room, so
                    // there is nothing to leave.
                    return true;
                case ReqDailyTasksMessage _:
                    Send(s, DailyQuests(s.Role));
                    return true;
                case ReqDailyTasksRefreshMessage m:
                    RefreshDailyQuest(s, m);
                    return true;
                case ReqZoneStarsMessage _:
                    Send(s, ZoneStars(s.Role));
                    return true;
                case ReqGuildTasksMessage _:
                    Send(s, GuildQuests(s.Role));
                    return true;
            }
            return false;
        }

        /// <summary>Activities of the calendar (q_activity q_id) and how often a day each can be joined.</summary>
        private static readonly Dictionary<int, int> ActivityMax = new Dictionary<int, int> { { 1, 10 }, { 2, 1 + 3 }, { 3, 2 } };
        /// <summary>Alchemy (activity 2): free attempts a day, then gems per paid attempt (q_getdiamond), and gold per attempt by level (q_getmoney).</summary>
        private const int ALCHEMY = 2, ALCHEMY_FREE = 1;
        private static readonly int[] AlchemyGems = { 10, 20, 40 };
        private static int AlchemyGold(int level) { return 5000 + 1000 * (Math.Min(level, 3) - 1); }

        /// <summary>
        /// Today's join counts, of every activity or only of ONLY; FROMSERVER false opens the calendar
        /// on the client, true (a push after a join) only updates it.
        /// </summary>
        private static ResActivitiesCountsMessage ActivityCounts(Role role, bool fromServer, int only = 0)
        {
            TurnDay(role.Activities);
            ResActivitiesCountsMessage res = new ResActivitiesCountsMessage { isServerSend = fromServer };
            foreach (KeyValuePair<int, int> kv in ActivityMax)
            {
                if (only != 0 && kv.Key != only)
                {
                    continue;
                }
                int joined;
                role.Activities.Joined.TryGetValue(kv.Key, out joined);
                res.num.Add(new ActivitiesCount { activeModelID = kv.Key, activeCount = joined, activeMaxCount = kv.Value });
            }
            return res;
        }

        /// <summary>Joins an activity while it has joins left today; the counts go back as a push.</summary>
        private void JoinActivity(Session s, int id)
        {
            int max, joined;
            if (!ActivityMax.TryGetValue(id, out max))
            {
                Console.WriteLine("[tcp] no activity " + id);
                return;
            }
            TurnDay(s.Role.Activities);
            s.Role.Activities.Joined.TryGetValue(id, out joined);
            if (joined >= max)
            {
                return;
            }
            Role role = s.Role;
            if (id == ALCHEMY)
            {
                // Gems buy gold: free at first, then at the price of the paid attempt.
                int paid = joined + 1 - ALCHEMY_FREE;
                int gems = paid <= 0 ? 0 : AlchemyGems[Math.Min(paid, AlchemyGems.Length) - 1];
                if (role.Gold < gems)
                {
                    Send(s, new ResAlertMessage { index = TIP_NO_GEMS });
                    return;
                }
                role.Gold -= gems;
                role.Money += AlchemyGold(role.Level);
                if (gems > 0)
                {
                    Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = role.Gold });
                }
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
            }
            role.Activities.Joined[id] = joined + 1;
            Send(s, ActivityCounts(role, true, id));
        }

        /// <summary>
        /// Activities whose missed joins can be called back (q_activity q_findzy 1): per join the rewards, and
        /// the price of type 1 (gold, three quarters of the rewards) and of type 2 (gems, all of them), in the
        /// client's "0,goods=n;1,goods=n;2,goods=n" form (UICallBackActionInfo.SetList).
        /// </summary>
        private static readonly Dictionary<int, string> CallBackNeeds = new Dictionary<int, string>
        {
            { ALCHEMY, "0,34052=300;1,34050=500;2,34053=2" },
            { 3, "0,34052=500,34050=300;1,34050=1000;2,34053=5" },
        };

        /// <summary>A new day: what the role left undone yesterday becomes its missed joins (nothing when it last played earlier).</summary>
        private static void TurnDay(RoleActivities a)
        {
            DateTime today = DateTime.UtcNow.Date;
            if (a.Day >= today)
            {
                return;
            }
            a.Missed.Clear();
            if (a.Day == today.AddDays(-1))
            {
                foreach (int id in CallBackNeeds.Keys)
                {
                    int joined;
                    a.Joined.TryGetValue(id, out joined);
                    if (ActivityMax[id] > joined)
                    {
                        a.Missed[id] = ActivityMax[id] - joined;
                    }
                }
            }
            a.Joined.Clear();
            a.Day = today;
        }

        /// <summary>The call-back tab: each activity's missed joins, whether they can still be recovered (type 1) and the prices.</summary>
        private static ResActiveCallBackInfoMessage CallBackInfo(Role role)
        {
            RoleActivities a = role.Activities;
            TurnDay(a);
            ResActiveCallBackInfoMessage res = new ResActiveCallBackInfoMessage();
            foreach (KeyValuePair<int, string> kv in CallBackNeeds)
            {
                int missed;
                a.Missed.TryGetValue(kv.Key, out missed);
                res.CallBackInfoList.Add(new CallBackInfo { activeId = kv.Key, activeTimes = missed, type = missed > 0 ? 1 : 2, needs = kv.Value });
            }
            return res;
        }

        /// <summary>Stand-in text (activities.xml): "nothing of this activity to call back".</summary>
        private const int CALLBACK_NOTHING = 996173;

        /// <summary>Recovers an activity's missed joins: type 1 pays gold for three quarters of the rewards, type 2 gems for all.
        /// Nothing missed or a price not paid is refused with its text.</summary>
        private void CallBack(Session s, int id, int type)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            TurnDay(a);
            int missed;
            string needs;
            if (!CallBackNeeds.TryGetValue(id, out needs) || (type != 1 && type != 2))
            {
                Console.WriteLine("[tcp] nothing of activity " + id + " to call back");
                return;
            }
            if (!a.Missed.TryGetValue(id, out missed) || missed <= 0)
            {
                Send(s, new ResAlertMessage { index = CALLBACK_NOTHING });
                return;
            }
            string[] parts = needs.Split(';');
            List<(int, int)> rewards = ClassRewards(parts[0]);
            (int goods, int price) = ClassRewards(parts[type])[0];
            price *= missed;
            bool gems = goods == 34053;
            if ((gems ? role.Gold : role.Money) < price)
            {
                Send(s, new ResAlertMessage { index = gems ? TIP_NO_GEMS : TIP_NO_COINS });
                return;
            }
            if (gems)
            {
                role.Gold -= price;
            }
            else
            {
                role.Money -= price;
            }
            a.Missed.Remove(id);
            List<(int, int)> paid = rewards.ConvertAll(r => (r.Item1, type == 1 ? r.Item2 * missed * 3 / 4 : r.Item2 * missed));
            AddGoods(s, role, paid);
            PushMoney(s, role);
            Send(s, new ResActiveCallBackMessage { activeId = id });
        }

        /// <summary>The crystal mine (q_fairyland q_model 1): its map (mapconfig 60, ROOM_USAGE_MINING), shared by all
        /// who enter; veins a role may dig a day, and the goods a vein gives (q_itemsdisplay).</summary>
        public const int MINE_MAP = 60, MINE_DIGS = 5, MINE_ORE = 30001;

        /// <summary>Into the mine from the mining window (only the mine's map is known).</summary>
        private void EnterMine(Session s, int mapId)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            if (mapId != MINE_MAP || a.MineReturnMap != 0 || a.TowerFloor > 0)
            {
                Console.WriteLine("[tcp] mine " + mapId + " cannot be entered");
                return;
            }
            a.MineReturnMap = role.MapModelId;
            a.MineReturnX = role.X;
            a.MineReturnZ = role.Z;
            role.MapId = MINE_MAP;
            role.MapModelId = MINE_MAP;
            role.X = GameState.START_X;
            role.Z = GameState.START_Z;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>Out of the mine, back where the role entered it.</summary>
        private void LeaveMine(Session s)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            if (a.MineReturnMap == 0)
            {
                Console.WriteLine("[tcp] not in the mine");
                return;
            }
            role.MapId = a.MineReturnMap;
            role.MapModelId = a.MineReturnMap;
            role.X = a.MineReturnX;
            role.Z = a.MineReturnZ;
            a.MineReturnMap = 0;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>Stand-in text (activities.xml): "no digs left today".</summary>
        private const int MINE_NO_DIGS = 996313;

        /// <summary>The mine's vein (NPC service 6, GameWorld.ClickNpc): one piece of ore into the bag while digs are left today
        /// (else the role is told so); the count left follows.</summary>
        private void DigOre(Session s, Role role)
        {
            RoleActivities a = role.Activities;
            if (a.MineReturnMap == 0)
            {
                Console.WriteLine("[tcp] no vein to dig");
                return;
            }
            if (a.Mined >= MINE_DIGS)
            {
                Send(s, new ResAlertMessage { index = MINE_NO_DIGS });
                return;
            }
            if (!AddGoods(s, role, new List<(int, int)> { (MINE_ORE, 1) }))
            {
                return;
            }
            a.Mined++;
            Send(s, new ResFairyLandCurrentNumMessage { currentNum = MINE_DIGS - a.Mined });
        }

        /// <summary>Worships a day; the gold (type 1) and gem (type 2) prices and the exp each pays.</summary>
        private const int WORSHIP_MAX = 3, WORSHIP_GOLD = 1000, WORSHIP_GEMS = 10, WORSHIP_GOLD_EXP = 500, WORSHIP_GEMS_EXP = 3000;

        /// <summary>The champion the statue shows: the role of the highest power (then level) other than ROLE; ROLE itself when it is alone.</summary>
        private Role Champion(Role role)
        {
            Role best = null;
            foreach (Account account in state.Accounts)
            {
                foreach (Role r in account.Roles)
                {
                    if (r != role && (best == null || r.Power > best.Power || r.Power == best.Power && r.Level > best.Level))
                    {
                        best = r;
                    }
                }
            }
            return best ?? role;
        }

        /// <summary>
        /// The statue's service (NPC service 8, GameWorld.ClickNpc): the champion, the prices ("goods=n,goods=n")
        /// and the worships left today (costnum) of the day's WORSHIP_MAX.
        /// </summary>
        private void WorshipInfo(Session s, Role role, long npcId)
        {
            Role champion = Champion(role);
            if (champion == null)
            {
                Console.WriteLine("[tcp] no champion to worship");
                return;
            }
            Send(s, new ResPlayerWorshipInfoMessage
            {
                playerID = champion.Id, playerName = champion.Name, playerlevel = champion.Level, playerjob = champion.Job,
                playerPowerVale = champion.Power, modelId = champion.CharacterModelId, weaponModelId = 0, npcId = npcId,
                cost = "34050=" + WORSHIP_GOLD + ",34053=" + WORSHIP_GEMS, costnum = WORSHIP_MAX - role.Activities.Worshipped, maxnum = WORSHIP_MAX,
            });
        }

        /// <summary>Worships at the statue NPCID (within reach) while worships are left: pays gold or gems, gains exp.</summary>
        private void Worship(Session s, long npcId, int type)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            WorldNpc statue = Npcs.Find(n => n.Id == npcId && n.MapId == role.MapId && Array.Exists(n.Services, x => x[0] == (int)NPCServiceType.Statue));
            bool gems = type == 2;
            if (statue == null || Math.Abs(statue.X - role.X) > 6f || Math.Abs(statue.Z - role.Z) > 6f || a.Worshipped >= WORSHIP_MAX
                || (type != 1 && type != 2) || Champion(role) == null)
            {
                Console.WriteLine("[tcp] worship refused");
                return;
            }
            if (gems ? role.Gold < WORSHIP_GEMS : role.Money < WORSHIP_GOLD)
            {
                Send(s, new ResAlertMessage { index = gems ? TIP_NO_GEMS : TIP_NO_COINS });
                return;
            }
            if (gems)
            {
                role.Gold -= WORSHIP_GEMS;
            }
            else
            {
                role.Money -= WORSHIP_GOLD;
            }
            a.Worshipped++;
            PushMoney(s, role);
            PushExp(s, role, gems ? WORSHIP_GEMS_EXP : WORSHIP_GOLD_EXP);
            Send(s, new ResWorshipUpInfoMessage { costnum = WORSHIP_MAX - a.Worshipped });
        }

        /// <summary>Liveness tasks (q_liveness): id, points, times needed, and how often the role did it today.</summary>
        private static readonly (int Id, int Points, int Total, Func<RoleActivities, int> Done)[] LivenessTasks =
        {
            (1, 10, 1, a => a.Joined.TryGetValue(ALCHEMY, out int n) ? n : 0),
            (2, 20, 2, a => a.Joined.TryGetValue(3, out int n) ? n : 0),
            (3, 20, 1, a => a.Done.Count),
        };
        /// <summary>Liveness chests (q_livenessaward): id, points needed, gold and exp for every class.</summary>
        private static readonly (int Id, int Cost, int Gold, int Exp)[] LivenessChests = { (1, 10, 2000, 500), (2, 50, 5000, 1500) };

        /// <summary>Today's liveness: points of the tasks done, each task's count and which chests are claimed (isGet 2) or not (1).</summary>
        private static int LivenessPoints(RoleActivities a)
        {
            int points = 0;
            foreach (var t in LivenessTasks)
            {
                if (t.Done(a) >= t.Total)
                {
                    points += t.Points;
                }
            }
            return points;
        }

        private static ResDynsMessage Liveness(Role role, int type)
        {
            RoleActivities a = role.Activities;
            ResDynsMessage res = new ResDynsMessage { dnyType = type, dnyValue = LivenessPoints(a) };
            foreach (var t in LivenessTasks)
            {
                res.dnys.Add(new DynInfo { id = t.Id, finishNum = Math.Min(t.Done(a), t.Total) });
            }
            foreach (var c in LivenessChests)
            {
                res.dynAward.Add(new DynAward { id = c.Id, isGet = a.LivenessClaimed.Contains(c.Id) ? 2 : 1 });
            }
            return res;
        }

        /// <summary>Stand-in text (activities.xml): "not enough liveness points for this chest".</summary>
        private const int LIVENESS_SHORT = 996170;

        /// <summary>Opens a chest the role has the points for (else it is told so) and has not claimed: its gold and exp go to the role.</summary>
        private void ClaimLiveness(Session s, int id)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            int i = Array.FindIndex(LivenessChests, c => c.Id == id);
            int points = LivenessPoints(a);
            if (i < 0 || a.LivenessClaimed.Contains(id))
            {
                Console.WriteLine("[tcp] liveness chest " + id + " cannot be claimed");
                return;
            }
            if (points < LivenessChests[i].Cost)
            {
                Send(s, new ResAlertMessage { index = LIVENESS_SHORT });
                return;
            }
            a.LivenessClaimed.Add(id);
            role.Money += LivenessChests[i].Gold;
            PushExp(s, role, LivenessChests[i].Exp);
            Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
            Send(s, new ResDynAwardMessage { dnyAwardId = id, dnyValue = points });
        }

        /// <summary>Demon tower floors (q_zone_tower): floor N's sweep costs 100 x N gold and pays 200 x N gold.</summary>
        private const int TOWER_FLOORS = 5;

        /// <summary>The tower window's data: passNum is the floor to challenge next (cleared + 1), rankFirst the best any role has cleared.</summary>
        private ResSweepTowerInfoMessage TowerInfo(Role role)
        {
            int best = 0;
            lock (state)
            {
                foreach (Account account in state.Accounts)
                {
                    foreach (Role r in account.Roles)
                    {
                        best = Math.Max(best, r.Activities.TowerCleared);
                    }
                }
            }
            RoleActivities a = role.Activities;
            return new ResSweepTowerInfoMessage { passNum = Math.Min(a.TowerCleared, TOWER_FLOORS) + 1, sweepedNum = a.TowerSwept, rankFirst = best };
        }

        /// <summary>
        /// The demon tower's zone (q_activity row 5's q_Themap), entered through ReqEnterZoneMessage like a
        /// dungeon but answered here (EnterTower), and its map (mapconfig MapID 50, MapZones 26 =
        /// ROOM_USAGE_GODCEMETERY, the client's tower scene). Each role climbs in its own instance.
        /// </summary>
        public const int TOWER_ZONE = 901, TOWER_MAP = 50;
        private const long TOWER_INSTANCE = 50000000;
        private const float TOWER_X = 16f, TOWER_Z = 16f, TOWER_RING = 10f;
        /// <summary>Power a bought tower buff adds (in per cent) until the role leaves the tower.</summary>
        private const int TOWER_BUFF_PERCENT = 20;

        /// <summary>A floor of q_zone_tower: first-clear and repeat rewards (every class), buff prices, monsters.</summary>
        private class TowerRow
        {
            public int Floor, Monsters;
            public List<(int, int)> FirstReward = new List<(int, int)>(), Reward = new List<(int, int)>();
            public (int Goods, int Count) GoldBuff, GemBuff;
        }

        private static List<TowerRow> towerRows;

        private static List<TowerRow> TowerRows()
        {
            if (towerRows != null)
            {
                return towerRows;
            }
            List<TowerRow> rows = new List<TowerRow>();
            string path = GameState.FindUp(System.IO.Path.Combine("Assets", "StreamingAssets", "Android", "xml_other_q_zone_tower.unity3d", "q_zone_tower.xml"));
            if (path != null)
            {
                foreach (System.Xml.Linq.XElement e in System.Xml.Linq.XDocument.Load(path).Root.Elements("q_zone_tower"))
                {
                    rows.Add(new TowerRow
                    {
                        Floor = (int?)e.Attribute("q_number") ?? 0, Monsters = (int?)e.Attribute("q_shuliang") ?? 1,
                        FirstReward = ClassRewards((string)e.Attribute("q_award1")), Reward = ClassRewards((string)e.Attribute("q_award2")),
                        GoldBuff = GoodsCount((string)e.Attribute("q_cost1")), GemBuff = GoodsCount((string)e.Attribute("q_cost2")),
                    });
                }
            }
            rows.Sort((x, y) => x.Floor.CompareTo(y.Floor));
            return towerRows = rows;
        }

        /// <summary>"0,goods=count,goods=count" (0 = every class): the goods and counts.</summary>
        private static List<(int, int)> ClassRewards(string text)
        {
            List<(int, int)> list = new List<(int, int)>();
            string[] parts = (text ?? "").Split(',');
            for (int i = 1; i < parts.Length; i++)
            {
                (int goods, int count) = GoodsCount(parts[i]);
                if (goods != 0)
                {
                    list.Add((goods, count));
                }
            }
            return list;
        }

        private static (int, int) GoodsCount(string text)
        {
            string[] kv = (text ?? "").Split('=');
            int goods, count;
            return kv.Length == 2 && int.TryParse(kv[0], out goods) && int.TryParse(kv[1], out count) ? (goods, count) : (0, 0);
        }

        /// <summary>
        /// The tower's branch of the zone requests, called first by the dungeon handler (GameDungeons.HandleDungeons):
        /// entering the tower's zone and leaving it while in the tower; false for every other zone request.
        /// </summary>
        private bool TowerZoneRequest(Session s, object msg)
        {
            switch (msg)
            {
                case ReqEnterZoneMessage m when m.zoneModelid == TOWER_ZONE:
                    EnterTower(s);
                    return true;
                case ReqOutZoneMessage _ when s.Role.Activities.TowerFloor > 0:
                    LeaveTower(s);
                    return true;
            }
            return false;
        }

        private static long TowerInstance(Role role)
        {
            return TOWER_INSTANCE + role.Id;
        }

        /// <summary>Living monsters of the role's tower instance.</summary>
        private int TowerMonstersLeft(Role role)
        {
            long instance = TowerInstance(role);
            return monsters.FindAll(m => m.MapId == instance && !m.Dead).Count;
        }

        /// <summary>Challenges the floor after the last cleared one (the top floor again once all are cleared) in the role's own instance.</summary>
        private void EnterTower(Session s)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            List<TowerRow> rows = TowerRows();
            if (rows.Count == 0 || a.TowerFloor > 0)
            {
                Console.WriteLine("[tcp] the tower cannot be entered");
                return;
            }
            a.TowerReturnMap = role.MapModelId;
            a.TowerReturnX = role.X;
            a.TowerReturnZ = role.Z;
            a.TowerFloor = Math.Min(a.TowerCleared + 1, rows.Count);
            role.MapId = TowerInstance(role);
            role.MapModelId = TOWER_MAP;
            role.X = TOWER_X;
            role.Z = TOWER_Z;
            SpawnTowerFloor(role);
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>
        /// The floor's monsters (q_shuliang wolves) on a ring round the tower's middle, far enough
        /// apart that a role fighting one is out of its neighbours' reach (MONSTER_REACH); they do
        /// not come back.
        /// </summary>
        private void SpawnTowerFloor(Role role)
        {
            long instance = TowerInstance(role);
            monsters.RemoveAll(m => m.MapId == instance);
            TowerRow row = TowerRows()[role.Activities.TowerFloor - 1];
            for (int i = 0; i < row.Monsters; i++)
            {
                double angle = 2 * Math.PI * i / row.Monsters;
                SpawnMonster(instance, role.Line, WOLF, TOWER_X + TOWER_RING * (float)Math.Cos(angle), TOWER_Z + TOWER_RING * (float)Math.Sin(angle), false);
            }
        }

        /// <summary>The room panel's monster count (ResZoneTimer) in the tower.</summary>
        private void SendTowerCount(Session s)
        {
            Role role = s.Role;
            Send(s, new ResZoneTimerMessage
            {
                zoneid = role.MapId, zoneModelid = TOWER_ZONE, monstrssum = TowerRows()[role.Activities.TowerFloor - 1].Monsters,
                monstrsnum = TowerMonstersLeft(role), surplustime = 0,
            });
        }

        /// <summary>
        /// A kill (GameFight.OnMonsterKilled) in the role's tower instance: the count goes down; the last
        /// monster clears the floor: the first clear pays q_award1, a repeat q_award2; the client hears its
        /// new cleared count and the floor's result (UITowerReword).
        /// </summary>
        private void TowerOnMonsterKilled(Session s, Role role, WorldMonster m)
        {
            RoleActivities a = role.Activities;
            if (s == null || a.TowerFloor == 0 || m.MapId != TowerInstance(role))
            {
                return;
            }
            SendTowerCount(s);
            if (TowerMonstersLeft(role) > 0)
            {
                return;
            }
            TowerRow row = TowerRows()[a.TowerFloor - 1];
            bool first = a.TowerFloor > a.TowerCleared;
            a.TowerCleared = Math.Max(a.TowerCleared, a.TowerFloor);
            AddGoods(s, role, first ? row.FirstReward : row.Reward);
            Send(s, new ResUpTowerNumMessage { towerFloor = a.TowerCleared });
            Send(s, new ResTowerEndRewordMessage { towerFloor = a.TowerFloor, bfirst = first });
        }

        /// <summary>After a cleared floor: the next one in the same instance, or out of the tower after the top floor.</summary>
        private void NextTowerFloor(Session s)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            if (a.TowerFloor == 0 || TowerMonstersLeft(role) > 0)
            {
                Console.WriteLine("[tcp] no cleared tower floor to go on from");
                return;
            }
            if (a.TowerFloor >= TowerRows().Count)
            {
                LeaveTower(s);
                return;
            }
            a.TowerFloor++;
            SpawnTowerFloor(role);
            SendTowerCount(s);
        }

        /// <summary>Back to where the role entered the tower; its buff ends.</summary>
        private void LeaveTower(Session s)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            monsters.RemoveAll(m => m.MapId == TowerInstance(role));
            a.TowerFloor = 0;
            if (a.TowerBuffPower > 0)
            {
                a.TowerBuffPower = 0;
                PushAttributes(s, role);
            }
            role.MapId = a.TowerReturnMap;
            role.MapModelId = a.TowerReturnMap;
            role.X = a.TowerReturnX;
            role.Z = a.TowerReturnZ;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>Stand-in text (activities.xml): "the blessing is already on you".</summary>
        private const int TOWER_BLESSED = 996133;

        /// <summary>The buff shop (UIBuyBuff): in the tower, once a climb (a second is refused with its text), for the floor's gold
        /// (type 1) or gem (type 2) price: more power till the role leaves.</summary>
        private void BuyTowerBuff(Session s, int costType)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            if (a.TowerFloor == 0)
            {
                Console.WriteLine("[tcp] no tower buff to buy");
                return;
            }
            if (a.TowerBuffPower > 0)
            {
                Send(s, new ResAlertMessage { index = TOWER_BLESSED });
                return;
            }
            TowerRow row = TowerRows()[a.TowerFloor - 1];
            (int goods, int price) = costType == 2 ? row.GemBuff : row.GoldBuff;
            bool gems = goods == 34053;
            if ((gems ? role.Gold : role.Money) < price)
            {
                Send(s, new ResAlertMessage { index = gems ? TIP_NO_GEMS : TIP_NO_COINS });
                return;
            }
            if (gems)
            {
                role.Gold -= price;
            }
            else
            {
                role.Money -= price;
            }
            a.TowerBuffPower = Math.Max(1, role.Power * TOWER_BUFF_PERCENT / 100);
            PushMoney(s, role);
            PushAttributes(s, role);
        }

        /// <summary>Sweeps the next cleared floor not yet swept today, when the role can pay for it.</summary>
        private void SweepTowerFloor(Session s, int floor)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            int cost = 100 * floor;
            if (floor != a.TowerSwept + 1 || floor > a.TowerCleared || role.Money < cost)
            {
                Console.WriteLine("[tcp] tower floor " + floor + " cannot be swept");
                return;
            }
            a.TowerSwept = floor;
            role.Money += 200 * floor - cost;
            Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
            Send(s, new ResSweepZoneTowerMessage { towerFloor = floor });
        }

        /// <summary>Arena duels a day.</summary>
        private const int ARENA_FIGHTS = 5;

        /// <summary>
        /// The arena window's data: a role first seen joins the ranking at its end; the opponents are
        /// the (up to four) roles ranked just above it, or below it for the champion.
        /// </summary>
        private ResArenaInfoMessage ArenaInfo(Role role)
        {
            List<Role> ranked = new List<Role>();
            lock (state)
            {
                foreach (Account account in state.Accounts)
                {
                    ranked.AddRange(account.Roles.FindAll(r => r.Activities.ArenaRank > 0));
                }
                RoleActivities a = role.Activities;
                if (a.ArenaRank == 0)
                {
                    a.ArenaRank = ranked.Count + 1;
                    a.ArenaBest = a.ArenaRank;
                    ranked.Add(role);
                }
            }
            ranked.Sort((x, y) => x.Activities.ArenaRank.CompareTo(y.Activities.ArenaRank));
            int mine = ranked.IndexOf(role);
            int from = Math.Max(0, Math.Min(mine - 4, ranked.Count - 5));
            ResArenaInfoMessage res = new ResArenaInfoMessage
            {
                CurRank = role.Activities.ArenaRank, MaxRank = role.Activities.ArenaBest,
                LastFightNum = role.Activities.ArenaFought, FightMaxNum = ARENA_FIGHTS + role.Activities.ArenaBought,
                vipFightNum = role.Activities.ArenaBought, vipFightMaxNum = ARENA_BUYS,
            };
            res.HistoryInfo.AddRange(role.Activities.ArenaHistory);
            for (int i = from; i < ranked.Count && res.PlayerList.Count < 4; i++)
            {
                Role r = ranked[i];
                if (r != role)
                {
                    res.PlayerList.Add(new ArenaPlayerInfo
                    {
                        playerID = r.Id, PlayerName = r.Name, RankNum = r.Activities.ArenaRank, PlayerAttackValue = r.Power,
                        PlayerOCc = r.Job, PlayerModelID = r.CharacterModelId,
                    });
                }
            }
            return res;
        }

        /// <summary>Challenges a role may buy a day, and their price in gems; a duel's gold for a win and a loss.</summary>
        private const int ARENA_BUYS = 2, ARENA_BUY_GEMS = 10, ARENA_WIN_GOLD = 2000, ARENA_LOSS_GOLD = 500;
        /// <summary>Duels kept in a role's record.</summary>
        private const int ARENA_HISTORY = 10;

        /// <summary>
        /// A challenge of the role ranked ARENALEVEL (id PLAYERID), decided at once by the server's rule: the
        /// challenger wins when its power is at least the defender's. A win over a better-ranked role swaps
        /// their ranks. The duel uses up a challenge and pays gold; the result and the new list follow.
        /// </summary>
        private void ArenaFight(Session s, long playerId, int arenaLevel)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            Role foe = null;
            foreach (Account account in state.Accounts)
            {
                foe = foe ?? account.Roles.Find(r => r.Id == playerId && r != role && r.Activities.ArenaRank > 0);
            }
            if (foe == null || a.ArenaRank == 0 || foe.Activities.ArenaRank != arenaLevel || a.ArenaFought >= ARENA_FIGHTS + a.ArenaBought)
            {
                Console.WriteLine("[tcp] arena challenge of " + playerId + " refused");
                return;
            }
            bool won = role.Power >= foe.Power;
            a.ArenaFought++;
            if (won && foe.Activities.ArenaRank < a.ArenaRank)
            {
                foe.Activities.ArenaRank = a.ArenaRank;
                a.ArenaRank = arenaLevel;
                a.ArenaBest = Math.Min(a.ArenaBest, a.ArenaRank);
            }
            a.ArenaHistory.Insert(0, new ArenaHistoryInfo { ResultType = won ? 1 : 2, PlayerName = foe.Name, RankNum = a.ArenaRank });
            if (a.ArenaHistory.Count > ARENA_HISTORY)
            {
                a.ArenaHistory.RemoveAt(ARENA_HISTORY);
            }
            int gold = won ? ARENA_WIN_GOLD : ARENA_LOSS_GOLD;
            role.Money += gold;
            PushMoney(s, role);
            ResAreanEndMessage end = new ResAreanEndMessage { ResultType = won ? 1 : 2, CurRank = a.ArenaRank };
            end.Reward.Add(new RewardGoods { goodsModelId = 34050, goodsNum = gold });
            Send(s, end);
            Send(s, ArenaInfo(role));
        }

        /// <summary>Buys one more challenge today for gems (else the role is told it lacks them), while the day's purchases last.</summary>
        private void BuyArenaFight(Session s)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            if (a.ArenaBought >= ARENA_BUYS)
            {
                Console.WriteLine("[tcp] arena challenge cannot be bought");
                return;
            }
            if (role.Gold < ARENA_BUY_GEMS)
            {
                Send(s, new ResAlertMessage { index = TIP_NO_GEMS });
                return;
            }
            role.Gold -= ARENA_BUY_GEMS;
            a.ArenaBought++;
            PushMoney(s, role);
            // LastFightNum carries the day's new number of challenges (UIContest.ChangeCurFightNum).
            Send(s, new ResBuyAreanTimesMessage { LastFightNum = ARENA_FIGHTS + a.ArenaBought, buyCount = a.ArenaBought });
        }

        /// <summary>Daily quests a role may accept a day (q_activity 1 q_jionMax).</summary>
        private const int DAILY_QUESTS = 10;

        /// <summary>The daily quest board: the daily quests the role holds and those it may still take today.</summary>
        private static ResTaskListMessage DailyQuests(Role role)
        {
            RoleActivities a = role.Activities;
            ResTaskListMessage res = new ResTaskListMessage { daylyTaskacceptcount = a.DailyAccepted };
            foreach (QuestDef q in Quests)
            {
                if (q.Type != QUEST_ACTIVITY)
                {
                    continue;
                }
                RoleQuest rq = a.Quests.Find(r => r.Chapter == q.Chapter && r.TaskId == q.TaskId);
                if (rq != null)
                {
                    res.dailyTasks.Add(TaskOf(q, rq));
                }
                else if (!a.Done.Contains(q.Chapter * 1000 + q.TaskId))
                {
                    res.dailyTasksCanRecv.Add(TaskOf(q, null));
                }
            }
            return res;
        }

        /// <summary>A daily quest's refresh: 10 bound gems (type 1; VIP 10's type 3 is free) for one star more, up to 5; the multiple is stars - 2.</summary>
        private const int DAILY_REFRESH_BIND_GEMS = 10, DAILY_MAX_QUALITY = 5;

        /// <summary>Stand-in texts (activities.xml): "accept the quest before refreshing it", "not enough bound diamonds".</summary>
        private const int DAILY_NOT_HELD = 996171, DAILY_NO_BIND_GEMS = 996172;

        /// <summary>Refreshes a held daily quest: charges, raises its stars and multiple and sends them back. A quest not held or a refresh not paid is refused with its text.</summary>
        private void RefreshDailyQuest(Session s, ReqDailyTasksRefreshMessage m)
        {
            Role role = s.Role;
            RoleQuest rq = role.Activities.Quests.Find(r => r.Chapter == m.q_chapter && r.TaskId == m.q_taskid);
            QuestDef q = rq == null ? null : QuestOf(rq.Chapter, rq.TaskId);
            int cost = m.q_RefreshType == 1 ? DAILY_REFRESH_BIND_GEMS : 0;
            if (rq == null)
            {
                Send(s, new ResAlertMessage { index = DAILY_NOT_HELD });
                return;
            }
            if (q == null || q.Type != QUEST_ACTIVITY || rq.Quality >= DAILY_MAX_QUALITY)
            {
                Console.WriteLine("[tcp] daily quest " + m.q_chapter + "/" + m.q_taskid + " cannot be refreshed");
                return;
            }
            if (role.BindGold < cost)
            {
                Send(s, new ResAlertMessage { index = DAILY_NO_BIND_GEMS });
                return;
            }
            if (cost > 0)
            {
                role.BindGold -= cost;
                PushMoney(s, role);
            }
            rq.Quality++;
            rq.Multiple = rq.Quality - 2;
            Send(s, new ResDailyTasksRefreshMessage { q_chapter = rq.Chapter, q_taskid = rq.TaskId, q_quality = rq.Quality, q_multiple = rq.Multiple });
        }

        /// <summary>The dungeon list's stars: the best the role has earned in each dungeon it cleared.</summary>
        private static ResZoneStarsMessage ZoneStars(Role role)
        {
            ResZoneStarsMessage res = new ResZoneStarsMessage();
            foreach (KeyValuePair<int, int> kv in role.Activities.ZoneStars)
            {
                res.zoneStars.Add(new ZoneStarInfo { zoneMoldeID = kv.Key, zoneStar = kv.Value });
            }
            return res;
        }

        /// <summary>Meditation (q_meditation): 12 hours at most, counted in whole ticks of q_intervaltime seconds, as the
        /// client counts them (Player.Update); x2 costs 100 gold a minute, x4 5 gems per started 10 minutes.</summary>
        private const int MEDITATION_MAX_MINUTES = 720, MEDITATION_X2_GOLD = 100, MEDITATION_X4_GEMS = 5;
        private const int RES_START_MEDITATION = 845101, RES_STOP_MEDITATION = 845102, RES_MEDITATION_REWARD = 845103;
        private static int meditationInterval;

        /// <summary>Seconds of one meditation tick: q_meditation's q_intervaltime (60 when the table is missing).</summary>
        private static int MeditationInterval()
        {
            if (meditationInterval == 0)
            {
                string path = GameState.FindUp(System.IO.Path.Combine("Assets", "StreamingAssets", "Android", "xml_other_q_meditation.unity3d", "q_meditation.xml"));
                System.Xml.Linq.XElement row = path == null ? null : System.Xml.Linq.XDocument.Load(path).Root.Element("q_meditation");
                meditationInterval = Math.Max(1, row == null ? 60 : (int?)row.Attribute("q_intervaltime") ?? 60);
            }
            return meditationInterval;
        }

        /// <summary>Minutes banked plus the whole ticks of the meditation going on.</summary>
        private static int MeditationMinutes(RoleActivities a)
        {
            int minutes = a.MeditationMinutes;
            if (a.MeditatingSince.HasValue)
            {
                int interval = MeditationInterval();
                minutes += (int)(DateTime.UtcNow - a.MeditatingSince.Value).TotalSeconds / interval * interval / 60;
            }
            return Math.Min(minutes, MEDITATION_MAX_MINUTES);
        }

        /// <summary>
        /// Exp for MINUTES of meditation, the client's rule (UIMeditation.GetExpReward): with the peak-level
        /// function (58) open, from its functionuselimit level on, 1790 a minute below peak level 40, else peak
        /// level x 50; before that the next level's exp x 5 / 100 / 720 a minute.
        /// </summary>
        private static long MeditationExp(Role role, int minutes)
        {
            System.Xml.Linq.XElement limit = DataTable.Rows("xml_other_functionuselimit", "functionuselimit", "FunctionLimit").Find(e => DataTable.Int(e, "functionID") == 58);
            if (role.Level < DataTable.Int(limit, "UseLevel"))
            {
                long need;
                LevelExp().TryGetValue(role.Level + 1, out need);
                return (long)(need * 5 / 100.0 / 720 * minutes);
            }
            int peak = role.Items.PeakLevel;
            return (long)(peak < 40 ? 1790 : peak * 50) * minutes;
        }

        /// <summary>Experience points (34051) for MINUTES, the client's rule (UIMeditation.GetLiLianReward).</summary>
        private static int MeditationPoints(Role role, int minutes)
        {
            return (int)((role.Level + 0.01f * role.Level) * 0.15f * minutes);
        }

        /// <summary>The meditation window's data: the time meditated (minutes) and the rewards it has earned.</summary>
        private static ResMeditationTimersMessage MeditationInfo(Role role)
        {
            int minutes = MeditationMinutes(role.Activities);
            ResMeditationTimersMessage res = new ResMeditationTimersMessage { meditationType = 1, timers = minutes };
            res.rewards.Add(new RewardGoods_M { goodsModelId = 34052, goodsNum = MeditationExp(role, minutes) });
            res.rewards.Add(new RewardGoods_M { goodsModelId = 34051, goodsNum = MeditationPoints(role, minutes) });
            return res;
        }

        private void StartMeditation(Session s)
        {
            RoleActivities a = s.Role.Activities;
            if (a.MeditatingSince.HasValue || MeditationMinutes(a) >= MEDITATION_MAX_MINUTES)
            {
                return;
            }
            a.MeditatingSince = DateTime.UtcNow;
            SendEmpty(s, RES_START_MEDITATION);
        }

        private void StopMeditation(Session s)
        {
            RoleActivities a = s.Role.Activities;
            if (!a.MeditatingSince.HasValue)
            {
                return;
            }
            a.MeditationMinutes = MeditationMinutes(a);
            a.MeditatingSince = null;
            SendEmpty(s, RES_STOP_MEDITATION);
        }

        /// <summary>Claims the banked time's rewards times TYPE (1, 2 for gold, 4 for gems); meditation stops.</summary>
        private void ClaimMeditation(Session s, int type)
        {
            Role role = s.Role;
            RoleActivities a = role.Activities;
            int minutes = MeditationMinutes(a);
            if (minutes <= 0 || (type != 1 && type != 2 && type != 4))
            {
                return;
            }
            int gold = type == 2 ? minutes * MEDITATION_X2_GOLD : 0;
            int gems = type == 4 ? (minutes + 9) / 10 * MEDITATION_X4_GEMS : 0;
            if (role.Money < gold || role.Gold < gems)
            {
                Send(s, new ResAlertMessage { index = role.Money < gold ? TIP_NO_COINS : TIP_NO_GEMS });
                return;
            }
            role.Money -= gold;
            role.Gold -= gems;
            PushExp(s, role, MeditationExp(role, minutes) * type);
            a.MeditationMinutes = 0;
            if (a.MeditatingSince.HasValue)
            {
                a.MeditatingSince = DateTime.UtcNow;
            }
            if (gold > 0)
            {
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
            }
            if (gems > 0)
            {
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = role.Gold });
            }
            SendEmpty(s, RES_MEDITATION_REWARD);
        }

        /// <summary>Bounties a page of the wanted list shows (UIWanted has six slots).</summary>
        private const int BOUNTY_PAGE = 6;
        /// <summary>Bounties a role may post a day (q_bounty q_frequency).</summary>
        private const int BOUNTY_POSTS = 3;
        /// <summary>The least reward in gold and in gems (q_bounty's first q_award and q_award2 amounts).</summary>
        private const int BOUNTY_MIN_GOLD = 10000, BOUNTY_MIN_GEMS = 10;

        /// <summary>Page PAGE (from 1; 0 asks for the first) of the wanted list; finCount is how many bounties the role has posted.</summary>
        private ResBountyMessage BountyPage(Role role, int page)
        {
            ResBountyMessage res = new ResBountyMessage();
            int total = Math.Max(1, (state.Bounties.Count + BOUNTY_PAGE - 1) / BOUNTY_PAGE);
            page = Math.Max(1, Math.Min(page, total));
            res.currentPage = page;
            res.totalPage = total;
            res.finCount = state.Bounties.FindAll(b => b.pubPlayerId == role.Id).Count;
            for (int i = (page - 1) * BOUNTY_PAGE; i < state.Bounties.Count && i < page * BOUNTY_PAGE; i++)
            {
                res.bountyInfos.Add(state.Bounties[i]);
            }
            return res;
        }

        /// <summary>
        /// Posts a bounty on a role by name, paid in gold (type 1) or gems (type 2): res 0 and the
        /// first page, or an error code (1 no such role, 2 not enough money, 3 no posts left, 4 oneself,
        /// 5 the target is already wanted, 6 less than the least amount offered).
        /// </summary>
        private void PostBounty(Session s, ReqPubBountyMessage m)
        {
            Role role = s.Role;
            Role target = state.FindRole(m.targetPlayerName ?? "");
            int res = 0;
            if (target == null)
            {
                res = 1;
            }
            else if (target == role)
            {
                res = 4;
            }
            else if (m.awardCount <= 0 || (m.awardType == 2 ? role.Gold : role.Money) < m.awardCount)
            {
                res = 2;
            }
            else if (state.Bounties.FindAll(b => b.pubPlayerId == role.Id).Count >= BOUNTY_POSTS)
            {
                res = 3;
            }
            else if (state.Bounties.Exists(b => b.targetPlayerId == target.Id && string.IsNullOrEmpty(b.finPlayerName)))
            {
                res = 5;
            }
            else if (m.awardCount < (m.awardType == 2 ? BOUNTY_MIN_GEMS : BOUNTY_MIN_GOLD))
            {
                res = 6;
            }
            if (res != 0)
            {
                Send(s, new ResPubBountyMessage { res = res });
                return;
            }
            if (m.awardType == 2)
            {
                role.Gold -= m.awardCount;
            }
            else
            {
                role.Money -= m.awardCount;
            }
            PushMoney(s, role);
            state.Bounties.Insert(0, new BountyInfo
            {
                awardCount = m.awardCount, awardType = m.awardType, pubTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                pubPlayerId = role.Id, pubPlayerName = role.Name, targetPlayerId = target.Id, targetPlayerName = target.Name,
                targetPlayerJob = target.Job, targetPlayerLevel = target.Level, targetPlayerMapModelId = target.MapModelId,
                finPlayerName = "",
            });
            ResBountyMessage page = BountyPage(role, 0);
            ResPubBountyMessage ok = new ResPubBountyMessage { res = 0, currentPage = page.currentPage, totalPage = page.totalPage, finCount = page.finCount };
            ok.bountyInfos.AddRange(page.bountyInfos);
            Send(s, ok);
        }

        /// <summary>On entering the map: the role's quests, accepted and takeable.</summary>
        private void ActivitiesOnEnterMap(Session s)
        {
            RoleActivities a = s.Role.Activities;
            if (!a.QuestsGiven)
            {
                a.QuestsGiven = true;
                foreach (QuestDef q in Quests)
                {
                    if (q.Start)
                    {
                        a.Quests.Add(new RoleQuest { Chapter = q.Chapter, TaskId = q.TaskId });
                    }
                }
            }
            ResTaskListMessage list = new ResTaskListMessage();
            foreach (RoleQuest rq in a.Quests)
            {
                QuestDef q = QuestOf(rq.Chapter, rq.TaskId);
                (q.Type == QUEST_MAIN ? list.mainTasks : q.Type == QUEST_ACTIVITY ? list.dailyTasks : list.branchTasks).Add(TaskOf(q, rq));
            }
            Send(s, list);
            // The quests the role may take come after the held ones, as their own message: the
            // client adds them to its offered list and then lays out the HUD's quest tracker.
            ResTaskCanAcceptMessage canTake = new ResTaskCanAcceptMessage();
            foreach (QuestDef q in Takeable(s.Role))
            {
                canTake.taskInfo.Add(TaskOf(q, null));
            }
            Send(s, canTake);
            Send(s, FieldBosses());
            if (a.MineReturnMap != 0 && s.Role.MapModelId == MINE_MAP)
            {
                Send(s, new ResFairyLandCurrentNumMessage { currentNum = MINE_DIGS - a.Mined });
            }
            if (a.TowerFloor > 0 && s.Role.MapModelId == TOWER_MAP)
            {
                SendTowerCount(s);
            }
        }

        /// <summary>Every field boss and when it comes back (0 or past: it is up).</summary>
        private ResOutSideBossAllRefushMessage FieldBosses()
        {
            ResOutSideBossAllRefushMessage res = new ResOutSideBossAllRefushMessage();
            lock (state)
            {
                foreach (KeyValuePair<int, long> kv in state.FieldBosses)
                {
                    res.bossInfo.Add(new com.game.proto.OutSideBossInfo { bossID = kv.Key, bossRelive = kv.Value });
                }
            }
            return res;
        }

        /// <summary>Where a field boss stands on its map (away from the start point and the wolves).</summary>
        private const float FIELD_BOSS_X = 6f, FIELD_BOSS_Z = 26f;
        /// <summary>Minutes a slain field boss stays away.</summary>
        public const int FIELD_BOSS_MINUTES = 30;

        /// <summary>The field bosses standing (by monster model), and the damage each role (by name) dealt the one standing.</summary>
        private readonly Dictionary<int, WorldMonster> fieldBosses = new Dictionary<int, WorldMonster>();
        private readonly Dictionary<WorldMonster, Dictionary<string, long>> fieldBossHurt = new Dictionary<WorldMonster, Dictionary<string, long>>();

        /// <summary>Each field boss of q_fieldboss (q_monsterid) whose time has come stands on its map (q_mapid), line LINE, once the line is filled.</summary>
        private void SpawnFieldBosses(long mapId, int line)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            foreach (System.Xml.Linq.XElement e in XmlRows("xml_other_q_fieldboss.unity3d", "q_fieldboss"))
            {
                int boss = IntAt(e, "q_monsterid");
                long back;
                if (IntAt(e, "q_mapid") == mapId && line == LINE && !fieldBosses.ContainsKey(boss)
                    && state.FieldBosses.TryGetValue(boss, out back) && back <= now)
                {
                    fieldBosses[boss] = NewMonster(mapId, line, boss, FIELD_BOSS_X, FIELD_BOSS_Z, true);
                    fieldBossHurt[fieldBosses[boss]] = new Dictionary<string, long>();
                }
            }
        }

        /// <summary>A blow at a field boss counts for the striker; everyone on its map line sees the damage ranking (share of its HP, in hundredths of a per cent).</summary>
        private void FieldBossHurt(Role role, WorldMonster target, int damage)
        {
            Dictionary<string, long> hurt;
            if (!fieldBossHurt.TryGetValue(target, out hurt))
            {
                return;
            }
            long dealt;
            hurt.TryGetValue(role.Name, out dealt);
            hurt[role.Name] = dealt + damage;
            List<KeyValuePair<string, long>> rows = new List<KeyValuePair<string, long>>(hurt);
            rows.Sort((a, b) => b.Value.CompareTo(a.Value));
            ResWorldBossHurtRankMessage ranking = new ResWorldBossHurtRankMessage();
            foreach (KeyValuePair<string, long> kv in rows)
            {
                ranking.bossHurtRank.Add(new WorldBossHurt { playerName = kv.Key, bossHurtValue = kv.Value, hurtPercentage = (int)(kv.Value * 10000 / target.MaxHp) });
            }
            foreach (Session other in InMapLine(target.MapId, target.Line))
            {
                Send(other, ranking);
            }
        }

        /// <summary>A field boss falls: it comes back in FIELD_BOSS_MINUTES; everyone in the game hears who slew it and when it is back.</summary>
        private void FieldBossKill(Role role, WorldMonster m)
        {
            if (!fieldBossHurt.ContainsKey(m))
            {
                return;
            }
            fieldBossHurt[m].Clear();
            m.RespawnAt = DateTime.UtcNow.AddMinutes(FIELD_BOSS_MINUTES);
            state.FieldBosses[m.ModelId] = new DateTimeOffset(m.RespawnAt).ToUnixTimeMilliseconds();
            ResOutSideBossKilledMessage told = new ResOutSideBossKilledMessage
            {
                playerName = role.Name, boss = new com.game.proto.OutSideBossInfo { bossID = m.ModelId, bossRelive = state.FieldBosses[m.ModelId] },
            };
            foreach (Session other in Sessions.FindAll(x => x.InMap && x.Role != null))
            {
                Send(other, told);
            }
        }

        /// <summary>A field boss back on its map: everyone in the game hears it is up.</summary>
        private void FieldBossBack(WorldMonster m)
        {
            if (!fieldBossHurt.ContainsKey(m))
            {
                return;
            }
            state.FieldBosses[m.ModelId] = 0;
            foreach (Session other in Sessions.FindAll(x => x.InMap && x.Role != null))
            {
                Send(other, new ResOutSideBossRefushMessage { RefushBossID = m.ModelId });
            }
        }

        /// <summary>Main and branch quests the role neither holds nor has delivered.</summary>
        private static List<QuestDef> Takeable(Role role)
        {
            List<QuestDef> list = new List<QuestDef>();
            foreach (QuestDef q in Quests)
            {
                if ((q.Type == QUEST_MAIN || q.Type == QUEST_BRANCH) && !role.Activities.Done.Contains(q.Chapter * 1000 + q.TaskId)
                    && role.Activities.Quests.Find(r => r.Chapter == q.Chapter && r.TaskId == q.TaskId) == null)
                {
                    list.Add(q);
                }
            }
            return list;
        }

        /// <summary>The quest as the client reads it; RQ null = not accepted (state none).</summary>
        private static TaskInfo TaskOf(QuestDef q, RoleQuest rq)
        {
            TaskModel model = new TaskModel
            {
                q_chapter = q.Chapter, q_taskid = q.TaskId, q_name = q.Name, q_task_type = q.Type,
                q_task_desc = q.Desc, q_task_desc2 = q.Target, q_beginnpc = q.Npc, q_endnpc = q.Npc,
                // Every class (0) gets the same rewards: exp 34052, gold 34050.
                q_rewards_goods = "0,34052=" + q.Exp + ",34050=" + q.Gold,
            };
            if (q.Type == QUEST_ACTIVITY)
            {
                // The board shows stars for the quality and the rewards times the multiple.
                model.q_quality = rq == null ? RoleQuest.DAILY_QUALITY : rq.Quality;
                model.q_multiple = rq == null ? 1 : rq.Multiple;
            }
            if (q.Monster != 0)
            {
                // monster_count_x_text: the target text id is the fourth field (Helper.GetQuestTragetInfo).
                model.q_end_need_killmonster = q.Monster + "_" + q.Count + "_0_" + TEXT_SLAY;
            }
            TaskAttribute attribute = new TaskAttribute { q_chapter = q.Chapter, q_taskid = q.TaskId, isFinshAction = rq == null ? 2 : rq.State };
            if (rq != null && q.Monster != 0)
            {
                int done;
                rq.Progress.TryGetValue(q.Monster, out done);
                attribute.permise.Add(new TaskCondition { model = q.Monster, num = done, finished = done >= q.Count });
            }
            return new TaskInfo { taskModel = model, taskAttribute = attribute };
        }

        private void AcceptQuest(Session s, int chapter, int taskId)
        {
            RoleActivities a = s.Role.Activities;
            QuestDef q = QuestOf(chapter, taskId);
            if (q == null || a.Quests.Exists(r => r.Chapter == chapter && r.TaskId == taskId) || a.Done.Contains(chapter * 1000 + taskId))
            {
                Console.WriteLine("[tcp] quest " + chapter + "/" + taskId + " cannot be accepted");
                return;
            }
            if (q.Type == QUEST_ACTIVITY)
            {
                if (a.DailyAccepted >= DAILY_QUESTS)
                {
                    return;
                }
                a.DailyAccepted++;
            }
            RoleQuest rq = new RoleQuest { Chapter = chapter, TaskId = taskId };
            a.Quests.Add(rq);
            Send(s, new ResTaskAcceptMessage { taskInfo = TaskOf(q, rq) });
        }

        private void GiveUpQuest(Session s, int chapter, int taskId, int type)
        {
            QuestDef q = QuestOf(chapter, taskId);
            // Main quests cannot be given up (the log hides the button for them).
            int removed = q == null || q.Type == QUEST_MAIN ? 0
                : s.Role.Activities.Quests.RemoveAll(r => r.Chapter == chapter && r.TaskId == taskId);
            if (removed > 0)
            {
                Send(s, new ResTaskGiveUpMessage { q_chapter = chapter, q_taskid = taskId, q_tasktype = q.Type });
            }
        }

        /// <summary>Delivers a quest that is ready: its rewards go to the role.</summary>
        private void DeliverQuest(Session s, int taskId, int type)
        {
            RoleActivities a = s.Role.Activities;
            RoleQuest rq = a.Quests.Find(r => r.TaskId == taskId && r.State == 1);
            if (rq == null)
            {
                Console.WriteLine("[tcp] quest " + taskId + " is not ready to deliver");
                return;
            }
            QuestDef q = QuestOf(rq.Chapter, rq.TaskId);
            a.Quests.Remove(rq);
            a.Done.Add(rq.Chapter * 1000 + rq.TaskId);
            PushExp(s, s.Role, q.Exp);
            s.Role.Money += q.Gold;
            PushMoney(s, s.Role);
            Send(s, new ResTaskFinshMessage { q_chapter = rq.Chapter, q_taskid = rq.TaskId, type = q.Type });
        }
    }
}
