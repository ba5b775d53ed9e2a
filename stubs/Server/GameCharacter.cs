// Stand-in for the game's servers: the game server's replies about the character: attributes, bag, warehouse, skills, strengthening, refining, inlaying, composing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using com.game.proto;

namespace ServerStandIn
{
    /// <summary>The goods rows the server needs (q_goods of the client's xml_goods_* bundles): stack size and equipment slot.</summary>
    public static class GoodsTable
    {
        public class Row
        {
            public int Max = 1;
            public int EquipType;
            public int Quality;
            /// <summary>Coins the shop pays a piece (q_sell_price).</summary>
            public int SellPrice;
        }

        private static Dictionary<int, Row> rows;

        public static Row Get(int modelId)
        {
            if (rows == null)
            {
                rows = Load();
            }
            Row row;
            return rows.TryGetValue(modelId, out row) ? row : new Row();
        }

        private static Dictionary<int, Row> Load()
        {
            Dictionary<int, Row> map = new Dictionary<int, Row>();
            string android = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android"));
            if (android == null)
            {
                return map;
            }
            foreach (string dir in Directory.GetDirectories(android, "xml_goods_*"))
            {
                foreach (string file in Directory.GetFiles(dir, "*.xml"))
                {
                    foreach (XElement e in XDocument.Load(file).Descendants("q_goods"))
                    {
                        int id;
                        if (!int.TryParse((string)e.Attribute("q_id"), out id))
                        {
                            continue;
                        }
                        int max, equipType, quality, sellPrice;
                        map[id] = new Row
                        {
                            Quality = int.TryParse((string)e.Attribute("q_quality"), out quality) ? quality : 0,
                            Max = int.TryParse((string)e.Attribute("q_max"), out max) && max > 0 ? max : 1,
                            EquipType = int.TryParse((string)e.Attribute("q_Equiptype"), out equipType) ? equipType : 0,
                            SellPrice = int.TryParse((string)e.Attribute("q_sell_price"), out sellPrice) ? sellPrice : 0,
                        };
                    }
                }
            }
            return map;
        }
    }

    /// <summary>The skill rows the server needs (q_skill_model of the client's xml_skill_* bundles), by skill id and level.</summary>
    public static class SkillTable
    {
        public class Row
        {
            public int Job;
            public int NeedLevel;
            public int CostGold;
        }

        private static Dictionary<int, Dictionary<int, Row>> rows;

        /// <summary>The row of SKILLID at LEVEL; null when there is none.</summary>
        public static Row Get(int skillId, int level)
        {
            if (rows == null)
            {
                rows = Load();
            }
            Dictionary<int, Row> levels;
            Row row;
            return rows.TryGetValue(skillId, out levels) && levels.TryGetValue(level, out row) ? row : null;
        }

        private static int Int(XElement e, string name)
        {
            int value;
            return int.TryParse((string)e.Attribute(name), out value) ? value : 0;
        }

        private static Dictionary<int, Dictionary<int, Row>> Load()
        {
            Dictionary<int, Dictionary<int, Row>> map = new Dictionary<int, Dictionary<int, Row>>();
            string android = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android"));
            if (android == null)
            {
                return map;
            }
            foreach (string dir in Directory.GetDirectories(android, "xml_skill_*"))
            {
                foreach (string file in Directory.GetFiles(dir, "*.xml"))
                {
                    foreach (XElement e in XDocument.Load(file).Descendants("q_skill_model"))
                    {
                        // q_skillID_q_grade is "id_level".
                        string[] key = ((string)e.Attribute("q_skillID_q_grade") ?? "").Split('_');
                        int id, level;
                        if (key.Length != 2 || !int.TryParse(key[0], out id) || !int.TryParse(key[1], out level))
                        {
                            continue;
                        }
                        if (!map.ContainsKey(id))
                        {
                            map[id] = new Dictionary<int, Row>();
                        }
                        map[id][level] = new Row
                        {
                            Job = Int(e, "q_skill_job"), NeedLevel = Int(e, "q_needgrade"), CostGold = Int(e, "q_costgold"),
                        };
                    }
                }
            }
            return map;
        }
    }

    public partial class GameTcp
    {
        /// <summary>Slots of the warehouse.</summary>
        public const int STORE_SIZE = 48;

        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleCharacter(Session s, object msg)
        {
            Role role = s.Role;
            if (role == null)
            {
                return false;
            }
            switch (msg)
            {
                case ReqUseGoodBackpackMessage m:
                    UseGood(s, role, m);
                    return true;
                case ReqPlayerRemoveEquipMessage m:
                    RemoveEquip(s, role, m.GoodID, m.BackPackPosIndex);
                    return true;
                case ReqClearUpBackpackMessage m:
                    ClearUp(role, m.bagType);
                    Send(s, Backpack(role, m.bagType));
                    return true;
                case ReqSplitGoodsItemMessage m:
                    Split(s, role, m.goodsId, m.splitNum);
                    return true;
                case ReqLearnSkillMessage m:
                    LearnSkill(s, role, m.SkillID);
                    return true;
                case ReqBackpackInStoreMessage m:
                    MoveItem(s, role, role.Bag, 0, role.Store, m.bagType, STORE_SIZE, m.goodsId, m.num, m.npcId);
                    return true;
                case ReqBackpackOutStoreMessage m:
                    MoveItem(s, role, m.bagType == BAG_WAREHOUSE ? role.Rewards.Warehouse : role.Store, m.bagType, role.Bag, 0, BAG_SIZE, m.goodsId, m.num, m.npcId);
                    return true;
                case ReqStrengthenUpInfoMessage m:
                    StrengthenInfo(s, role, m.ID);
                    return true;
                case ReqStrengthenUpMessage m:
                    StrengthenUp(s, role, m);
                    return true;
                case ReqObjInRefineMessage m:
                    RefineInfo(s, role, m.ID);
                    return true;
                case ReqObjRefineMessage m:
                    RefineRoll(s, role, m);
                    return true;
                case ReqRefineMakeSureMessage m:
                    RefineKeep(s, role, m.ID);
                    return true;
                case ReqPunchHoleMessage m:
                    PunchHole(s, role, m);
                    return true;
                case ReqComposeMessage m:
                    Compose(s, role, m.BasePropIndex, m.type);
                    return true;
                case ReqInheritanceMessage m:
                    Inherit(s, role, m.goodsID1, m.goodsID2, m.costType);
                    return true;
                case ReqRefinelevelUpMessage m:
                    RefineStar(s, role, m.ID);
                    return true;
            }
            return false;
        }

