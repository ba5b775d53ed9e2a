// Stand-in for the game's servers: the game server's replies about the world: HUD, moving, fighting, death, PK mode, maps, lines, NPCs.
using System;
using System.Collections.Generic;
using com.game.proto;

namespace ServerStandIn
{
    public partial class GameTcp
    {
        /// <summary>Gems (not bound, PlayerAttribute.gold) a revive on the spot costs.</summary>
        public const int REVIVE_GEMS = 2;

        /// <summary>Seconds the client's death window counts down (NetManager's ShowDeathTip) before a role still dead goes back to town.</summary>
        public const int DEATH_SECONDS = 25;

        /// <summary>When each dead role (by id) goes back to town (read and set under lock(state)).</summary>
        public readonly Dictionary<long, DateTime> ReturnDeadAt = new Dictionary<long, DateTime>();

        /// <summary>Lines (channels) each map has.</summary>
        public const int LINES = 3;

        /// <summary>A potion the server knows: health it gives back and its cooldown in seconds (the client's q_cdshijian).</summary>
        private sealed class PotionRule
        {
            public int Heal;
            public int CdSeconds;
        }

        /// <summary>Goods (q_goods q_id) that heal when used, by id.</summary>
        private static readonly Dictionary<int, PotionRule> Potions = new Dictionary<int, PotionRule>
        {
            { GameState.START_POTION, new PotionRule { Heal = 30 } },
            { GameState.START_QUICK_POTION, new PotionRule { Heal = 50, CdSeconds = 5 } },
        };

        /// <summary>Coins (PlayerAttribute.money) a paid fly (costType 3) costs; flying to a listed NPC is free.</summary>
        public const int FLY_COINS = 10;

        /// <summary>The maps one can fly to (the client's mapconfig).</summary>
        private static readonly int[] FlyMaps = { 1, 2 };

        /// <summary>An NPC standing in a map: its entity id, its model (the client's monster table q_id), where, and what it offers.</summary>
        public sealed class WorldNpc
        {
            public long Id;
            public int ModelId;
            public int MapId;
            public float X;
            public float Z;
            /// <summary>Its services: NPCServiceType number, the string id of the link the talk window shows and, for a journey (Trans), the map it leads to.</summary>
            public int[][] Services;
        }

        /// <summary>The NPCs of the world (model 40001 is the elder by map 1's start point, who sells the village wares, keeps the depot and sends travellers to Ember Gorge).</summary>
        public static readonly List<WorldNpc> Npcs = new List<WorldNpc>
        {
            new WorldNpc { Id = 900001, ModelId = 40001, MapId = GameState.MAP_ID, X = 11f, Z = 11f, Services = new[] { new[] { 2, 993103 }, new[] { 5, 993104 }, new[] { 3, 993230, 2 }, new[] { 1, 0 } } },
            // The champion's statue (model 40002) by the start point: worship (service 8, GameActivities.WorshipInfo).
            new WorldNpc { Id = 900002, ModelId = 40002, MapId = GameState.MAP_ID, X = 9f, Z = 9f, Services = new[] { new[] { (int)NPCServiceType.Statue, 996305 } } },
            // The crystal vein (model 40003) by the mine's entrance: digging (service 6, GameActivities.DigOre).
            new WorldNpc { Id = 900003, ModelId = 40003, MapId = MINE_MAP, X = 11f, Z = 11f, Services = new[] { new[] { (int)NPCServiceType.Mining, 996312 } } },
        };

        /// <summary>A portal: where it stands (the client's maptransmitinfo), its kind (the client's q_transfer id) and where it leads, beside the other map's portal back.</summary>
        public sealed class Portal
        {
            public long Id;
            public int Transfer;
            public int MapId;
            public float X, Z;
            public int ToMap;
            public float ToX, ToZ;
        }

        /// <summary>The portals between Green Valley and Ember Gorge.</summary>
        public static readonly List<Portal> Portals = new List<Portal>
        {
            new Portal { Id = 910001, Transfer = 1, MapId = 1, X = 28f, Z = 28f, ToMap = 2, ToX = 8f, ToZ = 8f },
            new Portal { Id = 910002, Transfer = 2, MapId = 2, X = 4f, Z = 4f, ToMap = 1, ToX = 24f, ToZ = 24f },
        };

