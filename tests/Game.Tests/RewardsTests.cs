using System.Linq;
using ServerStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>Rewards, VIP, payment and the system windows (J73-J84).</summary>
    public class RewardsTests
    {
        /// <summary>
        /// Anchor of the centre panel; most windows opened here are found under it.
        /// </summary>
        const string Center = "MainUI/Camera/Anchor/Panel/Anchor(Center)";
        const string TopRight = "MainUI/Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup";
        const string Setting = Center + "/UISystemSetting";
        /// <summary>
        /// The message tip box; Ok is its confirm button, used for yes or no prompts such as
        /// leaving for the role list.
        /// </summary>
        const string Tip = "MainUI/Camera/MessageTip(Clone)";
        const string Ok = Tip + "/btn_OK";

        /// <summary>
        /// Adds up the count of every bag stack of the given model id on the account's server role,
        /// so split stacks count together and a missing model gives 0. It reads under the server
        /// state lock so that no other holder of the lock changes the bag meanwhile.
        /// </summary>
        static int Count(ClientRun run, string account, int modelId)
        {
            lock (run.Server.State)
            {
                // Example: stacks of 3 and 2 of model 20001 give 5.
                return run.RoleOf(account).Bag.Where(i => i.modelId == modelId).Sum(i => i.count);
            }
        }

        /// <summary>J81: the settings window keeps its options, the server one in a hot key; back to the role list.</summary>
        [Fact]
        public void SettingsKeepOptionsAndGoBackToTheRoleList()
        {
            // Disposing the run at the end of the using block also happens when an assertion
            // fails.
            using (var run = new ClientRun())
            {
                run.EnterGame("set1");
                // The wait below expects the settings window to show a player limit of 0 once
                // other players are hidden.
                run.Click(TopRight + "/MiniFlag/PlayerHide");
                run.WaitFor("Other players are hidden.");

                run.Click(TopRight + "/MainBtn/Function/Btn_Setting");
                run.WaitFor("Show at most 0 players");
                // The CR toggle is stored on the server as value 1 in hot key slot 17; the
                // one-second wait gives the request time to arrive before that slot is read.
                run.Click(Setting + "/CR");
                run.Wait(1);
                Assert.Equal(1, run.RoleOf("set1").HotKeys[17]);
                Assert.Contains("CR  toggle on", run.Screen());

                // Moves the role off its start X under the lock, so the reset done by the BtnOutKa
                // click can be seen.
                lock (run.Server.State) run.RoleOf("set1").X = 60f;
                run.Click(Setting + "/BtnOutKa");
                run.Wait(1);
                Assert.Equal(ServerStandIn.GameState.START_X, run.RoleOf("set1").X);

                run.Click(Setting + "/BtnToEnterGame");
                run.WaitFor("Go back to the role list?");
                // After the confirm, the client shows the role list and the server's only session
                // has no role selected.
                run.Click(Ok);
                run.WaitFor("EnterGameUI");
                Assert.DoesNotContain("UISystemSetting", run.Screen());
                // Single also checks that this run holds exactly one session.
                Assert.Null(run.Server.Sessions.Single().Role);

                // In again from the role list: the map loads anew.
                run.Click(ClientRun.Panel + "/EnterGameUI/Bottom/Btn_EnterGame");
                // The full hp label shows the HUD is back; the server's InMap flag is then polled
                // for up to 30 seconds while the map loads.
                run.WaitFor("label_hp  label \"100/100\"");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 30f));
            }
        }

        /// <summary>J82: the announcements open from the settings window and show the config's texts.</summary>
        [Fact]
        public void AnnouncementsShowTheNoticeAndUpdateTexts()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("note1");
                run.Click(TopRight + "/MainBtn/Function/Btn_Setting");
                run.Click(Setting + "/BtnUpLog");
                // The notice text comes from the config, so seeing it proves the notice window
                // opened.
                run.WaitFor("The Green Valley festival starts this weekend.");
                Assert.Contains("Version 1.1.6: the settings window", run.Screen());
                // Opening the notice window leaves the settings window closed.
                Assert.DoesNotContain("UISystemSetting", run.Screen());
                run.Click(Center + "/UINotice(Clone)/BtnClose");
                Assert.DoesNotContain("Green Valley festival", run.Screen());
            }
        }
            /// <summary>
            /// Root of the welfare hall window, shared by the three welfare tests below.
            /// </summary>
            const string Welfare = Center + "/UIWelfare";

        /// <summary>J73: the welfare hall opens on the online rewards; a reached one is claimed into the bag, a later one waits.</summary>
        [Fact]
        public void OnlineRewardIsClaimedOnceReached()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("wel1");
                // Btn_005 opens the welfare hall, which starts on the online rewards tab.
                run.Click(TopRight + "/Bnt_Group/Btn_005");
                string screen = run.WaitFor("Stay online for 10 minutes");
                Assert.Contains("Time left:", screen);
                // Potion count before claiming; the first online reward adds 5 of model 20001.
                int before = Count(run, "wel1", 20001);
                string first = Welfare + "/ui_OnlineReward/uiOnlineePanel/uigrid/OnlineItem_00";
                run.Click(first + "/btn_canget");
                run.WaitFor("Claimed");
                Assert.Equal(before + 5, Count(run, "wel1", 20001));
                // The client's bag has them too, without a Tidy.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => PlayerManager.Instance.GetMainPlayer().PackegGoods
                    .Where(g => g.goodindex == 20001).Sum(g => g.Amount) == before + 5, 5f));

                // On the login tab the first entry's "1 st" label shows the tab loaded, and an
                // entry not yet reached reads "Not yet".
                run.Click(Welfare + "/Btn_Tittle/btn_Login");
                run.WaitFor("1 st");
                Assert.Contains("Not yet", run.Screen());
            }
        }

        /// <summary>J73: the 30-day tab lists the days signed in; the first day's goods are claimed once.</summary>
        [Fact]
        public void ThirtyDayRewardIsClaimedForTheDaysSignedIn()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("wel30");
                run.Click(TopRight + "/Bnt_Group/Btn_005");
                run.WaitFor("Stay online for 10 minutes");
                // The 30-day tab lists a "2 nd" entry once it has loaded.
                run.Click(Welfare + "/Btn_Tittle/btn_Thirty");
                run.WaitFor("2 nd");
                int before = Count(run, "wel30", 20001);
                // DayItem_00 is the first day; its claim adds 2 of model 20001.
                run.Click(Welfare + "/uiWelfarePanel/uigrid/DayItem_00/btn_Get");
                run.WaitFor("Claimed");
                Assert.Equal(before + 2, Count(run, "wel30", 20001));
                // A later day still shows "Not yet" after the first is claimed.
                Assert.Contains("Not yet", run.Screen());
            }
        }

        /// <summary>J74: a gift code from the welfare hall gives its goods once.</summary>
        [Fact]
        public void GiftCodeGivesItsGoodsOnce()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("cdk1");
                run.Click(TopRight + "/Bnt_Group/Btn_005");
                run.WaitFor("Stay online for 10 minutes");
                run.Click(Welfare + "/Btn_Tittle/btn_cdk");
                int before = Count(run, "cdk1", 20101);
                // The code stays in the input, so the second click below redeems the same code
                // again.
                run.Type(Welfare + "/ui_cdkReward/cdk/Input", "welcome2026");
                run.Click(Welfare + "/ui_cdkReward/btn_GetCdk");
                run.WaitFor("The gift code is redeemed");
                Assert.Equal(before + 2, Count(run, "cdk1", 20101));
                // Dismisses the success tip before clicking again.
                run.Click(Tip + "/btn_OK");
                run.Click(Welfare + "/ui_cdkReward/btn_GetCdk");
                run.WaitFor("You have already used this gift code.");
                // The refused second redeem leaves the count at before + 2.
                Assert.Equal(before + 2, Count(run, "cdk1", 20101));
            }
        }
            /// <summary>J75: the level reward of the role's level is claimed; the next one waits for its level.</summary>
        [Fact]
        public void LevelRewardIsGivenOnlyAtItsLevel()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("lvl1");
                int before = Count(run, "lvl1", 20001);
                // Btn_006 opens the level reward window on the level 1 pack.
                run.Click(TopRight + "/Bnt_Group/Btn_006");
                run.WaitFor("A welcome pack for every new hero.");
                Assert.Contains("Reach level 1", run.Screen());
                // Claiming the level 1 pack adds 3 of model 20001 and moves the window on to the
                // level 10 pack.
                run.Click(Center + "/LevelReward/btn_GetReward");
                run.WaitFor("Reach level 10");
                Assert.Equal(before + 3, Count(run, "lvl1", 20001));
                // Count of model 10001 taken before the refused claim, to prove the refused click
                // gives nothing.
                int swords = Count(run, "lvl1", 10001);
                run.Click(Center + "/LevelReward/btn_GetReward");
                run.WaitFor("Your level is too low for this reward.");
                Assert.Equal(swords, Count(run, "lvl1", 10001));
            }
        }
            /// <summary>
            /// VIP and recharge window, a clone instance under the centre anchor.
            /// </summary>
            const string Vip = Center + "/UIVipAndRecharge(Clone)";

        /// <summary>J76: the VIP window shows the way to VIP 1; a VIP pack above the role's VIP level is refused.</summary>
        [Fact]
        public void VipPackNeedsItsVipLevel()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("vip1");
                // The VIP badge on the head UI opens the VIP window.
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopLeft)/HeadUI/sprVip");
                string screen = run.WaitFor("Recharge 100 in all to reach VIP 1");
                Assert.Contains("Monster experience +10%", screen);
                Assert.Contains("Claim the VIP 1 pack", screen);
                int before = Count(run, "vip1", 20001);
                // LevelItem00 is the VIP 1 pack, which the role has not reached, so the claim is
                // refused and the potion count stays put.
                run.Click(Vip + "/UIVip/Panel/Grid/LevelItem00/Btn_Get");
                run.WaitFor("Your VIP level is too low for this pack.");
                Assert.Equal(before, Count(run, "vip1", 20001));
            }
        }

        /// <summary>J77: choosing a pay package makes an order and goes to the platform's payment, which answers unpaid: nothing is granted.</summary>
        [Fact]
        public void PurchaseAttemptGrantsNothing()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("pay1");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopLeft)/HeadUI/sprVip");
                run.WaitFor("Recharge 100 in all to reach VIP 1");
                run.Click(Vip + "/Buttons/CheckPay");
                run.WaitFor("$0.99");
                int potions = Count(run, "pay1", 20001);
                // Gold is read from the server role, gems from the client's main player.
                int gold = run.RoleOf("pay1").Gold;
                Player me = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
                int gems = me.pGem;
                // The pay entry's name may carry the (Clone) suffix or not; the current screen
                // decides which path to click.
                string item = run.Screen().Contains("PayItem(Clone)") ? "PayItem(Clone)" : "PayItem";
                run.Click(Vip + "/UIPay/Panel/Grid/" + item);
                // Two seconds let the order request and the platform's unpaid answer complete.
                run.Wait(2);
                lock (run.Server.State)
                {
                    // Exactly one order is recorded even though nothing is paid.
                    Assert.Single(run.RoleOf("pay1").Rewards.Orders);
                }
                // The client's VIP level stays 0 and its gems unchanged.
                Assert.Equal(0, me.VipLevel);
                Assert.Equal(gems, me.pGem);
                run.Click(Vip + "/Buttons/CheckVip");
                run.WaitFor("Recharge 100 in all to reach VIP 1");
                // VIP progress still reads 0 of 100.
                Assert.Contains("0/100", run.Screen());
                Assert.Equal(potions, Count(run, "pay1", 20001));
                Assert.Equal(gold, run.RoleOf("pay1").Gold);
            }
        }
            /// <summary>J84: the community button starts the platform's Facebook activity through the Android bridge.</summary>
        [Fact]
        public void FacebookButtonStartsTheSdkActivity()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("fb1");
                // Console output is captured in a StringWriter to catch the line the bridge prints
                // when called.
                var output = new System.IO.StringWriter();
                var console = System.Console.Out;
                System.Console.SetOut(output);
                try
                {
                    run.Click(TopRight + "/Btn_013");
                }
                finally
                {
                    // Restored in finally so that a failing click does not leave the console
                    // pointed at the writer.
                    System.Console.SetOut(console);
                }
                // The captured text must hold the bridge's call to the activity method.
                Assert.Contains("MainActivity.GetActivityInstance.Call GetFBActivity()", output.ToString());
            }
        }
            /// <summary>J78: the first-recharge gift shows its rewards; without a paid recharge it sends the player to pay, and is never given.</summary>
        [Fact]
        public void FirstRechargeGiftWaitsForAPaidRecharge()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("promo1");
                // Btn_002 opens the charge activity window, which starts on the first recharge
                // gift.
                run.Click(TopRight + "/Bnt_Group/Btn_002");
                string screen = run.WaitFor("First recharge gift");
                Assert.Contains("good  sprite \"Icon_Potion\"", screen);
                Assert.Contains("namelabel  label \"10\"", screen);
                Assert.Contains("namelabel  label \"Recharge\"", screen);
                // Activeitem02 must be absent from the activity list.
                Assert.DoesNotContain("Activeitem02", screen);
                // With no paid recharge the gift's button opens the pay window instead of granting
                // anything.
                run.Click(Center + "/UIChargeAction/Right/Frist/Btn_FristPay");
                run.WaitFor("UIPay");
                Assert.Contains("$0.99", run.Screen());
                // No promotion is recorded for the role.
                Assert.Empty(run.RoleOf("promo1").Rewards.Promotions);
            }
        }
        /// <summary>J79: a turn of the lucky wheel costs its diamonds, lights the prize's slot and puts the prize in the prize warehouse, whose "get all" moves it to the bag; without diamonds nothing turns.</summary>
        [Fact]
        public void LuckyDrawPrizeGoesThroughTheWarehouse()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("luck1");
                // Gold is the diamond purse: 30 pays one turn at 20, and the 10 left cannot pay a
                // second.
                lock (run.Server.State) run.RoleOf("luck1").Gold = 30;
                // Bag total before the draw; the prize goes to the warehouse, so this stays the
                // same until "get all".
                int items = run.RoleOf("luck1").Bag.Sum(i => i.count);
                run.Click(TopRight + "/Bnt_Group/Btn_002");
                run.WaitFor("Lucky draw");
                run.Click(Center + "/UIChargeAction/Left/ActivePanel/Grid/Activeitem18");
                run.WaitFor("Turn the wheel once for 20 diamonds");
                // Left on the world tab, the wheel opens again on the own wins, which the draw fills.
                run.Click(Center + "/UIChargeAction/Right/LuckyDraw/Right/Btn_world");
                run.Click(Center + "/UIChargeAction/Btn_Close");
                run.Click(TopRight + "/Bnt_Group/Btn_002");
                run.WaitFor("Lucky draw");
                run.Click(Center + "/UIChargeAction/Left/ActivePanel/Grid/Activeitem18");
                run.WaitFor("Turn the wheel once for 20 diamonds");
                run.Click(Center + "/UIChargeAction/Right/LuckyDraw/Point/Btn_one");
                run.WaitFor("You won ");
                // 30 - 20 = 10 diamonds remain.
                Assert.Equal(10, run.RoleOf("luck1").Gold);
                int prize, won;
                // Reads count and model of the single warehouse entry; Single fails if the draw
                // left other than one entry.
                lock (run.Server.State) (prize, won) = (run.RoleOf("luck1").Rewards.Warehouse.Single().count, run.RoleOf("luck1").Rewards.Warehouse.Single().modelId);
                // The wheel lights the slot that holds the goods won (each slot its own goods).
                string wheel = run.WaitFor("bg_check");
                // Cuts the screen at the first lit mark, so the last goods sprite before it is the
                // lit slot's icon, compared with the icon GoodsManager gives for the won model.
                wheel = wheel.Substring(0, wheel.IndexOf("bg_check"));
                Assert.StartsWith("good  sprite \"" + UnitySingleton<GoodsManager>.Instance.GetGoods(won).IconName + "\"", wheel.Substring(wheel.LastIndexOf("good  sprite")));
                Assert.Equal(items, run.RoleOf("luck1").Bag.Sum(i => i.count));
                run.Click(Center + "/UIChargeAction/Right/LuckyDraw/Point/Btn_one");
                // The second turn is refused since 10 < 20, and the purse stays at 10.
                run.WaitFor("You do not have enough diamonds.");
                Assert.Equal(10, run.RoleOf("luck1").Gold);

                // Btn_goldstore opens the prize warehouse, whose label reads "1/18" with the
                // single prize.
                run.Click(Center + "/UIChargeAction/Right/LuckyDraw/Btn_goldstore");
                run.WaitFor("label  label \"1/18\"");
                Assert.Contains("num  label \"" + prize + "\"", run.Screen());
                // "Get all" empties the warehouse and raises the bag total by the prize count.
                run.Click(Center + "/UISmallStage/Bottom/Btn_GetAll");
                run.Wait(1);
                lock (run.Server.State)
                {
                    Assert.Empty(run.RoleOf("luck1").Rewards.Warehouse);
                    Assert.Equal(items + prize, run.RoleOf("luck1").Bag.Sum(i => i.count));
                }
                // Only the warehouse's list part, from UISmallStage to Bottom, is searched for a
                // "level2" node.
                string warehouse = run.Screen().Substring(run.Screen().IndexOf("UISmallStage"));
                Assert.DoesNotContain("level2", warehouse.Substring(0, warehouse.IndexOf("Bottom")));
            }
        }

        /// <summary>J80: the lottery card from the first level reward is used from the bag; the partner's draw shows its prize and the card is spent.</summary>
        [Fact]
        public void LotteryCardDrawsAPrizeAndIsSpent()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("lot1");
                run.Click(TopRight + "/Bnt_Group/Btn_006");
                run.WaitFor("A welcome pack for every new hero.");
                // The level 1 pack holds the lottery card used below.
                run.Click(Center + "/LevelReward/btn_GetReward");
                run.WaitFor("Reach level 10");
                run.Click(Center + "/LevelReward/Btn_Close");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_LotteryCard");
                // Bag slot 3 is where the card lies after the claim.
                run.Click(Center + "/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem3");
                run.WaitFor("Name: Lottery Card");
                // Btn_2 in the goods tips opens the lottery card window.
                run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Type(Center + "/LotteryCard/BeginGet/Input", "lucky42");
                run.Click(Center + "/LotteryCard/BeginGet/btnStartReward");
                run.WaitFor("iLucky prize for lucky42: code ");
                run.Wait(1);
                // The draw spends the card, so no model 34105 is left.
                Assert.Equal(0, Count(run, "lot1", 34105));

                // A second card and the same id: the refused draw keeps the card.
                var role = run.RoleOf("lot1");
                // A second card is given straight through the server's AddGoods, under the lock,
                // to the role's own session.
                lock (run.Server.State) run.Server.Tcp.AddGoods(run.Server.Tcp.SessionOf(role), role, new() { (34105, 1) });
                run.Click(Center + "/LotteryCard/btnClose");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_LotteryCard");
                run.Click(Center + "/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem3");
                run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Type(Center + "/LotteryCard/BeginGet/Input", "lucky42");
                run.Click(Center + "/LotteryCard/BeginGet/btnStartReward");
                run.WaitFor("This iLucky id has already drawn");
                run.Wait(1);
                // The refused draw with the same id keeps the card: one left.
                Assert.Equal(1, Count(run, "lot1", 34105));
            }
        }

        /// <summary>J78: the festival exchange swaps one of each asked goods for its goods; a team buy costs diamonds and lowers the price for the next buyer.</summary>
        [Fact]
        public void FestivalExchangeAndTeamBuy()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("promo2");
                // 100 diamonds pays the team buy below.
                lock (run.Server.State) run.RoleOf("promo2").Gold = 100;
                int potions = Count(run, "promo2", 20001);
                run.Click(TopRight + "/Bnt_Group/Btn_002");
                run.WaitFor("Festival exchange");
                run.Click(Center + "/UIChargeAction/Left/ActivePanel/Grid/Activeitem17");
                run.WaitFor("Icon_Fodder");
                // The exchange takes one potion (model 20001) and gives 3 of model 34061.
                run.Click(Center + "/UIChargeAction/Right/Festival/ConvertBtn");
                run.Wait(1);
                Assert.Equal(potions - 1, Count(run, "promo2", 20001));
                Assert.Equal(3, Count(run, "promo2", 34061));

                // Activeitem13 is the team buy, which starts with "0/3" bought.
                run.Click(Center + "/UIChargeAction/Left/ActivePanel/Grid/Activeitem13");
                run.WaitFor("BuyNum  label \"0/3\"");
                // One buy takes 25 diamonds (100 to 75), adds 5 of model 34061 (3 to 8) and lowers
                // the shown price to 20.
                run.Click(Center + "/UIChargeAction/Right/GroupBuy/Btn_Buy");
                run.WaitFor("BuyNum  label \"1/3\"");
                Assert.Contains("MoneyLabel  label \"20\"", run.Screen());
                Assert.Equal(75, run.RoleOf("promo2").Gold);
                Assert.Equal(8, Count(run, "promo2", 34061));
            }
        }
    }
}
