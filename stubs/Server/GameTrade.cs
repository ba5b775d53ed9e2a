// Stand-in for the game's servers: the game server's replies about shops, mall, auction, chat, mail, friends, team, other players, rankings.
using System;
using System.Collections.Generic;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A role's mail box, relations, team, and what it put up for auction (GameTrade.cs).</summary>
    public class RoleTrade
    {
        /// <summary>The server treats the role as in the game although no client plays it (another player).</summary>
        public bool Online;
        public readonly List<MailItem> Mails = new List<MailItem>();
        /// <summary>Ids of the roles on each relation list (E_NRELATION_TYPE friend, black, enemy).</summary>
        public readonly Dictionary<int, List<long>> Relations = new Dictionary<int, List<long>>();
        public Team Team;
        /// <summary>A role the server plays (Online without a client) takes team invitations and requests.</summary>
        public bool AcceptsTeam = true;
        /// <summary>Ids of the roles that asked this role about a team (invited it, or asked to join its team), not yet answered.</summary>
        public readonly List<long> TeamAsks = new List<long>();
        /// <summary>Shop currencies beyond coins and gems (exploit, essence, tower points, honour, lucky stars, magic stones), by MoneyType; GameTcp.AddCurrency changes them.</summary>
        public readonly Dictionary<MoneyType, int> Currencies = new Dictionary<MoneyType, int>();
        /// <summary>The auction sales the role took part in (as seller or buyer), oldest first.</summary>
        public readonly List<AuctionLog> AuctionLogs = new List<AuctionLog>();

        public int Currency(MoneyType type)
        {
            int value;
            return Currencies.TryGetValue(type, out value) ? value : 0;
        }
    }

    /// <summary>A team: its leader first among the members.</summary>
    public class Team
    {
        public long Id;
        public long Leader;
        public readonly List<long> Members = new List<long>();
    }

    public partial class GameTcp
    {
        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleTrade(Session s, object msg)
        {
            if (s.Role == null)
            {
                return false;
            }
            ReturnExpiredLots();
            switch (msg)
            {
                case ReqChatMessage m:
                    Chat(s, m);
                    return true;
                case ReqAuctionsMessage m:
                    AuctionList(s, m);
                    return true;
                case ReqMyAuctionsMessage _:
                    MyAuctions(s);
                    return true;
                case ReqMyAuctionHistorysMessage _:
                    {
                        ResMyAuctionHistorysMessage res = new ResMyAuctionHistorysMessage();
                        res.logs.AddRange(s.Role.Trade.AuctionLogs);
                        Send(s, res);
                    }
                    return true;
                case ReqPubAuctionMessage m:
                    PutUp(s, m.itemId, m.price);
                    return true;
                case ReqCancelAuctionMessage m:
                    CancelAuction(s, m.auctionEntryId);
                    return true;
                case ReqBuyAuctionMessage m:
                    BuyAuction(s, m.itemId, m.buyCount);
                    return true;
                case ReqReadMailMessage m:
                    ReadMail(s, m.mailID);
                    return true;
                case ReqMailGoodsMessage m:
                    ClaimMail(s, m.mailID);
                    return true;
                case ReqSendMailMessage m:
                    SendMail(s, m);
                    return true;
                case ReqDeleteMailMessage m:
                    DeleteMail(s, m);
                    return true;
                case ReqRelationListMessage m:
                    RelationLists(s, m.relationType);
                    return true;
                case ReqAddRelationMessage m:
                    AddRelation(s, m.relationType, m.playerName);
                    return true;
                case ReqDelRelationMessage m:
                    DelRelation(s, m.relationType, m.playerID);
                    return true;
                case ReqShopDataMessage m:
                    ShopData(s, (int)m.shopType);
                    return true;
                case ReqShopBuyMessage m when m.shopType != (int)ShopType.GuildShop:
                    ShopBuy(s, m);
                    return true;
                case ReqShopSaleMessage m:
                    ShopSell(s, m);
                    return true;
                case ReqSelectPlayerAttributeMessage m:
                    ViewPlayer(s, m);
                    return true;
                case ReqShowGoodsMessage m:
                    {
                        // An item shown in chat: the shower's item as it is now (bag, worn or warehouse).
                        Role owner = RoleById(m.playerID);
                        ItemAttribute item = owner == null ? null
                            : owner.Bag.Find(i => i.id == m.goodsID) ?? owner.Equips.Find(i => i.id == m.goodsID) ?? owner.Store.Find(i => i.id == m.goodsID);
                        if (item == null)
                        {
                            Tell(s.Role, "That item is no longer there.");
                        }
                        else
                        {
                            Send(s, new ResShowGoodsMessage { equip = item });
                        }
                    }
                    return true;
                case ReqRankInfoMessage m:
                    Send(s, Ranking(m.RankType));
                    return true;
                case ReqAddTeamRelationMessage m:
                    AskTeam(s.Role, m.playerID);
                    return true;
                case ReqRoundPlayerTeamInfoMessage _:
                    {
                        // The players around (same map and line, in the game): those without a team
                        // (teamType 0) and the leaders of teams (1).
                        ResRoundPlayerTeamInfoMessage res = new ResRoundPlayerTeamInfoMessage();
                        foreach (Account account in state.Accounts)
                        {
                            foreach (Role r in account.Roles)
                            {
                                if (r == s.Role || !InGame(r) || r.MapId != s.Role.MapId || r.Line != s.Role.Line
                                    || (r.Trade.Team != null && r.Trade.Team.Leader != r.Id))
                                {
                                    continue;
                                }
                                res.roundPlayerTeamList.Add(new RoundPlayerTeam
                                {
                                    playerID = r.Id, playerName = r.Name, playerLv = r.Level, playerPower = r.Power, teamType = r.Trade.Team == null ? 0 : 1,
                                });
                            }
                        }
                        Send(s, res);
                    }
                    return true;
                case ReqInTeamAffirmMessage m:
                    AnswerTeam(s.Role, m.playerID, m.affirm == 1);
                    return true;
                case ReqQuitTeamRelationMessage _:
                    LeaveTeam(s.Role, s.Role.Id, false);
                    return true;
                case ReqQuitPlayerTeamMessage m:
                    if (s.Role.Trade.Team != null && s.Role.Trade.Team.Leader == s.Role.Id && m.playerID != s.Role.Id)
                    {
                        LeaveTeam(s.Role, m.playerID, true);
                    }
                    return true;
                case ReqTeamLeaderSwitchMessage m:
                    {
                        Team team = s.Role.Trade.Team;
                        if (team != null && team.Leader == s.Role.Id && team.Members.Contains(m.playerID))
                        {
                            team.Leader = m.playerID;
                            SendTeam(team);
                        }
                    }
                    return true;
            }
            return false;
        }

        /// <summary>The session of the role with this id that is in the game, or null.</summary>
        private Session OnlineSession(long roleId)
        {
            foreach (Session other in Sessions)
            {
                if (other.Role != null && other.Role.Id == roleId)
                {
                    return other;
                }
            }
            return null;
        }

        /// <summary>What the client is told on entering a map: its mail box, relations and team.</summary>
        private void TradeOnEnterMap(Session s)
        {
            ReturnExpiredLots();
            ResMailListMessage list = new ResMailListMessage();
            list.mailList.AddRange(s.Role.Trade.Mails);
            Send(s, list);
            if (s.Role.Trade.Team != null)
            {
                Send(s, TeamList(s.Role));
            }
        }

        #region Mail
        public const int MAIL_PLAYER = 1, MAIL_SYSTEM = 2;
        public const int MAIL_UNREAD = 1, MAIL_READ = 2;
        /// <summary>Mail is kept this long (seconds) before the server drops it.</summary>
        public const long MAIL_KEEP = 7 * 86400;
        private static long nextMailId = 1;

        /// <summary>
        /// Puts a mail into TO's box and tells its client when it is in the game. Used for player
        /// mail and for system mail (rewards, auction proceeds) with goods attached.
        /// </summary>
        public void DeliverMail(Role to, int mailType, string from, string title, string text, List<MailGoods> goods)
        {
            MailItem mail = new MailItem
            {
                mailID = nextMailId++, mailType = mailType, mailState = MAIL_UNREAD, sendName = from,
                titleStr = title, mailStr = text,
                delTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + MAIL_KEEP,
            };
            if (goods != null && goods.Count > 0)
            {
                mail.goodsList.AddRange(goods);
                mail.accessory = true;
            }
            to.Trade.Mails.Add(mail);
            Session session = OnlineSession(to.Id);
            if (session != null && session.InMap)
            {
                Send(session, new ResAddMailMessage { addMial = mail });
            }
        }

        private void ReadMail(Session s, long mailID)
        {
            MailItem mail = s.Role.Trade.Mails.Find(x => x.mailID == mailID);
            if (mail == null)
            {
                return;
            }
            mail.mailState = MAIL_READ;
            Send(s, new ResUpdateMailMessage { mailID = mail.mailID, readFlag = true, accessory = mail.accessory });
        }

        /// <summary>The attached goods go into the bag (when it has room for all of them) and leave the mail.</summary>
        private void ClaimMail(Session s, long mailID)
        {
            MailItem mail = s.Role.Trade.Mails.Find(x => x.mailID == mailID);
            if (mail == null || !mail.accessory)
            {
                return;
            }
            if (!GiveGoods(s, mail.goodsList))
            {
                return;
            }
            mail.accessory = false;
            mail.goodsList.Clear();
            Send(s, new ResRemoveMaillGoodsMessage { mailID = mail.mailID });
            Send(s, new ResUpdateMailMessage { mailID = mail.mailID, readFlag = mail.mailState == MAIL_READ, accessory = false });
        }

        /// <summary>A player's letter to the role named targetName (any role of the server, the writer included).</summary>
        private void SendMail(Session s, ReqSendMailMessage m)
        {
            Role target = state.FindRole(m.targetName ?? "");
            bool ok = target != null && !string.IsNullOrEmpty(m.mailTitle) && !IsOn(target, E_NRELATION_TYPE.NRELATION_BLACK, s.Role.Id);
            if (ok)
            {
                DeliverMail(target, MAIL_PLAYER, s.Role.Name, m.mailTitle, m.mainInfo, null);
            }
            else
            {
                // The client keeps the draft on a failure and says nothing itself.
                Tell(s.Role, target == null ? "There is no player named " + m.targetName + "."
                    : string.IsNullOrEmpty(m.mailTitle) ? "The mail needs a title." : target.Name + " does not take your mail.");
            }
            Send(s, new ResRecordSendMailMessage { sendResult = ok });
        }

        /// <summary>delType 1 all of mailType, 2 the read ones of mailType, 3 the one named.</summary>
        private void DeleteMail(Session s, ReqDeleteMailMessage m)
        {
            List<MailItem> mails = s.Role.Trade.Mails;
            switch (m.delType)
            {
                case 1:
                    mails.RemoveAll(x => x.mailType == m.mailType);
                    Send(s, new ResRecoedDeleteMailMessage { delType = 1, mailType = m.mailType });
                    break;
                case 2:
                    mails.RemoveAll(x => x.mailType == m.mailType && x.mailState == MAIL_READ);
                    Send(s, new ResRecoedDeleteMailMessage { delType = 2, mailType = m.mailType });
                    break;
                case 3:
                    foreach (long id in m.mailID)
                    {
                        if (mails.RemoveAll(x => x.mailID == id) > 0)
                        {
                            Send(s, new ResRecoedDeleteMailMessage { delType = 3, mailType = m.mailType, mailID = id });
                        }
                    }
                    break;
            }
        }
        #endregion

        #region Relations
        private static readonly int[] RelationTypes =
        {
            (int)E_NRELATION_TYPE.NRELATION_FRIEND, (int)E_NRELATION_TYPE.NRELATION_BLACK, (int)E_NRELATION_TYPE.NRELATION_ENEMY,
        };

        /// <summary>The role is in the game: a client plays it, or the server treats it as online.</summary>
        private bool InGame(Role role)
        {
            return role.Trade.Online || OnlineSession(role.Id) != null;
        }

        /// <summary>A role as relation lists and teams show it (bLine 0 when offline).</summary>
        private RelationBaseData RelationData(Role r)
        {
            return new RelationBaseData
            {
                playerID = r.Id, playerName = r.Name, level = r.Level, occupation = r.Job, camp = r.Country,
                mapID = (int)r.MapId, bLine = InGame(r) ? LINE : 0, headid = r.Icon,
                hp = r.Hp, maxHp = r.MaxHp, mp = r.Mp, maxMp = r.MaxMp, x = r.X, y = r.Z,
            };
        }

        private Role RoleById(long id)
        {
            foreach (Account account in state.Accounts)
            {
                Role role = account.Roles.Find(r => r.Id == id);
                if (role != null)
                {
                    return role;
                }
            }
            return null;
        }

        private static List<long> RelationList(Role role, int type)
        {
            List<long> list;
            if (!role.Trade.Relations.TryGetValue(type, out list))
            {
                list = new List<long>();
                role.Trade.Relations.Add(type, list);
            }
            return list;
        }

        /// <summary>One list, or (type 0) each of friends, blacklist, enemies and the team.</summary>
        private void RelationLists(Session s, int type)
        {
            foreach (int t in RelationTypes)
            {
                if (type == 0 || type == t)
                {
                    ResRelationListMessage res = new ResRelationListMessage { relationType = t };
                    foreach (long id in RelationList(s.Role, t))
                    {
                        Role other = RoleById(id);
                        if (other != null)
                        {
                            res.relationDataList.Add(RelationData(other));
                        }
                    }
                    Send(s, res);
                }
            }
            if (type == 0 || type == (int)E_NRELATION_TYPE.NERLATION_TEAM)
            {
                Send(s, TeamList(s.Role));
            }
        }

        /// <summary>
        /// Adds the role named NAME to a list. A role is on at most one of friends, blacklist and
        /// enemies: it leaves the one it was on (the client is told). Unknown names, oneself and
        /// full lists (50) get a tip.
        /// </summary>
        private void AddRelation(Session s, int type, string name)
        {
            Role other = state.FindRole(name ?? "");
            string refused = other == null ? "There is no player named " + name + "."
                : other == s.Role ? "You cannot add yourself."
                : Array.IndexOf(RelationTypes, type) < 0 ? "That list cannot be changed."
                : RelationList(s.Role, type).Count >= 50 ? "That list is full."
                : RelationList(s.Role, type).Contains(other.Id) ? name + " is already on that list."
                : null;
            if (refused != null)
            {
                Send(s, new ResChatMessage { chatType = 5, content = refused });
                return;
            }
            foreach (int t in RelationTypes)
            {
                if (t != type && RelationList(s.Role, t).Remove(other.Id))
                {
                    Send(s, new ResDelRelationMessage { relationType = t, playerID = other.Id });
                }
            }
            RelationList(s.Role, type).Add(other.Id);
            Send(s, new ResAddRelationMessage { relationType = type, basedata = RelationData(other) });
        }

        private void DelRelation(Session s, int type, long playerID)
        {
            if (Array.IndexOf(RelationTypes, type) >= 0 && RelationList(s.Role, type).Remove(playerID))
            {
                Send(s, new ResDelRelationMessage { relationType = type, playerID = playerID });
            }
        }
        #endregion

        #region Team
        public const int TEAM_MAX = 5;
        private static long nextTeamId = 1;

        /// <summary>Sends a line to the role's client, when it has one.</summary>
        private void Tell(Role role, string text)
        {
            Session session = OnlineSession(role.Id);
            if (session != null)
            {
                Send(session, new ResChatMessage { chatType = 5, content = text });
            }
        }

        /// <summary>
        /// The role invites TARGETID to its team, or (without a team, to a player in a team) asks to
        /// join that team. The one asked (the invited, or the other team's leader) answers; a role
        /// the server plays answers at once.
        /// </summary>
        private void AskTeam(Role me, long targetId)
        {
            Role target = RoleById(targetId);
            if (target == null || target == me || !InGame(target))
            {
                Tell(me, "That player is not online.");
                return;
            }
            Team mine = me.Trade.Team, theirs = target.Trade.Team;
            Role asked;
            if (mine != null && theirs != null)
            {
                Tell(me, target.Name + " is already in a team.");
                return;
            }
            if (mine != null && mine.Leader != me.Id)
            {
                Tell(me, "Only the team leader can invite.");
                return;
            }
            asked = theirs != null ? RoleById(theirs.Leader) : target;
            Team joined = mine ?? theirs;
            if (joined != null && joined.Members.Count >= TEAM_MAX)
            {
                Tell(me, "The team is full.");
                return;
            }
            if (!asked.Trade.TeamAsks.Contains(me.Id))
            {
                asked.Trade.TeamAsks.Add(me.Id);
            }
            Session askedSession = OnlineSession(asked.Id);
            if (askedSession != null)
            {
                Send(askedSession, new ResAddTeamRelationMessage { playerID = me.Id, playerName = me.Name });
            }
            else
            {
                AnswerTeam(asked, me.Id, asked.Trade.AcceptsTeam);
            }
        }

        /// <summary>A role the server plays (FROM) asks TARGETID about a team, as AskTeam; for the other players of tests and runs.</summary>
        public void AskTeamAsServer(Role from, long targetId)
        {
            lock (state)
            {
                AskTeam(from, targetId);
            }
        }

        /// <summary>ROLE answers ASKERID: yes puts the one without a team into the other's team (a new one when neither has).</summary>
        private void AnswerTeam(Role role, long askerId, bool yes)
        {
            Role asker = RoleById(askerId);
            if (asker == null || !role.Trade.TeamAsks.Remove(askerId))
            {
                return;
            }
            if (!yes)
            {
                Tell(asker, role.Name + " said no.");
                return;
            }
            Team team = asker.Trade.Team ?? role.Trade.Team;
            Role joiner = asker.Trade.Team != null ? role : asker;
            if (team == null)
            {
                // An invitation answered: the inviter leads the new team.
                team = new Team { Id = nextTeamId++, Leader = asker.Id };
                team.Members.Add(asker.Id);
                asker.Trade.Team = team;
                joiner = role;
            }
            if (joiner.Trade.Team != null || team.Members.Count >= TEAM_MAX)
            {
                Tell(asker, "The team could not be joined.");
                return;
            }
            team.Members.Add(joiner.Id);
            joiner.Trade.Team = team;
            SendTeam(team);
        }

        /// <summary>Each member's client gets the whole team.</summary>
        private void SendTeam(Team team)
        {
            foreach (long id in team.Members)
            {
                Session session = OnlineSession(id);
                Role member = RoleById(id);
                if (session != null && member != null)
                {
                    Send(session, TeamList(member));
                }
            }
        }

        /// <summary>
        /// Member LEFTID leaves ROLE's team (KICKED: put out by the leader). A team of one is
        /// dissolved; a leader who leaves hands over to the next member.
        /// </summary>
        private void LeaveTeam(Role role, long leftId, bool kicked)
        {
            Team team = role.Trade.Team;
            Role left = RoleById(leftId);
            if (team == null || left == null || !team.Members.Contains(leftId))
            {
                return;
            }
            List<long> told = new List<long>(team.Members);
            team.Members.Remove(leftId);
            left.Trade.Team = null;
            if (team.Members.Count <= 1)
            {
                foreach (long id in told)
                {
                    Role member = RoleById(id);
                    if (member != null)
                    {
                        member.Trade.Team = null;
                    }
                    Session session = OnlineSession(id);
                    if (session != null)
                    {
                        SendEmpty(session, (int)Protos_Chat.ResRemoveTeam);
                    }
                }
                return;
            }
            if (team.Leader == leftId)
            {
                team.Leader = team.Members[0];
            }
            foreach (long id in told)
            {
                Session session = OnlineSession(id);
                if (session == null)
                {
                    continue;
                }
                if (kicked)
                {
                    Send(session, new ResQuitPlayerTeamMessage { playerID = leftId, playerName = left.Name });
                }
                else
                {
                    Send(session, new ResQuitTeamRelationMessage { playerID = leftId });
                }
            }
            SendTeam(team);
        }
        #endregion

        #region Shops and mall
        /// <summary>One offer of a shop: goods for a price in one currency; Stock -1 is unlimited.</summary>
        private sealed class Offer
        {
            public int ShopId;
            public int Goods;
            public MoneyType Cost;
            public int Price;
            public int Stock = -1;
            /// <summary>The mall's tab (UIMall goodtype: 1 honour, 2 everyday, 3 VIP, 4 fashion, 6 bound gems).</summary>
            public int Tab;
            /// <summary>VIP level the buyer needs (the mall's VIP tab).</summary>
            public int BuyVip;
        }

        /// <summary>
        /// What each shop sells (goods of the client's q_goods table): the NPC and quick shops for
        /// coins, the mall (type 2) for the role's own gems or bound gems.
        /// </summary>
        private static readonly Dictionary<int, Offer[]> Shops = new Dictionary<int, Offer[]>
        {
            { (int)ShopType.NpcShop, new[] { new Offer { ShopId = 1, Goods = 20001, Cost = MoneyType.Gold, Price = 10 }, new Offer { ShopId = 2, Goods = 20101, Cost = MoneyType.Gold, Price = 25 },
                new Offer { ShopId = 3, Goods = 10002, Cost = MoneyType.Gold, Price = 500 } } },
            // The guild shop sells for guild contribution; its purchases are GameGuild's (GuildShopBuy).
            { (int)ShopType.GuildShop, new[] { new Offer { ShopId = 1, Goods = 20101, Cost = MoneyType.Contribute, Price = 20 }, new Offer { ShopId = 2, Goods = 20001, Cost = MoneyType.Contribute, Price = 5 } } },
            { (int)ShopType.Shop, new[] { new Offer { ShopId = 1, Goods = 20101, Cost = MoneyType.Diamonds, Price = 5, Tab = 2 }, new Offer { ShopId = 2, Goods = 20001, Cost = MoneyType.BindDiamonds, Price = 2, Tab = 6 },
                new Offer { ShopId = 3, Goods = 30001, Cost = MoneyType.Diamonds, Price = 20, Tab = 1 }, new Offer { ShopId = 4, Goods = 20101, Cost = MoneyType.Diamonds, Price = 3, Tab = 3, BuyVip = 1 },
                new Offer { ShopId = 5, Goods = 45001, Cost = MoneyType.Diamonds, Price = 100, Tab = 4 } } },
            // The currency shops, each for its own currency (the guild shop, type 4, is the guild part's).
            { (int)ShopType.ExploitShop, new[] { new Offer { ShopId = 1, Goods = 30001, Cost = MoneyType.Exploit, Price = 20 } } },
            { (int)ShopType.Essence, new[] { new Offer { ShopId = 1, Goods = 30001, Cost = MoneyType.Essence1, Price = 10 }, new Offer { ShopId = 2, Goods = 20101, Cost = MoneyType.Essence1, Price = 4 } } },
            { (int)ShopType.Integral, new[] { new Offer { ShopId = 1, Goods = 20101, Cost = MoneyType.TowerIntegral, Price = 5 } } },
            { (int)ShopType.HonorValueShop, new[] { new Offer { ShopId = 1, Goods = 30001, Cost = MoneyType.HonorValue, Price = 15 } } },
            { (int)ShopType.LuckyStarShop, new[] { new Offer { ShopId = 1, Goods = 20101, Cost = MoneyType.LuckyStar, Price = 1 } } },
            { (int)ShopType.MagicStoneShop, new[] { new Offer { ShopId = 1, Goods = 30001, Cost = MoneyType.MagicStone, Price = 2 } } },
        };

        private static ShopGoodsData GoodsData(Offer o)
        {
            ShopGoodsData data = new ShopGoodsData { shopID = o.ShopId, shopIndex = o.Goods, costNumber = o.Stock, type = o.Tab, buyVipLevel = o.BuyVip };
            data.payment.Add(new ShopPayment { cost = o.Cost, costValue = o.Price, oldCostValue = o.Price });
            return data;
        }

        private void ShopData(Session s, int type)
        {
            Offer[] offers;
            if (!Shops.TryGetValue(type == (int)ShopType.MyShop ? (int)ShopType.NpcShop : type, out offers))
            {
                return;
            }
            // The bag's quick shop (MyShop) is the NPC shop reached from anywhere.
            ResShopDataMessage res = new ResShopDataMessage { shopType = type == (int)ShopType.MyShop ? (int)ShopType.NpcShop : type };
            foreach (Offer o in offers)
            {
                res.goodsList.Add(GoodsData(o));
            }
            Send(s, res);
        }

        /// <summary>The role's amount of a currency (coins, gems, bound gems), or -1 for one it cannot pay with here.</summary>
        private static int Wallet(Role role, MoneyType cost)
        {
            switch (cost)
            {
                case MoneyType.Gold: return role.Money;
                case MoneyType.Diamonds: return role.Gold;
                case MoneyType.BindDiamonds: return role.BindGold;
                default: return CurrencyPushes.ContainsKey(cost) ? role.Trade.Currency(cost) : -1;
            }
        }

        /// <summary>Adds DELTA (negative: pays) to a currency and tells the client the new amount.</summary>
        private void Pay(Session s, MoneyType cost, int delta)
        {
            Role role = s.Role;
            switch (cost)
            {
                case MoneyType.Gold:
                    role.Money += delta;
                    Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
                    break;
                case MoneyType.Diamonds:
                    role.Gold += delta;
                    Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = role.Gold });
                    break;
                case MoneyType.BindDiamonds:
                    role.BindGold += delta;
                    Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 1, currentMoney = role.BindGold });
                    break;
                default:
                    AddCurrency(s, role, cost, delta);
                    break;
            }
        }

        /// <summary>The message that tells the client the new amount of each shop currency (RoleTrade.Currencies).</summary>
        private static readonly Dictionary<MoneyType, Func<int, object>> CurrencyPushes = new Dictionary<MoneyType, Func<int, object>>
        {
            { MoneyType.Exploit, v => new ResPlayerExploitChangeMessage { currentExploit = v } },
            { MoneyType.Essence1, v => new ResPlayerEssenceChangeMessage { currentEssence = v } },
            { MoneyType.TowerIntegral, v => new ResPlayerTowerintChangeMessage { towerint = v } },
            { MoneyType.HonorValue, v => new ResPlayerHonorValueChangeMessage { honorValue = v } },
            { MoneyType.LuckyStar, v => new ResPlayerLuckyStarChangeMessage { luckyStar = v } },
            { MoneyType.MagicStone, v => new ResPlayerMagicStoneChangeMessage { currentMagicStone = v } },
        };

        /// <summary>Adds DELTA to one of the shop currencies of CurrencyPushes and tells the role's client (S, may be null) the new amount.</summary>
        public void AddCurrency(Session s, Role role, MoneyType type, int delta)
        {
            Func<int, object> push;
            if (!CurrencyPushes.TryGetValue(type, out push))
            {
                return;
            }
            int value = role.Trade.Currency(type) + delta;
            role.Trade.Currencies[type] = value;
            if (s != null)
            {
                Send(s, push(value));
            }
        }

        /// <summary>
        /// Buys shopCount of an offer with the currency it is priced in, from what the role holds
        /// (nothing is ever granted without payment); a tip says why a purchase fails.
        /// </summary>
        private void ShopBuy(Session s, ReqShopBuyMessage m)
        {
            Offer[] offers;
            int type = m.shopType == (int)ShopType.Retail ? (int)ShopType.Shop : m.shopType;
            Offer offer = Shops.TryGetValue(type, out offers) ? Array.Find(offers, o => o.ShopId == m.shopID) : null;
            if (offer == null || m.shopCount < 1 || m.shopCount > 99 || offer.Stock == 0)
            {
                Tell(s.Role, "That is not for sale.");
                return;
            }
            if (VipLevel(s.Role) < offer.BuyVip)
            {
                Tell(s.Role, "That needs VIP " + offer.BuyVip + ".");
                return;
            }
            long total = (long)offer.Price * m.shopCount;
            if (Wallet(s.Role, offer.Cost) < total)
            {
                Tell(s.Role, "You cannot afford that.");
                return;
            }
            if (!GiveGoods(s, new List<MailGoods> { new MailGoods { goodsmodelid = offer.Goods, goodsnum = m.shopCount } }))
            {
                Tell(s.Role, "Your bag is full.");
                return;
            }
            Pay(s, offer.Cost, (int)-total);
            PrestigeForDeed(s.Role, DEED_TRADE, offer.Goods);
            Send(s, new ResShopresMessage { buyOrSale = 1 });
        }

        /// <summary>
        /// Sells bag items (shopID is the item's id here) to the shop for coins: the goods'
        /// q_sell_price a piece, as the sell panel adds it up (UIShop).
        /// </summary>
        private void ShopSell(Session s, ReqShopSaleMessage m)
        {
            Role role = s.Role;
            int earned = 0;
            bool sold = false;
            foreach (SaleGoods sale in m.goodsList)
            {
                ItemAttribute item = role.Bag.Find(i => i.id == sale.shopID);
                if (item == null)
                {
                    continue;
                }
                int count = sale.shopCount > 0 && sale.shopCount < item.count ? sale.shopCount : item.count;
                earned += count * GoodsTable.Get(item.modelId).SellPrice;
                sold = true;
                if (count == item.count)
                {
                    role.Bag.Remove(item);
                    Send(s, new ResRemoveBackpackMessage { bagType = 0, GoodID = item.id });
                }
                else
                {
                    item.count -= count;
                    Send(s, new ResAmountChangedMessage { bagType = 0, countChange = new AmountChanged { GoodID = item.id, Amount = item.count } });
                }
            }
            if (sold)
            {
                Pay(s, MoneyType.Gold, earned);
                Send(s, new ResShopresMessage { buyOrSale = 2 });
            }
        }
        #endregion

        #region Auction house
        /// <summary>Lots one role may have up for sale at once.</summary>
        public const int AUCTION_MAX_LOTS = 8;

        /// <summary>Coins a seller pays to put a lot up (the sell dialog's fixed fee).</summary>
        public const int AUCTION_FEE = 10000;

        /// <summary>Hours a lot stays up (AuctionEntry.expireTime, server ms).</summary>
        public const int AUCTION_HOURS = 24;

        /// <summary>The auction window's big categories (q_AuctionType q_bianhao) and the goods q_type each holds; 20 holds everything.</summary>
        private static readonly Dictionary<int, int> AuctionCategories = new Dictionary<int, int> { { 1, 2 } };

        /// <summary>An item up for sale: the whole stack taken from the seller's bag, its unit price in gems.</summary>
        public sealed class AuctionLot
        {
            public long Id;
            public long Owner;
            public ItemAttribute Item;
            public int Price;
            public long Expire;
        }

        /// <summary>The lots up for sale, oldest first.</summary>
        public readonly List<AuctionLot> Auctions = new List<AuctionLot>();
        private long nextAuctionId = 1;

        /// <summary>Goods q_type and shown name (q_displayname through the language files), by q_id, for categories and the search.</summary>
        private static Dictionary<int, KeyValuePair<int, string>> auctionGoods;

        private static KeyValuePair<int, string> AuctionGoods(int modelId)
        {
            if (auctionGoods == null)
            {
                Dictionary<int, KeyValuePair<int, string>> map = new Dictionary<int, KeyValuePair<int, string>>();
                Dictionary<string, string> tips = new Dictionary<string, string>();
                string android = GameState.FindUp(System.IO.Path.Combine("Assets", "StreamingAssets", "Android"));
                if (android != null)
                {
                    foreach (string dir in System.IO.Directory.GetDirectories(android, "xml_language_*"))
                    {
                        foreach (string file in System.IO.Directory.GetFiles(dir, "*.xml"))
                        {
                            foreach (System.Xml.Linq.XElement e in System.Xml.Linq.XDocument.Load(file).Descendants("tip"))
                            {
                                tips[(string)e.Attribute("id") ?? ""] = (string)e.Attribute("str") ?? "";
                            }
                        }
                    }
                    foreach (string dir in System.IO.Directory.GetDirectories(android, "xml_goods_*"))
                    {
                        foreach (string file in System.IO.Directory.GetFiles(dir, "*.xml"))
                        {
                            foreach (System.Xml.Linq.XElement e in System.Xml.Linq.XDocument.Load(file).Descendants("q_goods"))
                            {
                                int id, type;
                                string name;
                                if (int.TryParse((string)e.Attribute("q_id"), out id))
                                {
                                    int.TryParse((string)e.Attribute("q_type"), out type);
                                    tips.TryGetValue((string)e.Attribute("q_displayname") ?? "", out name);
                                    map[id] = new KeyValuePair<int, string>(type, name ?? "");
                                }
                            }
                        }
                    }
                }
                auctionGoods = map;
            }
            KeyValuePair<int, string> row;
            return auctionGoods.TryGetValue(modelId, out row) ? row : new KeyValuePair<int, string>(0, "");
        }

        private static AuctionEntry Entry(AuctionLot lot)
        {
            return new AuctionEntry { id = lot.Id, itemEntry = lot.Item, itemCount = lot.Item.count, itemPrice = lot.Price, expireTime = lot.Expire, owner = lot.Owner };
        }

        /// <summary>The sender's name of the auction house's mails.</summary>
        public const string AUCTION_HOUSE = "Auction House";

        /// <summary>Lots whose time is up go back to their sellers by mail, goods attached.</summary>
        private void ReturnExpiredLots()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            foreach (AuctionLot lot in Auctions.FindAll(a => a.Expire <= now))
            {
                Auctions.Remove(lot);
                Role seller = RoleById(lot.Owner);
                if (seller != null)
                {
                    DeliverMail(seller, MAIL_SYSTEM, AUCTION_HOUSE, "Lot returned", "Your " + AuctionGoods(lot.Item.modelId).Value + " did not sell in time.",
                        new List<MailGoods> { new MailGoods { goodsmodelid = lot.Item.modelId, goodsnum = lot.Item.count } });
                }
            }
        }

        /// <summary>Puts SELLER's bag item ITEMID up for sale at PRICE gems each; the lot, or null (unknown item, bad price, too many lots).</summary>
        public AuctionLot PutUpForSale(Role seller, long itemId, int price)
        {
            lock (state)
            {
                ItemAttribute item = seller.Bag.Find(i => i.id == itemId);
                if (item == null || price < 1 || Auctions.FindAll(a => a.Owner == seller.Id).Count >= AUCTION_MAX_LOTS)
                {
                    return null;
                }
                seller.Bag.Remove(item);
                AuctionLot lot = new AuctionLot
                {
                    Id = nextAuctionId++, Owner = seller.Id, Item = item, Price = price,
                    Expire = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + AUCTION_HOURS * 3600000L,
                };
                Auctions.Add(lot);
                return lot;
            }
        }

        /// <summary>
        /// A page of the lots of a category (itemType1; 20 all), or with a keyword those whose
        /// goods name holds it, the role's own included; sorted by unit price (sortType 1-5,
        /// orderby true cheapest first) or oldest first (0).
        /// </summary>
        private void AuctionList(Session s, ReqAuctionsMessage m)
        {
            int goodsType;
            bool all = !AuctionCategories.TryGetValue(m.itemType1, out goodsType);
            List<AuctionLot> lots = Auctions.FindAll(a =>
                !string.IsNullOrEmpty(m.keyword)
                    ? AuctionGoods(a.Item.modelId).Value.IndexOf(m.keyword, StringComparison.OrdinalIgnoreCase) >= 0
                    : all || AuctionGoods(a.Item.modelId).Key == goodsType);
            if (m.sortType != 0)
            {
                lots.Sort((a, b) => m.orderby ? a.Price.CompareTo(b.Price) : b.Price.CompareTo(a.Price));
            }
            int size = m.pageShow > 0 ? m.pageShow : 10;
            int pages = Math.Max(1, (lots.Count + size - 1) / size);
            int page = Math.Min(Math.Max(1, m.page), pages);
            ResAuctionsMessage res = new ResAuctionsMessage { page = page, pageTotal = pages };
            for (int i = (page - 1) * size; i < lots.Count && i < page * size; i++)
            {
                res.entrys.Add(Entry(lots[i]));
            }
            Send(s, res);
        }

        private void MyAuctions(Session s)
        {
            ResMyAuctionsMessage res = new ResMyAuctionsMessage();
            foreach (AuctionLot lot in Auctions.FindAll(a => a.Owner == s.Role.Id))
            {
                res.entrys.Add(Entry(lot));
            }
            Send(s, res);
        }

        /// <summary>The role puts a bag item up for sale for AUCTION_FEE coins (the bag loses it); too many lots answer OnSellFull, too few coins NoGold.</summary>
        private void PutUp(Session s, long itemId, int price)
        {
            if (s.Role.Bag.Find(i => i.id == itemId) == null || price < 1)
            {
                return;
            }
            if (Auctions.FindAll(a => a.Owner == s.Role.Id).Count >= AUCTION_MAX_LOTS)
            {
                Send(s, new ResPubAuctionMessage { result = (int)OnSellResult.OnSellFull });
                return;
            }
            if (s.Role.Money < AUCTION_FEE)
            {
                Send(s, new ResPubAuctionMessage { result = (int)OnSellResult.NoGold });
                return;
            }
            Pay(s, MoneyType.Gold, -AUCTION_FEE);
            AuctionLot lot = PutUpForSale(s.Role, itemId, price);
            Send(s, new ResRemoveBackpackMessage { bagType = 0, GoodID = itemId });
            Send(s, new ResPubAuctionMessage { result = (int)OnSellResult.SellSuccess, AuctionEntry = Entry(lot) });
        }

        /// <summary>The seller takes an unsold lot back into a free bag slot.</summary>
        private void CancelAuction(Session s, long lotId)
        {
            AuctionLot lot = Auctions.Find(a => a.Id == lotId && a.Owner == s.Role.Id);
            if (lot == null || !GiveGoods(s, new List<MailGoods> { new MailGoods { goodsmodelid = lot.Item.modelId, goodsnum = lot.Item.count } }))
            {
                Send(s, new ResCancelAuctionMessage { result = 0, auctionEntryId = lotId });
                return;
            }
            Auctions.Remove(lot);
            Send(s, new ResCancelAuctionMessage { result = 1, auctionEntryId = lotId });
        }

        /// <summary>
        /// Buys COUNT pieces of the lot holding item ITEMID (what the buy panel sends) for gems:
        /// the buyer pays and gets the pieces by mail, the seller is paid (and told by mail), both
        /// log the sale; a lot sold out is gone. Own lots or missing gems refuse with a line in chat.
        /// </summary>
        private void BuyAuction(Session s, long itemId, int count)
        {
            Role role = s.Role;
            AuctionLot lot = Auctions.Find(a => a.Item.id == itemId);
            if (lot == null || count < 1 || count > lot.Item.count || lot.Owner == role.Id)
            {
                Tell(role, "That lot is no longer for sale.");
                return;
            }
            long total = (long)lot.Price * count;
            if (role.Gold < total)
            {
                Tell(role, "You do not have enough gems.");
                return;
            }
            Pay(s, MoneyType.Diamonds, (int)-total);
            Role seller = RoleById(lot.Owner);
            if (seller != null)
            {
                seller.Gold += (int)total;
                Session sellerSession = OnlineSession(seller.Id);
                if (sellerSession != null)
                {
                    Send(sellerSession, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = seller.Gold });
                }
            }
            AuctionLog log = new AuctionLog { itemModelId = lot.Item.modelId, itemCount1 = lot.Item.count, itemCount2 = lot.Item.count - count, itemPrice = lot.Price, owner = lot.Owner };
            role.Trade.AuctionLogs.Add(log);
            string goodsName = AuctionGoods(lot.Item.modelId).Value;
            DeliverMail(role, MAIL_SYSTEM, AUCTION_HOUSE, "Auction purchase", "You bought " + count + " " + goodsName + " for " + total + " gems.",
                new List<MailGoods> { new MailGoods { goodsmodelid = lot.Item.modelId, goodsnum = count } });
            if (seller != null)
            {
                seller.Trade.AuctionLogs.Add(log);
                DeliverMail(seller, MAIL_SYSTEM, AUCTION_HOUSE, "Lot sold", count + " " + goodsName + " sold for " + total + " gems.", null);
            }
            lot.Item.count -= count;
            if (lot.Item.count == 0)
            {
                Auctions.Remove(lot);
            }
            Send(s, new ResBuyAuctionMessage { result = 1, auctionEntryId = lot.Id, auctionEntryCount = count });
        }
        #endregion

        #region Other players
        /// <summary>Another role's attributes and equipment, by id or (id 0) by name; an unknown role gets a tip.</summary>
        private void ViewPlayer(Session s, ReqSelectPlayerAttributeMessage m)
        {
            Role r = m.playerID != 0 ? RoleById(m.playerID) : state.FindRole(m.playerName ?? "");
            if (r == null)
            {
                Tell(s.Role, "There is no such player.");
                return;
            }
            PlayerAbilityAttribute attributes = AttributesOf(r).ability;
            ResSelectPlayerAttributeMessage res = new ResSelectPlayerAttributeMessage
            {
                SelectType = m.type, hp = r.Hp, mp = r.Mp, level = r.Level, exp = r.Exp, job = r.Job, sex = r.Sex,
                country = r.Country, mapID = r.MapId, playerID = r.Id, playerName = r.Name, fighting = r.Power,
                playerModeID = r.CharacterModelId,
                playerAttribute = attributes,
                equipDataList = new ResRoleEquipentListMessage { playerid = r.Id },
            };
            res.equipDataList.equips.AddRange(r.Equips);
            Send(s, res);
        }
        #endregion

        #region Rankings
        /// <summary>A ranking lists at most this many roles.</summary>
        public const int RANK_SIZE = 100;

        /// <summary>
        /// The ranking of TYPE (RANKTYPE) over every role of the server, best first: level (then
        /// power), wealth (money), power, arena place (ranked roles only) or tower floor cleared
        /// (roles that cleared one); the guild ranking is over the guilds.
        /// </summary>
        private ResRankInfoMessage Ranking(int type)
        {
            ResRankInfoMessage res = new ResRankInfoMessage { RankType = type };
            List<Role> roles = new List<Role>();
            foreach (Account account in state.Accounts)
            {
                roles.AddRange(account.Roles);
            }
            Comparison<Role> order;
            switch ((RANKTYPE)type)
            {
                case RANKTYPE.RANK_LEVEL:
                    order = (a, b) => a.Level != b.Level ? b.Level.CompareTo(a.Level) : b.Power.CompareTo(a.Power);
                    break;
                case RANKTYPE.RANK_MONEY:
                    order = (a, b) => b.Money.CompareTo(a.Money);
                    break;
                case RANKTYPE.RANK_FIGHTPOWER:
                    order = (a, b) => b.Power.CompareTo(a.Power);
                    break;
                case RANKTYPE.RANK_ARENA:
                    roles.RemoveAll(r => r.Activities.ArenaRank <= 0);
                    order = (a, b) => a.Activities.ArenaRank.CompareTo(b.Activities.ArenaRank);
                    break;
                case RANKTYPE.RANK_TOWER:
                    roles.RemoveAll(r => r.Activities.TowerCleared <= 0);
                    order = (a, b) => b.Activities.TowerCleared.CompareTo(a.Activities.TowerCleared);
                    break;
                case RANKTYPE.RANK_FAMILY:
                    {
                        // Guilds by level, then members, then experience; ties keep the order of founding.
                        List<Guild> guilds = new List<Guild>(state.Guilds.All);
                        List<Guild> sortedGuilds = new List<Guild>(guilds);
                        sortedGuilds.Sort((a, b) => a.Level != b.Level ? b.Level.CompareTo(a.Level)
                            : a.Members.Count != b.Members.Count ? b.Members.Count.CompareTo(a.Members.Count)
                            : a.Exp != b.Exp ? b.Exp.CompareTo(a.Exp) : guilds.IndexOf(a).CompareTo(guilds.IndexOf(b)));
                        for (int i = 0; i < sortedGuilds.Count && i < RANK_SIZE; i++)
                        {
                            Guild g = sortedGuilds[i];
                            GuildMember leader = g.Leader;
                            res.q_SociatyRank.Add(new SociatyRank
                            {
                                Rank = i + 1, SociatyID = g.Id, SociatyName = g.Name, SociatyLevel = g.Level, SociatyRoleNum = g.Members.Count,
                                PlayerID = leader != null ? leader.Role.Id : 0, PlayerName = leader != null ? leader.Role.Name : "", BattleIntegral = g.Exp,
                            });
                        }
                    }
                    return res;
                default:
                    return res;
            }
            // Ties keep the order of creation.
            List<Role> sorted = new List<Role>(roles);
            sorted.Sort((a, b) => { int c = order(a, b); return c != 0 ? c : roles.IndexOf(a).CompareTo(roles.IndexOf(b)); });
            for (int i = 0; i < sorted.Count && i < RANK_SIZE; i++)
            {
                Role r = sorted[i];
                switch ((RANKTYPE)type)
                {
                    case RANKTYPE.RANK_LEVEL:
                        res.q_LevelRank.Add(new LevelRank { Rank = i + 1, PlayerID = r.Id, PlayerName = r.Name, PlayceOcc = r.Job, PlayerLevel = r.Level, FightingPower = r.Power });
                        break;
                    case RANKTYPE.RANK_MONEY:
                        res.q_MoneyRank.Add(new MoneyRank { Rank = i + 1, PlayerID = r.Id, PlayerName = r.Name, PlayceOcc = r.Job, PlayerLevel = r.Level, FightingPower = r.Power, PlayerMoney = r.Money });
                        break;
                    case RANKTYPE.RANK_ARENA:
                        res.q_AreanRank.Add(new AreanRank { Rank = r.Activities.ArenaRank, PlayerID = r.Id, PlayerName = r.Name, PlayceOcc = r.Job, PlayerLevel = r.Level, FightingPower = r.Power, PlayerMoney = r.Money });
                        break;
                    case RANKTYPE.RANK_TOWER:
                        res.q_SweepRank.Add(new SweepRank { Rank = i + 1, PlayerID = r.Id, PlayerName = r.Name, PlayceOcc = r.Job, FightingPower = r.Power, TowerIntegral = r.Trade.Currency(MoneyType.TowerIntegral), PlayerFloor = r.Activities.TowerCleared });
                        break;
                    case RANKTYPE.RANK_FIGHTPOWER:
                        res.q_powerRank.Add(new PowerRank { Rank = i + 1, PlayerID = r.Id, PlayerName = r.Name, PlayceOcc = r.Job, PlayerLevel = r.Level, FightingPower = r.Power, PlayerMoney = r.Money });
                        break;
                }
            }
            return res;
        }
        #endregion

        #region Chat
        // Chat channels as the client numbers them (ECHATTYPE).
        private const int CHAT_WORLD = 0, CHAT_CAMP = 1, CHAT_GUILD = 2, CHAT_TEAM = 3, CHAT_PRIVATE = 4;

        /// <summary>
        /// A chat line goes to the channel's listeners, the sender included: world to everyone in
        /// the game, camp to the same country, guild to the guild's members, team to the team, private to the named role (when it
        /// is online; otherwise the sender gets a system line saying so).
        /// </summary>
        private void Chat(Session s, ReqChatMessage m)
        {
            Role from = s.Role;
            if (string.IsNullOrEmpty(m.content))
            {
                return;
            }
            ResChatMessage line = new ResChatMessage
            {
                chatType = m.chatType, sendPlayerID = from.Id, sendPlayerName = from.Name, content = m.content,
                camp = from.Country, goodsID = m.goodsid, goodsModelID = m.goodsModelid,
            };
            List<Session> to = new List<Session>();
            switch (m.chatType)
            {
                case CHAT_WORLD:
                case CHAT_CAMP:
                case CHAT_GUILD:
                    foreach (Session other in Sessions)
                    {
                        if (other.Role != null && (m.chatType == CHAT_WORLD || other == s
                            || (m.chatType == CHAT_CAMP && other.Role.Country == from.Country)
                            || (m.chatType == CHAT_GUILD && state.Guilds.Of(from.Id) != null && state.Guilds.Of(other.Role.Id) == state.Guilds.Of(from.Id))))
                        {
                            to.Add(other);
                        }
                    }
                    break;
                case CHAT_TEAM:
                    foreach (long id in TeamOf(from))
                    {
                        Session other = OnlineSession(id);
                        if (other != null)
                        {
                            to.Add(other);
                        }
                    }
                    break;
                case CHAT_PRIVATE:
                    {
                        Role target = state.FindRole(m.sendToPlayerName ?? "");
                        Session other = target != null ? OnlineSession(target.Id) : null;
                        if (other == null)
                        {
                            Send(s, new ResChatMessage { chatType = 5, content = (m.sendToPlayerName ?? "") + " is not online." });
                            return;
                        }
                        line.toPlayerID = target.Id;
                        line.toPlayerName = target.Name;
                        to.Add(s);
                        if (other != s)
                        {
                            to.Add(other);
                        }
                    }
                    break;
                default:
                    return;
            }
            foreach (Session other in to)
            {
                Send(other, line);
            }
        }
        #endregion

        /// <summary>ROLE has the role ID on its relation list of TYPE.</summary>
        private static bool IsOn(Role role, E_NRELATION_TYPE type, long id)
        {
            List<long> list;
            return role.Trade.Relations.TryGetValue((int)type, out list) && list.Contains(id);
        }

        /// <summary>
        /// Puts goods into the role's bag, joining stacks, and tells its client (GamePush.cs
        /// AddGoods); false, giving nothing, when the bag lacks room for all of them.
        /// </summary>
        private bool GiveGoods(Session s, List<MailGoods> goods)
        {
            return AddGoods(s, s.Role, goods.ConvertAll(g => (g.goodsmodelid, g.goodsnum)));
        }

        /// <summary>Ids of the roles in FROM's team, FROM included; just FROM without a team.</summary>
        private List<long> TeamOf(Role from)
        {
            return from.Trade.Team != null ? new List<long>(from.Trade.Team.Members) : new List<long> { from.Id };
        }

        /// <summary>The role's team as the team list (empty, team 0, without a team).</summary>
        private ResRelationListMessage TeamList(Role role)
        {
            Team team = role.Trade.Team;
            ResRelationListMessage res = new ResRelationListMessage { relationType = (int)E_NRELATION_TYPE.NERLATION_TEAM };
            if (team != null)
            {
                res.teamID = team.Id;
                res.teamLeader = team.Leader;
                foreach (long id in team.Members)
                {
                    Role member = RoleById(id);
                    if (member != null)
                    {
                        res.relationDataList.Add(RelationData(member));
                    }
                }
            }
            return res;
        }
    }
}
