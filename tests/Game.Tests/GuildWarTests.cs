using System;
using ServerStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guild war (J70): sign-up by the server's clock, the war map, its end.</summary>
    public class GuildWarTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Trade = Hud + "/Anchor(Center)/UIMainMenu/UI_TradeUnion";

        // The sign-up opens (server clock) while Ravens has signed up: the leader of Lions signs
        // up too, which starts the war; Lions enter the war map, its time runs out with no kills
        // (a draw on the result board), and they leave.
        [Fact]
        public void SignUpEnterAndEndTheGuildWar()
        {
            using (var run = new ClientRun())
            {
                Guild ravens;
                lock (run.Server.State)
                {
                    Account bob = run.Server.State.AddAccount("bob", "pw");
                    ravens = run.Server.State.Guilds.Create("Ravens", run.Server.State.AddRole(bob, "Bobby", 1, 1, 1));
                    run.Server.Tcp.GuildWars.Enrolled.Add(ravens.Id);
                }
                run.EnterGame("gw1");
                run.WaitFor("GuideStart");
                run.Click(Hud + "/Anchor(Center)/UIGuide/Btn_Skeep");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_AssociationInfo");
                run.Click(Trade + "/TradeList/Btn_01");
                run.Type(Trade + "/TradeList/CreateTrade/Input_TradeName", "Lions");
                run.Click(Trade + "/TradeList/CreateTrade/Btn_Create");
                run.WaitFor("name  label \"Lions\"");
                run.Click(Hud + "/Anchor(Center)/UIMainMenu/Btn_CloseMenu");
                lock (run.Server.State)
                {
                    run.Server.Tcp.GuildWars.NextSignUp = DateTime.UtcNow;
                }
                run.WaitFor("Label_Master  label \"Bobby\"");
                run.Click(Trade + "/TradeJoinWarManager/Btn_JoinWar");
                run.Click(Hud + "/Anchor(Center)/UIMainMenu/Btn_CloseMenu");
                run.WaitFor("Btn_TradeWarStart");
                run.Click(Hud + "/Anchor(BottomRight)/Btn_TradeWarStart");
                run.WaitFor("name  label \"Ravens\"");
                lock (run.Server.State)
                {
                    run.Server.Tcp.GuildWars.Battles[0].Ends = DateTime.UtcNow;
                }
                run.WaitFor("bgdogfall");
                lock (run.Server.State)
                {
                    Assert.True(run.Server.Tcp.GuildWars.Battles[0].Over);
                }
                run.Click(Hud + "/Anchor(Center)/TradeWarBroad/btn_RunAway");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.RoleOf("gw1").MapModelId != GuildWar.MAP_MODEL, 30f));
            }
        }
    }
}
