using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>J09 main HUD, J10-J17: moving, fighting, potions, auto-fight, death, PK mode, maps, lines, NPCs.</summary>
    public class WorldTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";

        [Fact]
        public void EnteringTheGameShowsTheHudWithTheRole()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                // The map name is waited for so the HUD is filled before its labels are read.
                string screen = run.WaitFor("Label_MapName  label \"Green Valley (Line 1)\"");
                Assert.Contains("Label_Name  label \"" + role.Name + "\"", screen);
                Assert.Contains("Label_Lv  label \"1\"", screen);
                Assert.Contains("label_hp  label \"100/100\"", screen);
                Assert.Contains("label_mp  label \"50/50\"", screen);
            }
        }

        [Fact]
        public void TheQuickPotionButtonPicksAPotionAndHeals()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                // From 40 hp the potion heals to 90 of 100.
                lock (run.Server.State) { role.Hp = 40; }
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_Drug1");
                run.WaitFor("DrugItem0");
                run.Click(Hud + "/Anchor(Right)/UIDrugList/DrugGrid/DrugItem0");
                // The list closes as soon as a potion is chosen, before the server confirms.
                Assert.DoesNotContain("DrugItem0", run.Screen());
                run.WaitFor("Quick potion set.");
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_Drug1");
                run.WaitFor("label_hp  label \"90/100\"");
                // One potion is used, leaving 2 in the bag and on the button.
                run.WaitFor("Lable_Num  label \"2\"");
                Assert.Equal(2, role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_QUICK_POTION).count);
                // Hot key 18 holds the quick potion's model id.
                Assert.Equal(ServerStandIn.GameState.START_QUICK_POTION, role.HotKeys[18]);
            }
        }

        [Fact]
        public void AutoFightSettingsAreSavedAndNeedAWeapon()
        {
            using (var run = ClientRun.EnterWithRoleOn("acc1", "Ada", 1, 2))
            {
                var role = run.RoleOf("acc1");
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/MainBtn/Function/Btn_AutoFightSet");
                string screen = run.WaitFor("Start auto-fight");
                // Picking up goods starts off and is switched on once.
                Assert.Contains("CheckGoods  toggle off", screen);
                run.Click(Hud + "/Anchor(Center)/UIAutoFight/CheckGoods");
                run.Click(Hud + "/Anchor(Center)/UIAutoFight/Btn_OK");
                // Without a weapon in hand auto-fight stops at once and says why.
                screen = run.WaitFor("Put on a weapon before fighting automatically.");
                // The settings window closes even though the fight does not start.
                Assert.DoesNotContain("UIAutoFight", screen);
                // Line endings become \n so the nested dump matches on any platform; the button
                // still reads "Auto".
                Assert.Contains("Btn_AutoFight\n              Label  label \"Auto\"", screen.Replace("\r", ""));
                lock (run.Server.State)
                {
                    // The settings are stored on the server despite the refusal; hot key 10 holds
                    // the goods toggle.
                    Assert.Equal(1, role.HotKeys[10]);
                    Assert.Equal(75, role.HotKeys[7]);
                }
            }
        }

        [Fact]
        public void ChoosingAPkModeShowsItOnTheHud()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                run.Click(Hud + "/Anchor(TopLeft)/Btn_ShowChoseModel");
                run.Click(Hud + "/Anchor(Center)/UI_ChoisePKState(Clone)/Btn_Choise5");
                string screen = run.WaitFor("Frame_ChoseModel  sprite \"PK_All\"");
                Assert.Contains("Label  label \"All\"", screen);
                Assert.Equal((int)PkStateType.PKMODEL_ALLTHEMODE, role.PkState);
            }
        }

        [Fact]
        public void ThePkIndicatorShowsTheModeAtOnceAndThePickerLeadsToTheMount()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                // The mode shows without the picker being opened.
                string screen = run.WaitFor("Frame_ChoseModel  sprite \"PK_Peace\"");
                Assert.Contains("Label  label \"Peace\"", screen);
                run.Click(Hud + "/Anchor(TopLeft)/Btn_ShowChoseModel");
                // Btn_zqUp leaves the PK picker and mounts the role.
                run.Click(Hud + "/Anchor(Center)/UI_ChoisePKState(Clone)/Btn_zqUp");
                screen = run.WaitFor("Riding:  Brown Pony");
                Assert.DoesNotContain("UI_ChoisePKState", screen);
            }
        }

        [Fact]
        public void TheMapNameOpensTheLinesAndMovesToAnother()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/MiniFlag/MapName");
                string screen = run.WaitFor("Line_3");
                Assert.Contains("Label  label \"2\"", screen);
                run.Click(Hud + "/Anchor(Right)/UI_ChangeLines/LineGrid/Line_2");
                screen = run.WaitFor("You are now on line 2.");
                Assert.DoesNotContain("UI_ChangeLines", screen);
                Assert.Equal(2, role.Line);
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 10f));
            }
        }

        [Fact]
        public void ARoleThatDiesRevivesBackInTown()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 10f));
                // The hit must bring the 100 hp role down.
                Assert.True(run.Server.Tcp.HitRole(role, 150, 2, 0));
                string screen = run.WaitFor("You have fallen.");
                // The death tip names the revive price in gems.
                Assert.Contains("Label_Gem  label \"" + ServerStandIn.GameTcp.REVIVE_GEMS + "\"", screen);
                // The return-to-town countdown shows before the button is used.
                run.WaitFor("You return to town in");
                run.Click(Hud + "/Anchor(Center)/UI_DeathTip/btn_BackRelive");
                screen = run.WaitFor("label_hp  label \"100/100\"");
                Assert.DoesNotContain("You have fallen.", screen);
                // Hp is unsigned, hence 100u.
                Assert.Equal(100u, role.Hp);
                // The revived role is back at the start point.
                Assert.Equal(ServerStandIn.GameState.START_X, role.X);
            }
        }

        [Fact]
        public void ReturnToTownAsksAndTakesTheRoleBack()
        {
            using (var run = ClientRun.EnterWithRoleOn("acc2", "Wanda", 2))
            {
                var role = run.RoleOf("acc2");
                // EnterWithRoleOn put the role in map 2, Ember Gorge.
                run.WaitFor("Label_MapName  label \"Ember Gorge (Line 1)\"");
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/MainBtn/Function/Btn_ReturnCity");
                run.WaitFor("Go back to town?");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("Label_MapName  label \"Green Valley (Line 1)\"");
                Assert.Equal(ServerStandIn.GameState.MAP_ID, role.MapId);
                // The client must have loaded the map before it is torn down.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 10f));
            }
        }

        [Fact]
        public void TheWorldMapListsTheElderAndTalkingToHimOpensHisShop()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                // The map is up once the objects around the role (the elder) stand in it.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => MonsterManager.Instance.InMonsterList(900001), 30f));
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                // The elder's row shows once the map window lists him.
                run.WaitFor("NPC_elder  toggle off");
                // The elder stands by the start point: choosing him in the list walks no further and talks to him.
                run.Click(Hud + "/Anchor(Center)/UIMap/UI_CurMap/PanelList/Table/NPC_elder");
                string screen = run.WaitFor("Welcome, traveller. What can an old man do for you?");
                Assert.Contains("Label_01NpcName  label \"Elder Rowan\"", screen);
                run.Click(Hud + "/Anchor(Center)/UI_07TaskNPC/TaskMenu_01/Task_Group/UiGrid/NPCSelecLink1");
                run.WaitFor("Healing Potion");
            }
        }

        [Fact]
        public void TheElderKeepsTheDepotAndSendsTravellersToEmberGorge()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                const string Links = Hud + "/Anchor(Center)/UI_07TaskNPC/TaskMenu_01/Task_Group/UiGrid/";
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                run.Click(Hud + "/Anchor(Center)/UIMap/UI_CurMap/PanelList/Table/NPC_elder");
                run.WaitFor("Open my depot");
                // Link 2 opens the depot; link 3 travels.
                run.Click(Links + "NPCSelecLink2");
                run.WaitFor("UI_Storage");
                // The depot is closed so the map can be reopened and the elder spoken to again.
                run.Click(Hud + "/Anchor(Center)/UIMainMenu/Btn_CloseMenu");
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                run.Click(Hud + "/Anchor(Center)/UIMap/UI_CurMap/PanelList/Table/NPC_elder");
                run.WaitFor("Take me to Ember Gorge");
                run.Click(Links + "NPCSelecLink3");
                run.WaitFor("Label_MapName  label \"Ember Gorge");
                Assert.Equal(2, role.MapId);
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 30f));
                // Map 2's boss intro runs 20 s; it is left to end before the client is torn down.
                run.Wait(21);
            }
        }

        [Fact]
        public void TheWorldMapWalksThroughThePortalToAnotherMap()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                // A long way is ridden: the role gets on its horse first, once the server's mount has arrived.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => UnitySingleton<DataManager>.Instance.CurMountList.ID > 0, 30f));
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_Mount");
                // The walk starts only once the role is mounted.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => PlayerManager.Instance.GetMainPlayer().RState == RoleState.State_Mount, 10f));
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                run.WaitFor("NPC_elder  toggle off");
                run.Click(Hud + "/Anchor(Center)/UIMap/Btn_World");
                run.Click(Hud + "/Anchor(Center)/UIMap/UI_WorldMap/mapPanel/map2");
                // This text shows once map 2 is chosen.
                run.WaitFor("VIP flights left");
                run.Click(Hud + "/Anchor(Center)/UIMap/UI_WorldMap/minmap/Btn_FindWay");
                ArrivesThroughThePortal(run, role);
            }
        }

        /// <summary>ROLE comes out of Green Valley's portal in Ember Gorge (map 2) and its map loads.</summary>
        static void ArrivesThroughThePortal(ClientRun run, ServerStandIn.Role role)
        {
            run.WaitFor("Label_MapName  label \"Ember Gorge");
            Assert.Equal(2, role.MapId);
            // The role comes out at the portal's exit point.
            Assert.Equal(ServerStandIn.GameTcp.Portals[0].ToX, role.X);
            Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 30f));
            // Map 2's boss intro runs 20 s; it is left to end before the client is torn down.
            run.Wait(21);
        }

        [Fact]
        public void WalkingIntoThePortalTakesTheRoleToAnotherMap()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                // Green Valley's portal to Ember Gorge stands in its north-east corner, named over it.
                run.WaitFor("Label3  label \"Ember Gorge\"");
                // The guide appears first and is skipped before the role is dragged.
                run.WaitFor("GuideStart");
                run.Click(Hud + "/Anchor(Center)/UIGuide/Btn_Skeep");
                // Two drags, one along each axis, walk the role to the portal's corner.
                FightTests.Drag(0, 100, 3);
                FightTests.Drag(100, 0, 3);
                ArrivesThroughThePortal(run, role);
            }
        }

        [Fact]
        public void TheWorldMapFliesToAnotherMapForCoins()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                var role = run.RoleOf("acc1");
                int coins;
                // The fare is added under the lock and the new purse kept to check the charge.
                lock (run.Server.State) { role.Money += ServerStandIn.GameTcp.FLY_COINS; coins = role.Money; }
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => MonsterManager.Instance.InMonsterList(900001), 30f));
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                run.WaitFor("NPC_elder  toggle off");
                run.Click(Hud + "/Anchor(Center)/UIMap/Btn_World");
                run.Click(Hud + "/Anchor(Center)/UIMap/UI_WorldMap/mapPanel/map2");
                // With no VIP flights the trip must be paid in coins.
                run.WaitFor("VIP flights left: 0/0");
                run.Click(Hud + "/Anchor(Center)/UIMap/UI_WorldMap/minmap/Btn_CostTransmit");
                run.WaitFor("Fly there for 10 coins?");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                string screen = run.WaitFor("Label_MapName  label \"Ember Gorge (Line 1)\"");
                // Arriving closes the world map.
                Assert.DoesNotContain("UI_WorldMap", screen);
                Assert.Equal(2, role.MapId);
                Assert.Equal(coins - ServerStandIn.GameTcp.FLY_COINS, role.Money);
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 30f));
                // Map 2's boss intro runs 20 s; it is left to end before the client is torn down.
                run.Wait(21);
            }
        }
    }
}
