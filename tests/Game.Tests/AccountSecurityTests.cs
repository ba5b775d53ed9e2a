using Xunit;

namespace Game.Tests
{
    /// <summary>J04: recover the password; the work goes to the platform SDK; closing goes to the register page (J03).</summary>
    public class AccountSecurityTests
    {
        const string Find = "UIRoot/Camera/UI_TiedPhone_FindKey(Clone)";

        [Fact]
        public void RecoverPasswordChecksThePhoneThenWaitsForTheSdk()
        {
            using (var run = new ClientRun())
            {
                run.WaitFor("btn_Account_Reg");
                run.Click(ClientRun.Panel + "/Login/Left/btn_Fogot");
                run.WaitFor("UI_TiedPhone_FindKey");
                run.Type(Find + "/InputPhone", "12ab");
                run.Type(Find + "/InputPhoneKey", "1234");
                run.Type(Find + "/InputPassword", "newpass1");
                run.Click(Find + "/btn/btn_ok");
                run.WaitFor("The phone number may only hold digits.");
                run.CloseTip();
                run.Type(Find + "/InputPhone", "5550100");
                run.Click(Find + "/btn/btn_ok");
                run.WaitFor("WaitForServer");
                // Closing it in the login flow goes to the register page.
                run.Click(Find + "/btn/btn_close");
                Assert.DoesNotContain("UI_TiedPhone_FindKey", run.WaitFor("Input_KeyAgin"));
                // J03: the register page makes a new account; a taken name is refused.
                const string Reg = ClientRun.Panel + "/RegAccount";
                run.Server.State.AddAccount("erin", "pw");
                run.Type(Reg + "/Left/Input_ID", "erin");
                run.Type(Reg + "/Left/Input_Key", "pw3");
                run.Type(Reg + "/Left/Input_KeyAgin", "pw3");
                run.Click(Reg + "/btn_GameReg");
                run.WaitFor("This account name is already registered.");
                run.CloseTip();
                run.Type(Reg + "/Left/Input_ID", "reg03");
                run.Click(Reg + "/btn_GameReg");
                run.WaitFor("Gread_Maxserver");
                Assert.Equal("pw3", run.Server.State.FindAccount("reg03").Password);
            }
        }
    }
}
