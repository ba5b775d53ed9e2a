using Xunit;

namespace Game.Tests
{
    /// <summary>J61 battlefield.</summary>
    public class BattleTests
    {
        const string HUD = "MainUI/Camera/Anchor/Panel";
        const string Calendar = HUD + "/Anchor(Center)/UI_Activity/UIActivity";
        const string War = HUD + "/Anchor(Center)/UIWar(Clone)";

        // J61: the calendar's Battlefield opens the room list; Join takes the role to the
        // battlefield on a side, with the time left and the score board; leaving goes back.
        [Fact]
        public void BattlefieldIsJoinedWithItsScoreBoardAndLeft()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("war61");
                var role = run.RoleOf("war61");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_07");
                run.WaitFor("Join a side and slay the roles of the other");
                run.Click(Calendar + "/Right/btn_Join");
                string screen = run.WaitFor("OpenLabel  label \"Open\"");
                Assert.Contains("NumLabel  label \"5 Vs 5\"", screen);
                run.Click(War + "/Btn_Join");
                run.WaitFor("Label_MapName  label \"Battlefield");
                run.WaitFor("TimeLabel  label \"09:");
                Assert.Equal(ServerStandIn.GameTcp.BATTLE_MAP, role.MapModelId);
                Assert.Equal((int)PkStateType.PKMODEL_WAR_A, role.PkState);
                run.Click(HUD + "/Anchor(Left)/UIWarTime/Btn_WarInfo");
                screen = run.WaitFor("InfoItem000");
                Assert.Contains("Label3  label \"" + role.Name + "\"", screen);
                run.Click(HUD + "/Anchor(Center)/UIWarRankInfo(Clone)/Btn_Close");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                run.WaitFor("Label_MapName  label \"Green Valley");
                Assert.Equal(ServerStandIn.GameState.MAP_ID, role.MapModelId);
                Assert.Equal((int)PkStateType.PKMODEL_PEACEMODE, role.PkState);
                Assert.Empty(run.Server.Tcp.Battle);
            }
        }

        // J61: the cross-server tab: Join signs up, the match comes at once and its prompt takes
        // the role over to the cross server (the same stand-in) into the battlefield; leaving
        // brings it home. Joining across servers needs a weapon on.
        [Fact]
        public void CrossServerBattlefieldIsSignedUpEnteredAndLeft()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("war61x");
                var role = run.RoleOf("war61x");
                run.WaitFor("GuideStart");
                run.Click(HUD + "/Anchor(Center)/UIGuide/Btn_Skeep");
                run.Click(HUD + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Sword");
                run.Click(HUD + "/Anchor(Center)/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem0");
                run.WaitFor("\"Put on\"");
                run.Click(HUD + "/Anchor(Center)/UI_GoodsTips/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Click(HUD + "/Anchor(Center)/UIMainMenu/Btn_CloseMenu");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_07");
                run.Click(Calendar + "/Right/btn_Join");
                run.Click(War + "/title/Btn_t2");
                run.WaitFor("NameLabel  label \"Cross-server Battlefield\"");
                run.Click(War + "/Btn_Join");
                run.WaitFor("Your cross-server match is ready.");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("Label_MapName  label \"Battlefield");
                run.WaitFor("AKillLabel  label \"0\"");
                Assert.True(GameApp.Instance.isCrossServerNow);
                Assert.True(run.Server.Tcp.Battle.ContainsKey(role.Id));
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                run.WaitFor("Label_MapName  label \"Green Valley");
                Assert.False(GameApp.Instance.isCrossServerNow);
                Assert.Empty(run.Server.Tcp.Battle);
            }
        }
    }
}