        /// <summary>
        /// Puts the portals of the role's map into the objects around it sent on entering the map:
        /// an endless effect (play -1) of the portal's kind, which the client turns into a portal
        /// object whose trigger asks to go through (ReqUseTransfe) when the role walks into it.
        /// </summary>
        private static void PortalsOnEnterMap(Role role, ResRoundObjectsMessage round)
        {
            foreach (Portal portal in Portals)
            {
                if (portal.MapId == role.MapId)
                {
                    round.effects.Add(new EffectAttribute { effectId = portal.Id, effectModelId = portal.Transfer, x = portal.X, y = portal.Z, play = -1, isTrans = true });
                }
            }
        }

        /// <summary>
        /// A role that walked into a portal of its open map (ReqUseTransfe, its id) goes through: to
        /// the other map, beside its portal back. Its client tells it when the role enters the
        /// portal's trigger, which the server's last known place (where the move began) can't.
        /// </summary>
        private void UsePortal(Session s, Role role, long portalId)
        {
            Portal portal = Portals.Find(p => p.MapId == role.MapId && p.Id == portalId);
            if (portal == null || !s.InMap || role.Hp == 0)
            {
                return;
            }
            role.MapId = portal.ToMap;
            role.MapModelId = portal.ToMap;
            role.X = portal.ToX;
            role.Z = portal.ToZ;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>Puts the NPCs of the role's map into the objects around it sent on entering the map.</summary>
        private static void NpcsOnEnterMap(Role role, ResRoundObjectsMessage round)
        {
            foreach (WorldNpc npc in Npcs)
            {
                if (npc.MapId == role.MapId)
                {
                    round.npcs.Add(new NpcAttribute { npcId = npc.Id, npcModelId = npc.ModelId, x = npc.X, z = npc.Z });
                }
            }
        }

        /// <summary>
        /// Once the role's map has loaded: its PK mode, which the HUD's indicator shows (the
        /// client only sets that from a change), and the room of a dungeon.
        /// </summary>
        private void WorldOnEnterMap(Session s)
        {
            Send(s, new ResChangePKStateMessage { personId = s.Role.Id, pkState = s.Role.PkState });
            DungeonOnEnterMap(s);
        }

        /// <summary>
        /// A click on an NPC of the role's map within reach (6 units, as the talk window closes
        /// beyond) with type 0 answers its services (ResNpcServices); a click on one of its
        /// services does it: the shop (2) opens the NPC shop, the depot (NpcStore 5) the warehouse
        /// (its goods as bag 1, from this NPC), a journey (Trans 3) takes the role for free to its
        /// map's start point. Anything else is ignored.
        /// </summary>
        private void ClickNpc(Session s, Role role, ReqNpcClickMessage m)
        {
            WorldNpc npc = Npcs.Find(n => n.Id == m.npcID && n.MapId == role.MapId);
            if (npc == null || Math.Abs(npc.X - role.X) > 6f || Math.Abs(npc.Z - role.Z) > 6f)
            {
                return;
            }
            if (m.typeID == 0)
            {
                ResNpcServicesMessage res = new ResNpcServicesMessage { npcId = npc.Id };
                foreach (int[] service in npc.Services)
                {
                    res.services.Add(new NpcService { serviceId = service[0], serviceName = service[1].ToString(), serviceParameter = service.Length > 2 ? service[2].ToString() : "" });
                }
                Send(s, res);
                return;
            }
            int[] offered = Array.Find(npc.Services, x => x[0] == m.typeID);
            if (offered == null)
            {
                return;
            }
            switch ((NPCServiceType)m.typeID)
            {
                case NPCServiceType.Shop:
                    ShopData(s, (int)ShopType.NpcShop);
                    break;
                case NPCServiceType.NpcStore:
                    ResBackpackListMessage depot = Backpack(role, 1);
                    depot.npcId = npc.Id;
                    Send(s, depot);
                    break;
                case NPCServiceType.Trans:
                    role.MapId = offered[2];
                    role.MapModelId = offered[2];
                    role.X = GameState.START_X;
                    role.Z = GameState.START_Z;
                    s.InMap = false;
                    Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
                    break;
                case NPCServiceType.Statue:
                    WorshipInfo(s, role, npc.Id);
                    break;
                case NPCServiceType.Mining:
                    DigOre(s, role);
                    break;
            }
        }

        /// <summary>
        /// Flies the role: to an NPC (targetType 2, targetID its model) next to it for free, in its
        /// map; or to a map (mapId, paid with FLY_COINS coins, costType 3) at its start point.
        /// In the same map the client moves the role (ResChangePosition); another map is loaded.
        /// </summary>
        private void Fly(Session s, Role role, ReqUseFlyMessage m)
        {
            int mapId;
            float x, z;
            if (m.targetType == 2)
            {
                WorldNpc npc = Npcs.Find(n => n.ModelId == m.targetID);
                if (npc == null)
                {
                    return;
                }
                mapId = npc.MapId;
                x = npc.X - 1f;
                z = npc.Z - 1f;
            }
            else if (m.targetType == 0 && m.costType == 3 && Array.IndexOf(FlyMaps, m.mapId) >= 0)
            {
                if (role.Money < FLY_COINS)
                {
                    Send(s, new ResAlertMessage { index = TIP_NO_COINS });
                    return;
                }
                role.Money -= FLY_COINS;
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
                mapId = m.mapId;
                x = GameState.START_X;
                z = GameState.START_Z;
            }
            else
            {
                return;
            }
            role.X = x;
            role.Z = z;
            if (mapId == role.MapId)
            {
                Send(s, new ResChangePositionMessage { personId = role.Id, x = x, y = z });
                return;
            }
            role.MapId = mapId;
            role.MapModelId = mapId;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleWorld(Session s, object msg)
        {
            if (s.Role == null)
            {
                return false;
            }
            if (HandleDungeons(s, msg))
            {
                return true;
            }
            switch (msg)
            {
                case ReqUseGoodBackpackMessage m:
                    // Only the potion's effect is answered here; the stack itself is the bag's
                    // business (GameCharacter), so the request goes on to it.
                    UsePotion(s, s.Role, m);
                    return false;
                case ReqChangePKStateMessage m:
                    ChangePkState(s, s.Role, m.pkState);
                    return true;
                case ReqReviveMessage m:
                    Revive(s, s.Role, m.reviveType);
                    return true;
                case ReqBackCityMessage _:
                    BackToTown(s, s.Role);
                    return true;
                case ReqMapLinesMessage _:
                    MapLines(s, s.Role);
                    return true;
                case ReqChangeLineMessage m:
                    ChangeLine(s, s.Role, m.changeToLine);
                    return true;
                case ReqNpcClickMessage m:
                    ClickNpc(s, s.Role, m);
                    return true;
                case ReqUseFlyMessage m:
                    Fly(s, s.Role, m);
                    return true;
                case ReqUseTransfeMessage m:
                    UsePortal(s, s.Role, m.tranId);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A healing potion in the bag heals the role (ResPlayerHpChange with the new HP) and starts
        /// its cooldown (ResPlayerUseGood, Result 50, UseTime = when the cooldown ends in server ms).
        /// </summary>
        private void UsePotion(Session s, Role role, ReqUseGoodBackpackMessage m)
        {
            PotionRule rule;
            ItemAttribute item = role.Bag.Find(i => i.id == m.gID);
            if ((GoodUseType)m.UseType != GoodUseType.Use || item == null || item.count <= 0 || !Potions.TryGetValue(item.modelId, out rule))
            {
                return;
            }
            role.Hp = Math.Min(role.MaxHp, role.Hp + (uint)rule.Heal);
            Send(s, new ResPlayerHpChangeMessage { personId = role.Id, currentHp = (int)role.Hp });
            Send(s, new ResPlayerUseGoodMessage
            {
                PlayerID = role.Id, ModelID = item.modelId, Result = 50,
                UseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + rule.CdSeconds * 1000L,
            });
        }

        /// <summary>
        /// A PK mode the player may choose (peace to all, PkStateType 0-5; the two war sides are
        /// given by war maps only) becomes the role's; the role and everyone on its map learn it.
        /// </summary>
        private void ChangePkState(Session s, Role role, int pkState)
        {
            if (pkState < (int)PkStateType.PKMODEL_PEACEMODE || pkState > (int)PkStateType.PKMODEL_ALLTHEMODE || pkState == role.PkState)
            {
                return;
            }
            role.PkState = pkState;
            ResChangePKStateMessage res = new ResChangePKStateMessage { personId = role.Id, pkState = pkState };
            foreach (Session other in SameMap(s))
            {
                Send(other, res);
            }
        }

        /// <summary>S and the other sessions whose roles are in S's map.</summary>
        private List<Session> SameMap(Session s)
        {
            List<Session> list = new List<Session> { s };
            foreach (Session other in Sessions)
            {
                if (other != s && other.InMap && other.Role != null && other.Role.MapId == s.Role.MapId && other.Role.Line == s.Role.Line)
                {
                    list.Add(other);
                }
            }
            return list;
        }

        /// <summary>The lines of the role's map (LineInfo carries nothing: the client numbers them from 1).</summary>
        private void MapLines(Session s, Role role)
        {
            ResMapLinesMessage res = new ResMapLinesMessage { mapModelId = role.MapModelId };
            for (int i = 0; i < LINES; i++)
            {
                res.lines.Add(new LineInfo());
            }
            Send(s, res);
        }

        /// <summary>
        /// Moves the role to LINE of the same map: the map instance stays, so the client keeps the
        /// scene, clears what it showed and enters again (ResChangeMap with the new line). An unknown
        /// line answers errno 1, the line the role is on errno 2 (tips 720044 + errno).
        /// </summary>
        private void ChangeLine(Session s, Role role, int line)
        {
            int errno = line < 1 || line > LINES ? 1 : line == role.Line ? 2 : 0;
            if (errno != 0)
            {
                Send(s, new ResChangeLineErrorMessage { errno = errno });
                return;
            }
            role.Line = line;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        /// <summary>
        /// A blow of DAMAGE to ROLE from a monster (killerType 2) or a player (1) KILLER: everyone on
        /// its map sees the HP (ResPlayerHpChange); at 0 the role dies (ResPlayerDie, with what a revive
        /// on the spot costs). Returns false when the role is not in a map or already dead.
        /// </summary>
        public bool HitRole(Role role, int damage, int killerType, long killer)
        {
            lock (state)
            {
                Session s = Sessions.Find(x => x.Role == role && x.InMap);
                if (s == null || role.Hp == 0)
                {
                    return false;
                }
                role.Hp = (uint)Math.Max(0, (int)role.Hp - damage);
                if (role.Hp == 0)
                {
                    ReturnDeadAt[role.Id] = DateTime.UtcNow.AddSeconds(DEATH_SECONDS);
                    StartFightTimer();
                }
                foreach (Session other in SameMap(s))
                {
                    Send(other, new ResPlayerHpChangeMessage { personId = role.Id, currentHp = (int)role.Hp });
                    if (role.Hp == 0)
                    {
                        Send(other, new ResPlayerDieMessage { playerId = role.Id, killerType = killerType, killer = killer, diamondNum = REVIVE_GEMS });
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// A dead role revives with full HP and MP: type 1 on the spot for REVIVE_GEMS gems (refused
        /// without them), type 2 for free back at the town's start point (the same map instance, so
        /// the client stays in its scene and moves the role there).
        /// </summary>
        private void Revive(Session s, Role role, int reviveType)
        {
            if (role.Hp > 0 || (reviveType != 1 && reviveType != 2))
            {
                return;
            }
            if (reviveType == 1)
            {
                if (role.Gold < REVIVE_GEMS)
                {
                    Send(s, new ResAlertMessage { index = TIP_NO_GEMS });
                    return;
                }
                role.Gold -= REVIVE_GEMS;
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = role.Gold });
            }
            role.Hp = role.MaxHp;
            role.Mp = role.MaxMp;
            foreach (Session other in SameMap(s))
            {
                Send(other, new ResPlayerReliveMessage { playerId = role.Id, hp = (int)role.Hp, mp = (int)role.Mp });
            }
            if (reviveType == 2)
            {
                MoveToTown(s, role);
            }
        }

        /// <summary>
        /// Each role still dead when its death window has run out goes back to town, as the
        /// window's return button asks (ReqRevive type 2, answered by the part of its map).
        /// </summary>
        private void ReturnTheDead()
        {
            foreach (long id in new List<long>(ReturnDeadAt.Keys))
            {
                if (ReturnDeadAt[id] > DateTime.UtcNow)
                {
                    continue;
                }
                ReturnDeadAt.Remove(id);
                Session s = Sessions.Find(x => x.InMap && x.Role != null && x.Role.Id == id);
                if (s != null && s.Role.Hp == 0)
                {
                    Handle(s, new ReqReviveMessage { reviveType = 2 });
                }
            }
        }

        /// <summary>A living role asks to go back to town.</summary>
        private void BackToTown(Session s, Role role)
        {
            if (role.Hp > 0)
            {
                MoveToTown(s, role);
            }
        }

        /// <summary>Puts the role at the town's start point (map MAP_ID, on its line); the client loads it or, already there, moves the role.</summary>
        private void MoveToTown(Session s, Role role)
        {
            role.MapId = GameState.MAP_ID;
            role.MapModelId = GameState.MAP_ID;
            role.X = GameState.START_X;
            role.Z = GameState.START_Z;
            s.InMap = false;
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }
    }
}
