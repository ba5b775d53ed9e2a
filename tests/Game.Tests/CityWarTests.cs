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
        const string Skill = Center + "/UIMainMenu/UI_06Skill/UISkill";
        const string King = Center + "/UIKingBroad";

        /// <summary>
        /// A guild leader is asked to sign up, signs up; the war starts by the server's clock, the
        /// leader goes to the war ground, fells the guardian (the damage ranking shows), takes the
        /// city and is king on the king's board, where a rose thrown counts.
        /// </summary>
        [Fact]
        public void LeaderSignsUpWinsTheCityWarAndIsKing()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("cw1");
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

                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_SkillInfo");
                run.Click(Skill + "/SkillEquip/Btn_SureEquip");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                run.WaitFor("Sprit_Icon  sprite \"Skill_1002\"");
                run.Click(Hud + "/Anchor(BottomRight)/Skills/Item_Skill2");
                run.WaitFor("labelRank  label \"Lions\"");
                Assert.True(EngineDriver.RunUntil(() => { lock (run.Server.State) return run.Server.State.CityWar.Holder != 0; }, 60f));
                run.WaitFor("Label_MapName  label \"Green Valley");

                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_KingBroad");
                run.WaitFor("King  " + run.RoleOf("cw1").Name);
                run.Click(King + "/RoleList/player0");
                run.Click(King + "/RoleList/player0/button/BtnRose");
                run.WaitFor("Label  label \"1\"");
                lock (run.Server.State)
                {
                    Assert.Equal(run.Server.State.Guilds.FindByName("Lions").Id, run.Server.State.CityWar.Holder);
                    Assert.Equal(1, run.Server.State.CityWar.Seats[0].Roses);
                }
            }
        }
    }
}
