// Stand-in for the game's servers: the game server's replies about items and growth: decompose, inherit, gem transfer, illusion, guides, transformation, peak level, prestige, currencies, titles, achievements.
using System;
using System.Collections.Generic;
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
        }
    }
}
