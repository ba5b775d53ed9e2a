using Xunit;

namespace Game.Tests
{
    /// <summary>J36 currencies, J37 titles, J38 achievements.</summary>
    public class ItemsTests
    {
        const string Center = "MainUI/Camera/Anchor/Panel/Anchor(Center)";
        const string Welfare = Center + "/UIWelfare";

        /// <summary>Enters the game and opens the achievements by the tip of the one just completed.</summary>
        static void OpenAchievements(ClientRun run, string account)
        {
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
                Assert.Contains("label_conditions  label \"Completed\"", screen);
                Assert.Contains("label_conditions  label \"1 / 10\"", screen);
                var role = run.Server.State.FindAccount("ach1").Roles[0];
                int money = role.Money;

                run.Click(Welfare + "/ui_achievement/rightPanel/rightGrid/achItem_00/btn_Get");
                run.WaitFor("finished  sprite \"Dacheng\"");
                run.WaitFor("labelAch  label \"New title\"");
                lock (run.Server.State)
                {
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
                Assert.Contains("sprite_noHas", run.Screen());
                run.Click(Welfare + "/uiWelfarePanel/uigrid/TittleItem_00/btn_Get");
                run.WaitFor("Your title is now shown above your head.");
                var role = run.Server.State.FindAccount("title1").Roles[0];
                lock (run.Server.State)
                {
                    Assert.True(role.Items.Titles[1].show);
                }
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
                lock (run.Server.State)
                {
                    Assert.Equal(100, run.Server.State.FindAccount("cur1").Roles[0].Money);
                }
            }
        }
    }
}
