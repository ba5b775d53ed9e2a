// Stand-in for the game's servers: the game server's replies about items and growth: decompose, inherit, gem transfer, illusion, guides, transformation, peak level, prestige, currencies, titles, achievements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>A role's titles and achievements and its other item/growth state.</summary>
    public class RoleItems
    {
        /// <summary>Owned titles by id.</summary>
        public readonly SortedDictionary<int, TitleInfo> Titles = new SortedDictionary<int, TitleInfo>();
        /// <summary>Achievement progress by id (every achievement of the table, once the role entered the map).</summary>
        public readonly SortedDictionary<int, AchInfo> Achievements = new SortedDictionary<int, AchInfo>();
        /// <summary>Prestige points by faction (q_reputation q_id); factions not listed stand at 0.</summary>
        public readonly SortedDictionary<int, int> Reputation = new SortedDictionary<int, int>();
        /// <summary>Peak level, its experience, the unspent peak points and the points put into each ability (pType).</summary>
        public int PeakLevel;
        public long PeakExp;
        public int PeakPoints;
        public readonly SortedDictionary<int, int> PeakAbilities = new SortedDictionary<int, int>();
        /// <summary>Open bag slots (slots 0 .. BagOpen-1) and when the timed opening of the next one ends (ms since 1970; 0: not started).</summary>
        public int BagOpen = GameTcp.BAG_SIZE;
        public long BagUnlockEnd;
        /// <summary>The goods whose look the worn weapon takes (illusion); 0: its own.</summary>
        public int WeaponIllusion;
        /// <summary>The show-fashion setting of the character window (ReqSetShowFashion, no reply).</summary>
        public bool ShowFashion;
    }

    /// <summary>Rows of the client's data tables (Assets/StreamingAssets/Android/BUNDLE/ASSET.xml), read once.</summary>
    public static class DataTable
    {
        private static readonly Dictionary<string, List<XElement>> cache = new Dictionary<string, List<XElement>>();

        /// <summary>The ELEMENT rows of BUNDLE's ASSET; empty when the file is missing.</summary>
        public static List<XElement> Rows(string bundle, string asset, string element)
        {
            string key = bundle + "/" + asset + "/" + element;
            lock (cache)
            {
                List<XElement> rows;
                if (!cache.TryGetValue(key, out rows))
                {
                    rows = new List<XElement>();
                    string file = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android", bundle + ".unity3d", asset + ".xml"));
                    if (file != null)
                    {
                        rows.AddRange(XDocument.Load(file).Descendants(element));
                    }
                    cache[key] = rows;
                }
                return rows;
            }
        }

        /// <summary>Attribute NAME of row E as a number; 0 when missing.</summary>
        public static int Int(XElement e, string name)
        {
            int value;
            return e != null && int.TryParse((string)e.Attribute(name), out value) ? value : 0;
        }
    }

    public partial class GameTcp
    {
        /// <summary>
        /// One achievement as the server knows it (the client's q_ach rows have the same id, type and
        /// count): Counter gives the role's progress, RewardTitle the title its reward grants (0: none).
        /// </summary>
        private sealed class AchRule
        {
            public int Id;
            public int Type;
            public int Count;
            public Func<Role, int> Counter;
            public int RewardTitle;
            public int RewardMoney;
        }

        /// <summary>Achievement 1: enter the world once; 2: reach level 10.</summary>
        private static readonly AchRule[] AchRules =
        {
            new AchRule { Id = 1, Type = 1, Count = 1, Counter = r => 1, RewardTitle = 1, RewardMoney = 100 },
            new AchRule { Id = 2, Type = 1, Count = 10, Counter = r => r.Level, RewardTitle = 0, RewardMoney = 500 },
        };

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleItems(Session s, object msg)
        {
            if (s.Role == null)
            {
                return false;
            }
            switch (msg)
            {
                case ReqTitlesMessage _:
                    Send(s, TitleList(s.Role, false));
                    return true;
                case ReqShowOrHideTitleMessage m:
                    ShowOrHideTitle(s, m.titleid);
                    return true;
                case ReqAchsMessage m:
                    Send(s, AchList(s.Role, m.achType));
                    return true;
                case ReqAchAwardMessage m:
                    AchAward(s, m.achType, m.achId);
                    return true;
                case ReqPeakLevelInfosMessage _:
                    Send(s, PeakInfo(s.Role, 0, true));
                    return true;
                case ReqAddPropertyMessage m:
                    AddPeakPoint(s, m.pType);
                    return true;
                case ReqPeakWashMessage _:
                    WashPeakPoints(s);
                    return true;
                case ReqSetShowFashionMessage m:
                    s.Role.Items.ShowFashion = m.showfashion != 0;
                    return true;
                case ReqUnlockBoxMessage m when m.bagType == 0:
                    UnlockBagSlot(s, m.ExpandType, m.ExpandPosIndex);
                    return true;
                case ReqEssenceMessage m:
                    Decompose(s, m.equipid);
                    return true;
                case ReqPlayerItemIllusionMessage m:
                    Illusion(s, m.equipItem1, m.equipItem2);
                    return true;
                case ReqPlayerRetItemIllusionMessage m:
                    CancelIllusion(s, m.equipItem1);
                    return true;
                case ReqChangeMainModelMessage m:
                    ChangeLook(s, m.modelId);
                    return true;
                case ReqReputationInfoMessage _:
                    Send(s, ReputationList(s.Role));
                    return true;
            }
            return false;
        }

        /// <summary>
        /// On entering the map: the owned titles and the achievement progress (no window opens),
        /// then a push for each achievement the role has just completed (the HUD shows its tip).
        /// </summary>
        private void ItemsOnEnterMap(Session s)
        {
            Role role = s.Role;
            Send(s, TitleList(role, true));
            List<AchInfo> done = UpdateAchievements(role);
            Send(s, AchList(role, 0));
            foreach (AchInfo ach in done)
            {
                Send(s, new ResAchChangeMessage { achType = RuleOf(ach.id).Type, ach = ach });
            }
        }

        private static AchRule RuleOf(int id)
        {
            return Array.Find(AchRules, r => r.Id == id);
        }

        /// <summary>Recounts every achievement; returns those that have just been completed.</summary>
        private static List<AchInfo> UpdateAchievements(Role role)
        {
            List<AchInfo> done = new List<AchInfo>();
            foreach (AchRule rule in AchRules)
            {
                AchInfo ach;
                if (!role.Items.Achievements.TryGetValue(rule.Id, out ach))
                {
                    ach = new AchInfo { id = rule.Id };
                    role.Items.Achievements.Add(rule.Id, ach);
                }
                if (ach.finishTime > 0)
                {
                    continue;
                }
                ach.finishNum = Math.Min(rule.Counter(role), rule.Count);
                if (ach.finishNum >= rule.Count)
                {
                    ach.finishTime = Now();
                    done.Add(ach);
                }
            }
            return done;
        }

        /// <summary>The role's achievements of TYPE (0: all, sent only to refresh the client's data).</summary>
        private static ResAchsMessage AchList(Role role, int type)
        {
            ResAchsMessage res = new ResAchsMessage { achType = type };
            foreach (AchInfo ach in role.Items.Achievements.Values)
            {
                AchRule rule = RuleOf(ach.id);
                if (type == 0 || (rule != null && rule.Type == type))
                {
                    res.achs.Add(ach);
                }
            }
            return res;
        }

        /// <summary>
        /// Claims a completed achievement's reward once: money and, when it grants one, a title
        /// (pushed as a new title, which the client announces).
        /// </summary>
        private void AchAward(Session s, int achType, int achId)
        {
            Role role = s.Role;
            AchInfo ach;
            AchRule rule = RuleOf(achId);
            if (rule == null || !role.Items.Achievements.TryGetValue(achId, out ach))
            {
                Console.WriteLine("[tcp] award of unknown achievement " + achId);
                return;
            }
            if (ach.finishTime > 0 && ach.awardTime == 0)
            {
                ach.awardTime = Now();
                role.Money += rule.RewardMoney;
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
                if (rule.RewardTitle != 0 && !role.Items.Titles.ContainsKey(rule.RewardTitle))
                {
                    TitleInfo title = new TitleInfo { titleid = rule.RewardTitle, show = false, recvTime = Now(), effectiveTime = 0 };
                    role.Items.Titles.Add(title.titleid, title);
                    ResTitlesMessage added = new ResTitlesMessage { isSendByLogin = false };
                    added.titles.Add(title);
                    Send(s, added);
                }
            }
            Send(s, new ResAchChangeMessage { achType = rule.Type, ach = ach });
        }

        private static ResTitlesMessage TitleList(Role role, bool byLogin)
        {
            ResTitlesMessage res = new ResTitlesMessage { isSendByLogin = byLogin };
            res.titles.AddRange(role.Items.Titles.Values);
            return res;
        }

        /// <summary>Shows an owned title over the head (hiding the one shown before), or hides it when shown.</summary>
        private void ShowOrHideTitle(Session s, int titleId)
        {
            TitleInfo title;
            if (!s.Role.Items.Titles.TryGetValue(titleId, out title))
            {
                Console.WriteLine("[tcp] show of a title not owned: " + titleId);
                return;
            }
            bool show = !title.show;
            if (show)
            {
                foreach (TitleInfo other in s.Role.Items.Titles.Values)
                {
                    other.show = false;
                }
            }
            title.show = show;
            Send(s, new ResShowOrHideTitleMessage { playerid = s.Role.Id, titleInfo = title });
            PushAttributes(s, s.Role);
        }
    
        /// <summary>The factions of the client's q_reputation table (ids 1 and 2).</summary>
        private static readonly int[] Factions = { 1, 2 };

        /// <summary>Rank texts (string ids) and the points each starts at: Neutral, Friendly, Honoured.</summary>
        private static readonly int[] RankText = { 991335, 991336, 991337 };
        private static readonly int[] RankFrom = { 0, 100, 500 };

        /// <summary>The role's standing with every faction and the rank it has reached there.</summary>
        private static ResReputationInfoMessage ReputationList(Role role)
        {
            ResReputationInfoMessage res = new ResReputationInfoMessage();
            foreach (int rid in Factions)
            {
                int points;
                role.Items.Reputation.TryGetValue(rid, out points);
                int rank = 0;
                while (rank + 1 < RankFrom.Length && points >= RankFrom[rank + 1])
                {
                    rank++;
                }
                res.infos.Add(new ReputationInfo { rid = rid, goodsid = 0, goodsnum = points, indexid = RankText[rank] });
            }
            return res;
        }
    
        /// <summary>
        /// The role's peak level and points; USERTYPE tells the client what to redraw (0: data only,
        /// 3: after a reset, 4: after adding points to the abilities sent). ALL sends every ability.
        /// </summary>
        private static ResPeakLevelInfosMessage PeakInfo(Role role, int userType, bool all)
        {
            ResPeakLevelInfosMessage res = new ResPeakLevelInfosMessage
            {
                userType = userType,
                pLevel = role.Items.PeakLevel,
                pCount = role.Items.PeakPoints,
                pExp = role.Items.PeakExp,
            };
            if (all)
            {
                foreach (KeyValuePair<int, int> p in role.Items.PeakAbilities)
                {
                    res.propertyInfos.Add(new PropertyInfo { pType = p.Key, pBit = p.Value });
                }
            }
            return res;
        }

        /// <summary>Puts one unspent peak point into ability PTYPE.</summary>
        private void AddPeakPoint(Session s, int pType)
        {
            RoleItems items = s.Role.Items;
            if (items.PeakPoints <= 0)
            {
                Console.WriteLine("[tcp] peak point added without points left");
                return;
            }
            int bits;
            items.PeakAbilities.TryGetValue(pType, out bits);
            items.PeakAbilities[pType] = bits + 1;
            items.PeakPoints--;
            ResPeakLevelInfosMessage res = PeakInfo(s.Role, 4, false);
            res.propertyInfos.Add(new PropertyInfo { pType = pType, pBit = bits + 1 });
            Send(s, res);
        }

        /// <summary>Takes every point back out of the abilities, to be spent again.</summary>
        private void WashPeakPoints(Session s)
        {
            RoleItems items = s.Role.Items;
            foreach (int bits in items.PeakAbilities.Values)
            {
                items.PeakPoints += bits;
            }
            items.PeakAbilities.Clear();
            Send(s, PeakInfo(s.Role, 3, false));
        }

        /// <summary>The bag grid row of SLOT (q_packetdepot, q_index below 1000); null past the table.</summary>
        private static XElement BagGrid(int slot)
        {
            return DataTable.Rows("xml_other_packetdepot", "packetdepot", "q_packetdepot").Find(e => DataTable.Int(e, "q_index") == slot);
        }

        /// <summary>
        /// Opens locked bag slots. Type 1 (free, the first locked slot): the first request starts
        /// the slot's q_time countdown (ResUnlockBox with its end), a request after the end opens
        /// it. Type 2 (paid): every locked slot up to INDEX opens at once for the sum of their
        /// q_gem diamonds; refused when the role has too few.
        /// </summary>
        private void UnlockBagSlot(Session s, int type, int index)
        {
            RoleItems items = s.Role.Items;
            int first = items.BagOpen;
            XElement grid = BagGrid(first);
            if (grid == null || index < first || BagGrid(index) == null)
            {
                Console.WriteLine("[tcp] unlock of bag slot " + index + " refused: open " + first);
                return;
            }
            if (type == 1)
            {
                if (items.BagUnlockEnd == 0)
                {
                    items.BagUnlockEnd = Now() + 1000L * DataTable.Int(grid, "q_time");
                    Send(s, new ResUnlockBoxMessage { bagType = 0, PosIndex = first, EndTime = items.BagUnlockEnd });
                    return;
                }
                if (Now() < items.BagUnlockEnd)
                {
                    return;
                }
                index = first;
            }
            else
            {
                int cost = 0;
                for (int slot = first; slot <= index; slot++)
                {
                    cost += DataTable.Int(BagGrid(slot), "q_gem");
                }
                if (s.Role.Gold < cost)
                {
                    Console.WriteLine("[tcp] unlock of bag slots up to " + index + " refused: " + cost + " diamonds needed");
                    return;
                }
                s.Role.Gold -= cost;
                PushMoney(s, s.Role);
            }
            items.BagOpen = index + 1;
            items.BagUnlockEnd = 0;
            Send(s, new ResUnlockBoxSucessMessage { bagType = 0, PosIndex = index });
        }

        /// <summary>
        /// Takes the look MODELID when the changejob table lists it for the role's class: the role
        /// and every role on its map see the new model (ResChangeMainModel).
        /// </summary>
        private void ChangeLook(Session s, int modelId)
        {
            Role role = s.Role;
            bool listed = DataTable.Rows("xml_other_changejob", "ChangeJob", "JobItem")
                .Exists(e => DataTable.Int(e, "modelid") == modelId && DataTable.Int(e, "occtype") == role.Job);
            if (!listed || modelId == role.CharacterModelId)
            {
                Console.WriteLine("[tcp] look " + modelId + " refused for class " + role.Job);
                return;
            }
            role.CharacterModelId = modelId;
            ResChangeMainModelMessage res = new ResChangeMainModelMessage { playerId = role.Id, modelId = modelId };
            foreach (Session other in SameMap(s))
            {
                Send(other, res);
            }
            PushAttributes(s, role);
        }

        /// <summary>Essence a decomposed item gives: 10 a quality level.</summary>
        public const int ESSENCE_PER_QUALITY = 10;

        /// <summary>
        /// Decomposes the bag items IDS that their goods allow (q_resolve 1) and that hold no gem:
        /// each leaves the bag and gives ESSENCE_PER_QUALITY essence a quality level, told to the
        /// client as the new essence (the shop of GameTrade.cs spends it).
        /// </summary>
        private void Decompose(Session s, List<long> ids)
        {
            Role role = s.Role;
            int gained = 0;
            foreach (long id in ids)
            {
                ItemAttribute item = role.Bag.Find(i => i.id == id);
                System.Xml.Linq.XElement row = item != null ? GoodsRow(item.modelId) : null;
                if (row == null || DataTable.Int(row, "q_resolve") != 1 || item.addition.Exists(a => a.flag == 3 && a.type >= 122 && a.type <= 126 && a.value1 != 0))
                {
                    continue;
                }
                role.Bag.Remove(item);
                Send(s, new ResRemoveBackpackMessage { bagType = 0, GoodID = item.id });
                gained += ESSENCE_PER_QUALITY * Math.Max(1, DataTable.Int(row, "q_quality"));
            }
            if (gained > 0)
            {
                AddCurrency(s, role, MoneyType.Essence1, gained);
            }
        }

        /// <summary>
        /// Gives the worn weapon WEAPONID the look of bag item LOOKID, a weapon of the same slot
        /// whose goods allow it (q_canmagc 1) and the role's class (q_job): the role pays
        /// q_magccostmoney money, the look item is used up, and every role on the map sees the
        /// weapon with that look (ResPlayerItemIllusion, the look's goods id).
        /// </summary>
        private void Illusion(Session s, long weaponId, long lookId)
        {
            Role role = s.Role;
            ItemAttribute weapon = role.Equips.Find(e => e.id == weaponId);
            ItemAttribute look = role.Bag.Find(i => i.id == lookId);
            System.Xml.Linq.XElement row = look != null ? GoodsRow(look.modelId) : null;
            if (weapon == null || row == null || DataTable.Int(row, "q_canmagc") != 1 || DataTable.Int(row, "q_job") != role.Job
                || GoodsTable.Get(look.modelId).EquipType != GoodsTable.Get(weapon.modelId).EquipType || role.Money < DataTable.Int(row, "q_magccostmoney"))
            {
                Console.WriteLine("[tcp] illusion of " + weaponId + " with " + lookId + " refused");
                return;
            }
            role.Money -= DataTable.Int(row, "q_magccostmoney");
            PushMoney(s, role);
            role.Bag.Remove(look);
            Send(s, new ResRemoveBackpackMessage { bagType = 0, GoodID = look.id });
            role.Items.WeaponIllusion = look.modelId;
            foreach (Session other in SameMap(s))
            {
                Send(other, new ResPlayerItemIllusionMessage { playerId = role.Id, equipItem2 = look.modelId });
            }
        }

        /// <summary>Takes the illusion off the worn weapon WEAPONID; the map sees its own look again (by its goods id, as the client keeps it).</summary>
        private void CancelIllusion(Session s, long weaponId)
        {
            Role role = s.Role;
            ItemAttribute weapon = role.Equips.Find(e => e.id == weaponId);
            if (weapon == null || role.Items.WeaponIllusion == 0)
            {
                return;
            }
            role.Items.WeaponIllusion = 0;
            foreach (Session other in SameMap(s))
            {
                Send(other, new ResPlayerRetItemIllusionMessage { playerId = role.Id, equipItem1 = weapon.modelId });
            }
        }

        /// <summary>
        /// Exp past the level cap (no q_playerexp row for the next level) becomes peak exp: while it
        /// reaches the q_number of the peak level's q_peakednessexp row, the peak level rises and
        /// that row's q_count peak points are given. The client hears the new peak data.
        /// </summary>
        private void PeakFromExp(Session s, Role r)
        {
            if (LevelExp().ContainsKey(r.Level + 1) || r.Exp <= 0)
            {
                return;
            }
            RoleItems items = r.Items;
            int before = items.PeakLevel;
            items.PeakExp += r.Exp;
            r.Exp = 0;
            System.Xml.Linq.XElement row;
            while ((row = DataTable.Rows("xml_other_q_peakednessexp", "q_peakednessexp", "q_peakednessexp").Find(e => DataTable.Int(e, "q_id") == items.PeakLevel)) != null
                && items.PeakExp >= DataTable.Int(row, "q_number"))
            {
                items.PeakExp -= DataTable.Int(row, "q_number");
                items.PeakLevel++;
                items.PeakPoints += DataTable.Int(row, "q_count");
            }
            if (s != null)
            {
                // 2 when the peak level rose: the client announces it and redraws the window.
                Send(s, PeakInfo(r, items.PeakLevel > before ? 2 : 0, false));
            }
        }

        /// <summary>Deeds that earn prestige (the introductions of q_reputation say them): killing wolves for the Town Guard, buying in shops for the Merchants' League.</summary>
        public const int DEED_KILL = 1, DEED_TRADE = 2;
        private static readonly (int Faction, int Deed, int What, int Points)[] PrestigeDeeds =
        {
            (1, DEED_KILL, 30001, 10),
            (2, DEED_TRADE, 0, 5),
        };

        /// <summary>Adds the prestige deed DEED (on monster or goods WHAT; 0 in the rule: any) earns, up to the faction's q_reputationmax.</summary>
        private static void PrestigeForDeed(Role role, int deed, int what)
        {
            foreach ((int faction, int kind, int on, int points) in PrestigeDeeds)
            {
                if (kind != deed || (on != 0 && on != what))
                {
                    continue;
                }
                System.Xml.Linq.XElement row = DataTable.Rows("xml_other_q_reputation", "q_reputation", "q_reputation").Find(e => DataTable.Int(e, "q_id") == faction);
                int now;
                role.Items.Reputation.TryGetValue(faction, out now);
                role.Items.Reputation[faction] = Math.Min(now + points, row != null ? DataTable.Int(row, "q_reputationmax") : now + points);
            }
        }
    }
}
