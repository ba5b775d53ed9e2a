// Stand-in for the game's servers: the game server's replies about rewards, VIP, payment and system settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A role's welfare, gift-code, VIP and payment state (kept by GameRewards.cs).</summary>
    public class RoleRewards
    {
        /// <summary>When the role last entered the map (its online time today counts from here).</summary>
        public DateTime OnlineSince = DateTime.UtcNow;
        /// <summary>Days the role logged in, in a row (7-day sign-in) and in all (30-day sign-in).</summary>
        public int LoginDaysInRow;
        public int LoginDaysInAll;
        public DateTime LastLoginDay = DateTime.MinValue;
        /// <summary>Claimed rewards by kind (1 online, 2 seven-day, 3 thirty-day) and day id.</summary>
        public readonly HashSet<(int, int)> Claimed = new HashSet<(int, int)>();
        /// <summary>Gift codes this role has used.</summary>
        public readonly HashSet<string> UsedGiftCodes = new HashSet<string>();
        /// <summary>Level-up rewards claimed so far (the next tier to claim).</summary>
        public int LevelTier;
        /// <summary>Money paid in, in the game's recharge units; only a paid order would raise it.</summary>
        public int Recharged;
        /// <summary>VIP packs claimed, by VIP level.</summary>
        public readonly SortedSet<int> VipPacks = new SortedSet<int>();
        /// <summary>Recharge promotions claimed, by id.</summary>
        public readonly HashSet<int> Promotions = new HashSet<int>();
        /// <summary>Recharge orders made for the role. Nothing here ever pays one: the payment stand-in answers unpaid.</summary>
        public readonly List<RechargeOrder> Orders = new List<RechargeOrder>();
        /// <summary>The lucky draw's prize warehouse (bag type 2, UISmallStage): one item a prize, until taken out.</summary>
        public readonly List<com.game.proto.ItemAttribute> Warehouse = new List<com.game.proto.ItemAttribute>();
        /// <summary>Festival exchanges made, by festival entry id.</summary>
        public readonly Dictionary<int, int> FestivalExchanges = new Dictionary<int, int>();
    }

    /// <summary>An order made for a pay package (ReqRecharge); Paid stays false unless a payment arrives.</summary>
    public class RechargeOrder
    {
        public string Id;
        public int Money;
        public bool Paid;
    }

    public partial class GameTcp
    {
        /// <summary>Kinds of welfare rewards (ReqGetWelfare.type).</summary>
        private const int WELFARE_ONLINE = 1, WELFARE_SEVEN = 2, WELFARE_THIRTY = 3;
        /// <summary>State of a reward day as the client reads it: not yet, can claim, claimed.</summary>
        private const int DAY_NOT_YET = 0, DAY_CAN_CLAIM = 1, DAY_CLAIMED = 2;
        /// <summary>Text ids (rewards.xml) of the alerts this part sends.</summary>
        private const int TIP_GIFT_OK = 799011, TIP_GIFT_USED = 799012, TIP_GIFT_BAD = 799013, TIP_BAG_FULL = 799014;

        /// <summary>Gift codes the game hands out (in game, ReqCdkReward): code to rewards "modelId=count,...".</summary>
        private static readonly Dictionary<string, string> GiftCodes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "WELCOME2026", "20001=10,20101=2,34053=50" },
            { "VALLEYFEST", "20101=5" },
        };

        private static RoleRewards RewardsOf(Role role)
        {
            return role.Rewards;
        }

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleRewards(Session s, object msg)
        {
            if (s.Role == null)
            {
                return false;
            }
            Role role = s.Role;
            switch (msg)
            {
                case ReqPlayerHotkeyMessage m:
                    // A hot key slot kept on the server (the settings window keeps its "CR" toggle
                    // in slot 17); the client takes the stored value back.
                    role.HotKeys[m.key] = m.value;
                    Send(s, new ResPlayerHotkeyOneMessage { key = m.key, value = m.value });
                    return true;
                case ReqBlockCheckMessage _:
                    // "Stuck" in the settings: the role is set back on the map's start point.
                    role.X = GameState.START_X;
                    role.Z = GameState.START_Z;
                    Send(s, new ResBlockDownMessage { targetID = role.Id, targetType = 1, destX = role.X, destZ = role.Z, gametime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
                    return true;
                case ReqOnlineWelfareMessage _:
                    Send(s, OnlineWelfare(role));
                    return true;
                case ReqContinuousWelfareMessage _:
                    Send(s, SevenDayWelfare(role));
                    return true;
                case ReqAddupWelfareMessage _:
                    Send(s, ThirtyDayWelfare(role));
                    return true;
                case ReqGetWelfareMessage m:
                    ClaimWelfare(s, m.type, m.dayID);
                    return true;
                case ReqCdkRewardMessage m:
                    UseGiftCode(s, m.cdk);
                    return true;
                case ReqWelfareTsLevelMessage _:
                    ClaimLevelReward(s);
                    return true;
                case ReqVIPInfoMessage _:
                    Send(s, VipInfo(role));
                    return true;
                case ReqViptransmitMessage _:
                    Send(s, new ResViptransmitMessage { times = VipPrivilege(VipLevel(role), VIP_WORLD_TRANSMIT) });
                    return true;
                case ReqRewardMessage m:
                    ClaimVipPack(s, m.vipLevel);
                    return true;
                case ReqGetOriginalBusinessInfosMessage _:
                    Send(s, Business());
                    return true;
                case ReqRechargeMessage m:
                    MakeRechargeOrder(s, m.rechargeInfo);
                    return true;
                case ReqGetBusinessInfosMessage _:
                    Send(s, BusinessState(role));
                    Send(s, TeamBuyState(role));
                    return true;
                case ReqTeamBuyMessage m:
                    TeamBuy(s, m.bID);
                    return true;
                case ReqGetAwardMessage m:
                    ClaimPromotion(s, m.hID);
                    return true;
                case ReqLuckturnTableMessage m:
                    LuckyDraw(s, m.count);
                    return true;
                case ReqFestivalMessage m:
                    FestivalExchange(s, m.q_id);
                    return true;
                case ReqBackpackOutStoreAllMessage m when m.bagType == BAG_WAREHOUSE:
                    TakeAllFromWarehouse(s);
                    return true;
            }
            return false;
        }

        /// <summary>Entering the map: the day's sign-in counts, the online clock starts, the welfare state goes to the client.</summary>
        private void RewardsOnEnterMap(Session s)
        {
            RoleRewards r = RewardsOf(s.Role);
            DateTime today = DateTime.Now.Date;
            if (r.LastLoginDay != today)
            {
                r.LoginDaysInRow = r.LastLoginDay == today.AddDays(-1) ? r.LoginDaysInRow + 1 : 1;
                r.LoginDaysInAll++;
                r.LastLoginDay = today;
            }
            r.OnlineSince = DateTime.UtcNow;
            Send(s, new ResInitWelfareMessage
            {
                online = OnlineWelfare(s.Role),
                addup = ThirtyDayWelfare(s.Role),
                @continue = SevenDayWelfare(s.Role),
            });
            Send(s, LevelReward(s.Role));
        }

        // ---- level-up rewards ----

        /// <summary>The level-up reward tiers: level to reach, text id (rewards.xml), goods "modelId=count,...".</summary>
        private static readonly (int Level, int Text, string Goods)[] LevelTiers =
        {
            (1, 799021, "20001=3,34105=1,40001=5"),
            (10, 799022, "20101=3,10001=1"),
        };
        private const int TIP_LEVEL_LOW = 799023;

        /// <summary>The role's next level-up reward; level -1 when every tier is claimed.</summary>
        private ResWelfareTsLevelMessage LevelReward(Role role)
        {
            int tier = RewardsOf(role).LevelTier;
            if (tier >= LevelTiers.Length)
            {
                return new ResWelfareTsLevelMessage { level = -1 };
            }
            ResWelfareTsLevelMessage res = new ResWelfareTsLevelMessage { level = LevelTiers[tier].Level, index = LevelTiers[tier].Text };
            foreach ((int model, int count) in GoodsForJob("0," + LevelTiers[tier].Goods, role.Job))
            {
                res.goodss.Add(new GuildRawardGoods { goodindex = model, goodsnumber = count });
            }
            return res;
        }

        /// <summary>The next tier is given once the role's level reaches it; then the tier after it shows.</summary>
        private void ClaimLevelReward(Session s)
        {
            RoleRewards r = RewardsOf(s.Role);
            if (r.LevelTier >= LevelTiers.Length)
            {
                return;
            }
            if (s.Role.Level < LevelTiers[r.LevelTier].Level)
            {
                Send(s, new ResAlertMessage { index = TIP_LEVEL_LOW });
                return;
            }
            if (!GiveGoods(s.Role, GoodsForJob("0," + LevelTiers[r.LevelTier].Goods, s.Role.Job)))
            {
                Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                return;
            }
            r.LevelTier++;
            Send(s, LevelReward(s.Role));
        }

        // ---- welfare: online time, 7-day and 30-day sign-in ----

        /// <summary>One row of a welfare table: day id, online seconds needed (online table) and the rewards by job.</summary>
        private sealed class WelfareRow
        {
            public int Id;
            public int Seconds;
            public string Goods;
        }

        private static List<WelfareRow> onlineRows, sevenRows, thirtyRows;

        private static List<WelfareRow> WelfareRows(int kind)
        {
            if (onlineRows == null)
            {
                onlineRows = LoadWelfare("xml_other_q_online.unity3d", "q_online.xml", "q_online");
                sevenRows = LoadWelfare("xml_other_q_login.unity3d", "q_login.xml", "q_login");
                thirtyRows = LoadWelfare("xml_other_q_addup.unity3d", "q_addup.xml", "q_addup");
            }
            return kind == WELFARE_ONLINE ? onlineRows : kind == WELFARE_SEVEN ? sevenRows : kind == WELFARE_THIRTY ? thirtyRows : new List<WelfareRow>();
        }

        /// <summary>The client's own table (Assets/StreamingAssets/Android/BUNDLE/FILE), rows named ROW.</summary>
        private static List<WelfareRow> LoadWelfare(string bundle, string file, string row)
        {
            List<WelfareRow> rows = new List<WelfareRow>();
            string path = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android", bundle, file));
            if (path == null)
            {
                return rows;
            }
            foreach (XElement e in XDocument.Load(path).Root.Elements(row))
            {
                rows.Add(new WelfareRow
                {
                    Id = (int?)e.Attribute("q_id") ?? 0,
                    Seconds = (int?)e.Attribute("q_time") ?? 0,
                    Goods = (string)e.Attribute("q_goodsid") ?? "",
                });
            }
            return rows;
        }

        private int OnlineSeconds(Role role)
        {
            return (int)(DateTime.UtcNow - RewardsOf(role).OnlineSince).TotalSeconds;
        }

        /// <summary>State of one reward day of KIND for ROLE.</summary>
        private int WelfareDayState(Role role, int kind, WelfareRow row)
        {
            RoleRewards r = RewardsOf(role);
            if (r.Claimed.Contains((kind, row.Id)))
            {
                return DAY_CLAIMED;
            }
            bool reached = kind == WELFARE_ONLINE ? OnlineSeconds(role) >= row.Seconds
                : kind == WELFARE_SEVEN ? row.Id <= r.LoginDaysInRow
                : row.Id <= r.LoginDaysInAll;
            return reached ? DAY_CAN_CLAIM : DAY_NOT_YET;
        }

        private List<OnlineTime> WelfareDays(Role role, int kind)
        {
            return WelfareRows(kind).Select(row => new OnlineTime { dayID = row.Id, dayvalue = WelfareDayState(role, kind, row) }).ToList();
        }

        private ResOnlineWelfareMessage OnlineWelfare(Role role)
        {
            ResOnlineWelfareMessage res = new ResOnlineWelfareMessage { dayOnlineTime = OnlineSeconds(role) };
            res.onlineTime.AddRange(WelfareDays(role, WELFARE_ONLINE));
            return res;
        }

        private ResContinuousWelfareMessage SevenDayWelfare(Role role)
        {
            ResContinuousWelfareMessage res = new ResContinuousWelfareMessage { dayType = WELFARE_SEVEN };
            res.onlineTime.AddRange(WelfareDays(role, WELFARE_SEVEN));
            return res;
        }

        private ResAddupWelfareMessage ThirtyDayWelfare(Role role)
        {
            ResAddupWelfareMessage res = new ResAddupWelfareMessage { dayType = WELFARE_THIRTY };
            res.onlineTime.AddRange(WelfareDays(role, WELFARE_THIRTY));
            return res;
        }

        /// <summary>A reward day can be claimed once it is reached, once; its goods go to the bag.</summary>
        private void ClaimWelfare(Session s, int kind, int dayID)
        {
            Role role = s.Role;
            WelfareRow row = WelfareRows(kind).Find(r => r.Id == dayID);
            if (row == null)
            {
                return;
            }
            int state = WelfareDayState(role, kind, row);
            if (state == DAY_CAN_CLAIM)
            {
                List<(int, int)> goods = GoodsForJob(row.Goods, role.Job);
                if (GiveGoods(role, goods))
                {
                    RewardsOf(role).Claimed.Add((kind, dayID));
                    state = DAY_CLAIMED;
                }
                else
                {
                    Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                }
            }
            Send(s, new ResGetWelfareMessage { type = kind, dayID = dayID, state = state });
        }

        // ---- gift codes ----

        /// <summary>A known gift code gives its goods once per role; the result comes as an alert.</summary>
        private void UseGiftCode(Session s, string code)
        {
            code = (code ?? "").Trim();
            RoleRewards r = RewardsOf(s.Role);
            string goods;
            int tip;
            if (!GiftCodes.TryGetValue(code, out goods))
            {
                tip = TIP_GIFT_BAD;
            }
            else if (r.UsedGiftCodes.Contains(code.ToUpperInvariant()))
            {
                tip = TIP_GIFT_USED;
            }
            else if (!GiveGoods(s.Role, GoodsForJob("0," + goods, s.Role.Job)))
            {
                tip = TIP_BAG_FULL;
            }
            else
            {
                r.UsedGiftCodes.Add(code.ToUpperInvariant());
                tip = TIP_GIFT_OK;
            }
            Send(s, new ResCdkRewardMessage());
            Send(s, new ResAlertMessage { index = tip });
        }

        // ---- goods ----

        /// <summary>
        /// The rewards of JOB in a table's goods text "job,modelId=count,...;job,..." (job 0 = every
        /// job), as Helper.StringToIntListAtReward reads it.
        /// </summary>
        private static List<(int, int)> GoodsForJob(string text, int job)
        {
            List<(int, int)> goods = new List<(int, int)>();
            foreach (string part in (text ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = part.Split(',');
                int forJob;
                if (!int.TryParse(fields[0], out forJob) || (forJob != 0 && forJob != job))
                {
                    continue;
                }
                for (int i = 1; i < fields.Length; i++)
                {
                    string[] pair = fields[i].Split('=');
                    int model, count;
                    if (pair.Length >= 2 && int.TryParse(pair[0], out model) && int.TryParse(pair[1], out count))
                    {
                        goods.Add((model, count));
                    }
                }
            }
            return goods;
        }

        /// <summary>
        /// Puts GOODS into the role's bag (GamePush.cs AddGoods: joining stacks, told to the
        /// client). False (and nothing given) when the bag has no room.
        /// </summary>
        private bool GiveGoods(Role role, List<(int, int)> goods)
        {
            return AddGoods(SessionOf(role), role, goods);
        }
    
        // ---- VIP ----

        /// <summary>A VIP level of the client's table q_VipConfiger: recharge needed, pack, privileges "type_value_text,...".</summary>
        private sealed class VipRow
        {
            public int Level;
            public int NeedCost;
            public string Goods;
            public string Privileges;
        }

        private const int VIP_WORLD_TRANSMIT = 8;
        private const int TIP_VIP_LOW = 799034;
        private static List<VipRow> vipRows;

        private static List<VipRow> VipRows()
        {
            if (vipRows == null)
            {
                vipRows = new List<VipRow>();
                string path = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android", "xml_other_q_vipconfiger.unity3d", "q_VipConfiger.xml"));
                if (path != null)
                {
                    foreach (XElement e in XDocument.Load(path).Root.Elements("q_VipConfiger"))
                    {
                        vipRows.Add(new VipRow
                        {
                            Level = (int?)e.Attribute("q_viplevel") ?? 0,
                            NeedCost = (int?)e.Attribute("q_needcost") ?? 0,
                            Goods = (string)e.Attribute("q_rewardgoods") ?? "",
                            Privileges = (string)e.Attribute("q_rivilegen") ?? "",
                        });
                    }
                }
            }
            return vipRows;
        }

        /// <summary>The highest VIP level whose recharge the role has paid in.</summary>
        private int VipLevel(Role role)
        {
            int paid = RewardsOf(role).Recharged;
            return VipRows().Where(v => paid >= v.NeedCost).Select(v => v.Level).DefaultIfEmpty(0).Max();
        }

        /// <summary>The value of privilege TYPE at VIP LEVEL (0 when that level has none).</summary>
        private static int VipPrivilege(int level, int type)
        {
            VipRow row = VipRows().Find(v => v.Level == level);
            if (row == null)
            {
                return 0;
            }
            foreach (string p in row.Privileges.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = p.Split('_');
                float value;
                if (f.Length >= 3 && f[0] == type.ToString() && float.TryParse(f[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    return (int)value;
                }
            }
            return 0;
        }

        private ResVIPInfoMessage VipInfo(Role role)
        {
            ResVIPInfoMessage res = new ResVIPInfoMessage { vipLevel = VipLevel(role), rechargeRecord = RewardsOf(role).Recharged };
            res.rewards.AddRange(RewardsOf(role).VipPacks);
            return res;
        }

        /// <summary>The pack of a VIP level is given once, to a role at that VIP level or above.</summary>
        private void ClaimVipPack(Session s, int level)
        {
            RoleRewards r = RewardsOf(s.Role);
            VipRow row = VipRows().Find(v => v.Level == level);
            if (row == null || r.VipPacks.Contains(level))
            {
                return;
            }
            if (VipLevel(s.Role) < level)
            {
                Send(s, new ResAlertMessage { index = TIP_VIP_LOW });
                return;
            }
            if (!GiveGoods(s.Role, GoodsForJob("0," + row.Goods, s.Role.Job)))
            {
                Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                return;
            }
            r.VipPacks.Add(level);
            // ResReward carries nothing: the client marks the pack it shows as claimed.
            SendEmpty(s, (int)Protos_VIP.ResReward);
        }

        // ---- pay packages and recharge ----

        /// <summary>The operator's pay packages (business type 2): id, price in cents, diamonds, store item, gift.</summary>
        private static readonly (int Id, int Money, int Diamonds, string Commodity, string Gift)[] PayPackages =
        {
            (201, 99, 60, "diamonds_60", "0,20001=1"),
            (202, 499, 330, "diamonds_330", "0,20001=5"),
        };
        /// <summary>Period (Helper.MaZZ "[year][month][day][weekday][hh:mm-hh:mm]") of the pay packages in the promotions list: not before 2099.</summary>
        private const string PAY_PACKAGE_PERIOD = "[2099][1][1][*][00:00-23:59]";
        private const int BUSINESS_PAY = 2, BUSINESS_FIRST_PAY = 1, BUSINESS_LUCK_DRAW = 18;
        private const int TIP_PAY_FIRST = 799035;

        /// <summary>The recharge promotions: id, kind (eActionType), name, rewards by job "job,modelId=count,...".</summary>
        private static readonly (int Id, int Type, string Name, string Award)[] Promotions =
        {
            (101, BUSINESS_FIRST_PAY, "First recharge gift", "0,20001=10,20101=5,10002=1"),
            (102, BUSINESS_LUCK_DRAW, "Lucky draw", ""),
            (103, BUSINESS_FESTIVAL, "Festival exchange", ""),
            (104, BUSINESS_TEAM_BUY, "Team buy", ""),
        };
        /// <summary>The first recharge gift's preview (q_showaward, by class 1-5): the Steel Sword it gives.</summary>
        private const string FIRST_PAY_SHOW = "1,10002=1;2,10002=1;3,10002=1;4,10002=1;5,10002=1";
        private const int BUSINESS_TEAM_BUY = 13;
        /// <summary>Goods list kind of a team buy (nlist q_type, MONEYCATEGORY.PAYTYPE_JIANRUCANYU).</summary>
        private const int TEAM_BUY_LIST = 19;

        /// <summary>
        /// The team buys (nlist): id, goods and count, the price without a team ("34053=diamonds"),
        /// buys a role may make, and the tiers "buyers,34053=price;..." (five): the more roles have
        /// bought, the less a buy costs.
        /// </summary>
        private static readonly (int Id, int Goods, int Count, string Price, int Times, string Tiers)[] TeamBuys =
        {
            (1, 34061, 5, "34053=25", 3, "1,34053=20;3,34053=18;5,34053=15;10,34053=12;20,34053=10"),
        };
        private const int TIP_TEAM_BUY_DONE = 998111;
        /// <summary>Buys made of each team buy, by all roles and by each role.</summary>
        private readonly Dictionary<int, int> teamBuyTotals = new Dictionary<int, int>();
        private readonly Dictionary<(int, long), int> teamBuyMine = new Dictionary<(int, long), int>();
        private const int BUSINESS_FESTIVAL = 17;

        /// <summary>The festival exchanges (flist): id, goods asked "modelId=count,..." (one of each), goods given "job,modelId=count".</summary>
        private static readonly (int Id, string Demand, string After)[] FestivalRows =
        {
            (1, "20001=1,20101=1", "0,34061=3"),
        };
        /// <summary>Exchanges a role may make of each festival entry (q_xhxianzhicishu).</summary>
        private const int FESTIVAL_TIMES = 5;
        private const int TIP_FESTIVAL_DONE = 998110;
        /// <summary>Promotions claimed, by id (kept with the role's rewards).</summary>
        private static HashSet<int> ClaimedPromotions(Role role)
        {
            return role.Rewards.Promotions;
        }

        /// <summary>Whether the role has met a promotion's condition: for first pay, one paid order.</summary>
        private static bool PromotionReached(Role role, int type)
        {
            return type == BUSINESS_FIRST_PAY && role.Rewards.Orders.Exists(o => o.Paid);
        }

        /// <summary>The promotions the role has reached (hInfos): receive tells whether it is claimed.</summary>
        private static ResGetBusinessInfosMessage BusinessState(Role role)
        {
            ResGetBusinessInfosMessage res = new ResGetBusinessInfosMessage { monthDays = DateTime.Now.Day };
            foreach (var p in Promotions)
            {
                if (PromotionReached(role, p.Type))
                {
                    res.hInfos.Add(new HInfo { hID = p.Id, typeID = p.Type, num = 1, receive = ClaimedPromotions(role).Contains(p.Id) });
                }
            }
            return res;
        }

        /// <summary>A reached promotion's rewards are given once; one not reached is refused.</summary>
        private void ClaimPromotion(Session s, int id)
        {
            var p = Promotions.FirstOrDefault(x => x.Id == id);
            if (p.Id == 0 || ClaimedPromotions(s.Role).Contains(id))
            {
                return;
            }
            if (!PromotionReached(s.Role, p.Type))
            {
                Send(s, new ResAlertMessage { index = TIP_PAY_FIRST });
                return;
            }
            if (!GiveGoods(s.Role, GoodsForJob(p.Award, s.Role.Job)))
            {
                Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                return;
            }
            ClaimedPromotions(s.Role).Add(id);
            ResUpdateBusinessInfoMessage update = new ResUpdateBusinessInfoMessage { monthDays = DateTime.Now.Day };
            update.hInfos.Add(new HInfo { hID = p.Id, typeID = p.Type, num = 1, receive = true });
            Send(s, update);
        }

        private static ResGetOriginalBusinessInfosMessage Business()
        {
            ResGetOriginalBusinessInfosMessage res = new ResGetOriginalBusinessInfosMessage { LuckturnInfo = LuckTable() };
            foreach (var p in Promotions)
            {
                res.mlist.Add(new OriginalBusinessInfos
                {
                    q_holeid = p.Id,
                    q_type = p.Type,
                    q_appcommodity = "",
                    q_name = p.Name,
                    q_icon = "",
                    q_time = "-1",
                    q_time1 = "-1",
                    q_guoqitime = "",
                    q_timeend = 1,
                    q_showaward = p.Type == BUSINESS_FIRST_PAY ? FIRST_PAY_SHOW : "",
                    q_award = p.Award,
                    q_xhxianzhicishu = p.Type == BUSINESS_FESTIVAL ? FESTIVAL_TIMES : 0,
                });
            }
            foreach (var t in TeamBuys)
            {
                res.nlist.Add(new OriginalGpurchaseInfos
                {
                    q_id = t.Id, q_type = TEAM_BUY_LIST, q_goods = t.Goods, q_goodsnumber = t.Count,
                    q_price = t.Price, q_number = t.Times, q_headcount = t.Tiers,
                });
            }
            foreach (var f in FestivalRows)
            {
                res.flist.Add(new FestivalInfos { q_id = f.Id, q_type = BUSINESS_FESTIVAL, q_goodsDemand = f.Demand, q_goodsAfter = f.After });
            }
            foreach (var p in PayPackages)
            {
                res.mlist.Add(new OriginalBusinessInfos
                {
                    q_holeid = p.Id,
                    q_type = BUSINESS_PAY,
                    q_appcommodity = p.Commodity,
                    q_name = p.Diamonds + " diamonds",
                    q_icon = "",
                    q_money = p.Money,
                    q_diamond = p.Diamonds,
                    // A pay package is no promotion: the promotions list (UIChargeAction.ShowLeft) shows
                    // an entry whose q_time1 period has opened, and this one opens only in 2099, so
                    // the list leaves it out; q_timeend keeps it in the tables the pay window reads.
                    q_time = "-1",
                    q_time1 = PAY_PACKAGE_PERIOD,
                    q_guoqitime = "",
                    q_timeend = 1,
                    q_showaward = "",
                    q_award = p.Gift,
                });
            }
            return res;
        }

        /// <summary>
        /// A pay request makes an order for a known package and hands its id to the client, which
        /// takes it to the platform's payment (AllSDKManager.PlayerRechargeTp). The order is only
        /// recorded: nothing is credited here, and no payment ever arrives in this stand-in.
        /// </summary>
        private void MakeRechargeOrder(Session s, string info)
        {
            int id = JsonNumber(info, "hid");
            var package = PayPackages.FirstOrDefault(p => p.Id == id);
            if (package.Id == 0)
            {
                Send(s, new ResRechargeMessage { rechargeInfo = "{\"code\":1,\"orderid\":\"\"}" });
                return;
            }
            RoleRewards r = RewardsOf(s.Role);
            int money = JsonNumber(info, "rmb");
            RechargeOrder order = new RechargeOrder
            {
                Id = "R" + s.Role.Id + "-" + (r.Orders.Count + 1),
                Money = money != 0 ? money : package.Money,
            };
            r.Orders.Add(order);
            Send(s, new ResRechargeMessage { rechargeInfo = "{\"code\":0,\"orderid\":\"" + order.Id + "\"}" });
        }
    
        /// <summary>The number NAME of the JSON object INFO; 0 when INFO is no such object.</summary>
        private static int JsonNumber(string info, string name)
        {
            try
            {
                using (var doc = System.Text.Json.JsonDocument.Parse(info ?? ""))
                {
                    return doc.RootElement.ValueKind == System.Text.Json.JsonValueKind.Object
                        && doc.RootElement.TryGetProperty(name, out var v) && v.TryGetInt32(out int n) ? n : 0;
                }
            }
            catch (System.Text.Json.JsonException)
            {
                return 0;
            }
        }

        // ---- lucky draw ----

        /// <summary>Draws of the turntable: how many at once, the text naming them, diamonds they cost.</summary>
        private static readonly (int Count, int Text, int Cost)[] LuckDraws = { (1, 799041, 20), (10, 799042, 180) };
        /// <summary>
        /// The big prizes (goodsInfos1) and the ten slots of the wheel (goodsInfos2), each drawn with
        /// the same chance; each slot holds its own goods (the client lights the slot of the goods won).
        /// </summary>
        private static readonly (int Model, int Count)[] LuckTopPrizes = { (10002, 1), (45001, 1) };
        private static readonly (int Model, int Count)[] LuckSlots =
        {
            (20001, 5), (20101, 2), (20002, 5), (30001, 2), (40001, 1),
            (40011, 1), (40002, 1), (34061, 5), (34105, 1), (10001, 1),
        };
        private const int TIP_NO_DIAMONDS = 799043;
        private readonly Random luck = new Random();

        private static LuckturnTableInfo LuckTable()
        {
            LuckturnTableInfo info = new LuckturnTableInfo();
            foreach (var d in LuckDraws)
            {
                info.counts.Add(new LuckturnCountInfo { index = d.Text, count = d.Count });
            }
            foreach (var g in LuckTopPrizes)
            {
                info.goodsInfos1.Add(new LuckturnGoodsInfo { goodsmodelid = g.Model, goodscount = g.Count });
            }
            foreach (var g in LuckSlots)
            {
                info.goodsInfos2.Add(new LuckturnGoodsInfo { goodsmodelid = g.Model, goodscount = g.Count });
            }
            return info;
        }

        /// <summary>Slots of the prize warehouse (UISmallStage: 18 pages of 24).</summary>
        public const int WAREHOUSE_SIZE = 18 * 24;
        /// <summary>Bag type of the prize warehouse (PLAYER_EXTEND_ID.PEI_QUESTPACKET).</summary>
        public const int BAG_WAREHOUSE = 2;

        /// <summary>
        /// COUNT draws cost their diamonds; each gives one prize of the wheel at random, into the
        /// prize warehouse. Without the diamonds (or room in the warehouse) nothing is drawn.
        /// </summary>
        private void LuckyDraw(Session s, int count)
        {
            Role role = s.Role;
            var draw = LuckDraws.FirstOrDefault(d => d.Count == count);
            if (draw.Count == 0)
            {
                return;
            }
            if (role.Gold < draw.Cost)
            {
                Send(s, new ResAlertMessage { index = TIP_NO_DIAMONDS });
                return;
            }
            var wheel = LuckTopPrizes.Concat(LuckSlots).ToArray();
            List<(int, int)> prizes = Enumerable.Range(0, count).Select(_ => wheel[luck.Next(wheel.Length)]).Select(g => (g.Model, g.Count)).ToList();
            List<ItemAttribute> warehouse = RewardsOf(role).Warehouse;
            List<int> free = Enumerable.Range(0, WAREHOUSE_SIZE).Where(g => !warehouse.Exists(i => i.gridId == g)).Take(prizes.Count).ToList();
            if (free.Count < prizes.Count)
            {
                Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                return;
            }
            ResAddBackpackMessage stored = new ResAddBackpackMessage { playerid = role.Id, bagType = BAG_WAREHOUSE };
            for (int i = 0; i < prizes.Count; i++)
            {
                ItemAttribute item = state.NewItem(prizes[i].Item1, prizes[i].Item2, free[i]);
                item.createTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                warehouse.Add(item);
                stored.GoodList.Add(item);
            }
            Send(s, stored);
            role.Gold -= draw.Cost;
            Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = role.Gold });
            ResLuckturnTableMessage res = new ResLuckturnTableMessage { count = count };
            foreach ((int model, int n) in prizes)
            {
                res.goodsInfos1.Add(new LuckturnGoodsInfo { goodsmodelid = model, goodscount = n });
            }
            Send(s, res);
        }

        /// <summary>"Get all" of the prize warehouse: everything moves into the bag (joining stacks), or nothing when the bag lacks room.</summary>
        private void TakeAllFromWarehouse(Session s)
        {
            List<ItemAttribute> warehouse = RewardsOf(s.Role).Warehouse;
            if (warehouse.Count == 0)
            {
                return;
            }
            if (!AddGoods(s, s.Role, warehouse.Select(i => (i.modelId, i.count)).ToList()))
            {
                Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                return;
            }
            foreach (ItemAttribute item in warehouse)
            {
                Send(s, new ResRemoveBackpackMessage { bagType = BAG_WAREHOUSE, GoodID = item.id });
            }
            warehouse.Clear();
        }

        /// <summary>
        /// A festival exchange: one of each asked goods leaves the bag and the entry's goods come in,
        /// up to FESTIVAL_TIMES a role. Lacking goods or exchanges, nothing changes.
        /// </summary>
        private void FestivalExchange(Session s, int id)
        {
            Role role = s.Role;
            int i = Array.FindIndex(FestivalRows, f => f.Id == id);
            if (i < 0)
            {
                return;
            }
            RoleRewards r = RewardsOf(role);
            r.FestivalExchanges.TryGetValue(id, out int done);
            List<int> demand = FestivalRows[i].Demand.Split(',').Select(d => int.Parse(d.Split('=')[0])).ToList();
            if (done >= FESTIVAL_TIMES)
            {
                Send(s, new ResAlertMessage { index = TIP_FESTIVAL_DONE });
                return;
            }
            if (demand.Any(model => !role.Bag.Exists(b => b.modelId == model && b.count > 0)))
            {
                return;
            }
            foreach (int model in demand)
            {
                TakeFromStack(s, role, role.Bag.First(b => b.modelId == model && b.count > 0), 1);
            }
            if (!GiveGoods(role, GoodsForJob(FestivalRows[i].After, role.Job)))
            {
                Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                return;
            }
            r.FestivalExchanges[id] = done + 1;
        }

        private TeamBuyInfo TeamBuyOf(int id, Role role)
        {
            teamBuyTotals.TryGetValue(id, out int total);
            int mine = 0;
            if (role != null)
            {
                teamBuyMine.TryGetValue((id, role.Id), out mine);
            }
            return new TeamBuyInfo { bID = id, zCount = total, playerID = role != null ? role.Id : 0, bCount = mine };
        }

        /// <summary>How many have bought each team buy, and how many of them ROLE bought.</summary>
        private ResTeamBuyingMessage TeamBuyState(Role role)
        {
            ResTeamBuyingMessage res = new ResTeamBuyingMessage();
            foreach (var t in TeamBuys)
            {
                res.infos.Add(TeamBuyOf(t.Id, role));
            }
            return res;
        }

        /// <summary>The diamonds a buy costs now: the price of the highest tier the buyers so far have reached, else the price without a team.</summary>
        private int TeamBuyPrice(int i)
        {
            teamBuyTotals.TryGetValue(TeamBuys[i].Id, out int total);
            int price = int.Parse(TeamBuys[i].Price.Split('=')[1]);
            foreach (string tier in TeamBuys[i].Tiers.Split(';'))
            {
                string[] f = tier.Split(',');
                if (total >= int.Parse(f[0]))
                {
                    price = int.Parse(f[1].Split('=')[1]);
                }
            }
            return price;
        }

        /// <summary>
        /// A team buy: the role pays the current price in diamonds and gets the goods, up to the
        /// buy's times; every role in the game hears the new count of buyers (its own count only
        /// the buyer).
        /// </summary>
        private void TeamBuy(Session s, int id)
        {
            Role role = s.Role;
            int i = Array.FindIndex(TeamBuys, t => t.Id == id);
            if (i < 0)
            {
                return;
            }
            teamBuyMine.TryGetValue((id, role.Id), out int mine);
            if (mine >= TeamBuys[i].Times)
            {
                Send(s, new ResAlertMessage { index = TIP_TEAM_BUY_DONE });
                return;
            }
            int price = TeamBuyPrice(i);
            if (role.Gold < price)
            {
                Send(s, new ResAlertMessage { index = TIP_NO_DIAMONDS });
                return;
            }
            if (!GiveGoods(role, new List<(int, int)> { (TeamBuys[i].Goods, TeamBuys[i].Count) }))
            {
                Send(s, new ResAlertMessage { index = TIP_BAG_FULL });
                return;
            }
            role.Gold -= price;
            PushMoney(s, role);
            teamBuyMine[(id, role.Id)] = mine + 1;
            teamBuyTotals.TryGetValue(id, out int total);
            teamBuyTotals[id] = total + 1;
            foreach (Session other in Sessions)
            {
                if (other.InMap && other.Role != null)
                {
                    ResTeamBuyingMessage res = new ResTeamBuyingMessage();
                    res.infos.Add(other == s ? TeamBuyOf(id, role) : TeamBuyOf(id, null));
                    Send(other, res);
                }
            }
        }
    }
}
