using Xunit;

namespace Game.Tests
{
    /// <summary>J33 transformation, J36 currencies, J37 titles, J38 achievements.</summary>
    public class ItemsTests
    {
        /// <summary>
        /// Prefix of every panel anchored at the centre of the HUD; the achievement, character,
        /// guide and shop paths below all start here.
        /// </summary>
        const string Center = "MainUI/Camera/Anchor/Panel/Anchor(Center)";
        const string Welfare = Center + "/UIWelfare";

        /// <summary>Enters the game and opens the achievements by the tip of the one just completed.</summary>
        static void OpenAchievements(ClientRun run, string account)
        {
            // The tip is clicked only once the world message is on screen, and achItem_00 on
            // screen marks the list as opened.
            run.EnterGame(account);
            run.WaitFor("Into the World");
            run.Click(Center + "/AchieveItemTip");
            run.WaitFor("achItem_00");
        }

        [Fact]
        public void ACompletedAchievementIsClaimedOnceAndGrantsItsTitle()
        {
            using (var run = new ClientRun())
            {
                OpenAchievements(run, "ach1");
                string screen = run.Screen();
                // A fresh role already has the first achievement completed but not claimed, at one
                // of its ten steps.
                Assert.Contains("label_conditions  label \"Completed\"", screen);
                Assert.Contains("label_conditions  label \"1 / 10\"", screen);
                var role = run.RoleOf("ach1");
                // Money is read before the claim so the reward is checked as a difference: money +
                // 100.
                int money = role.Money;

                run.Click(Welfare + "/ui_achievement/rightPanel/rightGrid/achItem_00/btn_Get");
                run.WaitFor("finished  sprite \"Dacheng\"");
                run.WaitFor("labelAch  label \"New title\"");
                // Server state is read only under its lock, as everywhere in these tests, so the
                // server's own updates cannot interleave with the asserts.
                lock (run.Server.State)
                {
                    // A non-zero award time marks the achievement as claimed; claiming it is also
                    // what grants title 1.
                    Assert.True(role.Items.Achievements[1].awardTime > 0);
                    Assert.Equal(money + 100, role.Money);
                    Assert.True(role.Items.Titles.ContainsKey(1));
                }
            }
        }

