using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>J08: the opening movie of a new role and the boss intro of a map (bossmovieconfig) show their skip buttons; skipping ends them.</summary>
    public class MovieTests
    {
        /// <summary>
        /// One button name serves both the boss intro's skip and its absence check.
        /// </summary>
        const string Skip = "Btn_SkipBossMovie";

        [Fact]
        public void ANewRoleSeesTheOpeningMovieAndCanSkipIt()
        {
            using (var run = new ClientRun())
            {
                run.LogIn("olga", "pw");
                run.WaitFor("Gread_Maxserver");
                run.Click(ClientRun.Panel + "/ServerUI/Btn_EnterServer");
                run.WaitFor("Input_Name");
                run.Click(ClientRun.Panel + "/CreatRoleUI/Bottom/Btn_CreatRole");
                string screen = run.WaitFor("CloseMovie");
                // Line endings are normalised so the newline match holds on either platform; the
                // Skip label sits under CloseMovie.
                Assert.Contains("CloseMovie\n            Label  label \"Skip\"", screen.Replace("\r", ""));
                // The HUD is not shown while the opening movie plays.
                Assert.DoesNotContain("Label_Lv", screen);
                run.Click("MainUI/Camera/Anchor/Panel/UIBarrage/CloseMovie");
                screen = run.WaitFor("Label_Lv");
                Assert.DoesNotContain("UIBarrage", screen);
                Assert.DoesNotContain("Mira the Archer", screen);
                // Entering the map happens after the skip, so this polls for up to 10 seconds.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 10f));
                // A new role starts with auto-fight in its hotkeys.
                Assert.Equal(1, run.RoleOf("olga").HotKeys[(int)JoyStickType.joyStickType_AutoFight]);
            }
        }

        [Fact]
        public void TheBossIntroOfMap2CanBeSkipped()
        {
            using (var run = ClientRun.EnterWithRoleOn("mona", "Mona", 2))
            {
                string screen = run.WaitFor(Skip);
                Assert.Contains("Label_MapName  label \"Ember Gorge (Line 1)\"", screen);
                run.Click("MainUI/Camera/Anchor/Panel/" + Skip);
                screen = run.Screen();
                Assert.DoesNotContain(Skip, screen);
                Assert.Contains("Label_Name  label \"Mona\"", screen);
                Assert.Contains("Label_Lv", screen);
            }
        }

        [Fact]
        public void Map1HasNoBossIntro()
        {
            using (var run = ClientRun.EnterWithRoleOn("nils", "Nils", 1))
            {
                run.WaitFor("Label_MapName  label \"Green Valley (Line 1)\"");
                // An intro that never comes cannot be waited for, so the test gives it two seconds
                // to appear.
                run.Wait(2f);
                Assert.DoesNotContain(Skip, run.Screen());
            }
        }
    }
}
