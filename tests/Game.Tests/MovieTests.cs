using Xunit;

namespace Game.Tests
{
    /// <summary>J08: the boss intro of a map (bossmovieconfig) shows its skip button; skipping ends it.</summary>
    public class MovieTests
    {
        const string Skip = "Btn_SkipBossMovie";

        /// <summary>Logs in as ACCOUNT with one role standing on map MAPID and enters the game with it.</summary>
        static ClientRun EnterWithRoleOn(string account, string role, int mapId)
        {
            var run = new ClientRun();
            var acc = run.Server.State.AddAccount(account, "pw");
            var r = run.Server.State.AddRole(acc, role, 1, 1, 5004);
            r.MapId = mapId;
            r.MapModelId = mapId;
            run.LogIn(account, "pw");
            run.WaitFor("Gread_Maxserver");
            run.Click(ClientRun.Panel + "/ServerUI/Btn_EnterServer");
            run.WaitFor("EnterGameUI");
            run.Click(ClientRun.Panel + "/EnterGameUI/Bottom/Btn_EnterGame");
            run.WaitFor("Label_Lv");
            return run;
        }

        [Fact]
        public void TheBossIntroOfMap2CanBeSkipped()
        {
            using (var run = EnterWithRoleOn("mona", "Mona", 2))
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
            using (var run = EnterWithRoleOn("nils", "Nils", 1))
            {
                run.WaitFor("Label_MapName  label \"Green Valley (Line 1)\"");
                run.Wait(2f);
                Assert.DoesNotContain(Skip, run.Screen());
            }
        }
    }
}