        [Fact]
        public void AnOwnedTitleIsShownOverTheHead()
        {
            using (var run = new ClientRun())
            {
                OpenAchievements(run, "title1");
                run.Click(Welfare + "/ui_achievement/rightPanel/rightGrid/achItem_00/btn_Get");
                run.WaitFor("finished  sprite \"Dacheng\"");

                run.Click(Welfare + "/Btn_Tittle/btn_Tittle");
                run.WaitFor("TittleItem_01");
                // sprite_noHas marks a title the role does not own; only the one from the claimed
                // achievement is owned.
                Assert.Contains("sprite_noHas", run.Screen());
                run.Click(Welfare + "/uiWelfarePanel/uigrid/TittleItem_00/btn_Get");
                run.WaitFor("Your title is now shown above your head.");
                var role = run.RoleOf("title1");
                lock (run.Server.State)
                {
                    Assert.True(role.Items.Titles[1].show);
                }
                // The shown title's HP +10 counts in the power (10 a level).
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => PlayerManager.Instance.GetMainPlayer().PowerValue == 20, 10f));
            }
        }
        [Fact]
        public void TheCurrencyTabListsTheRolesAmounts()
        {
            using (var run = new ClientRun())
            {
                OpenAchievements(run, "cur1");
                // The achievement's reward adds 100 gold, which the currency tab then shows.
                run.Click(Welfare + "/ui_achievement/rightPanel/rightGrid/achItem_00/btn_Get");
                run.WaitFor("finished  sprite \"Dacheng\"");
                run.Click(Welfare + "/btn_Close");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Center + "/UIMainMenu/UI_01Character/CheckBox_ChaType/Btn_Currency");
                string screen = run.WaitFor("CurrencyItem02");
                Assert.Contains("TypeLabel  label \"Gold\"", screen);
                Assert.Contains("NumLabel  label \"100\"", screen);
                Assert.Contains("TypeLabel  label \"Essence\"", screen);
            }
        }

        const string Character = Center + "/UIMainMenu/UI_01Character";

        [Fact]
        public void ThePrestigeTabShowsTheRolesStandingWithEachFaction()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("pres1");
                run.WaitFor("Into the World");
                lock (run.Server.State)
                {
                    // Prestige is set under the lock before the tab opens, so the tab's first read
                    // shows 300.
                    run.RoleOf("pres1").Items.Reputation[1] = 300;
                }
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Character + "/CheckBox_ChaType/Btn_Presite");
                // 300 of 1000 grades as Friendly, while the other faction stays at 0 of 3000.
                string screen = run.WaitFor("Percent  label \"300/1000\"");
                Assert.Contains("Grede  label \"Friendly\"", screen);
                Assert.Contains("Label  label \"Merchants' League\"", screen);
                Assert.Contains("Percent  label \"0/3000\"", screen);
                Assert.Contains("Namelab  label \"Town Guard\"", screen);
            }
        }

        [Fact]
        public void PeakPointsAreResetAndSpentOnAnAbility()
        {
            // The role is on map 1 at level 20, the level where peak points open.
            using (var run = ClientRun.EnterWithRoleOn("peak1", "Petra", 1, 20))
            {
                var role = run.RoleOf("peak1");
                lock (run.Server.State)
                {
                    // Two points sit in ability 2, so the reset refunds them and the tab shows 2
                    // free points.
                    role.Items.PeakAbilities[2] = 2;
                }
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Character + "/CheckBox_ChaType/Btn_LevelLimit");
                run.WaitFor("DescLabel  label \"AttackLv0\"");
                run.Click(Character + "/UILevelLimit/Right/Btn_ReShare");
                run.WaitFor("Label  label \"2\"");
                run.Click(Character + "/UILevelLimit/Panel/Grid/item1/Btn_Add");
                // Spending one refunded point leaves 2 - 1 = 1 free, puts ability 1 at level 1 and
                // drops ability 2 from the dictionary entirely.
                string screen = run.WaitFor("DescLabel  label \"AttackLv1\"");
                Assert.Contains("NumLabel  label \"5\"", screen);
                Assert.Contains("number  label \"(1)\"", screen);
                lock (run.Server.State)
                {
                    Assert.Equal(1, role.Items.PeakPoints);
                    Assert.Equal(1, role.Items.PeakAbilities[1]);
                    Assert.False(role.Items.PeakAbilities.ContainsKey(2));
                }
            }
        }

        [Fact]
        public void TheBecomeStrongerGuideListsWaysAndOpensTheChosenOne()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("strong1");
                run.WaitFor("Into the World");
                const string Guide = Center + "/UI_BStrong";
                // Each entry on the left swaps the text on the right, so the test switches twice
                // and checks that the text follows.
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_003");
                run.WaitFor("label  label \"Check your equipment and attributes.\"");
                run.Click(Guide + "/left/grid/StrongItem_01");
                run.WaitFor("label  label \"Learn and upgrade your skills.\"");
                run.Click(Guide + "/left/grid/StrongItem_00");
                run.WaitFor("label  label \"Check your equipment and attributes.\"");
                // Going to a way opens the character window and closes the guide.
                run.Click(Guide + "/right/grid/StrongRItem_00/btn_go");
                run.WaitFor("UI_01Character");
                Assert.DoesNotContain("UI_BStrong", run.Screen());
            }
        }

        [Fact]
        public void TheWaysToGetGuideShowsEachSetAndWhereItComesFrom()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("ways1");
                run.WaitFor("Into the World");
                const string Guide = Center + "/GetEquimentPanel";
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopLeft)/Btn_ShowChoseModel");
                run.Click(Center + "/UI_ChoisePKState(Clone)/Btn_LVUp");
                string screen = run.WaitFor("place  label \"Dropped by the wolves outside town.\"");
                Assert.Contains("type  label \"Monsters\"", screen);
                Assert.Contains("labe  label \"Healing supplies\"", screen);
                // Box_PackageItem1 is on screen for the second set only, so it shows the right
                // side is rebuilt on each choice.
                Assert.DoesNotContain("Box_PackageItem1", screen);
                run.Click(Guide + "/left/grid/item2");
                screen = run.WaitFor("place  label \"Sold in the essence shop.\"");
                Assert.Contains("Box_PackageItem1", screen);
            }
        }

        // J33: the character window's transformation tab pages to the veteran look and takes it (its attack +20 counts in the power), then goes back to the starting look.
        [Fact]
        public void TheTransformationTabTakesTheVeteranLook()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("look33");
                var role = run.RoleOf("look33");
                // The veteran look is the model just after the starting one: start + 1.
                int start = role.CharacterModelId;
                const string Character = Center + "/UIMainMenu/UI_01Character";
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Character + "/CheckBox_ChaType/Btn_Designation");
                run.WaitFor("TitleLabel  label \"Recruit\"");
                run.Click(Character + "/UI_LevelUp/Btn_Right");
                run.WaitFor("TitleLabel  label \"Veteran\"");
                Assert.Contains("Attack:+20", run.Screen());
                run.Click(Character + "/UI_LevelUp/Btn_Check");
                run.WaitFor("Your look has changed.");
                Assert.Equal(start + 1, role.CharacterModelId);
                // The power of 30 is the 10 of a level-1 role plus the look's attack of 20, just
                // as a shown title's HP 10 makes it 20.
                run.WaitFor("Label_power  label \"30\"");
                run.Click(Character + "/UI_LevelUp/Btn_Left");
                run.WaitFor("TitleLabel  label \"Recruit\"");
                run.Click(Character + "/UI_LevelUp/Btn_Check");
                // Going back shows no text to wait for, so a second passes before the model id is
                // read.
                run.Wait(1);
                Assert.Equal(start, role.CharacterModelId);
            }
        }

        // J34: exp past the level cap becomes peak exp: a minute of meditation at the cap (level 20, where the peak level opens) gives a peak level, whose point the peak tab shows.
        [Fact]
        public void ExpPastTheLevelCapGivesAPeakLevel()
        {
            using (var run = ClientRun.EnterWithRoleOn("peak34", "Pia", 1, 20))
            {
                var role = run.RoleOf("peak34");
                // One minute of meditation is the only source of exp here.
                lock (run.Server.State) { role.Activities.MeditationMinutes = 1; }
                const string Hud = "MainUI/Camera/Anchor/Panel";
                run.Click(Hud + "/Anchor(Center)/UI_Menu/Btn_Meditation");
                // 1790 exp at the level cap all turns into peak exp.
                run.WaitFor("label_exp  label \"1790\"");
                run.Click(Hud + "/Anchor(Center)/UI_Meditation/btn/btn_X1Exp");
                run.WaitFor("TopLvLabel  label \"Peak level1(790/2000)\"");
                lock (run.Server.State)
                {
                    Assert.Equal(0, role.Exp);
                    Assert.Equal(1, role.Items.PeakLevel);
                    // Peak level 1 costs 1000, so 1790 - 1000 = 790 carries over toward the next
                    // level's 2000, and the role's own exp stays 0.
                    Assert.Equal(1790 - 1000, role.Items.PeakExp);
                    Assert.Equal(1, role.Items.PeakPoints);
                }
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Character + "/CheckBox_ChaType/Btn_LevelLimit");
                string screen = run.WaitFor("Value  label \"790/2000\"");
                // Regexes are used because the node name and its label are on separate lines of
                // the screen text.
                Assert.Matches(@"uppoint\s+Label  label ""1""", screen);
                Assert.Matches(@"level\s+Label  label ""1""\s+fight", screen);
            }
        }

        // J35: buying in the shop earns the Merchants' League's prestige, which the prestige tab shows with the elder to fly to.
        [Fact]
        public void ShopPurchasesEarnMerchantsPrestige()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("pres35");
                var role = run.RoleOf("pres35");
                // The purchase must go through for the prestige to rise, so the role is given
                // money before the shop opens.
                lock (run.Server.State) { role.Money = 25; }
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Center + "/UIMainMenu/UI_Package/Btn_FastShop");
                run.WaitFor("Healing Potion");
                run.Click(Center + "/UIMainMenu/UIShop/ShopPanel/GoodsPanel/Grid/Shop_Item00/Btn_buy");
                run.WaitFor("AllCostNum");
                run.Click(Center + "/UIBuy/Btn_OK");
                // The purchase shows no text to wait for, so a second passes before the prestige
                // is read.
                run.Wait(1);
                lock (run.Server.State)
                {
                    // One purchase earns 5 prestige.
                    Assert.Equal(5, role.Items.Reputation[2]);
                }
                // The shop has replaced the character window, so the menu's character check brings
                // it back.
                run.Click(Center + "/UIMainMenu/CheckBox_Menu/Check_Character");
                run.Click(Character + "/CheckBox_ChaType/Btn_Presite");
                string screen = run.WaitFor("Percent  label \"5/3000\"");
                Assert.Contains("Wayname  label \"Elder Rowan\"", screen);
            }
        }
    }
}
