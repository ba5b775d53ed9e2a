using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>J06: see the roles, rename, delete, enter the game.</summary>
    public class RoleTests
    {
        const string Roles = ClientRun.Panel + "/EnterGameUI";

        /// <summary>
        /// The caller owns the returned run; if any step fails, the run is disposed here before the
        /// error is rethrown, so it is not leaked.
        /// </summary>
        static ClientRun ToRoleList(string account, params string[] roles)
        {
            var run = new ClientRun();
            try
            {
                var acc = run.Server.State.AddAccount(account, "pw");
                foreach (string role in roles) run.Server.State.AddRole(acc, role, 1, 1, 5004);
                run.LogIn(account, "pw");
                run.WaitFor("Gread_Maxserver");
                run.Click(ClientRun.Panel + "/ServerUI/Btn_EnterServer");
                run.WaitFor("EnterGameUI");
                return run;
            }
            catch
            {
                run.Dispose();
                throw;
            }
        }

        [Fact]
        public void TheRoleListShowsTheRolesAndEntersTheGame()
        {
            using (var run = ToRoleList("hank", "Hanna", "Hugo"))
            {
                run.WaitFor("NameLabel  label \"Hanna\"");
                run.WaitFor("NameLabel  label \"Hugo\"");
                // The first role listed is the one entered.
                run.Click(Roles + "/Bottom/Btn_EnterGame");
                run.WaitFor("Label_Name  label \"Hanna\"");
                run.WaitFor("label_hp  label \"100/100\"");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 30f));
            }
        }

        [Fact]
        public void ASecondRoleIsCreatedAndBothAreListedOnTheWayBack()
        {
            using (var run = ToRoleList("kim", "Kira"))
            {
                run.Click(Roles + "/Left/Addrole");
                run.WaitFor("Input_Name");
                run.Type(ClientRun.Panel + "/CreatRoleUI/Bottom/Input_Name", "Kato");
                run.Click(ClientRun.Panel + "/CreatRoleUI/Bottom/Btn_CreatRole");
                run.WaitFor("Label_Name  label \"Kato\"");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup/MainBtn/Function/Btn_Setting");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Center)/UISystemSetting/BtnToEnterGame");
                run.WaitFor("Go back to the role list?");
                // In game the message tip hangs under MainUI, and on the role screens under
                // UIRoot.
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                string screen = run.WaitFor("NameLabel  label \"Kato\"");
                Assert.Contains("NameLabel  label \"Kira\"", screen);
                Assert.Equal(2, run.Server.State.FindAccount("kim").Roles.Count);
            }
        }

        [Fact]
        public void DeletingTheOnlyRoleLeadsToRoleCreation()
        {
            using (var run = ToRoleList("ivy", "Ivo"))
            {
                run.Click(Roles + "/BottomLeft/Btn_DeltRole");
                run.Click("UIRoot/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("The role was deleted.");
                Assert.Empty(run.Server.State.FindAccount("ivy").Roles);
                // Role creation comes up only after the deletion tip is closed.
                run.CloseTip();
                run.WaitFor("Input_Name");
            }
        }

        [Fact]
        public void ARoleTheServerFlagsIsRenamed()
        {
            var run = new ClientRun();
            using (run)
            {
                // The account jill and its role's old name come from the settings file, which also
                // makes the server ask for a rename.
                run.Server.State.LoadSettings(System.IO.File.ReadAllLines(ServerStandIn.GameState.FindUp("stubs/Server/settings.txt")));
                var acc = run.Server.State.FindAccount("jill");
                // Another account holds the name Rival, so the first rename collides with it.
                run.Server.State.AddRole(run.Server.State.AddAccount("h43rival", "pw"), "Rival", 1, 1, 5004);
                run.LogIn("jill", "pw");
                run.WaitFor("Gread_Maxserver");
                run.Click(ClientRun.Panel + "/ServerUI/Btn_EnterServer");
                run.WaitFor("ChaneRoleName");
                // A name another role holds: the server refuses it and says so.
                run.Type(Roles + "/Center/ChaneRoleName/Input", "Rival");
                run.Click(Roles + "/Center/ChaneRoleName/Btn_OK");
                run.WaitFor("This role name is already taken.");
                // A refused rename leaves the old name in place.
                Assert.Equal("Old", acc.Roles.Single().Name);
                run.Click("UIRoot/Camera/MessageTip(Clone)/btn_OK");
                run.Type(Roles + "/Center/ChaneRoleName/Input", "Jade");
                run.Click(Roles + "/Center/ChaneRoleName/Btn_OK");
                run.WaitFor("NameLabel  label \"Jade\"");
                Assert.Equal("Jade", acc.Roles.Single().Name);
            }
        }
    }
}
