// Stand-in for the game's servers: the game server over TCP (login by token, roles, entering the map).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>
    /// Message id of each com.game.proto message class: the default of its msgID property
    /// (a Protos_* enum member), read by making one of each.
    /// </summary>
    public static class MessageIds
    {
        private static readonly Dictionary<int, Type> types = Build();

        private static Dictionary<int, Type> Build()
        {
            Dictionary<int, Type> map = new Dictionary<int, Type>();
            foreach (Type type in typeof(ResServerInfosMessage).Assembly.GetTypes())
            {
                System.Reflection.PropertyInfo msgID = type.Namespace == "com.game.proto" && type.IsClass && !type.IsAbstract
                    && type.GetConstructor(Type.EmptyTypes) != null ? type.GetProperty("msgID") : null;
                if (msgID == null || !msgID.PropertyType.IsEnum)
                {
                    continue;
                }
                try
                {
                    int id = Convert.ToInt32(msgID.GetValue(Activator.CreateInstance(type)));
                    if (!map.ContainsKey(id))
                    {
                        map.Add(id, type);
                    }
                }
                catch (Exception)
                {
                }
            }
            return map;
        }

        public static Type TypeOf(int id)
        {
            Type type;
            return types.TryGetValue(id, out type) ? type : null;
        }

        public static int IdOf(object msg)
        {
            return Convert.ToInt32(msg.GetType().GetProperty("msgID").GetValue(msg));
        }
    }

    /// <summary>One client connection: its account once the token is checked, and its role once selected.</summary>
    public class Session
    {
        public Account Account;
        public Role Role;
        /// <summary>
        /// The role's map has finished loading on the client (ReqLoadFinish / ReqEnterMap). Set
        /// false as the role leaves it (for another map or place, the role list, a lost
        /// connection): the others there are then told it is gone (GameTcp.LeftMap).
        /// </summary>
        public bool InMap
        {
            get { return inMap; }
            set
            {
                if (inMap && !value && Left != null)
                {
                    Left(this);
                }
                inMap = value;
            }
        }
        private bool inMap;
        internal Action<Session> Left;
        /// <summary>The role the others on its map were told came, and that map and line (GameTcp.EnterMap).</summary>
        internal long ShownRole, ShownMap;
        internal int ShownLine;
        internal TcpClient Client;
        internal readonly object SendLock = new object();
    }

    /// <summary>
    /// Frames both ways: [u32 BE length = 4 + payload][i32 BE msgID][protobuf payload]
    /// (ProtobufSerializer in QuestVariable.cs, BaseNet.ReadData).
    /// </summary>
    public partial class GameTcp
    {
        /// <summary>Map line a new role is on.</summary>
        public const int LINE = 1;
        /// <summary>Slots of a bag.</summary>
        public const int BAG_SIZE = 48;

        private readonly GameState state;
        private readonly List<Session> sessions = new List<Session>();
        private TcpListener listener;
        private Thread thread;

        public GameTcp(GameState state)
        {
            this.state = state;
        }

        public int Port { get; private set; }

        public List<Session> Sessions
        {
            get { lock (sessions) { return new List<Session>(sessions); } }
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            thread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameTcp" };
            thread.Start();
        }

        public void Stop()
        {
            if (fightTimer != null)
            {
                fightTimer.Dispose();
            }
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            zoneTimer?.Dispose();
            cityWarTimer?.Dispose();
            battleTimer?.Dispose();
            foreach (Session s in Sessions)
            {
                s.Client.Close();
            }
        }

        private void AcceptLoop()
        {
            TcpListener l = listener;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                Session s = new Session { Client = client, Left = LeftMap };
                lock (sessions)
                {
                    sessions.Add(s);
                }
                new Thread(() => ReadLoop(s)) { IsBackground = true, Name = "GameTcpSession" }.Start();
            }
        }

        private void ReadLoop(Session s)
        {
            try
            {
                NetworkStream stream = s.Client.GetStream();
                byte[] head = new byte[4];
                while (true)
                {
                    stream.ReadExactly(head, 0, 4);
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    if (length < 4)
                    {
                        break;
                    }
                    byte[] frame = new byte[length];
                    stream.ReadExactly(frame, 0, length);
                    int id = (frame[0] << 24) | (frame[1] << 16) | (frame[2] << 8) | frame[3];
                    Type type = MessageIds.TypeOf(id);
                    if (type == null)
                    {
                        Console.WriteLine("[tcp] ignored unknown message id " + id);
                        continue;
                    }
                    object msg;
                    using (MemoryStream body = new MemoryStream(frame, 4, length - 4))
                    {
                        msg = ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(body, null, type);
                    }
                    Handle(s, msg);
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException || e is EndOfStreamException))
                {
                    Console.WriteLine("[tcp] session failed: " + e);
                }
            }
            lock (state)
            {
                s.InMap = false;
            }
            lock (sessions)
            {
                sessions.Remove(s);
            }
            s.Client.Close();
        }

        private void Handle(Session s, object msg)
        {
            if (msg is ReqTokenLoginMessage)
            {
                TokenLogin(s, (ReqTokenLoginMessage)msg);
                return;
            }
            if (CrossLogin(s, msg))
            {
                return;
            }
            if (s.Account == null && !(msg is ReqHeartBeatMessage))
            {
                Console.WriteLine("[tcp] ignored " + msg.GetType().Name + " before token login");
                return;
            }
            lock (state)
            {
                switch (msg)
                {
                    case ReqCheckNameMessage m:
                        Send(s, new ResCheckNameMessage { err_code = CheckName(m.name) });
                        break;
                    case ReqCreateCharacterMessage m:
                        CreateCharacter(s, m);
                        break;
                    case ReqSelectPlayerMessage m:
                        SelectPlayer(s, m.playerid);
                        break;
                    case ReqLoadFinishMessage _:
                    case ReqEnterMapMessage _:
                        EnterMap(s);
                        break;
                    case ReqBackpackListMessage m:
                        if (s.Role != null)
                        {
                            Send(s, Backpack(s.Role, m.bagType));
                        }
                        break;
                    case ReqHeartBeatMessage _:
                        // The reply carries the server's clock (ms since 1970, UTC) and its zone's
                        // offset in hours (GameApp.ServerTime, servertimeSQ).
                        Send(s, new ResHeartBeatMessage
                        {
                            dwTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                            sendTo = (long)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours,
                        });
                        break;
                    case ReqRenameMessage m:
                        Rename(s, m);
                        break;
                    case ReqDeletePlayerMessage m:
                        DeletePlayer(s, m.playerid);
                        break;
                    case ReqAlertMessage _:
                        // The OK or close of an alert box the server sent (ResAlert): the
                        // stand-in's alerts are notices, so there is nothing to act on.
                        break;
                    case ReqBackToPlayerSelectMessage _:
                        // The role leaves the map; the client's role screen fills from the role
                        // list (NetManager.GetUserInfo, which also forgets the map it was on).
                        s.Role = null;
                        s.InMap = false;
                        Send(s, RoleList(s.Account, s.Account.Roles, false));
                        break;
                    default:
                        if (!HandleBattle(s, msg) && !HandleGuildWarFight(s, msg) && !HandleWorld(s, msg) && !HandleFight(s, msg) && !HandleCharacter(s, msg) && !HandleItems(s, msg) && !HandleTrade(s, msg)
                            && !HandleActivities(s, msg) && !HandleGuild(s, msg) && !HandleCityWar(s, msg) && !HandleRewards(s, msg))
                        {
                            Console.WriteLine("[tcp] ignored " + msg.GetType().Name);
                        }
                        break;
                }
            }
        }

        private void TokenLogin(Session s, ReqTokenLoginMessage m)
        {
            lock (state)
            {
                Account account = state.FindAccount(m.userID);
                if (account == null || account.Token == null || account.Token != m.token || account.Name != m.username)
                {
                    Console.WriteLine("[tcp] token login refused for " + m.username);
                    s.Client.Close();
                    return;
                }
                s.Account = account;
                s.Role = null;
                s.InMap = false;
                Send(s, RoleList(account, account.Roles, false));
                foreach (Role role in account.Roles)
                {
                    if (role.NeedRename)
                    {
                        Send(s, new ResNeedRenameMessage { playerid = role.Id });
                    }
                }
            }
        }

        private NAMECHECK CheckName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return NAMECHECK.NAMECHECK_ERR_LEN;
            }
            if (state.HasBadWord(name))
            {
                return NAMECHECK.NAMECHECK_ERR_SENSITIVE;
            }
            if (state.FindRole(name) != null)
            {
                return NAMECHECK.NAMECHECK_ERR_REPEAT;
            }
            return NAMECHECK.NAMECHECK_NOT_ERR;
        }

        /// <summary>
        /// A new role goes back alone in a ResTokenLogin with isCreate: the client then selects it
        /// and enters the game with it (NetManager.GetUserInfo).
        /// </summary>
        private void CreateCharacter(Session s, ReqCreateCharacterMessage m)
        {
            ServerRespone? failed = null;
            if (string.IsNullOrWhiteSpace(m.name))
            {
                failed = ServerRespone.FAILED_NICKNAME_EMPTY;
            }
            else if (state.HasBadWord(m.name))
            {
                failed = ServerRespone.FAILED_NICKNAME_HAVESENSITIVEWORD;
            }
            else if (state.FindRole(m.name) != null)
            {
                failed = ServerRespone.FAILED_NICKNAME_REPEAT;
            }
            else if (s.Account.Roles.Count >= GameState.MAX_ROLES)
            {
                failed = ServerRespone.FAILED_CHARACTER_COUNTFULL;
            }
            if (failed != null)
            {
                Send(s, new ResCreateCharacterFailedMessage { reason = failed.Value });
                return;
            }
            Role role = state.AddRole(s.Account, m.name, m.job, m.sex, m.characterModelId);
            role.Icon = m.icon;
            role.Stature = m.stature;
            role.Country = m.country;
            Send(s, RoleList(s.Account, new List<Role> { role }, true));
        }

        private void SelectPlayer(Session s, long playerid)
        {
            Role role = s.Account.Roles.Find(r => r.Id == playerid);
            if (role == null)
            {
                Console.WriteLine("[tcp] select of unknown role " + playerid);
                return;
            }
            s.Role = role;
            s.InMap = false;
            Send(s, new ResSelectPlayerMessage { playerid = role.Id });
            PushAttributes(s, role);
            Send(s, new ResRoleBasepropertyMessage { playerAttribute = Attribute(role), hotkeyStr = HotKeys(role) });
            // The equipment builds the main player's model, which must exist before the map shows
            // the player (Player.CreateModel keeps a main model made after Show hidden).
            ResRoleEquipentListMessage equips = new ResRoleEquipentListMessage { playerid = role.Id };
            equips.equips.AddRange(role.Equips);
            Send(s, equips);
            // The learned skills come before the map, so the HUD fills its skill bar from the hot
            // keys when the map loads (UIMainController.InitMainScene).
            DefaultSkills(role);
            ResLearnedSkillMessage skills = new ResLearnedSkillMessage();
            foreach (KeyValuePair<int, int> kv in role.Skills)
            {
                skills.skillList.Add(new SkillInfo { skillID = kv.Key, skillLv = kv.Value });
            }
            Send(s, skills);
            // The HUD shows its mount button only for a mount known when the map loads.
            GuildOnEnterMap(s);
            Send(s, new ResChangeMapMessage { mapId = role.MapId, mapModelId = role.MapModelId, line = role.Line, x = role.X, z = role.Z });
        }

        private void EnterMap(Session s)
        {
            if (s.Role == null)
            {
                return;
            }
            Role role = s.Role;
            if (s.InMap && (s.ShownMap != role.MapId || s.ShownLine != role.Line))
            {
                s.InMap = false;
            }
            s.InMap = true;
            SendEmpty(s, (int)Protos_Data.ResEnterMap);
            ResRoundObjectsMessage round = new ResRoundObjectsMessage();
            foreach (Session other in Sessions)
            {
                if (other != s && other.InMap && other.Role != null && other.Role.MapId == role.MapId && other.Role.Line == role.Line)
                {
                    round.players.Add(SeenAttribute(other.Role));
                }
            }
            // The others there see it come (ResRoundObjects' players, as the newcomer sees them).
            ResRoundObjectsMessage came = new ResRoundObjectsMessage();
            came.players.Add(SeenAttribute(role));
            foreach (Session other in InMapLine(role.MapId, role.Line))
            {
                if (other != s)
                {
                    Send(other, came);
                }
            }
            s.ShownRole = role.Id;
            s.ShownMap = role.MapId;
            s.ShownLine = role.Line;
            NpcsOnEnterMap(role, round);
            PortalsOnEnterMap(role, round);
            MonstersOnEnterMap(role, round);
            Send(s, round);
            Send(s, Backpack(role, 0));
            ItemsOnEnterMap(s);
            TradeOnEnterMap(s);
            RewardsOnEnterMap(s);
            ActivitiesOnEnterMap(s);
            GuildOnEnterMap(s);
            CityWarOnEnterMap(s);
            GuildWarOnEnterMap(s);
            WorldOnEnterMap(s);
            BattleOnEnterMap(s);
        }

        /// <summary>The role of S has left the map it was seen coming into: the others there drop it (ResRoundObjects' playerIds).</summary>
        private void LeftMap(Session s)
        {
            ResRoundObjectsMessage gone = new ResRoundObjectsMessage();
            gone.playerIds.Add(s.ShownRole);
            foreach (Session other in InMapLine(s.ShownMap, s.ShownLine))
            {
                if (other != s)
                {
                    Send(other, gone);
                }
            }
        }

        /// <summary>ROLE as the others on its map see it: in a guild war's map with its side (GameGuildWar.WarAttribute).</summary>
        private PlayerAttribute SeenAttribute(Role role)
        {
            return role.MapModelId == GuildWar.MAP_MODEL ? WarAttribute(role) : Attribute(role);
        }

        /// <summary>The client's text for a role name another role holds (login.xml, FAILED_NICKNAME_REPEAT).</summary>
        private const int NAME_TAKEN = 720134;

        /// <summary>Renames the role; a name another role holds is refused with the client's text (ResRename alone is only logged).</summary>
        private void Rename(Session s, ReqRenameMessage m)
        {
            Role role = s.Account.Roles.Find(r => r.Id == m.playerid);
            NAMECHECK check = CheckName(m.newname);
            int result = 0;
            if (role != null && check == NAMECHECK.NAMECHECK_NOT_ERR)
            {
                role.Name = m.newname;
                role.NeedRename = false;
                result = 1;
            }
            Send(s, new ResRenameMessage { result = result });
            if (check == NAMECHECK.NAMECHECK_ERR_REPEAT)
            {
                Send(s, new ResAlertMessage { index = NAME_TAKEN });
            }
            if (result == 1)
            {
                // ResRename only carries the result (the client just logs it); the role list that
                // follows shows the new name and closes the rename box (UIEnterGame.Show).
                Send(s, RoleList(s.Account, s.Account.Roles, false));
            }
        }

        private void DeletePlayer(Session s, long playerid)
        {
            int removed = s.Account.Roles.RemoveAll(r => r.Id == playerid && r != s.Role);
            Send(s, new ResDeletePlayerMessage { playerid = playerid, state = removed > 0 ? 1 : 0 });
        }

        private static ResTokenLoginMessage RoleList(Account account, List<Role> roles, bool isCreate)
        {
            ResTokenLoginMessage res = new ResTokenLoginMessage { result = 0, isCreate = isCreate };
            foreach (Role r in roles)
            {
                res.players.Add(new PlayerBase
                {
                    userid = account.UserID, username = account.Name,
                    serverid = LoginHttp.ZONE_ID, servername = LoginHttp.ZONE_NAME, serverweb = "",
                    state = 0, id = r.Id, name = r.Name, power = r.Power, icon = r.Icon, job = r.Job, sex = r.Sex,
                    country = r.Country, level = r.Level, mapId = r.MapId, mapModelId = r.MapModelId,
                    modelId = r.CharacterModelId, characterModelId = r.CharacterModelId,
                });
            }
            return res;
        }

        private PlayerAttribute Attribute(Role r)
        {
            return new PlayerAttribute
            {
                guildinfo = GuildTag(r),
                id = r.Id, name = r.Name, characterModelId = r.CharacterModelId, job = r.Job, sex = r.Sex,
                icon = r.Icon, stature = r.Stature, country = r.Country, level = r.Level, exp = r.Exp,
                mapID = r.MapModelId, x = r.X, z = r.Z, dir_z = 1f, speed = r.Speed,
                hp = r.Hp, maxHp = r.MaxHp, mp = r.Mp, maxMp = r.MaxMp, power = r.Stamina,
                money = r.Money, gold = r.Gold, bindgold = r.BindGold, pkState = r.PkState,
                exploit = r.Trade.Currency(MoneyType.Exploit), pEssence = r.Trade.Currency(MoneyType.Essence1), towerIntegral = r.Trade.Currency(MoneyType.TowerIntegral),
                honorValue = r.Trade.Currency(MoneyType.HonorValue), luckyStar = r.Trade.Currency(MoneyType.LuckyStar), magicStone = r.Trade.Currency(MoneyType.MagicStone),
            };
        }

        /// <summary>"{slot:value,slot:value}" as NetManager.OnSetHotkey reads it; empty when none are set.</summary>
        private static string HotKeys(Role r)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<int, int> kv in r.HotKeys)
            {
                pairs.Add(kv.Key + ":" + kv.Value);
            }
            return pairs.Count == 0 ? "" : "{" + string.Join(",", pairs) + "}";
        }

        private static ResBackpackListMessage Backpack(Role r, int bagType)
        {
            ResBackpackListMessage res = new ResBackpackListMessage { playerid = r.Id, bagType = bagType, MaxStorageNumber = bagType == 0 ? r.Items.BagOpen : BAG_SIZE, UnlockRemainTime = bagType == 0 ? r.Items.BagUnlockEnd : 0 };
            res.GoodList.AddRange(bagType == 0 ? r.Bag : bagType == 1 || bagType == 3 ? r.Store : bagType == BAG_WAREHOUSE ? r.Rewards.Warehouse : new List<ItemAttribute>());
            return res;
        }

        private void Send(Session s, object msg)
        {
            byte[] payload;
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Meta.RuntimeTypeModel.Default.Serialize(stream, msg);
                payload = stream.ToArray();
            }
            SendFrame(s, MessageIds.IdOf(msg), payload);
        }

        private void SendEmpty(Session s, int id)
        {
            SendFrame(s, id, new byte[0]);
        }

        private static void SendFrame(Session s, int id, byte[] payload)
        {
            byte[] frame = new byte[8 + payload.Length];
            int length = 4 + payload.Length;
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            frame[4] = (byte)(id >> 24);
            frame[5] = (byte)(id >> 16);
            frame[6] = (byte)(id >> 8);
            frame[7] = (byte)id;
            Array.Copy(payload, 0, frame, 8, payload.Length);
            try
            {
                lock (s.SendLock)
                {
                    s.Client.GetStream().Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[tcp] send failed: " + e.Message);
            }
        }
    }
}