        private void UseGood(Session s, Role role, ReqUseGoodBackpackMessage m)
        {
            ItemAttribute item = role.Bag.Find(i => i.id == m.gID);
            if (item == null)
            {
                return;
            }
            switch ((GoodUseType)m.UseType)
            {
                case GoodUseType.Drop:
                    role.Bag.Remove(item);
                    Send(s, new ResRemoveBackpackMessage { bagType = 0, GoodID = item.id });
                    break;
                case GoodUseType.Use:
                    TakeFromStack(s, role, item, Math.Max(1, m.count));
                    break;
                case GoodUseType.EquipMent:
                    Equip(s, role, item);
                    break;
            }
        }

        /// <summary>Uses COUNT pieces of a stack: the stack shrinks, or goes when it is used up.</summary>
        private void TakeFromStack(Session s, Role role, ItemAttribute item, int count)
        {
            count = Math.Min(count, item.count);
            item.count -= count;
            if (item.count <= 0)
            {
                role.Bag.Remove(item);
                Send(s, new ResRemoveBackpackMessage { bagType = 0, GoodID = item.id });
            }
            else
            {
                Send(s, new ResAmountChangedMessage { bagType = 0, countChange = new AmountChanged { GoodID = item.id, Amount = item.count } });
            }
        }

        /// <summary>
        /// Puts a bag item on in its goods slot (q_Equiptype). An empty slot answers status 2; a worn
        /// item there goes back to the bag slot the new one leaves (status 1, AddBackPackPos).
        /// </summary>
        private void Equip(Session s, Role role, ItemAttribute item)
        {
            int pos = GoodsTable.Get(item.modelId).EquipType;
            if (pos <= 0)
            {
                return;
            }
            ItemAttribute old = role.Equips.Find(e => e.equipAttribute != null && e.equipAttribute.equipPos == pos);
            int grid = item.gridId;
            role.Bag.Remove(item);
            item.equipAttribute = item.equipAttribute ?? new ItemEquipAttribute();
            item.equipAttribute.equipPos = pos;
            role.Equips.Add(item);
            if (old != null)
            {
                role.Equips.Remove(old);
                old.gridId = grid;
                role.Bag.Add(old);
            }
            Send(s, new ResEquipmentGoodMessage
            {
                EquipID = item.id, EquipPosType = pos, Status = old != null ? 1 : 2, AddBackPackPos = grid, RemoveBackPackPos = -1,
            });
            PushAttributes(s, role);
        }

        /// <summary>Takes a worn item off into bag slot GRID when it is free, else the first free slot (status 3).</summary>
        private void RemoveEquip(Session s, Role role, long goodId, int grid)
        {
            ItemAttribute item = role.Equips.Find(e => e.id == goodId);
            if (item == null)
            {
                return;
            }
            if (grid < 0 || grid >= BAG_SIZE || role.Bag.Exists(i => i.gridId == grid))
            {
                grid = FreeSlot(role.Bag, BAG_SIZE);
            }
            if (grid < 0)
            {
                return;
            }
            role.Equips.Remove(item);
            item.gridId = grid;
            role.Bag.Add(item);
            Send(s, new ResEquipmentGoodMessage
            {
                EquipID = item.id, EquipPosType = item.equipAttribute != null ? item.equipAttribute.equipPos : 0, Status = 3, RemoveBackPackPos = grid,
            });
            PushAttributes(s, role);
        }

        /// <summary>Tidies a bag: stacks of the same goods merge up to their q_max, then all sort by goods id into slots 0, 1, 2...</summary>
        private static void ClearUp(Role role, int bagType)
        {
            List<ItemAttribute> bag = bagType == 0 ? role.Bag : bagType == 1 || bagType == 3 ? role.Store : bagType == BAG_WAREHOUSE ? role.Rewards.Warehouse : null;
            if (bag == null)
            {
                return;
            }
            List<ItemAttribute> items = new List<ItemAttribute>(bag);
            items.Sort((a, b) => a.modelId != b.modelId ? a.modelId.CompareTo(b.modelId) : a.gridId.CompareTo(b.gridId));
            bag.Clear();
            foreach (ItemAttribute item in items)
            {
                int max = GoodsTable.Get(item.modelId).Max;
                ItemAttribute stack = bag.Find(i => i.modelId == item.modelId && i.bind == item.bind && i.count < max);
                if (stack != null && item.equipAttribute == null)
                {
                    int moved = Math.Min(max - stack.count, item.count);
                    stack.count += moved;
                    item.count -= moved;
                }
                if (item.count > 0)
                {
                    bag.Add(item);
                }
            }
            for (int i = 0; i < bag.Count; i++)
            {
                bag[i].gridId = i;
            }
        }

