using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J71 city war and the king's board.</summary>
    public class CityWarTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Center = Hud + "/Anchor(Center)";
        const string King = Center + "/UIKingBroad";
        const string Trade = Center + "/UIMainMenu/UI_TradeUnion";

        /// <summary>
        /// A guild leader is asked to sign up, signs up; the war starts by the server's clock (the
        /// sides listed, the join button shown), and the leader goes to the war ground, where the
        /// city's guardian stands.
        /// </summary>
        [Fact]
        public void LeaderSignsUpAndGoesToTheCityWar()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("cw1");
                run.WaitFor("GuideStart");
                run.Click(Center + "/UIGuide/Btn_Skeep");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_AssociationInfo");
                run.WaitFor("Create a guild");
                run.Click(Trade + "/TradeList/Btn_01");
                run.Type(Trade + "/TradeList/CreateTrade/Input_TradeName", "Lions");
                run.Click(Trade + "/TradeList/CreateTrade/Btn_Create");
                run.WaitFor("name  label \"Lions\"");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");

                run.WaitFor("Sign your guild up?");
                run.Click(Center + "/CityWarMessageTip/message/btn_Makesure");
                run.WaitFor("Your guild is signed up");
                Assert.True(EngineDriver.RunUntil(() =>
                {
                    GameObject b = GameObject.Find("MainUI").transform.Find("Camera/Anchor/Panel/Anchor(BottomRight)/Btn_CityWarStart").gameObject;
                    return b.activeInHierarchy;
                }, 600f));
                run.WaitFor("dname");
                run.Click(Hud + "/Anchor(BottomRight)/Btn_CityWarStart");
                Assert.True(EngineDriver.RunUntil(() => SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR
                    && MonsterManager.Instance.GetAllMonster().Count > 0, 60f));

                lock (run.Server.State)
                {
                    Assert.Equal(63, run.RoleOf("cw1").MapModelId);
                    Assert.True(run.Server.State.CityWar.Running);
                    Assert.Contains(run.Server.State.Guilds.FindByName("Lions").Id, run.Server.State.CityWar.Attackers);
                }
            }
        }

        /// <summary>The king (set up as the holding guild's leader) opens the king's board, where he sits on the throne, and throws a rose.</summary>
        [Fact]
        public void KingOpensTheBoardAndThrowsARose()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("cw2");
                lock (run.Server.State)
                {
                    var role = run.RoleOf("cw2");
                    run.Server.State.CityWar.Holder = run.Server.State.Guilds.Create("Lions", role).Id;
                    run.Server.State.CityWar.Seats[0] = new ServerStandIn.KingSeat { Role = role };
                }
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_KingBroad");
                run.WaitFor("King  " + run.RoleOf("cw2").Name);
                run.Click(King + "/RoleList/player0");
                run.Click(King + "/RoleList/player0/button/BtnRose");
                run.WaitFor("Label  label \"1\"");
                lock (run.Server.State)
                {
                    Assert.Equal(1, run.Server.State.CityWar.Seats[0].Roses);
                }
            }
        }
    }
}
