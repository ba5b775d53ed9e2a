using Xunit;

namespace Game.Tests
{
    /// <summary>J08: the boss intro of a map (bossmovieconfig) shows its skip button; skipping ends it.</summary>
    public class MovieTests
    {
        const string Skip = "Btn_SkipBossMovie";

        [Fact]
        public void TheBossIntroOfMap2CanBeSkipped()
        {
            using (var run = ClientRun.EnterWithRoleOn("mona", "Mona", 2))
            {
                string screen = run.WaitFor(Skip);
                Assert.Contains("Label_MapName  label \"Ember Gorge\"", screen);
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
                run.WaitFor("Label_MapName  label \"Green Valley\"");
                run.Wait(2f);
                Assert.DoesNotContain(Skip, run.Screen());
            }
        }
    }
}