        /// <summary>Splits NUM pieces off a bag stack into a new stack in the first free slot.</summary>
        private void Split(Session s, Role role, long goodsId, int num)
        {
            ItemAttribute item = role.Bag.Find(i => i.id == goodsId);
            int grid = FreeSlot(role.Bag, BAG_SIZE);
            if (item == null || num <= 0 || num >= item.count || grid < 0)
            {
                return;
            }
            item.count -= num;
            ItemAttribute part = state.NewItem(item.modelId, num, grid);
            part.bind = item.bind;
            role.Bag.Add(part);
            Send(s, new ResAmountChangedMessage { bagType = 0, NotShow = 1, countChange = new AmountChanged { GoodID = item.id, Amount = item.count } });
            ResAddBackpackMessage add = new ResAddBackpackMessage { playerid = role.Id, bagType = 0, NotShow = 1 };
            add.GoodList.Add(part);
            Send(s, add);
        }

        /// <summary>
        /// Moves NUM pieces (0 = the whole stack) of item GOODSID from one bag to another: the
        /// source stack shrinks or goes, the pieces join stacks of the same goods in the target
        /// (GamePush.cs CanJoin) and the rest lands in the first free slot of the target.
        /// </summary>
        private void MoveItem(Session s, Role role, List<ItemAttribute> from, int fromType, List<ItemAttribute> to, int toType, int toSize, long goodsId, int num, long npcId)
        {
            ItemAttribute item = from.Find(i => i.id == goodsId);
            if (item == null)
            {
                return;
            }
            int moving = num <= 0 || num >= item.count ? item.count : num;
            int max = GoodsTable.Get(item.modelId).Max;
            List<ItemAttribute> stacks = item.equipAttribute == null ? to.FindAll(i => CanJoin(i, item.modelId, item.bind, max)) : new List<ItemAttribute>();
            int room = 0;
            stacks.ForEach(i => room += max - i.count);
            int grid = FreeSlot(to, toSize);
            if (room < moving && grid < 0)
            {
                return;
            }
            ResAddBackpackMessage add = new ResAddBackpackMessage { playerid = role.Id, bagType = toType, npcId = npcId, NotShow = 1 };
            int left = moving;
            foreach (ItemAttribute stack in stacks)
            {
                int joined = Math.Min(max - stack.count, left);
                if (joined <= 0)
                {
                    break;
                }
                stack.count += joined;
                left -= joined;
                add.countChange.Add(new AmountChanged { GoodID = stack.id, Amount = stack.count });
            }
            bool whole = moving == item.count;
            if (whole)
            {
                from.Remove(item);
                Send(s, new ResRemoveBackpackMessage { bagType = fromType, GoodID = item.id, npcId = npcId });
            }
            else
            {
                item.count -= moving;
                Send(s, new ResAmountChangedMessage { bagType = fromType, NotShow = 1, countChange = new AmountChanged { GoodID = item.id, Amount = item.count } });
            }
            if (left > 0)
            {
                ItemAttribute piece = item;
                if (whole)
                {
                    piece.count = left;
                    piece.gridId = grid;
                    piece.equipAttribute = null;
                }
                else
                {
                    piece = state.NewItem(item.modelId, left, grid);
                    piece.bind = item.bind;
                }
                to.Add(piece);
                add.GoodList.Add(piece);
            }
            Send(s, add);
        }

        /// <summary>
        /// Learns a skill of the role's class at level 1, or raises a learned one by a level, when
        /// the next level exists, the role's level reaches its q_needgrade and the role can pay its
        /// q_costgold (money). The new level goes back in ResLearnSkill; a role below the level or
        /// short of the money is told so (ResAlert).
        /// </summary>
        private void LearnSkill(Session s, Role role, int skillId)
        {
            int level;
            role.Skills.TryGetValue(skillId, out level);
            SkillTable.Row next = SkillTable.Get(skillId, level + 1);
            if (next == null || next.Job != role.Job)
            {
                return;
            }
            if (role.Level < next.NeedLevel || role.Money < next.CostGold)
            {
                Send(s, new ResAlertMessage { index = role.Level < next.NeedLevel ? SKILL_LEVEL_LOW : TIP_NO_COINS });
                return;
            }
            role.Money -= next.CostGold;
            role.Skills[skillId] = level + 1;
            Send(s, new ResLearnSkillMessage { skill = new SkillInfo { skillID = skillId, skillLv = level + 1 } });
        }

        /// <summary>Stand-in text (character.xml): "your level is too low for the skill's next level".</summary>
        private const int SKILL_LEVEL_LOW = 992041;

        /// <summary>The strengthen stone goods (goods_basic.xml) the higher strengthen levels use.</summary>
        public const int STRENGTHEN_STONE = 30001;
        /// <summary>The highest strengthen level.</summary>
        public const int STRENGTHEN_MAX = 10;
        /// <summary>Diamonds that stand in for one missing strengthen stone (request type 2).</summary>
        public const int STRENGTHEN_STONE_GEMS = 10;
        /// <summary>Addon (EGOODS_ADDON_PRO) and flag the strengthen level and its attack bonus travel under.</summary>
        private const int ADDON_UPGRADE_LEVEL = 5, ADDON_ATTACK = 404, FLAG_STRENGTHEN = 11;
        private static readonly Random strengthenDice = new Random();

