using System;
using ServerStandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guild war (J70): sign-up by the server's clock, the war map, an altar claimed, kills between the guilds, its end.</summary>
    public class GuildWarTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Center = Hud + "/Anchor(Center)";
        const string Trade = Center + "/UIMainMenu/UI_TradeUnion";

        // Ravens (their leader Bobby, a level-16 role the server plays) have signed up when the
        // sign-up opens (server clock): the leader of Lions signs up too, which starts the war
        // and puts Bobby in the war map. Lions enter it, see Rook of Ravens, who comes later, added
        // to the board, and claim the altar by their entry (a tap on it: the claim's bar, then the
        // altar's blue light of side B; a second tap is refused with its text), the skill bar slays Bobby three times
        // (he revives at his side), which wins the war: the bar counts the kills, the result
        // board shows the win and each role's kills and deaths; its button goes back.
        [Fact]
        public void AGuildWarIsWonByKillsAndLeft()
        {
            using (var run = new ClientRun())
            {
                ServerStandIn.Role bobby, rook;
                Account rooks;
                lock (run.Server.State)
                {
                    bobby = run.Server.State.AddRole(run.Server.State.AddAccount("bob", "pw"), "Bobby", 1, 1, 1);
                    bobby.Level = 16;
                    bobby.Trade.Online = true;
                    Guild ravens = run.Server.State.Guilds.Create("Ravens", bobby);
                    run.Server.Tcp.GuildWars.Enrolled.Add(ravens.Id);
                    rooks = run.Server.State.AddAccount("rook", "pw");
                    rooks.Token = "rook-token";
                    rook = run.Server.State.AddRole(rooks, "Rook", 1, 1, 1);
                    ravens.Members.Add(new GuildMember { Role = rook, Job = GuildMember.MEMBER });
                }
                run.EnterGame("gw1");
                ServerStandIn.Role me = run.RoleOf("gw1");
                run.WaitFor("GuideStart");
                run.Click(Center + "/UIGuide/Btn_Skeep");
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Sword");
                run.Click(Center + "/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem0");
                run.WaitFor("\"Put on\"");
                run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Bottom/Buttons/Btn_2");
                Assert.True(EngineDriver.RunUntil(() => PlayerManager.Instance.GetMainPlayer().GetEquipment(10) != null, 10f));
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_AssociationInfo");
                run.Click(Trade + "/TradeList/Btn_01");
                run.Type(Trade + "/TradeList/CreateTrade/Input_TradeName", "Lions");
                run.Click(Trade + "/TradeList/CreateTrade/Btn_Create");
                run.WaitFor("name  label \"Lions\"");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                lock (run.Server.State)
                {
                    run.Server.Tcp.GuildWars.NextSignUp = DateTime.UtcNow;
                }
                run.WaitFor("Label_Master  label \"Bobby\"");
                run.Click(Trade + "/TradeJoinWarManager/Btn_JoinWar");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                run.WaitFor("Btn_TradeWarStart");
                run.Click(Hud + "/Anchor(BottomRight)/Btn_TradeWarStart");
                run.WaitFor("Label1  label \"Bobby\"");
                Assert.Equal(GuildWar.MAP_MODEL, me.MapModelId);
                Assert.Equal((int)PkStateType.PKMODEL_GUILDMODE, me.PkState);
                // Rook of Ravens (a second connection) comes later: he is added to the board.
                using (var other = new BattleTests.SecondPlayer(run.Server.Tcp.Port))
                {
                    other.Send((int)com.game.proto.Protos_Login.ReqTokenLogin, new com.game.proto.ReqTokenLoginMessage { token = rooks.Token, userID = rooks.UserID, username = rooks.Name });
                    other.Send((int)com.game.proto.Protos_Login.ReqSelectPlayer, new com.game.proto.ReqSelectPlayerMessage { playerid = rook.Id });
                    other.Send((int)com.game.proto.Protos_Login.ReqLoadFinish, new com.game.proto.ReqLoadFinishMessage());
                    other.Send((int)com.game.proto.Protos_Chat.ReqEnterGuildBattle, new com.game.proto.ReqEnterGuildBattleMessage());
                    other.Send((int)com.game.proto.Protos_Login.ReqLoadFinish, new com.game.proto.ReqLoadFinishMessage());
                    run.WaitFor("Label1  label \"Rook\"");
                    // The board is filled when it opens, so it opens once the snapshot with Rook's row is in.
                    Assert.True(EngineDriver.RunUntil(() => UnitySingleton<DataManager>.Instance.WarInfoList.Exists(r => r.playerID == rook.Id), 30f));
                    run.Click(Hud + "/Anchor(Left)/TradeWar/Btn_WarInfo");
                    run.WaitFor("name  label \"Rook\"");
                    run.Click(Center + "/TradeWarBroad/Btn_Close");
                }
                run.Tap("DynamicObject/M_960002");
                run.WaitFor("Label_Tip  label \"In progress\"");
                Assert.True(EngineDriver.RunUntil(() => EngineDriver.FindByPath("DynamicObject/M_960002/M_jitanshuijing_01/effect_jitan/fuwen_blue").activeSelf, 60f));
                lock (run.Server.State)
                {
                    Assert.Equal(run.Server.State.Guilds.Of(me.Id).Id, run.Server.Tcp.GuildWars.Battles[0].AltarOwners[960002]);
                }
                run.Tap("DynamicObject/M_960002");
                run.WaitFor("Your guild already holds this altar.");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                // Each click of the bar's first skill walks up to Bobby and strikes him.
                for (int i = 0; i < 1000 && !run.Screen().Contains("bgsucess"); i++)
                {
                    run.Click(Hud + "/Anchor(BottomRight)/Skills/Item_Skill1");
                    run.Wait(0.6f);
                }
                string screen = run.WaitFor("bgsucess", 1f);
                Assert.Contains("score  label \"3\"", screen);
                Assert.Contains("kill  label \"Kills: 3\"", screen);
                Assert.Contains("kill  label \"3/0\"", screen);
                Assert.Contains("kill  label \"0/3\"", screen);
                lock (run.Server.State)
                {
                    Battle war = run.Server.Tcp.GuildWars.Battles[0];
                    Assert.True(war.Over);
                    Assert.Equal(3, war.KillsB);
                    Assert.Equal(ServerStandIn.GameState.MAP_ID, bobby.MapModelId);
                }
                run.Click(Center + "/TradeWarBroad/btn_RunAway");
                Assert.True(EngineDriver.RunUntil(() => me.MapModelId == ServerStandIn.GameState.MAP_ID && me.PkState == 0, 30f));
            }
        }
    }
}
