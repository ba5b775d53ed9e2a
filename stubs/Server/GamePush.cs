// Stand-in for the game's servers: the game server telling a client each change of its role's
// money, experience, attributes and bag, with the messages the client already handles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using com.game.proto;

namespace ServerStandIn
{
    public partial class GameTcp
    {
        /// <summary>Goods that are currencies (XMLA SetCost, UIActivityQuest rewards): they never go into the bag.</summary>
        public const int GOODS_MONEY = 34050;
        public const int GOODS_EXP = 34052;
        public const int GOODS_DIAMONDS = 34053;
        /// <summary>Texts of a refused payment (ResAlert): the client's "not enough coins" (auction,
        /// NetManager.OnResPubAuction) and the stand-in's "not enough diamonds" (rewards.xml).</summary>
        public const int TIP_NO_COINS = 710630, TIP_NO_GEMS = 799043;

        /// <summary>The session whose role is ROLE; null when the role is not in the game.</summary>
        public Session SessionOf(Role role)
        {
            return Sessions.Find(x => x.Role == role);
        }

        /// <summary>The role's money, diamonds and bound diamonds as they are now (NetManager.OnChangeMoney).</summary>
        public void PushMoney(Session s, Role r)
        {
            if (s == null)
            {
                return;
            }
            Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 0, bind = 0, currentMoney = r.Money });
            Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 0, currentMoney = r.Gold });
            Send(s, new ResPlayerMoneyChangeMessage { moneyORMasonry = 1, bind = 1, currentMoney = r.BindGold });
        }

        /// <summary>
        /// Adds GAINED experience: while the exp reaches the next level's q_Experience (q_playerexp,
        /// exp held within the level, Player.GetNextLvNeedExp) the role goes up a level and that
        /// much is spent. The client hears each new level and then the exp now held.
        /// </summary>
        public void PushExp(Session s, Role r, long gained)
        {
            r.Exp += gained;
            int levels = 0;
            long need;
            while (LevelExp().TryGetValue(r.Level + 1, out need) && need > 0 && r.Exp >= need)
            {
                r.Exp -= need;
                r.Level++;
                levels++;
                if (s != null)
                {
                    Send(s, new ResPlayerLevelUpMessage { playerId = r.Id, level = r.Level });
                }
            }
            PeakFromExp(s, r);
            if (s != null)
            {
                Send(s, new ResPlayerExpChangeMessage { currentExp = r.Exp });
            }
            if (levels > 0)
            {
                PushAttributes(s, r);
            }
        }

        /// <summary>
        /// The role's fight attributes and power (NetManager.OnRoleFightInfo), computed from its
        /// level and what it wears; the power is kept (rankings, arena).
        /// </summary>
        public void PushAttributes(Session s, Role r)
        {
            ResPlayerAttributeMessage attributes = AttributesOf(r);
            if (s != null)
            {
                Send(s, attributes);
            }
        }

        /// <summary>What a shown title adds (q_title q_desproperty texts 991303 "HP +10", 991306 "Attack +5"): HP and attack.</summary>
        private static readonly Dictionary<int, (int Hp, int Attack)> TitleBonus = new Dictionary<int, (int, int)> { { 1, (10, 0) }, { 2, (0, 5) } };

        /// <summary>
        /// Attack: the attack addons (ADDON_ATTACK, of strengthening and kept refine rolls) of the
        /// worn items, the look's (changejob JobAttribe 404) and the shown title's. HP: the shown title's on top.
        /// Power: 10 a level, 10 a worn item, the top attack and the title's HP, plus a demon tower blessing (GameActivities).
        /// </summary>
        public static ResPlayerAttributeMessage AttributesOf(Role role)
        {
            int attackMin = 0, attackMax = 0, hp = 0;
            foreach (ItemAttribute item in role.Equips)
            {
                foreach (ItemAddition a in item.addition)
                {
                    if (a.type == ADDON_ATTACK)
                    {
                        attackMin += a.minvalue;
                        attackMax += a.maxvalue;
                    }
                }
            }
            XElement look = DataTable.Rows("xml_other_changejob", "ChangeJob", "JobItem").Find(e => DataTable.Int(e, "modelid") == role.CharacterModelId);
            foreach (XElement a in look != null ? look.Elements("JobAttribe") : Enumerable.Empty<XElement>())
            {
                if (DataTable.Int(a, "attributetype") == ADDON_ATTACK)
                {
                    attackMin += DataTable.Int(a, "value1");
                    attackMax += DataTable.Int(a, "value2");
                }
            }
            foreach (TitleInfo title in role.Items.Titles.Values)
            {
                if (title.show && TitleBonus.TryGetValue(title.titleid, out var bonus))
                {
                    hp += bonus.Hp;
                    attackMin += bonus.Attack;
                    attackMax += bonus.Attack;
                }
            }
            role.Power = 10 * role.Level + 10 * role.Equips.Count + attackMax + hp + role.Activities.TowerBuffPower;
            ResPlayerAttributeMessage ability = new ResPlayerAttributeMessage { reason = 0, ability = new PlayerAbilityAttribute() };
            ability.ability.HpMax = (int)role.MaxHp + hp;
            ability.ability.MpMax = (int)role.MaxMp;
            ability.ability.speed = role.Speed;
            ability.ability.dcmin = attackMin;
            ability.ability.dcmax = attackMax;
            ability.ability.FightValue = role.Power;
            return ability;
        }

        /// <summary>
        /// Puts GOODS (goods id, count) into the role's bag and tells its client in one
        /// ResAddBackpack: pieces first join stacks of the same goods and binding below their q_max
        /// (the Tidy's rule), the rest take the first free slots, q_max a slot. Currency goods
        /// (34050 money, 34052 exp, 34053 diamonds) go to the role's purse instead. False, giving
        /// nothing, when the bag lacks room.
        /// </summary>
        public bool AddGoods(Session s, Role role, List<(int, int)> goods, bool bind = false)
        {
            // First count the slots needed, on copies of the stacks' counts.
            Dictionary<long, int> counts = role.Bag.ToDictionary(i => i.id, i => i.count);
            int slots = 0;
            foreach ((int model, int count) in goods)
            {
                if (IsCurrency(model) || count <= 0)
                {
                    continue;
                }
                int max = GoodsTable.Get(model).Max;
                int left = count;
                foreach (ItemAttribute stack in role.Bag.Where(i => CanJoin(i, model, bind, max)))
                {
                    int moved = Math.Min(max - counts[stack.id], left);
                    if (moved > 0)
                    {
                        counts[stack.id] += moved;
                        left -= moved;
                    }
                }
                slots += (left + max - 1) / max;
            }
            if (slots > Enumerable.Range(0, BAG_SIZE).Count(g => !role.Bag.Exists(i => i.gridId == g)))
            {
                return false;
            }
            ResAddBackpackMessage add = new ResAddBackpackMessage { playerid = role.Id, bagType = 0 };
            bool money = false;
            long exp = 0;
            foreach ((int model, int count) in goods)
            {
                if (count <= 0)
                {
                    continue;
                }
                if (IsCurrency(model))
                {
                    if (model == GOODS_MONEY)
                    {
                        role.Money += count;
                    }
                    else if (model == GOODS_DIAMONDS)
                    {
                        role.Gold += count;
                    }
                    else
                    {
                        exp += count;
                    }
                    money |= model != GOODS_EXP;
                    continue;
                }
                int max = GoodsTable.Get(model).Max;
                int left = count;
                foreach (ItemAttribute stack in role.Bag.Where(i => CanJoin(i, model, bind, max)).ToList())
                {
                    int moved = Math.Min(max - stack.count, left);
                    if (moved <= 0)
                    {
                        continue;
                    }
                    stack.count += moved;
                    left -= moved;
                    add.countChange.RemoveAll(c => c.GoodID == stack.id);
                    add.countChange.Add(new AmountChanged { GoodID = stack.id, Amount = stack.count });
                }
                while (left > 0)
                {
                    int grid = Enumerable.Range(0, BAG_SIZE).First(g => !role.Bag.Exists(i => i.gridId == g));
                    ItemAttribute item = state.NewItem(model, Math.Min(max, left), grid);
                    item.bind = bind;
                    item.createTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                    left -= item.count;
                    role.Bag.Add(item);
                    add.GoodList.Add(item);
                }
            }
            if (s != null && (add.GoodList.Count > 0 || add.countChange.Count > 0))
            {
                Send(s, add);
            }
            if (money)
            {
                PushMoney(s, role);
            }
            if (exp > 0)
            {
                PushExp(s, role, exp);
            }
            return true;
        }

        private static bool IsCurrency(int model)
        {
            return model == GOODS_MONEY || model == GOODS_EXP || model == GOODS_DIAMONDS;
        }

        private static bool CanJoin(ItemAttribute stack, int model, bool bind, int max)
        {
            return stack.modelId == model && stack.bind == bind && stack.equipAttribute == null && stack.count < max;
        }

        private static Dictionary<int, long> levelExp;

        /// <summary>q_Experience by q_Level of the client's q_playerexp table.</summary>
        private static Dictionary<int, long> LevelExp()
        {
            if (levelExp == null)
            {
                Dictionary<int, long> map = new Dictionary<int, long>();
                string path = GameState.FindUp(Path.Combine("Assets", "StreamingAssets", "Android", "xml_other_q_playerexp.unity3d", "q_playerexp.xml"));
                if (path != null)
                {
                    foreach (XElement e in XDocument.Load(path).Root.Elements("q_playerexp"))
                    {
                        map[(int?)e.Attribute("q_Level") ?? 0] = (long?)e.Attribute("q_Experience") ?? 0;
                    }
                }
                levelExp = map;
            }
            return levelExp;
        }
    }
}