        /// <summary>
        /// The strengthen table, by the level an item has now: the money the next level costs
        /// (100 a level), its success odds in 1/10000 (sure up to level 3, then 10% less a level)
        /// and the stones it uses (none up to level 3, then one more a level).
        /// </summary>
        public static void StrengthenCost(int level, out int price, out int odds, out int stones)
        {
            price = 100 * (level + 1);
            odds = level < 3 ? 10000 : 10000 - 1000 * (level - 2);
            stones = level < 3 ? 0 : level - 2;
        }

        /// <summary>The strengthen level of an item (addon 5 under flag 11); 0 when it was never strengthened.</summary>
        public static int StrengthenLevel(ItemAttribute item)
        {
            ItemAddition a = item.addition.Find(x => x.type == ADDON_UPGRADE_LEVEL && x.flag == FLAG_STRENGTHEN);
            return a != null ? a.minvalue : 0;
        }

        /// <summary>The strengthen addons of LEVEL: the level itself and 5 attack a level.</summary>
        private static List<UpAddonItem> StrengthenAddons(int level, bool withLevel)
        {
            List<UpAddonItem> list = new List<UpAddonItem>();
            if (withLevel)
            {
                list.Add(new UpAddonItem { type = ADDON_UPGRADE_LEVEL, flag = FLAG_STRENGTHEN, minvalue = level, maxvalue = level });
            }
            list.Add(new UpAddonItem { type = ADDON_ATTACK, flag = FLAG_STRENGTHEN, minvalue = 5 * level, maxvalue = 5 * level });
            return list;
        }

        private static ItemAttribute FindOwnItem(Role role, long id)
        {
            return role.Bag.Find(i => i.id == id) ?? role.Equips.Find(i => i.id == id);
        }

        /// <summary>What strengthening a bag or worn equipment item to the next level takes, and what it gives (ResStrengthenUpInfo).</summary>
        private void StrengthenInfo(Session s, Role role, long id)
        {
            ItemAttribute item = FindOwnItem(role, id);
            if (item == null || GoodsTable.Get(item.modelId).EquipType <= 0)
            {
                return;
            }
            int level = StrengthenLevel(item);
            int price, odds, stones;
            StrengthenCost(level, out price, out odds, out stones);
            EquipmentUpData next = new EquipmentUpData { type = EquipmentUpType.StrengthenUp };
            next.updatalist.AddRange(StrengthenAddons(Math.Min(level + 1, STRENGTHEN_MAX), false));
            Send(s, new ResStrengthenUpInfoMessage
            {
                goodid = item.id, price = price, BaseOdds = odds, materialsIndex = STRENGTHEN_STONE,
                materialsNumber = stones, UnitGemNum = STRENGTHEN_STONE_GEMS, updata = next,
            });
        }

