using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J71 city war and the king's board.</summary>
    public class CityWarTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Center = Hud + "/Anchor(Center)";
        const string Trade = Center + "/UIMainMenu/UI_TradeUnion";

        /// <summary>
        /// A guild leader is asked to sign up, signs up; the war starts by the server's clock (the
        /// sides listed), and the leader goes to the war ground, where the city's guardian stands.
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
                    Assert.Contains(run.Server.State.Guilds.FindByName("Lions").Id, run.Server.State.CityWar.Attackers);
                    Assert.True(run.Server.State.CityWar.Running);
                }
            }
        }
    }
}
