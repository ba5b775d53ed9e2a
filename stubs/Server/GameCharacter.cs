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
                        int max, equipType;
                        map[id] = new Row
                        {
                            Max = int.TryParse((string)e.Attribute("q_max"), out max) && max > 0 ? max : 1,
                            EquipType = int.TryParse((string)e.Attribute("q_Equiptype"), out equipType) ? equipType : 0,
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
            public int MaxLevel;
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
                            Job = Int(e, "q_skill_job"), MaxLevel = Int(e, "q_max_level"),
                            NeedLevel = Int(e, "q_needgrade"), CostGold = Int(e, "q_costgold"),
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
        /// <summary>ResRemoveBackpack bagType of the worn equipment.</summary>
        private const int BAG_EQUIP = 4;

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
                    MoveItem(s, role, role.Store, m.bagType, role.Bag, 0, BAG_SIZE, m.goodsId, m.num, m.npcId);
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
        }

        /// <summary>Tidies a bag: stacks of the same goods merge up to their q_max, then all sort by goods id into slots 0, 1, 2...</summary>
        private static void ClearUp(Role role, int bagType)
        {
            List<ItemAttribute> bag = bagType == 0 ? role.Bag : bagType == 1 || bagType == 3 ? role.Store : null;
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
        /// source stack shrinks or goes, and the pieces land in the first free slot of the target.
        /// </summary>
        private void MoveItem(Session s, Role role, List<ItemAttribute> from, int fromType, List<ItemAttribute> to, int toType, int toSize, long goodsId, int num, long npcId)
        {
            ItemAttribute item = from.Find(i => i.id == goodsId);
            int grid = FreeSlot(to, toSize);
            if (item == null || grid < 0)
            {
                return;
            }
            if (num <= 0 || num >= item.count)
            {
                from.Remove(item);
                Send(s, new ResRemoveBackpackMessage { bagType = fromType, GoodID = item.id, npcId = npcId });
                item.gridId = grid;
                item.equipAttribute = null;
            }
            else
            {
                item.count -= num;
                Send(s, new ResAmountChangedMessage { bagType = fromType, NotShow = 1, countChange = new AmountChanged { GoodID = item.id, Amount = item.count } });
                ItemAttribute part = state.NewItem(item.modelId, num, grid);
                part.bind = item.bind;
                item = part;
            }
            to.Add(item);
            ResAddBackpackMessage add = new ResAddBackpackMessage { playerid = role.Id, bagType = toType, npcId = npcId, NotShow = 1 };
            add.GoodList.Add(item);
            Send(s, add);
        }

        /// <summary>
        /// Learns a skill of the role's class at level 1, or raises a learned one by a level, when
        /// the next level exists, the role's level reaches its q_needgrade and the role can pay its
        /// q_costgold (money). The new level goes back in ResLearnSkill.
        /// </summary>
        private void LearnSkill(Session s, Role role, int skillId)
        {
            int level;
            role.Skills.TryGetValue(skillId, out level);
            SkillTable.Row next = SkillTable.Get(skillId, level + 1);
            if (next == null || next.Job != role.Job || role.Level < next.NeedLevel || role.Money < next.CostGold)
            {
                return;
            }
            role.Money -= next.CostGold;
            role.Skills[skillId] = level + 1;
            Send(s, new ResLearnSkillMessage { skill = new SkillInfo { skillID = skillId, skillLv = level + 1 } });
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