        /// <summary>
        /// Strengthens an item by a level when it is below the top level and the role can pay the
        /// money and the stones (type 1), or the money and diamonds for the missing stones (type 2).
        /// The payment is taken either way; the dice then decide: success raises the level and
        /// answers the item's new strengthen addons, failure answers IsFalied. A role that cannot
        /// pay the money or the diamonds is told so (ResAlert).
        /// </summary>
        private void StrengthenUp(Session s, Role role, ReqStrengthenUpMessage m)
        {
            ItemAttribute item = FindOwnItem(role, m.ID);
            if (item == null || GoodsTable.Get(item.modelId).EquipType <= 0)
            {
                return;
            }
            int level = StrengthenLevel(item);
            int price, odds, stones;
            StrengthenCost(level, out price, out odds, out stones);
            int owned = 0;
            foreach (ItemAttribute i in role.Bag)
            {
                if (i.modelId == STRENGTHEN_STONE)
                {
                    owned += i.count;
                }
            }
            int gems = m.type == 2 ? Math.Max(0, stones - owned) * STRENGTHEN_STONE_GEMS : 0;
            if (level >= STRENGTHEN_MAX || (m.type != 2 && owned < stones))
            {
                return;
            }
            if (role.Money < price || role.Gold < gems)
            {
                Send(s, new ResAlertMessage { index = role.Money < price ? TIP_NO_COINS : TIP_NO_GEMS });
                return;
            }
            role.Money -= price;
            Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
            if (gems > 0)
            {
                role.Gold -= gems;
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = role.Gold });
            }
            for (int left = Math.Min(stones, owned); left > 0;)
            {
                ItemAttribute stack = role.Bag.Find(i => i.modelId == STRENGTHEN_STONE);
                int used = Math.Min(left, stack.count);
                TakeFromStack(s, role, stack, used);
                left -= used;
            }
            ResStrengthenUpMessage res = new ResStrengthenUpMessage { ID = item.id, Reslut = new EquipmentUpData() };
            int dice;
            lock (strengthenDice)
            {
                dice = strengthenDice.Next(10000);
            }
            if (dice < odds)
            {
                level++;
                item.addition.RemoveAll(a => a.flag == FLAG_STRENGTHEN);
                foreach (UpAddonItem a in StrengthenAddons(level, true))
                {
                    item.addition.Add(new ItemAddition { type = a.type, flag = a.flag, minvalue = a.minvalue, maxvalue = a.maxvalue });
                }
                res.Reslut.type = EquipmentUpType.StrengthenUp;
                res.Reslut.updatalist.AddRange(StrengthenAddons(level, true));
            }
            else
            {
                res.Reslut.type = EquipmentUpType.IsFalied;
            }
            Send(s, res);
            if (role.Equips.Contains(item))
            {
                PushAttributes(s, role);
            }
        }

        /// <summary>Refining: the flag of refine addons, the luck addon (EGAP_LUCKY_VAL) and its top, the money and diamond price of a roll.</summary>
        private const int FLAG_REFINE = 2, ADDON_LUCK = 7, REFINE_LUCK_MAX = 100, REFINE_MONEY = 50, REFINE_GEMS = 5, REFINE_STAR_GEMS = 100;
        /// <summary>The rolls waiting for the player to keep or drop them, by item id.</summary>
        private readonly Dictionary<long, List<UpAddonItem>> refineRolls = new Dictionary<long, List<UpAddonItem>>();

        /// <summary>An equipment item of quality 2 and up can be refined (the client's rule for the refine list).</summary>
        private static ItemAttribute RefinableItem(Role role, long id)
        {
            ItemAttribute item = FindOwnItem(role, id);
            return item != null && GoodsTable.Get(item.modelId).EquipType > 0 && GoodsTable.Get(item.modelId).Quality > 1 ? item : null;
        }

        /// <summary>The luck addon of an item: luck now / top, the prices of a roll and of a star, the stars.</summary>
        private static UpAddonItem RefineLuck(ItemAttribute item)
        {
            ItemAddition a = item.addition.Find(x => x.type == ADDON_LUCK && x.flag == FLAG_REFINE);
            return new UpAddonItem
            {
                type = ADDON_LUCK, flag = FLAG_REFINE, minvalue = a != null ? a.minvalue : 0, maxvalue = REFINE_LUCK_MAX,
                value1 = REFINE_MONEY, value2 = REFINE_GEMS, value3 = REFINE_STAR_GEMS, randMaxVal = a != null ? a.randMaxVal : 0,
            };
        }

        /// <summary>An item put into the refine window: its luck and prices (ResObjInRefine, type 1).</summary>
        private void RefineInfo(Session s, Role role, long id)
        {
            ItemAttribute item = RefinableItem(role, id);
            if (item != null)
            {
                Send(s, new ResObjInRefineMessage { ID = item.id, type = 1, curAddonItem = RefineLuck(item) });
            }
        }

        /// <summary>
        /// Rolls new refine addons for an item, paid with money (type 0) or diamonds (type 1): an
        /// attack bonus from 1 to 10 times the quality. Each roll adds 10 luck, which raises the
        /// lowest roll. The roll waits until it is kept (RefineKeep) or rolled again.
        /// </summary>
        private void RefineRoll(Session s, Role role, ReqObjRefineMessage m)
        {
            ItemAttribute item = RefinableItem(role, m.ID);
            if (item == null)
            {
                return;
            }
            if (m.type == 1 ? role.Gold < REFINE_GEMS : role.Money < REFINE_MONEY)
            {
                Send(s, new ResAlertMessage { index = m.type == 1 ? TIP_NO_GEMS : TIP_NO_COINS });
                return;
            }
            if (m.type == 1)
            {
                role.Gold -= REFINE_GEMS;
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = role.Gold });
            }
            else
            {
                role.Money -= REFINE_MONEY;
                Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = role.Money });
            }
            ItemAddition luck = item.addition.Find(x => x.type == ADDON_LUCK && x.flag == FLAG_REFINE);
            if (luck == null)
            {
                luck = new ItemAddition { type = ADDON_LUCK, flag = FLAG_REFINE, maxvalue = REFINE_LUCK_MAX };
                item.addition.Add(luck);
            }
            luck.minvalue = Math.Min(REFINE_LUCK_MAX, luck.minvalue + 10);
            int top = RefineTop(item);
            int low = Math.Max(1, top * luck.minvalue / REFINE_LUCK_MAX);
            int value;
            lock (strengthenDice)
            {
                value = strengthenDice.Next(low, top + 1);
            }
            List<UpAddonItem> roll = new List<UpAddonItem> { new UpAddonItem { type = ADDON_ATTACK, flag = FLAG_REFINE, minvalue = value, maxvalue = value, value2 = top } };
            refineRolls[item.id] = roll;
            // The new luck first (the window redraws from it), then the roll.
            Send(s, new ResObjInRefineMessage { ID = item.id, type = 0, curAddonItem = RefineLuck(item) });
            ResStrengthenUpMessage res = new ResStrengthenUpMessage { ID = item.id, Reslut = new EquipmentUpData { type = EquipmentUpType.RefineUp } };
            res.Reslut.updatalist.AddRange(roll);
            Send(s, res);
        }

        /// <summary>Keeps the waiting roll: it replaces the item's refine addons; the answer (RefineSucess) lists them all.</summary>
        private void RefineKeep(Session s, Role role, long id)
        {
            ItemAttribute item = RefinableItem(role, id);
            List<UpAddonItem> roll;
            if (item == null || !refineRolls.TryGetValue(item.id, out roll))
            {
                return;
            }
            refineRolls.Remove(item.id);
            item.addition.RemoveAll(a => a.flag == FLAG_REFINE && a.type != ADDON_LUCK);
            foreach (UpAddonItem a in roll)
            {
                item.addition.Add(new ItemAddition { type = a.type, flag = a.flag, minvalue = a.minvalue, maxvalue = a.maxvalue, value2 = a.value2 });
            }
            ResStrengthenUpMessage res = new ResStrengthenUpMessage { ID = item.id, Reslut = new EquipmentUpData { type = EquipmentUpType.RefineSucess } };
            res.Reslut.updatalist.Add(RefineLuck(item));
            res.Reslut.updatalist.AddRange(roll);
            Send(s, res);
            PushAttributes(s, role);
        }

        /// <summary>The highest refine star.</summary>
        private const int REFINE_STARS = 5;

        /// <summary>The top of a refine roll: 10 a quality level, and 10 more a star (stars: randMaxVal of the luck addon).</summary>
        private static int RefineTop(ItemAttribute item)
        {
            ItemAddition luck = item.addition.Find(x => x.type == ADDON_LUCK && x.flag == FLAG_REFINE);
            return 10 * GoodsTable.Get(item.modelId).Quality + 10 * (luck != null ? luck.randMaxVal : 0);
        }

        /// <summary>The item's kept refine addons, each with the roll top TOP (value2, the "Max" the window shows).</summary>
        private static List<UpAddonItem> RefineAddons(ItemAttribute item, int top)
        {
            List<UpAddonItem> list = new List<UpAddonItem>();
            foreach (ItemAddition a in item.addition.FindAll(x => x.flag == FLAG_REFINE && x.type != ADDON_LUCK))
            {
                list.Add(new UpAddonItem { type = a.type, flag = a.flag, minvalue = a.minvalue, maxvalue = a.maxvalue, value2 = top });
            }
            return list;
        }

        /// <summary>
        /// Buys the item's next refine star (up to 5) for REFINE_STAR_GEMS diamonds, whatever level
        /// the request names (the window forgets its stars when it redraws): each star raises the
        /// roll top by 10. The answer (ResRefinelevelUp) shows the notice, then the luck addon with
        /// the new star count draws the new star (ResObjInRefine type 2).
        /// </summary>
        private void RefineStar(Session s, Role role, long id)
        {
            ItemAttribute item = RefinableItem(role, id);
            if (item == null)
            {
                return;
            }
            if (role.Gold < REFINE_STAR_GEMS)
            {
                Send(s, new ResAlertMessage { index = TIP_NO_GEMS });
                return;
            }
            ItemAddition luck = item.addition.Find(x => x.type == ADDON_LUCK && x.flag == FLAG_REFINE);
            if (luck == null)
            {
                luck = new ItemAddition { type = ADDON_LUCK, flag = FLAG_REFINE, maxvalue = REFINE_LUCK_MAX };
                item.addition.Add(luck);
            }
            if (luck.randMaxVal >= REFINE_STARS)
            {
                return;
            }
            role.Gold -= REFINE_STAR_GEMS;
            PushMoney(s, role);
            ResRefinelevelUpMessage res = new ResRefinelevelUpMessage { ID = item.id, luckMax = REFINE_LUCK_MAX, GemNums = REFINE_GEMS };
            res.OldAddon.AddRange(RefineAddons(item, RefineTop(item)));
            luck.randMaxVal++;
            res.UpLevel = luck.randMaxVal;
            foreach (ItemAddition a in item.addition.FindAll(x => x.flag == FLAG_REFINE && x.type != ADDON_LUCK))
            {
                a.value2 = RefineTop(item);
            }
            res.NewAddon.AddRange(RefineAddons(item, RefineTop(item)));
            Send(s, res);
            Send(s, new ResObjInRefineMessage { ID = item.id, type = 2, curAddonItem = RefineLuck(item) });
        }

        /// <summary>Gem addons (flag 3, EGAP_INLAY_*): holes the item has (min), holes open (min), the gem in hole 1..5 (value1).</summary>
        private const int FLAG_GEM = 3, ADDON_MAX_HOLE = 120, ADDON_OPEN_HOLE = 121, ADDON_HOLE_1 = 122;

        /// <summary>The goods row of MODELID in goods_basic (the columns GoodsTable does not keep).</summary>
        public static System.Xml.Linq.XElement GoodsRow(int modelId)
        {
            return DataTable.Rows("xml_goods_goods_basic", "goods_basic", "q_goods").Find(e => DataTable.Int(e, "q_id") == modelId);
        }

        /// <summary>The hole rows of q_goodsinlay: row i opens the hole after i open ones.</summary>
        private static List<System.Xml.Linq.XElement> HoleCosts()
        {
            return DataTable.Rows("xml_other_q_goodsinlay", "q_goodsinlay", "q_goodsinlay");
        }

        /// <summary>A new item: equipment gets as many gem holes (all closed) as q_goodsinlay has rows.</summary>
        public static ItemAttribute WithGemHoles(ItemAttribute item)
        {
            if (GoodsTable.Get(item.modelId).EquipType > 0 && HoleCosts().Count > 0)
            {
                item.addition.Add(new ItemAddition { type = ADDON_MAX_HOLE, flag = FLAG_GEM, minvalue = HoleCosts().Count, maxvalue = HoleCosts().Count });
            }
            return item;
        }

        private static int GemAddon(ItemAttribute item, int type, bool value1)
        {
            ItemAddition a = item.addition.Find(x => x.type == type && x.flag == FLAG_GEM);
            return a == null ? 0 : value1 ? a.value1 : a.minvalue;
        }

        /// <summary>Pieces of goods MODELID in the bag.</summary>
        private static int BagCount(Role role, int modelId)
        {
            int owned = 0;
            foreach (ItemAttribute i in role.Bag)
            {
                if (i.modelId == modelId)
                {
                    owned += i.count;
                }
            }
            return owned;
        }

        /// <summary>Takes COUNT pieces of goods MODELID out of the bag's stacks (the caller checked there are enough).</summary>
        private void TakeGoods(Session s, Role role, int modelId, int count)
        {
            while (count > 0)
            {
                ItemAttribute stack = role.Bag.Find(i => i.modelId == modelId);
                int used = Math.Min(count, stack.count);
                TakeFromStack(s, role, stack, used);
                count -= used;
            }
        }

        /// <summary>Tells the client the item's gem addons as they are now (ResStrengthenUp InlayStone replaces them all).</summary>
        private void PushGems(Session s, ItemAttribute item)
        {
            ResStrengthenUpMessage res = new ResStrengthenUpMessage { ID = item.id, Reslut = new EquipmentUpData { type = EquipmentUpType.InlayStone } };
            foreach (ItemAddition a in item.addition.FindAll(x => x.flag == FLAG_GEM))
            {
                res.Reslut.updatalist.Add(new UpAddonItem { type = a.type, flag = a.flag, minvalue = a.minvalue, maxvalue = a.maxvalue, value1 = a.value1 });
            }
            Send(s, res);
        }

        /// <summary>Stand-in text (character.xml): "open a hole in this item first".</summary>
        private const int INLAY_NO_HOLE = 992042;

        /// <summary>
        /// The inlay window's requests on a bag or worn item. Type 1 opens the next hole for the
        /// strengthen stones its q_goodsinlay row names, type 11 for that row's diamonds. Type 2
        /// sets gem STONEID from the bag into open hole HOLEPOS (1-based) for the gem's
        /// q_InlayCost money; a gem of the same q_StoneType may not be set twice. Type 3 takes the
        /// gem in HOLEPOS back into the bag for its q_UnInlayGold money. Each success pushes the
        /// item's gem addons, then ResPunchHole with the type done (11 answers as 1). A hole not
        /// paid in diamonds or a gem for a hole not open is refused with its text; other requests
        /// the role cannot pay or that break a rule are refused silently.
        /// </summary>
        private void PunchHole(Session s, Role role, ReqPunchHoleMessage m)
        {
            ItemAttribute item = FindOwnItem(role, m.ID);
            int max = item != null ? GemAddon(item, ADDON_MAX_HOLE, false) : 0;
            if (max == 0)
            {
                return;
            }
            int open = GemAddon(item, ADDON_OPEN_HOLE, false);
            int type = m.type;
            if (type == 1 || type == 11)
            {
                if (open >= max || open >= HoleCosts().Count)
                {
                    return;
                }
                System.Xml.Linq.XElement cost = HoleCosts()[open];
                int stuff = DataTable.Int(cost, "q_goods"), num = DataTable.Int(cost, "q_num"), gems = DataTable.Int(cost, "q_diamond");
                if (type == 1)
                {
                    if (BagCount(role, stuff) < num)
                    {
                        return;
                    }
                    TakeGoods(s, role, stuff, num);
                }
                else
                {
                    if (role.Gold < gems)
                    {
                        Send(s, new ResAlertMessage { index = TIP_NO_GEMS });
                        return;
                    }
                    role.Gold -= gems;
                    PushMoney(s, role);
                }
                item.addition.RemoveAll(x => x.type == ADDON_OPEN_HOLE && x.flag == FLAG_GEM);
                item.addition.Add(new ItemAddition { type = ADDON_OPEN_HOLE, flag = FLAG_GEM, minvalue = open + 1, maxvalue = max });
                type = 1;
            }
            else if (type == 2)
            {
                ItemAttribute gem = role.Bag.Find(i => i.id == m.StoneID);
                System.Xml.Linq.XElement row = gem != null ? GoodsRow(gem.modelId) : null;
                if (m.HolePos > open)
                {
                    Send(s, new ResAlertMessage { index = INLAY_NO_HOLE });
                    return;
                }
                if (row == null || DataTable.Int(row, "q_UseType") != 6 || m.HolePos < 1
                    || GemAddon(item, ADDON_HOLE_1 + m.HolePos - 1, true) != 0 || role.Money < DataTable.Int(row, "q_InlayCost"))
                {
                    return;
                }
                int kind = DataTable.Int(row, "q_StoneType");
                for (int hole = 0; hole < open; hole++)
                {
                    int other = GemAddon(item, ADDON_HOLE_1 + hole, true);
                    if (other != 0 && DataTable.Int(GoodsRow(other), "q_StoneType") == kind)
                    {
                        return;
                    }
                }
                role.Money -= DataTable.Int(row, "q_InlayCost");
                PushMoney(s, role);
                TakeFromStack(s, role, gem, 1);
                item.addition.Add(new ItemAddition { type = ADDON_HOLE_1 + m.HolePos - 1, flag = FLAG_GEM, value1 = gem.modelId });
            }
            else if (type == 3)
            {
                int modelId = m.HolePos >= 1 && m.HolePos <= open ? GemAddon(item, ADDON_HOLE_1 + m.HolePos - 1, true) : 0;
                System.Xml.Linq.XElement row = modelId != 0 ? GoodsRow(modelId) : null;
                if (row == null || role.Money < DataTable.Int(row, "q_UnInlayGold"))
                {
                    return;
                }
                List<(int, int)> back = new List<(int, int)> { (modelId, 1) };
                if (!AddGoods(s, role, back))
                {
                    return;
                }
                role.Money -= DataTable.Int(row, "q_UnInlayGold");
                PushMoney(s, role);
                item.addition.RemoveAll(x => x.type == ADDON_HOLE_1 + m.HolePos - 1 && x.flag == FLAG_GEM);
            }
            else
            {
                return;
            }
            PushGems(s, item);
            Send(s, new ResPunchHoleMessage { type = type, result = 1 });
        }

        /// <summary>
        /// Merges four pieces of goods MODELID into one of its q_UpLevelID, paying the new goods'
        /// q_ComposeGold money a merge: once (type 1) or as often as the pieces allow (type 2).
        /// Refused when there are fewer than four pieces, too little money or no room for the
        /// result. The bag changes are pushed, then ResPunchHole type 4 (the compose window's answer).
        /// </summary>
        private void Compose(Session s, Role role, int modelId, int type)
        {
            System.Xml.Linq.XElement row = GoodsRow(modelId);
            int next = DataTable.Int(row, "q_UpLevelID");
            int merges = BagCount(role, modelId) / 4;
            if (next <= 0 || GoodsRow(next) == null || merges == 0)
            {
                return;
            }
            if (type != 2)
            {
                merges = 1;
            }
            int cost = merges * DataTable.Int(GoodsRow(next), "q_ComposeGold");
            if (role.Money < cost || !AddGoods(s, role, new List<(int, int)> { (next, merges) }))
            {
                return;
            }
            TakeGoods(s, role, modelId, 4 * merges);
            role.Money -= cost;
            PushMoney(s, role);
            Send(s, new ResPunchHoleMessage { type = 4, result = 1 });
        }

        /// <summary>
        /// Moves the strengthen level of item FROMID onto item TOID of the same slot kind when it is
        /// higher there. The q_inherit row of that level names the price of each way to pay
        /// (COSTTYPE 1 diamonds, 2 gold: "kind,goods=count;...") and its odds ("kind_rate" in
        /// 1/10000). The price is taken either way; on success the target gets the level and its
        /// bonus, the source drops to 0, both pushed (ResStrengthenUp InheritanceSucess), and
        /// ResInheritance says 1; on failure it says 0.
        /// </summary>
        private void Inherit(Session s, Role role, long fromId, long toId, int costType)
        {
            ItemAttribute from = FindOwnItem(role, fromId), to = FindOwnItem(role, toId);
            int level = from != null ? StrengthenLevel(from) : 0;
            if (to == null || from == to || level == 0 || StrengthenLevel(to) >= level
                || GoodsTable.Get(from.modelId).EquipType != GoodsTable.Get(to.modelId).EquipType)
            {
                return;
            }
            System.Xml.Linq.XElement row = DataTable.Rows("xml_other_q_inherit", "q_inherit", "q_inherit").Find(e => DataTable.Int(e, "q_level") == level);
            int price = 0, odds = 0;
            foreach (string part in ((string)row?.Attribute("q_cost") ?? "").Split(';'))
            {
                string[] kind = part.Split(',');
                string[] goods = kind.Length == 2 ? kind[1].Split('=') : new string[0];
                if (goods.Length == 2 && kind[0] == costType.ToString())
                {
                    int.TryParse(goods[1], out price);
                }
            }
            foreach (string part in ((string)row?.Attribute("q_rate") ?? "").Split(';'))
            {
                string[] kind = part.Split('_');
                if (kind.Length == 2 && kind[0] == costType.ToString())
                {
                    int.TryParse(kind[1], out odds);
                }
            }
            if (row == null || price == 0 || (costType == 1 ? role.Gold : role.Money) < price)
            {
                return;
            }
            if (costType == 1)
            {
                role.Gold -= price;
            }
            else
            {
                role.Money -= price;
            }
            PushMoney(s, role);
            int dice;
            lock (strengthenDice)
            {
                dice = strengthenDice.Next(10000);
            }
            if (dice >= odds)
            {
                Send(s, new ResInheritanceMessage { ret = 0 });
                return;
            }
            foreach (ItemAttribute item in new[] { to, from })
            {
                int now = item == to ? level : 0;
                item.addition.RemoveAll(a => a.flag == FLAG_STRENGTHEN);
                ResStrengthenUpMessage res = new ResStrengthenUpMessage { ID = item.id, Reslut = new EquipmentUpData { type = EquipmentUpType.InheritanceSucess } };
                if (now > 0)
                {
                    foreach (UpAddonItem a in StrengthenAddons(now, true))
                    {
                        item.addition.Add(new ItemAddition { type = a.type, flag = a.flag, minvalue = a.minvalue, maxvalue = a.maxvalue });
                    }
                    res.Reslut.updatalist.AddRange(StrengthenAddons(now, true));
                }
                Send(s, res);
            }
            Send(s, new ResInheritanceMessage { ret = 1 });
        }

        private static int FreeSlot(List<ItemAttribute> bag, int size)
        {
            for (int grid = 0; grid < size; grid++)
            {
                if (!bag.Exists(i => i.gridId == grid))
                {
                    return grid;
                }
            }
            return -1;
        }
    }
}
