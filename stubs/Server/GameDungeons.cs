// Stand-in for the game's servers: the game server's replies about dungeons (zones): entering and
// leaving, stamina and its purchase, sweeping.
using System;
using System.Collections.Generic;
using System.Threading;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A role's dungeon state (GameDungeons.cs).</summary>
    public class RoleDungeons
    {
        /// <summary>The zone (q_zone q_id) the role is in, 0 outside; its instance (map id) ends at ZoneEnds (ms since 1970).</summary>
        public int Zone;
        public long ZoneMapId;
        public long ZoneEnds;
        /// <summary>Where the role stood before it entered, where leaving takes it back.</summary>
        public long BackMapId;
        public int BackMapModelId;
        public float BackX;
        public float BackZ;
        /// <summary>When the role entered (ms since 1970): the stars of a clear go by the time it took.</summary>
        public long ZoneStarted;
        /// <summary>Stamina purchases made (the client's ResCanBuyPowerNum useNum).</summary>
        public int StaminaBought;
    }

    public partial class GameTcp
    {
        /// <summary>
        /// A dungeon of the client's q_zone: its map model, the level it needs, the stamina it takes,
        /// what a sweep gives, and its monsters (monster table q_id, how many), which stand around
        /// MONSTERS_X, MONSTERS_Z of its map and do not come back.
        /// </summary>
        private sealed class ZoneRule
        {
            public int MapModelId;
            public int Level;
            public int Stamina;
            public (int, int)[] Rewards;
            public (int Model, int Count)[] Monsters;
        }

        /// <summary>The client's q_zone rows (q_mapid, q_fblv, q_cost {34054:stamina}, q_fbrewardgood); wolves are monster 30001.</summary>
        private static readonly Dictionary<int, ZoneRule> Zones = new Dictionary<int, ZoneRule>
        {
            { 101, new ZoneRule { MapModelId = 3, Level = 1, Stamina = 5, Rewards = new[] { (10001, 1), (20001, 2) }, Monsters = new[] { (30001, 3) } } },
            { 102, new ZoneRule { MapModelId = 3, Level = 5, Stamina = 8, Rewards = new[] { (20001, 3) }, Monsters = new[] { (30001, 5) } } },
        };

        private const float MONSTERS_X = 16f, MONSTERS_Z = 16f, MONSTERS_RADIUS = 2f;

        /// <summary>Seconds a dungeon instance lasts; then the role is put back where it came from.</summary>
        public const int ZONE_SECONDS = 600;

        /// <summary>The client's q_physicalpower: gems a purchase costs, stamina it gives, purchases allowed (VIP privilege 4 adds more).</summary>
        public const int STAMINA_GEMS = 10, STAMINA_BOUGHT = 20, STAMINA_BUYS = 2;
        private const int VIP_STAMINA_BUYS = 4;

        /// <summary>Tips (language ids): level too low, too little stamina, no purchases left, too few gems, a zone not yet cleared, the bag full.</summary>
        private const int TIP_ZONE_LEVEL = 720010, TIP_ZONE_STAMINA = 720014, TIP_NO_BUYS = 720204, TIP_NOT_CLEARED = 993211, TIP_SWEEP_BAG = 993212;

        /// <summary>Instance ids of dungeon maps (the client shows them as the map's id); far above the open maps' ids.</summary>
        private static long nextZoneInstance = 1000000;

        private Timer zoneTimer;

        /// <summary>Answers MSG when it is one of the dungeon requests; false leaves it to the others.</summary>
        private bool HandleDungeons(Session s, object msg)
        {
            if (TowerZoneRequest(s, msg))
            {
                return true;
            }
            switch (msg)
            {
                case ReqEnterZoneMessage m:
                    EnterZone(s, s.Role, m.zoneModelid);
                    return true;
                case ReqOutZoneMessage _ when s.Role.MapModelId != GuildBook.GUILD_MAP_MODEL:
                    if (s.Role.Dungeons.Zone != 0)
                    {
                        LeaveZone(s, s.Role);
                    }
                    return true;
                case ReqCanBuyPowerNumMessage _:
                    Send(s, new ResCanBuyPowerNumMessage { useNum = s.Role.Dungeons.StaminaBought });
                    return true;
                case ReqBuyPowerMessage m:
                    BuyStamina(s, s.Role, m.typeID);
                    return true;
                case ReqCheckSweepZoneMessage m:
                    CheckSweep(s, s.Role, m.zoneModelID);
                    return true;
                case ReqSweepZoneMessage m:
                    Sweep(s, s.Role, m.zoneModelID);
                    return true;
            }
            return false;
        }

        /// <summary>The role's stamina as the client shows it (PlayerAttribute.power, ResPlayerPowerChange).</summary>
        private void PushStamina(Session s, Role role)
        {
            Send(s, new ResPlayerPowerChangeMessage { currentPower = role.Stamina });
        }

        /// <summary>
        /// Enters zone ZONEID from an open map: the role's level must reach the zone's and its stamina
        /// cover the cost (else a tip); the stamina is taken and the role goes to a new instance of
        /// the zone's map, at its start point, for ZONE_SECONDS, with the zone's monsters in it.
        /// </summary>
        private void EnterZone(Session s, Role role, int zoneId)
        {
            ZoneRule zone;
            if (!Zones.TryGetValue(zoneId, out zone) || role.Dungeons.Zone != 0 || role.Hp == 0)
            {
                return;
            }
            if (role.Level < zone.Level)
            {
                Send(s, new ResAlertMessage { index = TIP_ZONE_LEVEL });
                return;
            }
            if (role.Stamina < zone.Stamina)
            {
                Send(s, new ResAlertMessage { index = TIP_ZONE_STAMINA });
                return;
            }
            role.Stamina -= zone.Stamina;
            PushStamina(s, role);
            RoleDungeons d = role.Dungeons;
            d.Zone = zoneId;
            d.ZoneEnds = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ZONE_SECONDS * 1000L;
            d.ZoneStarted = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            d.BackMapId = role.MapId;
            d.BackMapModelId = role.MapModelId;
            d.BackX = role.X;
            d.BackZ = role.Z;
            role.MapId = nextZoneInstance++;
            d.ZoneMapId = role.MapId;
            role.MapModelId = zone.MapModelId;
            role.X = GameState.START_X;
            role.Z = GameState.START_Z;
            foreach ((int model, int count) in zone.Monsters)
            {
                for (int i = 0; i < count; i++)
                {
                    double angle = 2 * Math.PI * i / count;
                    SpawnMonster(role.MapId, role.Line, model, MONSTERS_X + MONSTERS_RADIUS * (float)Math.Cos(angle),
                        MONSTERS_Z + MONSTERS_RADIUS * (float)Math.Sin(angle), false);
                }
            }
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
            if (zoneTimer == null)
            {
                zoneTimer = new Timer(_ => EndZones(), null, 1000, 1000);
            }
        }

        /// <summary>
        /// Once the role's dungeon map has loaded: the room's time left and its monsters. A role that
        /// left its dungeon another way (back to town, revived in town) is out of it: its monsters go.
        /// </summary>
        private void DungeonOnEnterMap(Session s)
        {
            RoleDungeons d = s.Role.Dungeons;
            if (d.Zone != 0 && s.Role.MapId != d.ZoneMapId)
            {
                d.Zone = 0;
                monsters.RemoveAll(m => m.MapId == d.ZoneMapId);
            }
            if (d.Zone != 0)
            {
                ZoneTimer(s, s.Role);
            }
        }

        /// <summary>The room: time left (ms: UIManager.ZoneLifeTime) and monsters left of all of the zone's (ResZoneTimer).</summary>
        private void ZoneTimer(Session s, Role role)
        {
            RoleDungeons d = role.Dungeons;
            int all = 0;
            foreach ((int model, int count) in Zones[d.Zone].Monsters)
            {
                all += count;
            }
            int living = Monsters.FindAll(m => m.MapId == role.MapId && !m.Dead).Count;
            long left = Math.Max(0, d.ZoneEnds - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            Send(s, new ResZoneTimerMessage { zoneid = role.MapId, zoneModelid = d.Zone, monstrssum = all, monstrsnum = living, surplustime = (int)left });
        }

        /// <summary>
        /// A kill in the role's dungeon (GameFight's OnMonsterKilled): the room shows the monsters
        /// left; the last one clears the zone, with 3 stars within a third of its time, 2 within two
        /// thirds, else 1; the zone's best stars are kept (ResZoneStars) and let it be swept.
        /// </summary>
        private void DungeonKill(Session s, Role role, WorldMonster killed)
        {
            RoleDungeons d = role.Dungeons;
            if (d.Zone == 0 || killed.MapId != role.MapId)
            {
                return;
            }
            ZoneTimer(s, role);
            if (Monsters.Exists(m => m.MapId == role.MapId && !m.Dead))
            {
                return;
            }
            long took = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - d.ZoneStarted;
            int stars = took * 3 <= ZONE_SECONDS * 1000L ? 3 : took * 3 <= ZONE_SECONDS * 2000L ? 2 : 1;
            int best;
            Dictionary<int, int> zoneStars = role.Activities.ZoneStars;
            zoneStars[d.Zone] = zoneStars.TryGetValue(d.Zone, out best) ? Math.Max(best, stars) : stars;
        }

        /// <summary>Puts the role back where it stood before it entered its dungeon, whose monsters go.</summary>
        private void LeaveZone(Session s, Role role)
        {
            RoleDungeons d = role.Dungeons;
            d.Zone = 0;
            monsters.RemoveAll(m => m.MapId == d.ZoneMapId);
            role.MapId = d.BackMapId;
            role.MapModelId = d.BackMapModelId;
            role.X = d.BackX;
            role.Z = d.BackZ;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>Each second: roles whose dungeon time is up go back.</summary>
        private void EndZones()
        {
            lock (state)
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                foreach (Session s in Sessions)
                {
                    if (s.Role != null && s.Role.Dungeons.Zone != 0 && s.Role.Dungeons.ZoneEnds <= now)
                    {
                        LeaveZone(s, s.Role);
                    }
                }
            }
        }

        /// <summary>
        /// One stamina purchase: STAMINA_BUYS a role (plus its VIP privilege 4), STAMINA_GEMS gems
        /// (not bound) for STAMINA_BOUGHT stamina; refused with a tip when none are left or gems lack.
        /// </summary>
        private void BuyStamina(Session s, Role role, int typeId)
        {
            RoleDungeons d = role.Dungeons;
            if (d.StaminaBought >= STAMINA_BUYS + VipPrivilege(VipLevel(role), VIP_STAMINA_BUYS))
            {
                Send(s, new ResAlertMessage { index = TIP_NO_BUYS });
                return;
            }
            if (role.Gold < STAMINA_GEMS)
            {
                Send(s, new ResAlertMessage { index = TIP_NO_GEMS });
                return;
            }
            role.Gold -= STAMINA_GEMS;
            role.Stamina += STAMINA_BOUGHT;
            d.StaminaBought++;
            PushMoney(s, role);
            PushStamina(s, role);
            Send(s, new ResBuyPowerMessage { typeID = typeId });
        }

        /// <summary>A zone can be swept once the role has cleared it and has its stamina; the reply lets the client ask for the sweep.</summary>
        private bool CanSweep(Session s, Role role, int zoneId, out ZoneRule zone)
        {
            if (!Zones.TryGetValue(zoneId, out zone))
            {
                return false;
            }
            if (!role.Activities.ZoneStars.ContainsKey(zoneId))
            {
                Send(s, new ResAlertMessage { index = TIP_NOT_CLEARED });
                return false;
            }
            if (role.Stamina < zone.Stamina)
            {
                Send(s, new ResAlertMessage { index = TIP_ZONE_STAMINA });
                return false;
            }
            return true;
        }

        private void CheckSweep(Session s, Role role, int zoneId)
        {
            ZoneRule zone;
            if (CanSweep(s, role, zoneId, out zone))
            {
                Send(s, new ResCheckSweepZoneMessage { zoneModelID = zoneId });
            }
        }

        /// <summary>
        /// Sweeps the zone: takes its stamina and gives its rewards into the bag at once (refused
        /// when the bag has no room); the reply lists them with the stamina the next sweep needs.
        /// </summary>
        private void Sweep(Session s, Role role, int zoneId)
        {
            ZoneRule zone;
            if (!CanSweep(s, role, zoneId, out zone))
            {
                return;
            }
            if (!AddGoods(s, role, new List<(int, int)>(zone.Rewards)))
            {
                Send(s, new ResAlertMessage { index = TIP_SWEEP_BAG });
                return;
            }
            role.Stamina -= zone.Stamina;
            PushStamina(s, role);
            ResSweepZoneMessage res = new ResSweepZoneMessage { zoneModelID = zoneId, zoneSweepNeed = zone.Stamina };
            foreach ((int model, int count) in zone.Rewards)
            {
                res.goods.Add(new RewardGoods { goodsModelId = model, goodsNum = count });
            }
            Send(s, res);
        }
    }
}
