using ServerStandIn;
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
        const string Skill = Center + "/UIMainMenu/UI_06Skill/UISkill";
        const string KingButton = Hud + "/Anchor(Top)/FountionBtnList/Btn_KingBroad";
        const string JoinWar = Hud + "/Anchor(BottomRight)/Btn_CityWarStart";

        /// <summary>
        /// A guild leader puts on a sword and a learned skill on the bar, and is asked to sign up and signs up; the war starts
        /// by the server's clock (the sides listed, the join button shown); on the war ground the
        /// leader strikes the city's guardian from the skill bar: the damage ranking shows the guild,
        /// the guardian falls, the war ends with its result told and the leader, back in town, sits
        /// on the king's throne.
        /// </summary>
        [Fact]
        public void TheGuardianFallsAndTheAttackersLeaderIsKing()
        {
            using (var run = new ClientRun())
            {
                ServerStandIn.Role alina;
                Guild lions;
                lock (run.Server.State)
                {
                    alina = run.Server.State.AddRole(run.Server.State.AddAccount("cw1", "pw"), "Alina", 1, 1, 5004);
                    lions = run.Server.State.Guilds.Create("Lions", alina);
                }
                run.EnterFromRoleList("cw1");
                run.WaitFor("GuideStart");
                run.Click(Center + "/UIGuide/Btn_Skeep");
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Sword");
                run.Click(Center + "/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem0");
                run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_SkillInfo");
                run.WaitFor("\"Learn\"");
                run.Click(Skill + "/Skill_Detail/Btn_LevelUp");
                run.Click(Skill + "/Skill_Detail/Btn_Equip");
                run.Click(Skill + "/SkillEquip/Equip_Skill2");
                run.Click(Skill + "/SkillEquip/Btn_SureEquip");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                run.WaitFor("Sign your guild up?");
                run.Click(Center + "/CityWarMessageTip/message/btn_Makesure");
                run.WaitFor("Your guild is signed up");
                Assert.True(EngineDriver.RunUntil(() => EngineDriver.FindByPath(JoinWar).activeInHierarchy, 600f));
                run.WaitFor("aname0  label \"Lions\"");
                run.Click(JoinWar);
                Assert.True(EngineDriver.RunUntil(() => SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR
                    && MonsterManager.Instance.GetAllMonster().Count > 0, 60f));
                run.Click(Center + "/CityWarMessageTip/list/btn_Closed");
                run.Wait(2f);

                run.Click(Hud + "/Anchor(BottomRight)/Skills/Item_Skill2");
                run.WaitFor("labelRank  label \"Lions\"");
                run.WaitFor("Lions takes the Royal City: Alina is its king.");
                // Back in town once the client has entered its map again.
                Assert.True(EngineDriver.RunUntil(() => run.Server.Sessions.Exists(x => x.InMap && x.Role == alina && alina.MapModelId == 1), 60f));
                run.Wait(1f);
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.Click(KingButton);
                run.WaitFor("King  Alina");
                lock (run.Server.State)
                {
                    Assert.Equal(lions.Id, run.Server.State.CityWar.Holder);
                    Assert.Same(alina, run.Server.State.CityWar.Seats[0].Role);
                    Assert.False(run.Server.State.CityWar.Running);
                    Assert.Equal(60, alina.Exp);
                }
            }
        }

        /// <summary>
        /// The king (set up as the holding guild's leader) seats a member of his guild as
        /// chancellor from the king's board, throws a rose at him and unseats him.
        /// </summary>
        [Fact]
        public void TheKingSeatsAChancellorThrowsARoseAndUnseatsHim()
        {
            using (var run = new ClientRun())
            {
                ServerStandIn.Role borin;
                lock (run.Server.State)
                {
                    ServerStandIn.Role alina = run.Server.State.AddRole(run.Server.State.AddAccount("cw2", "pw"), "Alina", 1, 1, 5004);
                    borin = run.Server.State.AddRole(run.Server.State.AddAccount("cw2b", "pw"), "Borin", 1, 1, 5004);
                    Guild lions = run.Server.State.Guilds.Create("Lions", alina);
                    lions.Members.Add(new GuildMember { Role = borin, Job = GuildMember.MEMBER });
                    run.Server.State.CityWar.Holder = lions.Id;
                    run.Server.State.CityWar.Seats[0] = new KingSeat { Role = alina };
                }
                run.EnterFromRoleList("cw2");
                run.Click(KingButton);
                run.WaitFor("King  Alina");
                run.Click(King + "/RoleList/player1");
                run.WaitFor("Label_Name  label \"Borin\"");
                run.Click(King + "/RoleList/player1/checkroles/MemberList/Grid/mitem0");
                run.WaitFor("Chancellor  Borin");
                run.Click(King + "/RoleList/player1");
                run.Click(King + "/RoleList/player1/button/BtnRose");
                run.WaitFor("Label  label \"1\"");
                lock (run.Server.State)
                {
                    Assert.Same(borin, run.Server.State.CityWar.Seats[1].Role);
                    Assert.Equal(1, run.Server.State.CityWar.Seats[1].Roses);
                }
                run.Click(King + "/RoleList/player1/button/Btn_CutOff");
                Assert.True(EngineDriver.RunUntil(() => !run.Screen().Contains("Chancellor  Borin"), 10f));
                lock (run.Server.State)
                {
                    Assert.Null(run.Server.State.CityWar.Seats[1]);
                }
            }
        }
    }
}
