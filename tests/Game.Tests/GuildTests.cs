using ServerStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guild (J64, J65): browse, apply, create, notice, dismiss.</summary>
    public class GuildTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Trade = Hud + "/Anchor(Center)/UIMainMenu/UI_TradeUnion";
        const string Manage = Trade + "/TradeManager";

        static void OpenGuild(ClientRun run)
        {
            run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_AssociationInfo");
        }

        static void CreateGuild(ClientRun run, string name)
        {
            run.Click(Trade + "/TradeList/Btn_01");
            run.Type(Trade + "/TradeList/CreateTrade/Input_TradeName", name);
            run.Click(Trade + "/TradeList/CreateTrade/Btn_Create");
        }

        [Fact]
        public void BrowseApplyThenFoundOwnGuild()
        {
            using (var run = new ClientRun())
            {
                Guild ravens;
                lock (run.Server.State)
                {
                    Account bob = run.Server.State.AddAccount("bob", "pw");
                    ravens = run.Server.State.Guilds.Create("Ravens", run.Server.State.AddRole(bob, "Bobby", 1, 1, 1));
                }
                run.EnterGame("acc1");
                OpenGuild(run);
                run.WaitFor("Label_Name  label \"Ravens\"");
                run.Click(Trade + "/TradeList/TradeListPanel/Grid/Item_Trade1");
                run.WaitFor("Label_bApply  label \"Applied\"");
                lock (run.Server.State)
                {
                    Assert.Single(ravens.Applicants);
                }

                CreateGuild(run, "Lions");
                run.WaitFor("name  label \"Lions\"");
                lock (run.Server.State)
                {
                    Guild lions = run.Server.State.Guilds.FindByName("Lions");
                    Assert.NotNull(lions);
                    Assert.Equal(GuildMember.LEADER, lions.Members[0].Job);
                    Assert.Empty(ravens.Applicants);
                }
            }
        }

        [Fact]
        public void LeaderSetsNoticeAndDismissesTheGuild()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                OpenGuild(run);
                run.WaitFor("Create a guild");
                CreateGuild(run, "Lions");
                run.WaitFor("No notice yet.");

                run.Click(Manage + "/TradeInfo/Notice/Btn_Option");
                run.Type(Manage + "/TradeNotice/Input_Notice", "Welcome all");
                run.Click(Manage + "/TradeNotice/Btn_MakeSure");
                run.WaitFor("Label_Notice  label \"Welcome all\"");
                lock (run.Server.State)
                {
                    Assert.Equal("Welcome all", run.Server.State.Guilds.FindByName("Lions").Notice);
                }

                run.Click(Manage + "/BtnCheck_/2Checkbox_Member");
                run.WaitFor("Label_Job  label \"Leader\"");
                run.Click(Manage + "/TradeMember/ButtonBottom/Btn_2");
                run.WaitFor("Dismiss the guild?");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("The guild has been dismissed.");
                lock (run.Server.State)
                {
                    Assert.Empty(run.Server.State.Guilds.All);
                }
            }
        }
        [Fact]
        public void MemberDonatesGoldToTheGuildFunds()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                ServerStandIn.Role me;
                lock (run.Server.State)
                {
                    me = run.RoleOf("acc1");
                    me.Money = 5000;
                }
                OpenGuild(run);
                run.WaitFor("Create a guild");
                CreateGuild(run, "Lions");
                run.WaitFor("name  label \"Lions\"");

                run.Click(Manage + "/TradeInfo/Myself/Btn_Contribute");
                run.WaitFor("(0/3)");
                run.Click(Manage + "/TradeInfo/Contribute/Btn_ContributeGold");
                run.WaitFor("gold  label \"1000\"");
                lock (run.Server.State)
                {
                    Assert.Equal(1000, run.Server.State.Guilds.FindByName("Lions").Money);
                    Assert.Equal(4000, me.Money);
                }
            }
        }
    
        /// <summary>J72: the mount window opens from the HUD and a star-up try fills the star bar.</summary>
        [Fact]
        public void MountStarUpFillsTheStarBar()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                ServerStandIn.Role me;
                lock (run.Server.State)
                {
                    me = run.RoleOf("acc1");
                    me.Money = 1000;
                }
                const string Mount = Hud + "/Anchor(Center)/UIMount";
                // The HUD button opens the window only once the server's mount has arrived.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => UnitySingleton<DataManager>.Instance.CurMountList.ID > 0, 30f));
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_PetInfo");
                run.WaitFor("expvalue  label \"0/10\"");
                run.Click(Mount + "/MountUp/Buttons/Btn_LevelUp");
                run.WaitFor("expvalue  label \"2/10\"");
                lock (run.Server.State)
                {
                    Assert.Equal(2, run.Server.State.Guilds.MountOf(me.Id).StarValue);
                    Assert.Equal(900, me.Money);
                }
            }
        }
}
}
