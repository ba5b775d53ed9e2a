// Stand-in for the game's servers: the game server's fighting: monsters of each map (spawned from the client's map<N>_monster_config and monster table), moving, skills, damage, monster deaths, exp, drops and pick-up, monsters hitting roles, quest kills and the team's loot roll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A monster standing in a map line: its entity id, its model (monster table q_id), where, and its life.</summary>
    public sealed class WorldMonster
    {
        public long Id;
        public int ModelId;
        public long MapId;
        public int Line;
        public float X, Z;
        /// <summary>Where it spawned and goes back to when it respawns or loses its role.</summary>
        public float HomeX, HomeZ;
        public int Level;
        public int Hp, MaxHp;
        /// <summary>Exp a kill gives (q_exp).</summary>
        public long Exp;
        public bool Dead;
        /// <summary>False for monsters another part spawned once (a dungeon's): they stay dead.</summary>
        public bool Respawns = true;
        public DateTime RespawnAt;
        /// <summary>The role it fights (the last that hit it, or one that came near); 0 for none.</summary>
        public long TargetRole;
        public DateTime NextBlow;
    }

    /// <summary>Goods lying on the ground after a kill, kept for the role that may pick them up.</summary>
    public sealed class GroundDrop
    {
        public long Id;
        public int ModelId;
        public int Count;
        public long MapId;
        public int Line;
        public float X, Z;
        /// <summary>Roles that see it and may pick it up.</summary>
        public readonly List<long> Owners = new List<long>();
    }

    /// <summary>A team's roll for one drop: who may roll, what each rolled (0 = gave up), and when it ends.</summary>
    public sealed class LootRoll
    {
        public long Id;
        /// <summary>The goods as the roll window shows them (id = the drop's id).</summary>
        public ItemAttribute Item;
        public readonly List<long> Members = new List<long>();
        public readonly Dictionary<long, int> Rolls = new Dictionary<long, int>();
        public DateTime Ends;
        /// <summary>The role that got the goods; 0 while rolling or when no one rolled.</summary>
        public long Winner;
    }

    public partial class GameTcp
    {
        /// <summary>Seconds a team has to roll for a drop.</summary>
        public const int ROLL_SECONDS = 30;
        /// <summary>Seconds a killed monster of a map stays dead.</summary>
        public const int RESPAWN_SECONDS = 10;
        /// <summary>Distance at which a monster notices a role and hits it, and at which a role picks up a drop.</summary>
        public const float MONSTER_REACH = 4f, PICKUP_REACH = 20f;
        /// <summary>Distance within which a monster runs after the role that hit it.</summary>
        public const float MONSTER_CHASE = 15f;
        /// <summary>Seconds between two blows of a monster.</summary>
        public const float MONSTER_BLOW_SECONDS = 1.5f;
        /// <summary>MP a living role in a map gets back each second.</summary>
        public const uint MP_REGEN = 1;

        /// <summary>A row of the client's monster table (monster_basic.xml) the server needs.</summary>
        private sealed class MonsterRow
        {
            public int Id, Level, MaxHp;
            public long Exp;
            public string Name;
            public bool CanBeAttacked;
        }

        /// <summary>A row of the client's skill table (skill_basic.xml): range, MP cost and shared cooldown.</summary>
        private sealed class SkillRow
        {
            public int Id, Level, Job;
            /// <summary>q_default_study 1: every role of its class knows it from the start.</summary>
            public bool Default;
            public float Range;
            public int NeedMp;
            /// <summary>q_public_cd: ms before the role may cast anything again.</summary>
            public int PublicCdMs;
        }

        private static Dictionary<int, MonsterRow> monsterRows;
        private static Dictionary<string, SkillRow> skillRows;
        /// <summary>Monster areas of each map (q_mapid): monster name, count, centre and radius.</summary>
        private static List<(int MapId, string Name, int Num, float X, float Z, float Radius)> monsterAreas;

        /// <summary>What each monster model drops (goods q_id, count); no entry drops nothing.</summary>
        private static readonly Dictionary<int, (int Goods, int Count)[]> MonsterDrops = new Dictionary<int, (int, int)[]>
        {
            { WOLF, new[] { (GameState.START_POTION, 1) } },
        };

        private readonly List<WorldMonster> monsters = new List<WorldMonster>();
        private readonly List<GroundDrop> drops = new List<GroundDrop>();
        private readonly HashSet<string> spawnedLines = new HashSet<string>();
        private readonly List<LootRoll> rolls = new List<LootRoll>();
        /// <summary>When each role (by id) may cast again (the shared cooldown of its last skill).</summary>
        private readonly Dictionary<long, DateTime> castReady = new Dictionary<long, DateTime>();
        private readonly Random dice = new Random();
        /// <summary>Entity ids of monsters and drops, unique in the process: a client that met another server run never mistakes a new one for one it still holds.</summary>
        private static long nextMonsterId = 700001, nextDropId = 800001;
        private long nextRollId = 1;
        private Timer fightTimer;
        private DateTime nextMpRegen;

        /// <summary>Every monster in the world, living or dead (read under lock(state)).</summary>
        public List<WorldMonster> Monsters
        {
            get { lock (state) { return new List<WorldMonster>(monsters); } }
        }

        /// <summary>The team rolls, running and ended (read under lock(state)).</summary>
        public List<LootRoll> Rolls
        {
            get { lock (state) { return new List<LootRoll>(rolls); } }
        }

        /// <summary>Goods lying on the ground (read under lock(state)).</summary>
        public List<GroundDrop> Drops
        {
            get { lock (state) { return new List<GroundDrop>(drops); } }
        }

        private static void LoadFightData()
        {
            if (monsterRows != null)
            {
                return;
            }
            Dictionary<int, MonsterRow> rows = new Dictionary<int, MonsterRow>();
            foreach (XElement e in XmlRows("xml_monster_monster_basic.unity3d", "q_monster"))
            {
                MonsterRow row = new MonsterRow
                {
                    Id = IntAt(e, "q_id"), Level = Math.Max(1, IntAt(e, "q_lvl")), MaxHp = Math.Max(1, IntAt(e, "q_maxhp")),
                    Exp = IntAt(e, "q_exp"), Name = (string)e.Attribute("q_name"), CanBeAttacked = IntAt(e, "q_canbeatk") == 1,
                };
                rows[row.Id] = row;
            }
            Dictionary<string, SkillRow> skills = new Dictionary<string, SkillRow>();
            foreach (XElement e in XmlRows("xml_skill_skill_basic.unity3d", "q_skill_model"))
            {
                SkillRow row = new SkillRow
                {
                    Id = IntAt(e, "q_skillID"), Range = IntAt(e, "q_range_limit"),
                    NeedMp = IntAt(e, "q_need_mp"), PublicCdMs = IntAt(e, "q_public_cd"), Job = IntAt(e, "q_skill_job"), Default = IntAt(e, "q_default_study") == 1,
                };
                string key = (string)e.Attribute("q_skillID_q_grade");
                row.Level = key != null && key.Contains("_") ? int.Parse(key.Substring(key.IndexOf('_') + 1)) : 1;
                skills[row.Id + "_" + row.Level] = row;
            }
            List<(int, string, int, float, float, float)> areas = new List<(int, string, int, float, float, float)>();
            string android = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android"));
            if (android != null)
            {
                foreach (string dir in Directory.GetDirectories(android, "xml_monsterconfing_map*_monster_config.unity3d"))
                {
                    foreach (XElement e in XmlRows(Path.GetFileName(dir), "q_scene_monster_area"))
                    {
                        areas.Add((IntAt(e, "q_mapid"), (string)e.Attribute("q_name"), IntAt(e, "q_monster_num"),
                            FloatAt(e, "q_center_x"), FloatAt(e, "q_center_y"), FloatAt(e, "q_radius")));
                    }
                }
            }
            skillRows = skills;
            monsterAreas = areas;
            monsterRows = rows;
        }

        /// <summary>The elements named ROW of the xml files of data bundle BUNDLE (a folder of Assets' Android data).</summary>
        private static IEnumerable<XElement> XmlRows(string bundle, string row)
        {
            string dir = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android", bundle));
            if (dir == null || !Directory.Exists(dir))
            {
                return new XElement[0];
            }
            return Directory.GetFiles(dir, "*.xml").SelectMany(f => XDocument.Load(f).Descendants(row)).ToList();
        }

        private static int IntAt(XElement e, string name)
        {
            int v;
            return int.TryParse((string)e.Attribute(name), out v) ? v : 0;
        }

        private static float FloatAt(XElement e, string name)
        {
            float v;
            return float.TryParse((string)e.Attribute(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0f;
        }

        /// <summary>
        /// Puts a monster of model MODELID into map MAPID, line LINE at (X, Z), with the HP, level and
        /// exp of the monster table; it appears to the roles there. RESPAWNS false: it stays dead
        /// once killed (for a dungeon's monsters).
        /// </summary>
        public WorldMonster SpawnMonster(long mapId, int line, int modelId, float x, float z, bool respawns = true)
        {
            lock (state)
            {
                WorldMonster m = NewMonster(mapId, line, modelId, x, z, respawns);
                ShowMonster(m);
                return m;
            }
        }

        private WorldMonster NewMonster(long mapId, int line, int modelId, float x, float z, bool respawns)
        {
            LoadFightData();
            MonsterRow row;
            monsterRows.TryGetValue(modelId, out row);
            WorldMonster m = new WorldMonster
            {
                Id = nextMonsterId++, ModelId = modelId, MapId = mapId, Line = line, X = x, Z = z, HomeX = x, HomeZ = z,
                Level = row != null ? row.Level : 1, MaxHp = row != null ? row.MaxHp : 1, Exp = row != null ? row.Exp : 0, Respawns = respawns,
            };
            m.Hp = m.MaxHp;
            monsters.Add(m);
            StartFightTimer();
            return m;
        }

        /// <summary>The first time a role enters a map line, its monster areas are filled (monsters that can be attacked; NPCs are GameWorld's), and its field bosses that are up stand there.</summary>
        private void SpawnMapMonsters(long mapId, int line)
        {
            LoadFightData();
            if (!spawnedLines.Add(mapId + "/" + line))
            {
                return;
            }
            foreach (var area in monsterAreas.Where(a => a.MapId == mapId))
            {
                MonsterRow row = monsterRows.Values.FirstOrDefault(r => r.Name == area.Name);
                if (row == null || !row.CanBeAttacked)
                {
                    continue;
                }
                for (int i = 0; i < area.Num; i++)
                {
                    // Spread evenly on the area's circle.
                    double angle = 2 * Math.PI * i / Math.Max(1, area.Num);
                    float x = area.X + area.Radius * (float)Math.Cos(angle);
                    float z = area.Z + area.Radius * (float)Math.Sin(angle);
                    NewMonster(mapId, line, row.Id, x, z, true);
                }
            }
            SpawnFieldBosses(mapId, line);
        }

        /// <summary>The monster as its client sees it; its speed in thousandths of a unit a second, as the roles' (3 a second).</summary>
        private static MonsterAttribute MonsterInfo(WorldMonster m)
        {
            return new MonsterAttribute
            {
                id = m.Id, type = 1, modelId = m.ModelId, m_fPosX = m.X, m_fPosZ = m.Z, m_fSpeed = 3000f,
                m_wState = 0, nLevel = m.Level, wHp = m.Hp, maxHp = m.MaxHp, MonsertName = "", npcRes = "", ownerName = "", strMasterName = "", dynaBlocks = "",
            };
        }

        private static DropGoodsAttribute DropInfo(GroundDrop d, long playerId)
        {
            return new DropGoodsAttribute { playerid = playerId, pos_x = d.X, pos_z = d.Z, goodid = d.Id, goodindex = d.ModelId, OrgName = "" };
        }

        /// <summary>Puts the living monsters of the role's map line, and the drops it may pick up, into the objects sent on entering the map.</summary>
        private void MonstersOnEnterMap(Role role, ResRoundObjectsMessage round)
        {
            SpawnMapMonsters(role.MapId, role.Line);
            foreach (WorldMonster m in monsters)
            {
                if (!m.Dead && m.MapId == role.MapId && m.Line == role.Line)
                {
                    round.monster.Add(MonsterInfo(m));
                }
            }
            foreach (GroundDrop d in drops)
            {
                if (d.MapId == role.MapId && d.Line == role.Line && d.Owners.Contains(role.Id))
                {
                    round.goods.Add(DropInfo(d, role.Id));
                }
            }
        }

        /// <summary>The role knows the skills every role of its class starts with (q_default_study), at level 1.</summary>
        private static void DefaultSkills(Role role)
        {
            LoadFightData();
            foreach (SkillRow row in skillRows.Values)
            {
                if (row.Default && row.Job == role.Job && row.Level == 1 && !role.Skills.ContainsKey(row.Id))
                {
                    role.Skills[row.Id] = 1;
                }
            }
        }

        /// <summary>Sessions whose roles are in map MAPID, line LINE.</summary>
        private List<Session> InMapLine(long mapId, int line)
        {
            return Sessions.FindAll(x => x.InMap && x.Role != null && x.Role.MapId == mapId && x.Role.Line == line);
        }

        private void ShowMonster(WorldMonster m)
        {
            ResRoundObjectsMessage round = new ResRoundObjectsMessage();
            round.monster.Add(MonsterInfo(m));
            foreach (Session other in InMapLine(m.MapId, m.Line))
            {
                Send(other, round);
            }
        }

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleFight(Session s, object msg)
        {
            if (s.Role == null)
            {
                return false;
            }
            switch (msg)
            {
                case ReqUseSkillMessage m:
                    UseSkill(s, s.Role, m);
                    return true;
                case ReqPickUpMessage m:
                    PickUp(s, s.Role, m);
                    return true;
                case ReqRollMessage m:
                    Roll(s, s.Role, m);
                    return true;
                case ReqShapeMoveMessage m:
                    Moved(s, s.Role, m.x, m.z, new ResShapeMoveMessage
                    {
                        gametime = m.gametime, TargetID = s.Role.Id, TargetType = TYPE_ROLE_PLAYER, fStartX = m.x, fStartZ = m.z, fDirX = m.v3x, fDirZ = m.v3z,
                    });
                    return true;
                case ReqTouchMoveMessage m:
                    Moved(s, s.Role, m.x1, m.z1, new ResTouchMoveMessage
                    {
                        gametime = m.gametime, targetID = s.Role.Id, targetType = TYPE_ROLE_PLAYER, startX = m.x1, startZ = m.z1, destX = m.x2, destZ = m.z2,
                    });
                    return true;
                case ReqShapeMoveStopMessage m:
                    Moved(s, s.Role, m.endX, m.endZ, new ResStopMoveMessage
                    {
                        gametime = m.gametime, targetID = s.Role.Id, targetType = TYPE_ROLE_PLAYER, endX = m.endX, endZ = m.endZ,
                    });
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The role is at (X, Z), the place its client reports as it starts, turns or stops; the other
        /// players of its map line see the move (MOVE, a Res*Move message).
        /// </summary>
        private void Moved(Session s, Role role, float x, float z, object move)
        {
            if (!s.InMap || role.Hp == 0)
            {
                return;
            }
            role.X = x;
            role.Z = z;
            foreach (Session other in InMapLine(role.MapId, role.Line))
            {
                if (other != s)
                {
                    Send(other, move);
                }
            }
        }

        /// <summary>The role's attack: 10, 5 a level, and 15 with a weapon on.</summary>
        private static int RoleAttack(Role role)
        {
            return 10 + 5 * role.Level + (role.Equips.Count > 0 ? 15 : 0);
        }

        /// <summary>ROLE casts SKILL: its MP (q_need_mp) is spent and pushed; the damage of the blow, the role's attack times (1 + half a level above the first).</summary>
        private int SpendCast(Session s, Role role, SkillRow skill)
        {
            if (skill.NeedMp > 0)
            {
                role.Mp -= (uint)skill.NeedMp;
                Send(s, new ResPlayerMpChangeMessage { personId = role.Id, currentMp = (int)role.Mp });
            }
            return RoleAttack(role) * (2 + skill.Level - 1) / 2;
        }

        /// <summary>The q_skill row of ROLE's level of skill SKILLID (level 1 when not learned); null when the data has none.</summary>
        private SkillRow SkillOf(Role role, int skillId)
        {
            LoadFightData();
            int level;
            if (!role.Skills.TryGetValue(skillId, out level))
            {
                level = 1;
            }
            SkillRow skill;
            skillRows.TryGetValue(skillId + "_" + level, out skill);
            return skill;
        }

        /// <summary>
        /// A learned skill (or the class's basic attack) on a living monster of the role's map within
        /// the skill's range (q_range_limit, plus the monster's reach), once the shared cooldown of the
        /// role's last skill (q_public_cd) is over: it costs its MP (q_need_mp) (the client keeps each
        /// skill's own cooldown, q_cd), starts on every client there (ResBeginSkill) and hits for the
        /// role's attack times (1 + half a level above the first) (ResSkillHurtResult, ResMonsterHpChange).
        /// Anything else fails (ResBeginSkillFail).
        /// </summary>
        private void UseSkill(Session s, Role role, ReqUseSkillMessage m)
        {
            SkillRow skill = SkillOf(role, m.SkillID);
            WorldMonster target = m.TargetType == TYPE_ROLE_MONSTER ? monsters.Find(x => x.Id == m.TargetID && !x.Dead && x.MapId == role.MapId && x.Line == role.Line) : null;
            bool known = skill != null && role.Skills.ContainsKey(m.SkillID);
            DateTime ready;
            bool cooling = castReady.TryGetValue(role.Id, out ready) && ready > DateTime.UtcNow;
            if (!known || target == null || role.Hp == 0 || cooling || role.Mp < skill.NeedMp
                || Distance(role.X, role.Z, target.X, target.Z) > skill.Range + MONSTER_REACH)
            {
                Send(s, new ResBeginSkillFailMessage { CasterID = role.Id, CasterType = TYPE_ROLE_PLAYER });
                return;
            }
            castReady[role.Id] = DateTime.UtcNow.AddMilliseconds(skill.PublicCdMs);
            int damage = SpendCast(s, role, skill);
            ResBeginSkillMessage begin = new ResBeginSkillMessage
            {
                CasterID = role.Id, CasterType = TYPE_ROLE_PLAYER, SkillID = m.SkillID, TargetID = target.Id, TargetType = TYPE_ROLE_MONSTER,
                x = target.X, y = target.Z, SkillUseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            };
            target.Hp = Math.Max(0, target.Hp - damage);
            target.TargetRole = role.Id;
            CityWarHurt(role, target, damage);
            FieldBossHurt(role, target, damage);
            ResSkillHurtResultMessage hurt = new ResSkillHurtResultMessage
            {
                CasterID = role.Id, CasterType = TYPE_ROLE_PLAYER, TargetID = target.Id, TargetType = TYPE_ROLE_MONSTER, SkillID = m.SkillID, HpHurt = damage,
            };
            foreach (Session other in InMapLine(role.MapId, role.Line))
            {
                Send(other, begin);
                Send(other, hurt);
                Send(other, new ResMonsterHpChangeMessage { monsterId = target.Id, currentHp = target.Hp });
            }
            if (target.Hp == 0)
            {
                KillMonster(s, role, target);
            }
        }

        private const int TYPE_ROLE_PLAYER = 1, TYPE_ROLE_MONSTER = 2;

        private static float Distance(float x1, float z1, float x2, float z2)
        {
            return (float)Math.Sqrt((x1 - x2) * (x1 - x2) + (z1 - z2) * (z1 - z2));
        }

        /// <summary>The monster dies on every client of its map line and waits for its respawn; then the kill counts (OnMonsterKilled).</summary>
        private void KillMonster(Session s, Role role, WorldMonster m)
        {
            m.Dead = true;
            m.TargetRole = 0;
            m.RespawnAt = DateTime.UtcNow.AddSeconds(RESPAWN_SECONDS);
            foreach (Session other in InMapLine(m.MapId, m.Line))
            {
                Send(other, new ResMonsterDieMessage { monsterId = m.Id });
            }
            if (!m.Respawns)
            {
                monsters.Remove(m);
            }
            OnMonsterKilled(s, role, m);
        }

        /// <summary>
        /// A kill by the role of session S: exp (the monster's q_exp), the monster's drops on the
        /// ground for the role, and one more toward each held quest that asks for that monster
        /// (ResTaskChange; the quest becomes deliverable when its count is reached). Other parts
        /// (dungeons, guild, battlefield) hook their own counting here.
        /// </summary>
        public void OnMonsterKilled(Session s, Role role, WorldMonster m)
        {
            if (m.Exp > 0)
            {
                PushExp(s, role, m.Exp);
            }
            DropLoot(s, role, m);
            CountQuestKill(s, role, m.ModelId);
            DungeonKill(s, role, m);
            TowerOnMonsterKilled(s, role, m);
            CityWarKill(m);
            FieldBossKill(role, m);
            PrestigeForDeed(role, DEED_KILL, m.ModelId);
        }

        /// <summary>
        /// The monster's drops: for a killer in a team with other members in the map (or played by
        /// the server) each is rolled for (StartRoll); otherwise they fall around it, seen by the
        /// killer alone.
        /// </summary>
        private void DropLoot(Session s, Role role, WorldMonster m)
        {
            (int Goods, int Count)[] list;
            if (!MonsterDrops.TryGetValue(m.ModelId, out list))
            {
                return;
            }
            List<long> team = TeamHere(role);
            ResRoundObjectsMessage round = new ResRoundObjectsMessage();
            foreach ((int goods, int count) in list)
            {
                if (team.Count > 1)
                {
                    StartRoll(team, goods, count);
                    continue;
                }
                GroundDrop d = new GroundDrop { Id = nextDropId++, ModelId = goods, Count = count, MapId = m.MapId, Line = m.Line, X = m.X, Z = m.Z };
                d.Owners.Add(role.Id);
                drops.Add(d);
                round.goods.Add(DropInfo(d, role.Id));
            }
            if (round.goods.Count > 0)
            {
                Send(s, round);
            }
        }

        /// <summary>The role's team members in its map line, or played by the server; just the role without a team.</summary>
        private List<long> TeamHere(Role role)
        {
            List<long> here = new List<long> { role.Id };
            if (role.Trade.Team == null)
            {
                return here;
            }
            foreach (long id in role.Trade.Team.Members)
            {
                Session other = OnlineSession(id);
                Role member = other != null ? other.Role : RoleById(id);
                if (id == role.Id || member == null)
                {
                    continue;
                }
                if (other != null ? other.InMap && member.MapId == role.MapId && member.Line == role.Line : member.Trade.Online)
                {
                    here.Add(id);
                }
            }
            return here;
        }

        /// <summary>
        /// A roll for COUNT goods GOODS among MEMBERS: each member's client gets the roll window
        /// (ResPushRolls, ROLL_SECONDS to answer); members the server plays roll at once.
        /// </summary>
        private void StartRoll(List<long> members, int goods, int count)
        {
            LootRoll r = new LootRoll
            {
                Id = nextRollId++, Ends = DateTime.UtcNow.AddSeconds(ROLL_SECONDS),
                Item = new ItemAttribute { id = nextDropId++, type = 500, modelId = goods, count = count },
            };
            r.Members.AddRange(members);
            rolls.Add(r);
            ResPushRollsMessage push = new ResPushRollsMessage { rollsID = r.Id, countDown = ROLL_SECONDS * 1000L };
            push.equip.Add(ProtoBuf.Serializer.ChangeType<ItemAttribute, com.game.proto.Goods>(r.Item));
            foreach (long id in members)
            {
                Session other = OnlineSession(id);
                if (other != null)
                {
                    Send(other, push);
                }
                else
                {
                    r.Rolls[id] = dice.Next(1, 101);
                }
            }
            StartFightTimer();
        }

        /// <summary>
        /// The role rolls (1-100) or gives up (0) on a running roll it is part of; its window closes
        /// that goods (ResRoll). When every member has answered the roll ends (EndRoll).
        /// </summary>
        private void Roll(Session s, Role role, ReqRollMessage m)
        {
            LootRoll r = rolls.Find(x => x.Id == m.rollsID && x.Item.id == m.goodsID && x.Ends > DateTime.MinValue);
            if (r == null || !r.Members.Contains(role.Id) || r.Rolls.ContainsKey(role.Id))
            {
                return;
            }
            r.Rolls[role.Id] = m.giveUp ? 0 : dice.Next(1, 101);
            Send(s, new ResRollMessage { goodsID = r.Item.id });
            if (r.Members.TrueForAll(id => r.Rolls.ContainsKey(id)))
            {
                EndRoll(r);
            }
        }

        /// <summary>The highest roll (the first of equal ones) gets the goods into its bag; no roll above 0 leaves them to no one.</summary>
        private void EndRoll(LootRoll r)
        {
            r.Ends = DateTime.MinValue;
            foreach (long id in r.Members)
            {
                int best;
                if (r.Rolls.TryGetValue(id, out best) && best > 0 && (r.Winner == 0 || best > r.Rolls[r.Winner]))
                {
                    r.Winner = id;
                }
            }
            if (r.Winner == 0)
            {
                return;
            }
            Session winner = OnlineSession(r.Winner);
            Role role = winner != null ? winner.Role : RoleById(r.Winner);
            if (role == null || !AddGoods(winner, role, new List<(int, int)> { (r.Item.modelId, r.Item.count) }))
            {
                r.Winner = 0;
            }
        }

        /// <summary>
        /// Picks up the listed drops the role may take within PICKUP_REACH: they go into its bag and
        /// off the ground (ResRoundObjects goodsIds) for every owner.
        /// </summary>
        private void PickUp(Session s, Role role, ReqPickUpMessage m)
        {
            foreach (PickUpObject p in m.pickuplist)
            {
                GroundDrop d = drops.Find(x => x.Id == p.gID && x.Owners.Contains(role.Id) && x.MapId == role.MapId);
                if (d == null || Distance(role.X, role.Z, d.X, d.Z) > PICKUP_REACH || !AddGoods(s, role, new List<(int, int)> { (d.ModelId, d.Count) }))
                {
                    continue;
                }
                RemoveDrop(d);
            }
        }

        private void RemoveDrop(GroundDrop d)
        {
            drops.Remove(d);
            ResRoundObjectsMessage gone = new ResRoundObjectsMessage();
            gone.goodsIds.Add(d.Id);
            foreach (Session other in Sessions.FindAll(x => x.Role != null && d.Owners.Contains(x.Role.Id)))
            {
                Send(other, gone);
            }
        }

        /// <summary>One more kill of monster MODELID for each held quest that asks for it (ResTaskChange); at its count the quest is ready to deliver.</summary>
        private void CountQuestKill(Session s, Role role, int modelId)
        {
            foreach (RoleQuest rq in role.Activities.Quests)
            {
                QuestDef q = QuestOf(rq.Chapter, rq.TaskId);
                if (q == null || q.Monster != modelId || rq.State == 1)
                {
                    continue;
                }
                int done;
                rq.Progress.TryGetValue(modelId, out done);
                rq.Progress[modelId] = Math.Min(q.Count, done + 1);
                if (rq.Progress[modelId] >= q.Count)
                {
                    rq.State = 1;
                }
                Send(s, new ResTaskChangeMessage { taskChanged = TaskOf(q, rq).taskAttribute });
            }
        }

        private void StartFightTimer()
        {
            if (fightTimer == null)
            {
                fightTimer = new Timer(_ => FightTick(), null, 500, 500);
            }
        }

        /// <summary>
        /// Each half second: rolls whose time is up end; dead roles whose death window ran out go
        /// back to town (GameWorld.ReturnTheDead); living roles get back MP_REGEN MP a second
        /// (without it a role that spent its MP could cast no skill again); dead monsters whose time is up come back at
        /// home (under a new id); a living monster fights the role that hit it (running up to it
        /// within MONSTER_CHASE) or the first living role within MONSTER_REACH, a blow of 5 + 5 a
        /// level every MONSTER_BLOW_SECONDS (GameWorld's HitRole), and forgets a role that is dead,
        /// gone or out of reach, walking back home.
        /// </summary>
        private void FightTick()
        {
            lock (state)
            {
                DateTime now = DateTime.UtcNow;
                foreach (LootRoll r in rolls.FindAll(x => x.Ends > DateTime.MinValue && x.Ends <= now))
                {
                    EndRoll(r);
                }
                ReturnTheDead();
                if (now >= nextMpRegen)
                {
                    // Living roles in a map get back MP_REGEN MP a second, up to their most.
                    nextMpRegen = now.AddSeconds(1);
                    foreach (Session s in Sessions.FindAll(x => x.InMap && x.Role != null && x.Role.Hp > 0 && x.Role.Mp < x.Role.MaxMp))
                    {
                        s.Role.Mp = Math.Min(s.Role.MaxMp, s.Role.Mp + MP_REGEN);
                        Send(s, new ResPlayerMpChangeMessage { personId = s.Role.Id, currentMp = (int)s.Role.Mp });
                    }
                }
                foreach (WorldMonster m in monsters.ToList())
                {
                    if (m.Dead)
                    {
                        if (m.Respawns && now >= m.RespawnAt)
                        {
                            // A new entity: the client drops the dead one by itself, in its own time.
                            m.Id = nextMonsterId++;
                            m.Dead = false;
                            m.Hp = m.MaxHp;
                            m.X = m.HomeX;
                            m.Z = m.HomeZ;
                            ShowMonster(m);
                            FieldBossBack(m);
                        }
                        continue;
                    }
                    List<Session> here = InMapLine(m.MapId, m.Line).FindAll(x => x.Role.Hp > 0);
                    Session target = here.Find(x => x.Role.Id == m.TargetRole && Distance(x.Role.X, x.Role.Z, m.X, m.Z) <= MONSTER_CHASE)
                        ?? here.Find(x => Distance(x.Role.X, x.Role.Z, m.X, m.Z) <= MONSTER_REACH);
                    if (target == null)
                    {
                        m.TargetRole = 0;
                        if (m.X != m.HomeX || m.Z != m.HomeZ)
                        {
                            // It walks back to where it spawned.
                            ResMonsterMoveMessage back = new ResMonsterMoveMessage { targetID = m.Id };
                            back.destX.Add(m.X);
                            back.destZ.Add(m.Z);
                            m.X = m.HomeX;
                            m.Z = m.HomeZ;
                            back.destX.Add(m.X);
                            back.destZ.Add(m.Z);
                            foreach (Session other in InMapLine(m.MapId, m.Line))
                            {
                                Send(other, back);
                            }
                        }
                        continue;
                    }
                    float d = Distance(target.Role.X, target.Role.Z, m.X, m.Z);
                    if (d > MONSTER_REACH)
                    {
                        // It runs up to the role that hit it, to a step before it.
                        float k = (d - 1.5f) / d;
                        ResMonsterMoveMessage run = new ResMonsterMoveMessage { targetID = m.Id };
                        run.destX.Add(m.X);
                        run.destZ.Add(m.Z);
                        m.X += (target.Role.X - m.X) * k;
                        m.Z += (target.Role.Z - m.Z) * k;
                        run.destX.Add(m.X);
                        run.destZ.Add(m.Z);
                        foreach (Session other in InMapLine(m.MapId, m.Line))
                        {
                            Send(other, run);
                        }
                    }
                    m.TargetRole = target.Role.Id;
                    if (now < m.NextBlow)
                    {
                        continue;
                    }
                    m.NextBlow = now.AddSeconds(MONSTER_BLOW_SECONDS);
                    int damage = 5 + 5 * m.Level;
                    foreach (Session other in InMapLine(m.MapId, m.Line))
                    {
                        Send(other, new ResSkillHurtResultMessage
                        {
                            CasterID = m.Id, CasterType = TYPE_ROLE_MONSTER, TargetID = target.Role.Id, TargetType = TYPE_ROLE_PLAYER, HpHurt = damage,
                        });
                    }
                    HitRole(target.Role, damage, 2, m.Id);
                }
            }
        }
    }
}
