// Stand-in for the game's servers: the game server's replies about the guild and the mount.
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>Today's prayers (kinds 1-3): prayed, and its reward claimed.</summary>
        public readonly bool[] Prayed = new bool[GuildBook.PRAYERS.Length];
        public readonly bool[] PrayClaimed = new bool[GuildBook.PRAYERS.Length];
        /// <summary>Money tree: waterings today, when the next one may come (ms since 1970), the full tree's reward claimed.</summary>
        public int Waterings;
        public long WaterCooling;
        public bool TreeClaimed;
        /// <summary>The member claimed the guild buff today.</summary>
        public bool BuffClaimed;
        /// <summary>Today's five cards of the draw-card game: goods drawn at each position (0 = face down) and how many.</summary>
        public readonly int[] Cards = new int[GuildBook.CARDS];
        public readonly int[] CardCounts = new int[GuildBook.CARDS];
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
        /// <summary>Building type (1-6, the guild window's Btn_building0-5) to its level; all start built at level 1.</summary>
        public readonly SortedDictionary<int, int> Buildings = new SortedDictionary<int, int> { { 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 5, 1 }, { 6, 1 } };
        /// <summary>Guild bosses (q_guildboss q_BOSSid) called today, and the one of them standing in the territory (its monster).</summary>
        public readonly HashSet<int> BossesCalled = new HashSet<int>();
        public WorldMonster Boss;
        /// <summary>Heirloom-house draws made today.</summary>
        public int HouseDraws;
        /// <summary>Roles invited and not yet answered (role ids).</summary>
        public readonly HashSet<long> Invited = new HashSet<long>();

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
    /// A role's mount: its tier (the client's q_mount id of a q_type 1 row), its stars and the
    /// progress towards the next star, its bone stars (qh), its equipment pieces, the appearance it
    /// shows, the appearances (q_mount rows of another q_type) it owns, the collection sets it has
    /// activated, and whether the role rides it.
    /// </summary>
    public class Mount
    {
        /// <summary>Progress one star-up try gives (stars, bone stars and equipment alike).</summary>
        public const int STEP = 2;
        /// <summary>Highest level of an equipment piece (MountEquiment's cap).</summary>
        public const int EQUIP_MAX = 8;

        public int Id = 1;
        public int Star;
        public int StarValue;
        public int BoneStar;
        public int BoneValue;
        /// <summary>Appearance shown and ridden: a mount id or an owned appearance id.</summary>
        public int ModelId = 1;
        public bool Riding;
        /// <summary>Equipment pieces by slot (q_mountshipin q_level): level and progress.</summary>
        public readonly SortedDictionary<int, int[]> Equips = new SortedDictionary<int, int[]>();
        public readonly SortedSet<int> Appearances = new SortedSet<int>();
        public readonly SortedSet<int> Collections = new SortedSet<int>();

        public com.game.proto.MountInfomation Info()
        {
            return new com.game.proto.MountInfomation
            {
                ID = Id, modelID = ModelId, Starlevel = Star, Starvalue = StarValue,
                qhStarlevel = BoneStar, qhStarvalue = BoneValue, hLevel = MountTable.Row(Id).Level,
            };
        }
    }

    /// <summary>The client's mount tables (q_mount, q_mountshipin), read by the server for costs and steps.</summary>
    public static class MountTable
    {
        public sealed class MountRow
        {
            public int Id, Type, Level, Stone, BoneStone;
            /// <summary>The speed bonus (q_cqproperty "speed_4500"), which the mount window shows as 4500 * 100 / 3000 percent.</summary>
            public int Speed;
            /// <summary>Progress a star needs by star (q_starnumber; 0 = full), goods a try costs (q_cost).</summary>
            public Dictionary<int, int> StarNeeds, Cost, BoneNeeds, BoneCost;
        }

        public sealed class EquipRow
        {
            public int Pos, Stone;
            public Dictionary<int, int> Needs, Cost;
        }

        private static List<MountRow> mounts;
        private static List<EquipRow> equips;

        public static List<MountRow> Mounts { get { Load(); return mounts; } }
        public static List<EquipRow> Equips { get { Load(); return equips; } }

        public static MountRow Row(int id)
        {
            return Mounts.Find(r => r.Id == id) ?? new MountRow { Id = id, Level = 1, StarNeeds = new Dictionary<int, int>(), Cost = new Dictionary<int, int>(), BoneNeeds = new Dictionary<int, int>(), BoneCost = new Dictionary<int, int>() };
        }

        /// <summary>"a_b;c_d" into {a: b, c: d} (Helper.SetIDValue).</summary>
        private static Dictionary<int, int> Pairs(string text)
        {
            Dictionary<int, int> d = new Dictionary<int, int>();
            foreach (string pair in (text ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('_');
                if (kv.Length == 2 && int.TryParse(kv[0], out int k) && int.TryParse(kv[1], out int v))
                {
                    d[k] = v;
                }
            }
            return d;
        }

        private static int Second(string text)
        {
            foreach (int v in Pairs(text).Values)
            {
                return v;
            }
            return 0;
        }

        private static void Load()
        {
            if (mounts != null)
            {
                return;
            }
            mounts = new List<MountRow>();
            equips = new List<EquipRow>();
            string path = GameState.FindUp(System.IO.Path.Combine("Assets", "StreamingAssets", "Android", "xml_other_q_mount.unity3d", "q_mount.xml"));
            if (path != null)
            {
                foreach (System.Xml.Linq.XElement e in System.Xml.Linq.XDocument.Load(path).Root.Elements("q_mount"))
                {
                    mounts.Add(new MountRow
                    {
                        Id = (int?)e.Attribute("q_id") ?? 0,
                        Type = (int?)e.Attribute("q_type") ?? 0,
                        Level = (int?)e.Attribute("q_level") ?? 0,
                        StarNeeds = Pairs((string)e.Attribute("q_starnumber")),
                        Cost = Pairs((string)e.Attribute("q_cost")),
                        Stone = Second((string)e.Attribute("q_zuanshixiaohao")),
                        BoneNeeds = Pairs((string)e.Attribute("q_bonestarvalue")),
                        BoneCost = Pairs((string)e.Attribute("q_bonestarcost")),
                        BoneStone = Second((string)e.Attribute("q_bonecoststone")),
                        Speed = int.TryParse(((string)e.Attribute("q_cqproperty") ?? "").Split('_').Last(), out int speed) ? speed : 0,
                    });
                }
            }
            path = GameState.FindUp(System.IO.Path.Combine("Assets", "StreamingAssets", "Android", "xml_other_q_mountshipin.unity3d", "q_mountshipin.xml"));
            if (path != null)
            {
                foreach (System.Xml.Linq.XElement e in System.Xml.Linq.XDocument.Load(path).Root.Elements("q_mountshipin"))
                {
                    equips.Add(new EquipRow
                    {
                        Pos = (int?)e.Attribute("q_level") ?? 0,
                        Needs = Pairs((string)e.Attribute("q_starnumber")),
                        Cost = Pairs((string)e.Attribute("q_consume")),
                        Stone = Second((string)e.Attribute("q_zuanshixiaohao")),
                    });
                }
            }
        }
    }

    /// <summary>All guilds of the game server (GameState.Guilds); read and written under lock(GameState).</summary>
    public class GuildBook
    {
        /// <summary>Guild level table (the client's q_guild): members a guild of level N may hold.</summary>
        public static readonly int[] MaxMembers = { 0, 20, 30, 40 };
        /// <summary>Funds a guild of level N holds at most (q_guild q_maxguildmoney); reaching them pays its level-up.</summary>
        public static readonly long[] MaxMoney = { 0, 2000, 3000, 6000 };
        public static int TopLevel { get { return MaxMembers.Length - 1; } }
        /// <summary>Highest building level (q_guildbuilding rows), and the guild funds one building level costs per current level.</summary>
        public const int BUILDING_MAX_LEVEL = 5;
        public const long BUILDING_COST = 1000;
        /// <summary>
        /// Prayers of the pray panel (kind = index + 1): the price (kind 3 in diamonds, the others
        /// in gold coins), the contribution it earns, and the potions its reward gives.
        /// </summary>
        public static readonly (int price, int contribution, int potions)[] PRAYERS = { (1000, 10, 1), (5000, 60, 2), (20, 300, 3) };
        /// <summary>
        /// The heirloom house (q_characterhouse): a draw costs HOUSE_COST times the guild level in
        /// funds, a guild draws its level + 1 times a day, and the ten goods of a draw.
        /// </summary>
        public const long HOUSE_COST = 1000;
        public static readonly (int, int)[] HouseGoods =
        {
            (GameState.START_SWORD, 1), (GameState.START_POTION, 1), (GameState.START_POTION, 2), (GameState.START_QUICK_POTION, 1), (GameState.START_POTION, 3),
            (GameState.START_QUICK_POTION, 2), (GameState.START_POTION, 4), (GameState.START_QUICK_POTION, 3), (GameState.START_POTION, 5), (GameState.START_QUICK_POTION, 4),
        };
        /// <summary>
        /// Money tree (a level-3 activity): waterings a member makes a day (which fill its tree),
        /// the wait after one, the gold one gives, the diamonds that skip the wait, and the gold of
        /// the full tree.
        /// </summary>
        public const int TREE_WATERINGS = 3;
        public const int TREE_COOLING_MS = 10000;
        public const int TREE_GOLD = 500;
        public const int TREE_SKIP_GEMS = 5;
        public const int TREE_FULL_GOLD = 3000;
        /// <summary>
        /// The guild territory (q_zone 401, map model 61, SCENETYPE.ROOM_GUILD_BOSS): one instance a
        /// guild (map id GUILD_MAP_BASE + guild id), where the leader calls the guild's bosses
        /// (q_guildboss: monster id and the guild funds a call costs), each once a day.
        /// </summary>
        public const int GUILD_ZONE = 401;
        public const int GUILD_MAP_MODEL = 61;
        public const long GUILD_MAP_BASE = 6000000;
        public static readonly (int Boss, long Cost)[] GuildBosses = { (30101, 2000), (30102, 5000) };
        public const float BOSS_X = 16f, BOSS_Z = 16f;
        /// <summary>Where each role stood before it entered its guild's territory (role id to map id, model, x, z).</summary>
        public readonly Dictionary<long, (long, int, float, float)> TerritoryBack = new Dictionary<long, (long, int, float, float)>();
        /// <summary>Cards of the draw-card game, and the goods (q_goods id, count) a card may show.</summary>
        public const int CARDS = 5;
        public static readonly (int, int)[] CardGoods = { (GameState.START_POTION, 1), (GameState.START_POTION, 3), (GameState.START_QUICK_POTION, 1), (GameState.START_QUICK_POTION, 2) };
        public readonly Random Dice = new Random();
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
                foreach (MountTable.EquipRow e in MountTable.Equips)
                {
                    m.Equips[e.Pos] = new int[2];
                }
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
        /// <summary>Language ids (the stand-in's own, game.xml) of "no donations of that kind left today" and "you do not have that much" (ResAlert).</summary>
        public const int GUILD_DONATIONS_USED = 990100;
        public const int GUILD_NOT_ENOUGH = 990101;
        /// <summary>Stand-in texts (guild.xml): invitation sent, no such player online, player already in a guild, invitation declined, top level, funds short of the level-up.</summary>
        public const int GUILD_INVITE_SENT = 997000;
        public const int GUILD_NO_SUCH_PLAYER = 997001;
        public const int GUILD_PLAYER_HAS_GUILD = 997002;
        public const int GUILD_INVITE_DECLINED = 997003;
        public const int GUILD_TOP_LEVEL = 997004;
        public const int GUILD_LEVEL_FUNDS = 997005;
        public const int GUILD_BUILD_FUNDS = 997006;
        public const int GUILD_BUFF_CLAIMED = 997007;
        public const int GUILD_HOUSE_FUNDS = 997008;
        public const int GUILD_HOUSE_USED = 997009;
        public const int GUILD_BOSS_FUNDS = 997011;
        public const int GUILD_BOSS_STANDS = 997012;
        public const int GUILD_BOSS_CALLED = 997013;

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleGuild(Session s, object msg)
        {
            Role role = s.Role;
            if (role == null)
            {
                return false;
            }
            if (HandleGuildWar(s, msg))
            {
                return true;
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
                        Send(s, GuildBaseInfo(mine, role));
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
                case ReqGuildInviteMessage m:
                    InviteToGuild(s, mine, m.playerName);
                    return true;
                case ReqGuildInviteAnswerMessage m:
                    AnswerInvite(s, book.Find(m.guildid), m.inviterID, m.answer);
                    return true;
                case ReqGuildLevelUpMessage _:
                    LevelUpGuild(s, mine);
                    return true;
                case ReqGuildBuildMessage m:
                    Build(s, mine, m.buildingtype, m.type);
                    return true;
                case ReqGuildDrawCardMessage m:
                    DrawCard(s, mine, m.pos);
                    return true;
                case ReqGuildPrayMessage m:
                    Pray(s, mine, m.type, m.type == 1 ? m.Praytype : m.Rewardtype);
                    return true;
                case ReqShopBuyMessage m:
                    // Only the guild shop's purchases come here (GameTrade leaves them).
                    GuildShopBuy(s, mine, m.shopID, m.shopCount);
                    return true;
                case ReqGuildCharacterHouseCountMessage _:
                    if (mine != null)
                    {
                        Send(s, new ResGuildCharacterHouseMessage { number = mine.HouseDraws });
                    }
                    return true;
                case ReqGuildCharacterHouseMessage m:
                    HouseDraw(s, mine, m.type);
                    return true;
                case ReqGuildMoneyTreeMessage m:
                    MoneyTree(s, mine, m.type);
                    return true;
                case ReqEnterGuildZoneMessage m:
                    EnterTerritory(s, mine, m.zoneModelId);
                    return true;
                case ReqOutZoneMessage _:
                    // Only reaches here from the guild territory (GameDungeons answers it in its dungeons).
                    LeaveTerritory(s);
                    return true;
                case ReqShowBossListMessage _:
                    if (mine != null)
                    {
                        Send(s, BossList(mine));
                    }
                    return true;
                case ReqCallBossMessage m:
                    CallBoss(s, mine, m.bossModelId);
                    return true;
                case ReqGuildBuffMessage _:
                    ClaimBuff(s, mine);
                    return true;
                case ReqGuildJobUpdateMessage m:
                    ChangeJob(s, mine, m.memberId, m.guildJob);
                    return true;
                case ReqMountInfoMessage _:
                    GuildOnEnterMap(s);
                    return true;
                case ReqMountQHMessage m:
                    MountStarUp(s, m);
                    return true;
                case ReqRideMountMessage m:
                    RideMount(s, m.UsedType);
                    return true;
                case ReqAppHorseMessage m:
                    UseAppearance(s, m.modelID);
                    return true;
                case ReqCollectHorseMessage m:
                    CollectHorse(s, m.collectID);
                    return true;
            }
            return false;
        }

        /// <summary>EQuestType of guild quests (QUESTTYPE_TRADE).</summary>
        private const int QUEST_GUILD = 3;

        /// <summary>The guild quest list: those ROLE holds and, in a guild, those it may still take.</summary>
        private ResTaskListMessage GuildQuests(Role role)
        {
            RoleActivities a = role.Activities;
            ResTaskListMessage res = new ResTaskListMessage();
            bool member = state.Guilds.Of(role.Id) != null;
            foreach (QuestDef q in Quests)
            {
                if (q.Type != QUEST_GUILD)
                {
                    continue;
                }
                RoleQuest rq = a.Quests.Find(r => r.Chapter == q.Chapter && r.TaskId == q.TaskId);
                if (rq != null)
                {
                    res.guildTasks.Add(TaskOf(q, rq));
                }
                else if (member && !a.Done.Contains(q.Chapter * 1000 + q.TaskId))
                {
                    res.guildTasksCanRecv.Add(TaskOf(q, null));
                }
            }
            return res;
        }

        /// <summary>On entering a map and when asked (ReqMountInfo) the client gets its mount (ResMountInfoMessage type 0: the full load).</summary>
        private void GuildOnEnterMap(Session s)
        {
            Send(s, MountInfo(s.Role));
        }

        /// <summary>The full load of ROLE's mount: the mount, its equipment pieces and the appearances it owns.</summary>
        private ResMountInfoMessage MountInfo(Role role)
        {
            Mount mount = state.Guilds.MountOf(role.Id);
            ResMountInfoMessage res = new ResMountInfoMessage { type = 0, MountInfomation = mount.Info() };
            foreach (KeyValuePair<int, int[]> e in mount.Equips)
            {
                res.equis.Add(new MountEquipment { pos = e.Key, hLevel = e.Value[0], Starlevel = e.Value[1] });
            }
            res.appIds.AddRange(mount.Appearances);
            return res;
        }

        /// <summary>Appearance granted when the mount's stars are full (q_mount row 101).</summary>
        public const int FULL_STAR_APPEARANCE = 101;
        /// <summary>Stand-in text (rewards.xml): "collect every mount of this set first".</summary>
        public const int COLLECTION_NOT_COMPLETE = 998030;
        /// <summary>The client's "not enough items for a star-up" (UIMount's auto star-up).</summary>
        public const int MOUNT_NO_ITEMS = 710497;

        /// <summary>
        /// Pays one star-up try: the goods of COST (34050 from Money, others from the bag); when bag
        /// goods are short and the client allows diamonds (useStone 1), STONE diamonds instead of them.
        /// False, paying nothing, when it can't be paid: the role is told what it lacks (ResAlert).
        /// </summary>
        private bool PayStarUp(Session s, Role role, Dictionary<int, int> cost, int stone, int useStone)
        {
            int gold = cost.TryGetValue(GOODS_MONEY, out int g) ? g : 0;
            bool itemsShort = cost.Any(c => c.Key != GOODS_MONEY && role.Bag.Where(i => i.modelId == c.Key).Sum(i => i.count) < c.Value);
            if (role.Money < gold || (itemsShort && (useStone != 1 || role.Gold < stone)))
            {
                Send(s, new ResAlertMessage { index = role.Money < gold ? TIP_NO_COINS : useStone != 1 ? MOUNT_NO_ITEMS : TIP_NO_GEMS });
                return false;
            }
            role.Money -= gold;
            if (itemsShort)
            {
                role.Gold -= stone;
            }
            else
            {
                foreach (KeyValuePair<int, int> c in cost.Where(c => c.Key != GOODS_MONEY))
                {
                    int left = c.Value;
                    foreach (ItemAttribute stack in role.Bag.Where(i => i.modelId == c.Key).ToList())
                    {
                        int used = Math.Min(left, stack.count);
                        TakeFromStack(s, role, stack, used);
                        left -= used;
                        if (left == 0)
                        {
                            break;
                        }
                    }
                }
            }
            if (gold > 0 || itemsShort)
            {
                PushMoney(s, role);
            }
            return true;
        }

        /// <summary>
        /// One star-up try (ReqMountQHMessage): type1 1 the mount's stars, 2 its bone stars, 3 the
        /// equipment piece in slot pos. A try costs the row's goods and gives Mount.STEP progress;
        /// full progress makes a star (a level for equipment). Full stars or an unpaid try fail
        /// (ResStarUpFailed of that type), which also ends the client's auto star-up.
        /// </summary>
        private void MountStarUp(Session s, ReqMountQHMessage m)
        {
            Role role = s.Role;
            Mount mount = state.Guilds.MountOf(role.Id);
            MountTable.MountRow row = MountTable.Row(mount.Id);
            if (m.type1 == 1)
            {
                int need = row.StarNeeds.TryGetValue(mount.Star, out int n) ? n : 0;
                if (need == 0 || !PayStarUp(s, role, row.Cost, row.Stone, m.useStone))
                {
                    Send(s, new ResStarUpFailedMessage { type = 1 });
                    return;
                }
                mount.StarValue += Mount.STEP;
                if (mount.StarValue >= need)
                {
                    mount.Star++;
                    mount.StarValue = 0;
                }
                Send(s, new ResMountQHMessage { type1 = 1, type2 = m.type2, pos = m.pos, Starlevel = mount.Star, Starvalue = mount.StarValue });
                if ((!row.StarNeeds.TryGetValue(mount.Star, out n) || n == 0) && mount.Appearances.Add(FULL_STAR_APPEARANCE))
                {
                    Send(s, new ResAppHorseInfoMessage { ID = FULL_STAR_APPEARANCE });
                }
            }
            else if (m.type1 == 2)
            {
                // Bone stars go up to the mount's tier level; progress by the tier's row, cost by the row of the next bone star.
                MountTable.MountRow costRow = MountTable.Mounts.Find(r => r.Type == 1 && r.Level == Math.Min(mount.BoneStar + 1, MountTable.Mounts.Count(x => x.Type == 1))) ?? row;
                int need = row.BoneNeeds.TryGetValue(mount.BoneStar, out int n) ? n : 0;
                if (need == 0 || mount.BoneStar >= row.Level || !PayStarUp(s, role, costRow.BoneCost, costRow.BoneStone, m.useStone))
                {
                    Send(s, new ResStarUpFailedMessage { type = 2 });
                    return;
                }
                mount.BoneValue += Mount.STEP;
                if (mount.BoneValue >= need)
                {
                    mount.BoneStar++;
                    mount.BoneValue = 0;
                }
                Send(s, new ResMountQHMessage { type1 = 2, type2 = m.type2, pos = m.pos, Starlevel = mount.BoneStar, Starvalue = mount.BoneValue });
            }
            else if (m.type1 == 3)
            {
                MountTable.EquipRow equip = MountTable.Equips.Find(e => e.Pos == m.pos);
                int[] piece;
                if (equip == null || !mount.Equips.TryGetValue(m.pos, out piece))
                {
                    Send(s, new ResStarUpFailedMessage { type = 3 });
                    return;
                }
                int need = equip.Needs.TryGetValue(piece[0], out int n) ? n : 0;
                if (need == 0 || piece[0] >= Mount.EQUIP_MAX || !PayStarUp(s, role, equip.Cost, equip.Stone, m.useStone))
                {
                    Send(s, new ResStarUpFailedMessage { type = 3 });
                    return;
                }
                piece[1] += Mount.STEP;
                if (piece[1] >= need)
                {
                    piece[0]++;
                    piece[1] = 0;
                }
                // The client reads a piece's level from Starlevel and its progress from Starvalue.
                Send(s, new ResMountQHMessage { type1 = 3, type2 = m.type2, pos = m.pos, Starlevel = piece[0], Starvalue = piece[1] });
            }
        }

        /// <summary>Whether ROLE's mount has MODEL: a mount tier it has reached, or an appearance it owns.</summary>
        private static bool HasMountModel(Mount mount, int model)
        {
            MountTable.MountRow r = MountTable.Mounts.Find(x => x.Id == model);
            if (r == null)
            {
                return false;
            }
            return r.Type == 1 ? r.Level <= MountTable.Row(mount.Id).Level : mount.Appearances.Contains(model);
        }

        /// <summary>Shows the mount as MODEL (ResAppHorse ret 1) when the role has it; ret 0 otherwise.</summary>
        private void UseAppearance(Session s, int model)
        {
            Mount mount = state.Guilds.MountOf(s.Role.Id);
            if (!HasMountModel(mount, model))
            {
                Send(s, new ResAppHorseMessage { ret = 0, modelID = mount.ModelId });
                return;
            }
            mount.ModelId = model;
            Send(s, new ResAppHorseMessage { ret = 1, modelID = model });
        }

        /// <summary>The mount collection sets: id, the mounts and appearances of the set, the attribute "addon=value" it gives.</summary>
        private static readonly (int Id, int[] Models, string Bonus)[] CollectionSets =
        {
            (1, new[] { 1, FULL_STAR_APPEARANCE }, "404=30"),
            (2, new[] { 1, 2 }, "404=60"),
        };

        /// <summary>
        /// ReqCollectHorse 0 lists the sets (ResCollectHorse: which models the role has, 0 not
        /// complete, 1 complete, 2 activated); a set id activates that set once it is complete.
        /// </summary>
        private void CollectHorse(Session s, int collectId)
        {
            Mount mount = state.Guilds.MountOf(s.Role.Id);
            if (collectId == 0)
            {
                ResCollectHorseMessage res = new ResCollectHorseMessage();
                foreach ((int id, int[] models, string bonus) in CollectionSets)
                {
                    CollectHorseInfo info = new CollectHorseInfo
                    {
                        collectID = id,
                        success = CollectionState(mount, id, models),
                        // One "job,addon=value" group a job (ItemReward picks the role's own).
                        shuxing = string.Join(";", Enumerable.Range(1, 4).Select(job => job + "," + bonus)),
                    };
                    foreach (int model in models)
                    {
                        info.infos.Add(new CollectHorseItem { horseID = model, collect = HasMountModel(mount, model) });
                    }
                    res.collectList.Add(info);
                }
                Send(s, res);
                return;
            }
            int i = Array.FindIndex(CollectionSets, c => c.Id == collectId);
            if (i < 0)
            {
                return;
            }
            if (CollectionState(mount, collectId, CollectionSets[i].Models) != 1)
            {
                Send(s, new ResAlertMessage { index = COLLECTION_NOT_COMPLETE });
                return;
            }
            mount.Collections.Add(collectId);
            Send(s, new ResCollectHorseSucessMessage { collectID = collectId });
        }

        private static int CollectionState(Mount mount, int id, int[] models)
        {
            return mount.Collections.Contains(id) ? 2 : models.All(x => HasMountModel(mount, x)) ? 1 : 0;
        }

        /// <summary>
        /// Rides (usedType 2) or gets off (3) the mount; everyone on the map sees it. Riding, the role's
        /// speed has the mount's bonus in percent as the mount window shows it; off, its speed on foot.
        /// </summary>
        private void RideMount(Session s, int usedType)
        {
            Role role = s.Role;
            Mount mount = state.Guilds.MountOf(role.Id);
            if (usedType == 2 && !mount.Riding)
            {
                mount.Riding = true;
                role.Speed = GameState.START_SPEED * (100 + MountTable.Row(mount.Id).Speed * 100 / 3000) / 100;
                PushAttributes(s, role);
                foreach (Session other in Sessions)
                {
                    if (other.InMap && other.Role != null && other.Role.MapId == role.MapId)
                    {
                        Send(other, new ResRideMountMessage { playerid = role.Id, MountInfomation = mount.Info() });
                    }
                }
                Send(s, new ResRideMountStatusMessage { playerid = role.Id, UsedType = 1 });
            }
            else if (usedType == 3 && mount.Riding)
            {
                mount.Riding = false;
                role.Speed = GameState.START_SPEED;
                PushAttributes(s, role);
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
            // The creation reply fills the member list after drawing it; the full guild data redraws.
            Send(s, GuildBaseInfo(g, s.Role));
        }

        /// <summary>
        /// A member invites the online role NAME, which has no guild, to G: the role gets the
        /// invitation (ResGuildInvite). An unknown, offline or guilded name gets the inviter a tip.
        /// </summary>
        private void InviteToGuild(Session s, Guild g, string name)
        {
            if (g == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            Session target = Sessions.Find(o => o.Role != null && o.Role.Name == name);
            if (target == null)
            {
                Send(s, new ResAlertMessage { index = GUILD_NO_SUCH_PLAYER });
                return;
            }
            if (state.Guilds.Of(target.Role.Id) != null)
            {
                Send(s, new ResAlertMessage { index = GUILD_PLAYER_HAS_GUILD });
                return;
            }
            g.Invited.Add(target.Role.Id);
            Send(target, new ResGuildInviteMessage
            {
                guildID = g.Id, guildName = g.Name, level = g.Level, rank = state.Guilds.Rank(g),
                inviterID = s.Role.Id, inviterName = s.Role.Name,
            });
            Send(s, new ResAlertMessage { index = GUILD_INVITE_SENT });
        }

        /// <summary>The invited role answers: yes joins G (when it was invited and G has room), no tells the inviter.</summary>
        private void AnswerInvite(Session s, Guild g, long inviterId, bool yes)
        {
            Role role = s.Role;
            if (g == null || !g.Invited.Remove(role.Id))
            {
                return;
            }
            if (!yes)
            {
                foreach (Session other in Sessions.FindAll(o => o.Role != null && o.Role.Id == inviterId))
                {
                    Send(other, new ResAlertMessage { index = GUILD_INVITE_DECLINED });
                }
                return;
            }
            if (state.Guilds.Of(role.Id) != null)
            {
                return;
            }
            if (g.Members.Count >= GuildBook.MaxMembers[Math.Min(g.Level, GuildBook.TopLevel)])
            {
                Send(s, new ResAlertMessage { index = GUILD_FULL });
                return;
            }
            AddMember(g, role);
        }

        /// <summary>
        /// The leader raises G one level when its funds reach the level's cap (GuildBook.MaxMoney),
        /// which the level-up spends; every member gets the new level and funds.
        /// </summary>
        private void LevelUpGuild(Session s, Guild g)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            if (me == null || me.Job != GuildMember.LEADER)
            {
                return;
            }
            if (g.Level >= GuildBook.TopLevel)
            {
                Send(s, new ResAlertMessage { index = GUILD_TOP_LEVEL });
                return;
            }
            long cost = GuildBook.MaxMoney[g.Level];
            if (g.Money < cost)
            {
                Send(s, new ResAlertMessage { index = GUILD_LEVEL_FUNDS });
                return;
            }
            g.Money -= cost;
            g.Level++;
            SendToMembers(g, new ResGuildLevelUpMessage { level = g.Level, gold = g.Money });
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
            if (!agreed)
            {
                // Turned down: the applicant's guild list no longer shows it applied.
                foreach (Session other in Sessions.FindAll(o => o.Role == applicant))
                {
                    Send(other, new ResGuildRemoveJoinMessage { guildId = g.Id });
                }
                return;
            }
            if (state.Guilds.Of(applicant.Id) != null)
            {
                return;
            }
            AddMember(g, applicant);
        }

        /// <summary>
        /// ROLE joins G as a member: it gets its guild, the others the new member.
        /// </summary>
        private void AddMember(Guild g, Role role)
        {
            state.Guilds.WithdrawApplications(role);
            g.Invited.Remove(role.Id);
            GuildMember joined = new GuildMember { Role = role, Job = GuildMember.MEMBER };
            g.Members.Add(joined);
            ResGuildMemberInfoMessage added = new ResGuildMemberInfoMessage { joinType = 1 };
            added.memberList.Add(MemberData(joined));
            foreach (Session other in MemberSessions(g))
            {
                if (other.Role == role)
                {
                    Send(other, GuildInfo(role, g));
                    Send(other, GuildBaseInfo(g, other.Role));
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
            if (me != null && memberId == 0 && (me.Job == GuildMember.DEPUTY || me.Job == GuildMember.ELDER))
            {
                // A deputy or elder steps down (the member window's resign button sends no member).
                me.Job = GuildMember.MEMBER;
                SendToMembers(g, new ResGuildJobUpdateMessage { memberId = me.Role.Id, guildJob = me.Job });
                return;
            }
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

        /// <summary>
        /// The leader raises a building (type 2; type 1 builds one not yet built, which all are) one
        /// level for BUILDING_COST times its level from the guild funds; levels come at once, so
        /// there is no wait to speed up (types 3 and 4). Every member gets the building and funds.
        /// </summary>
        private void Build(Session s, Guild g, int buildingType, int type)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            int level;
            if (me == null || me.Job != GuildMember.LEADER || !g.Buildings.TryGetValue(buildingType, out level)
                || (type != 1 && type != 2) || level >= GuildBook.BUILDING_MAX_LEVEL)
            {
                return;
            }
            long cost = GuildBook.BUILDING_COST * level;
            if (g.Money < cost)
            {
                Send(s, new ResAlertMessage { index = GUILD_BUILD_FUNDS });
                return;
            }
            g.Money -= cost;
            g.Buildings[buildingType] = level + 1;
            // The guild data first (funds), then the building, which the open building view redraws.
            foreach (Session other in MemberSessions(g))
            {
                Send(other, GuildBaseInfo(g, other.Role));
                Send(other, new ResGuildBuildMessage { type = type, Building = Building(g, buildingType) });
            }
        }

        /// <summary>A member buys COUNT of a guild shop offer with its contribution; the goods go into the bag.</summary>
        private void GuildShopBuy(Session s, Guild g, int shopId, int count)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            Offer offer = Array.Find(Shops[(int)ShopType.GuildShop], o => o.ShopId == shopId);
            if (me == null || offer == null || count < 1 || count > 99)
            {
                return;
            }
            long total = (long)offer.Price * count;
            if (me.Contribute < total)
            {
                Send(s, new ResAlertMessage { index = GUILD_NOT_ENOUGH });
                return;
            }
            if (!AddGoods(s, s.Role, new List<(int, int)> { (offer.Goods, count) }))
            {
                return;
            }
            me.Contribute -= total;
            Send(s, new ResGuildContributeMessage
            {
                memberId = s.Role.Id, guildgold = g.Money, myContribute = me.Contribute, myContributeMax = me.Contribute,
                myContributegoldToday = me.GoldToday, myContributestoneToday = me.StoneToday,
            });
            Send(s, new ResShopresMessage { buyOrSale = 1 });
        }

        /// <summary>
        /// The leader draws an heirloom for a member (type 1 the top contributor, 2 an online
        /// member picked at random), paid from the guild funds; the goods go into the winner's bag
        /// and the leader hears who won what. Type 3 (the window's draw shown or closed) only
        /// asks for the count.
        /// </summary>
        private void HouseDraw(Session s, Guild g, int type)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            if (me == null)
            {
                return;
            }
            if (type != 1 && type != 2 || me.Job != GuildMember.LEADER)
            {
                Send(s, new ResGuildCharacterHouseMessage { number = g.HouseDraws });
                return;
            }
            long cost = GuildBook.HOUSE_COST * g.Level;
            if (g.HouseDraws >= g.Level + 1 || g.Money < cost)
            {
                Send(s, new ResAlertMessage { index = g.Money < cost ? GUILD_HOUSE_FUNDS : GUILD_HOUSE_USED });
                return;
            }
            GuildMember winner = null;
            if (type == 1)
            {
                foreach (GuildMember m in g.Members)
                {
                    winner = winner == null || m.Contribute > winner.Contribute ? m : winner;
                }
            }
            else
            {
                List<GuildMember> online = g.Members.FindAll(m => IsOnline(m.Role));
                winner = online[state.Guilds.Dice.Next(online.Count)];
            }
            (int goods, int count) = GuildBook.HouseGoods[state.Guilds.Dice.Next(GuildBook.HouseGoods.Length)];
            if (!AddGoods(SessionOf(winner.Role), winner.Role, new List<(int, int)> { (goods, count) }))
            {
                return;
            }
            g.Money -= cost;
            g.HouseDraws++;
            // The guild data first (funds), then the draw, which the open house view shows.
            foreach (Session other in MemberSessions(g))
            {
                Send(other, GuildBaseInfo(g, other.Role));
            }
            Send(s, new ResGuildCharacterHouseMessage { number = g.HouseDraws, playerName = winner.Role.Name, goodsindex = goods, goodsnumber = count });
        }

        /// <summary>
        /// The money tree: type 1 waters it (gold for the member, a wait before the next), type 2
        /// skips the wait for diamonds, type 3 takes the gold of the full tree once a day. The
        /// reply (type 1 after a watering) carries the tree.
        /// </summary>
        private void MoneyTree(Session s, Guild g, int type)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            if (me == null || g.Level < GuildBook.TopLevel)
            {
                return;
            }
            Role role = s.Role;
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            int replyType = 0;
            if (type == 1 && me.Waterings < GuildBook.TREE_WATERINGS && me.WaterCooling <= now)
            {
                me.Waterings++;
                me.WaterCooling = me.Waterings < GuildBook.TREE_WATERINGS ? now + GuildBook.TREE_COOLING_MS : 0;
                role.Money += GuildBook.TREE_GOLD;
                PushMoney(s, role);
                replyType = 1;
            }
            else if (type == 2 && me.WaterCooling > now)
            {
                if (role.Gold < GuildBook.TREE_SKIP_GEMS)
                {
                    Send(s, new ResAlertMessage { index = GUILD_NOT_ENOUGH });
                    return;
                }
                role.Gold -= GuildBook.TREE_SKIP_GEMS;
                me.WaterCooling = 0;
                PushMoney(s, role);
            }
            else if (type == 3 && me.Waterings >= GuildBook.TREE_WATERINGS && !me.TreeClaimed)
            {
                me.TreeClaimed = true;
                role.Money += GuildBook.TREE_FULL_GOLD;
                PushMoney(s, role);
            }
            Send(s, new ResGuildMoneyTreeMessage { type = replyType, MoneyTree = Tree(me) });
        }

        private static TradeMoneyTree Tree(GuildMember me)
        {
            return new TradeMoneyTree
            {
                WaterNum = me.Waterings, WaterVaule = me.Waterings, MaxWaterNum = GuildBook.TREE_WATERINGS,
                CoolingTime = me.WaterCooling, RewardGold = GuildBook.TREE_GOLD, StoneNum = GuildBook.TREE_SKIP_GEMS,
                IsGetReward = me.TreeClaimed ? 1 : 0,
            };
        }

        /// <summary>A member goes to its guild's territory (the guild zone's map), leaving its place to come back to.</summary>
        private void EnterTerritory(Session s, Guild g, int zone)
        {
            Role role = s.Role;
            if (g == null || zone != GuildBook.GUILD_ZONE || role.MapModelId == GuildBook.GUILD_MAP_MODEL || role.Dungeons.Zone != 0)
            {
                return;
            }
            state.Guilds.TerritoryBack[role.Id] = (role.MapId, role.MapModelId, role.X, role.Z);
            role.MapId = GuildBook.GUILD_MAP_BASE + g.Id;
            role.MapModelId = GuildBook.GUILD_MAP_MODEL;
            role.X = GameState.START_X;
            role.Z = GameState.START_Z;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>Back from the territory to where the role stood before.</summary>
        private void LeaveTerritory(Session s)
        {
            Role role = s.Role;
            (long, int, float, float) back;
            if (role.MapModelId != GuildBook.GUILD_MAP_MODEL || !state.Guilds.TerritoryBack.TryGetValue(role.Id, out back))
            {
                return;
            }
            state.Guilds.TerritoryBack.Remove(role.Id);
            (role.MapId, role.MapModelId, role.X, role.Z) = back;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>The guild's bosses and their state (Guildboss.BossState: 0 fighting, 1 killed, 2 may be called).</summary>
        private ResShowBossListMessage BossList(Guild g)
        {
            ResShowBossListMessage res = new ResShowBossListMessage();
            foreach ((int boss, long cost) in GuildBook.GuildBosses)
            {
                int st = !g.BossesCalled.Contains(boss) ? 2 : g.Boss != null && g.Boss.ModelId == boss && !g.Boss.Dead ? 0 : 1;
                res.BossInfo.Add(new BossInfo { boosid = boss, state = st });
            }
            return res;
        }

        /// <summary>
        /// The leader, in the territory, calls boss BOSSID (once a day, for its cost from the guild
        /// funds, while no other stands): it appears in the territory for the members there to fight.
        /// </summary>
        private void CallBoss(Session s, Guild g, int bossId)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            int i = Array.FindIndex(GuildBook.GuildBosses, b => b.Boss == bossId);
            if (me == null || i < 0 || me.Job != GuildMember.LEADER || s.Role.MapId != GuildBook.GUILD_MAP_BASE + g.Id)
            {
                return;
            }
            if (g.BossesCalled.Contains(bossId))
            {
                Send(s, new ResAlertMessage { index = GUILD_BOSS_CALLED });
                return;
            }
            if (g.Boss != null && !g.Boss.Dead)
            {
                Send(s, new ResAlertMessage { index = GUILD_BOSS_STANDS });
                return;
            }
            long cost = GuildBook.GuildBosses[i].Cost;
            if (g.Money < cost)
            {
                Send(s, new ResAlertMessage { index = GUILD_BOSS_FUNDS });
                return;
            }
            g.Money -= cost;
            g.BossesCalled.Add(bossId);
            g.Boss = SpawnMonster(s.Role.MapId, s.Role.Line, bossId, GuildBook.BOSS_X, GuildBook.BOSS_Z, false);
            SendToMembers(g, BossList(g));
        }

        /// <summary>A member claims the guild buff once a day (ResGuildBuff greys the button; the guild info after it keeps it claimed on the Info page).</summary>
        private void ClaimBuff(Session s, Guild g)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            if (me == null)
            {
                return;
            }
            if (me.BuffClaimed)
            {
                Send(s, new ResAlertMessage { index = GUILD_BUFF_CLAIMED });
                return;
            }
            me.BuffClaimed = true;
            Send(s, new ResGuildBuffMessage());
            Send(s, GuildBaseInfo(g, s.Role));
        }

        /// <summary>
        /// A member turns card POS (1-5) of today's draw: it shows goods picked at random from
        /// GuildBook.CardGoods, which go into the bag. A card turns once a day.
        /// </summary>
        private void DrawCard(Session s, Guild g, int pos)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            if (me == null || pos < 1 || pos > GuildBook.CARDS || me.Cards[pos - 1] != 0)
            {
                return;
            }
            (int goods, int count) = GuildBook.CardGoods[state.Guilds.Dice.Next(GuildBook.CardGoods.Length)];
            if (!AddGoods(s, s.Role, new List<(int, int)> { (goods, count) }))
            {
                return;
            }
            me.Cards[pos - 1] = goods;
            me.CardCounts[pos - 1] = count;
            Send(s, new ResGuildDrawCardMessage { pos = pos, goodindex = goods, goodsnumber = count });
        }

        /// <summary>
        /// Type 1: the member prays KIND once a day, paying its price and earning contribution;
        /// type 2: claims the reward of a prayer made (potions, and with the shrine above level 1
        /// quick potions as the building's bonus). The reply lists what may still be prayed and claimed.
        /// </summary>
        private void Pray(Session s, Guild g, int type, int kind)
        {
            GuildMember me = g != null ? g.Member(s.Role.Id) : null;
            if (me == null || kind < 1 || kind > GuildBook.PRAYERS.Length)
            {
                return;
            }
            Role role = s.Role;
            int i = kind - 1;
            var prayer = GuildBook.PRAYERS[i];
            ResGuildPrayMessage res = new ResGuildPrayMessage();
            if (type == 1 && !me.Prayed[i])
            {
                if ((kind == 3 ? role.Gold : role.Money) < prayer.price)
                {
                    Send(s, new ResAlertMessage { index = GUILD_NOT_ENOUGH });
                    return;
                }
                if (kind == 3)
                {
                    role.Gold -= prayer.price;
                }
                else
                {
                    role.Money -= prayer.price;
                }
                me.Prayed[i] = true;
                me.Contribute += prayer.contribution;
                PushMoney(s, role);
                SendToMembers(g, new ResGuildContributeMessage
                {
                    memberId = role.Id, guildgold = g.Money, myContribute = me.Contribute, myContributeMax = me.Contribute,
                    myContributegoldToday = me.GoldToday, myContributestoneToday = me.StoneToday,
                });
            }
            else if (type == 2 && me.Prayed[i] && !me.PrayClaimed[i])
            {
                List<(int, int)> goods = new List<(int, int)> { (GameState.START_POTION, prayer.potions) };
                int bonus = g.Buildings[3] - 1;
                if (bonus > 0)
                {
                    goods.Add((GameState.START_QUICK_POTION, bonus));
                }
                if (!AddGoods(s, role, goods))
                {
                    return;
                }
                me.PrayClaimed[i] = true;
                res.GetReward.Add(new GuildRawardGoods { goodindex = GameState.START_POTION, goodsnumber = prayer.potions });
                if (bonus > 0)
                {
                    res.GetRewardByBuilding.Add(new GuildRawardGoods { goodindex = GameState.START_QUICK_POTION, goodsnumber = bonus });
                }
            }
            else
            {
                return;
            }
            for (int k = 0; k < GuildBook.PRAYERS.Length; k++)
            {
                if (!me.Prayed[k])
                {
                    res.canPrayIndex.Add(k + 1);
                }
                else if (!me.PrayClaimed[k])
                {
                    res.canRewardIndex.Add(k + 1);
                }
            }
            Send(s, res);
        }

        /// <summary>The member's pray panel: each prayer's price, contribution and whether it was made or its reward is waiting.</summary>
        private static TradePray Prayers(GuildMember me)
        {
            TradePray pray = new TradePray();
            for (int k = 0; k < GuildBook.PRAYERS.Length; k++)
            {
                var prayer = GuildBook.PRAYERS[k];
                pray.PrayList.Add(new TradePrayItem
                {
                    PrayType = k + 1, Gold = prayer.price, Contribution = prayer.contribution,
                    Stone = k == 2 ? prayer.price : 0, IsPray = me.Prayed[k] ? 1 : 0,
                });
                pray.PrayRewardList.Add(new PrayRewardItem { PrayType = k + 1, PrayIndex = k + 1, IsReward = me.Prayed[k] && !me.PrayClaimed[k] ? 0 : 1 });
            }
            return pray;
        }

        private static TradeBuilding Building(Guild g, int type)
        {
            return new TradeBuilding { BuildingType = type, BuildingCurLv = g.Buildings[type], BuildingMaxLv = GuildBook.BUILDING_MAX_LEVEL, BuildingActive = 1, BuildingDesc = 997020 + type };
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
                res.citywartradeid = state.CityWar.Holder;
                res.cityJob = CityJob(role);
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

        /// <summary>The whole guild as VIEWER sees it (its own prayers).</summary>
        private ResGuildBaseInfoMessage GuildBaseInfo(Guild g, Role viewer)
        {
            ResGuildBaseInfoMessage res = new ResGuildBaseInfoMessage { baseInfo = BaseInfo(g) };
            GuildMember me = g.Member(viewer.Id);
            if (me != null)
            {
                res.baseInfo.isBuff = me.BuffClaimed;
                res.baseInfo.Pray = Prayers(me);
                res.baseInfo.Moneytree = Tree(me);
                res.baseInfo.DrawCard = new TradeDrawCard();
                for (int i = 0; i < GuildBook.CARDS; i++)
                {
                    res.baseInfo.DrawCard.CardList.Add(new Card { CardPos = i + 1, CardIndex = me.Cards[i], Cardnum = me.CardCounts[i] });
                }
            }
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
            foreach (int type in g.Buildings.Keys)
            {
                data.Building.Add(Building(g, type));
            }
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
                fight = r.Power, contribute = m.Contribute, contributeMax = m.Contribute, contributegold = m.GoldToday, contributestone = m.StoneToday,
                online = IsOnline(r), place = IsOnline(r) ? (int)r.MapModelId : 0, isjoinguildwar = GuildWars.Fighters.Contains(r.Id),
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
