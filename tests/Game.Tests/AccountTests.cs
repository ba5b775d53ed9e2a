using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>J02 log in, J03 register, J05 choose a server, J07 create a role.</summary>
    public class AccountTests
    {
        const string Panel = ClientRun.Panel;

        [Fact]
        public void LoginWithANewAccountShowsTheServerList()
        {
            using (var run = new ClientRun())
            {
                run.LogIn("alice", "secret");
                string screen = run.WaitFor("Gread_Maxserver");
                Assert.Contains("127.0.0.1", screen);
            }
        }

        [Fact]
        public void TheLastAccountIsRememberedForTheNextStart()
        {
            // A fresh directory for each run, so no account saved by another test can fill the
            // login fields. Both runs below share it.
            string saved = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
            // Both runs are made without their own server. This one is started by hand, serves the
            // first run, and is disposed of only after the second run.
            var server = new ServerStandIn.GameServerStandIn();
            using (var run = new ClientRun(withServer: false, persistentDataPath: saved))
            {
                server.Start();
                run.LogIn("gina", "pw9");
                run.WaitFor("Gread_Maxserver");
                run.Click(Panel + "/ServerUI/Btn_EnterServer");
                // The first run is closed only once role creation is on screen, which is past the
                // login and the server list.
                run.WaitFor("Input_Name");
            }
            using (var run = new ClientRun(withServer: false, persistentDataPath: saved))
            {
                // The second run never logs in. Any text in the two fields comes from what the
                // first run left under the shared path.
                string screen = run.WaitFor("VLabel");
                Assert.Contains("Input_ID  input \"gina\"", screen);
                Assert.Contains("Input_Key  input \"pw9\"", screen);
            }
            server.Dispose();
        }

        [Fact]
        public void LoginWithAWrongPasswordShowsTheTip()
        {
            using (var run = new ClientRun())
            {
                run.Server.State.AddAccount("alice", "secret");
                run.LogIn("alice", "guess");
                run.WaitFor("wrong password");
                Assert.DoesNotContain("Gread_Maxserver", run.Screen());
            }
        }

        [Fact]
        public void AnAccountToActivateTakesAValidCdKeyOnce()
        {
            using (var run = new ClientRun())
            {
                // The settings file is what makes "invitee" need activation and "KEY-1" a valid
                // key, as the steps below expect.
                run.Server.State.LoadSettings(System.IO.File.ReadAllLines(ServerStandIn.GameState.FindUp("stubs/Server/settings.txt")));
                run.LogIn("invitee", "pw");
                run.WaitFor("UserCDK");
                run.Type(Panel + "/Login/UserCDK/Input", "NOT-A-KEY");
                run.Click(Panel + "/Login/UserCDK/btn_cdkOk");
                run.WaitFor("This activation code is not valid.");
                // A refused key closes the dialog. Logging in again is what brings the key input
                // back.
                run.CloseTip();
                run.Click(Panel + "/Login/Left/btn_GameLogin");
                run.WaitFor("UserCDK");
                run.Type(Panel + "/Login/UserCDK/Input", "KEY-1");
                run.Click(Panel + "/Login/UserCDK/btn_cdkOk");
                run.WaitFor("The account is activated.");
                // A taken key removes the account from NeedActivation, so the next login goes
                // straight to the server list.
                Assert.DoesNotContain("invitee", run.Server.State.NeedActivation);
                run.CloseTip();
                run.Click(Panel + "/Login/Left/btn_GameLogin");
                run.WaitFor("Gread_Maxserver");
            }
        }

        [Fact]
        public void RegisterButtonSaysNoRegistrationIsNeeded()
        {
            using (var run = new ClientRun())
            {
                run.WaitFor("btn_Account_Reg");
                run.Click(Panel + "/Login/Left/btn_Account_Reg");
                run.WaitFor("无需注册");
            }
        }

        [Fact]
        public void ABadOrTakenNameIsRefusedAndAFreeNameMakesTheRole()
        {
            using (var run = new ClientRun())
            {
                // The taken name belongs to another account, so the clash is checked across
                // accounts, not within "frank".
                var taken = run.Server.State.AddAccount("erin", "pw");
                run.Server.State.AddRole(taken, "Taken", 1, 1, 5004);
                run.LogIn("frank", "pw");
                run.WaitFor("Gread_Maxserver");
                run.Click(Panel + "/ServerUI/Btn_EnterServer");
                run.WaitFor("Input_Name");
                string input = Panel + "/CreatRoleUI/Bottom/Input_Name";
                string create = Panel + "/CreatRoleUI/Bottom/Btn_CreatRole";
                // One character is under the 2-character minimum.
                run.Type(input, "Q");
                run.Click(create);
                run.WaitFor("at least 2 characters");
                run.CloseTip();
                string bad = run.Server.State.BadWords.First();
                // "Zz" keeps the name long enough, so the bad word inside it is the only reason to
                // refuse it.
                run.Type(input, "Zz" + bad);
                run.Click(create);
                run.WaitFor("not allowed");
                run.CloseTip();
                run.Type(input, "Taken");
                run.Click(create);
                run.WaitFor("already taken");
                run.CloseTip();
                run.Type(input, "Freya");
                run.Click(create);
                // Success shows only on the server, so the test polls its state for up to 30 s.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.State.FindRole("Freya") != null, 30f));
                Assert.Equal("frank", run.Server.State.Accounts.Single(a => a.Roles.Any(r => r.Name == "Freya")).Name);
            }
        }
    }
}
