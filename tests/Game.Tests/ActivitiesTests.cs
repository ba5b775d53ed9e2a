using Xunit;

namespace Game.Tests
{
    /// <summary>Quests and activities: J48-J63.</summary>
    public class ActivitiesTests
    {
        const string HUD = "MainUI/Camera/Anchor/Panel";

        const string Log = HUD + "/Anchor(Center)/UIMainMenu/UI_08TaskLog";

        // J52: the quest log lists the role's quests from the server; a side quest given up goes
        // back to the available list, on the screen and on the server.
        [Fact]
        public void QuestLogShowsQuestsAndGivesUpASideQuest()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("qst52");
                run.Wait(3);
                run.Click(HUD + "/Anchor(Top)/FountionBtnList/Btn_QuestInfo");
                string screen = run.WaitFor("Wolves at the Gate");
                Assert.Contains("A Hunter's Errand", screen);
                run.Click(Log + "/QuestList/Panel_Task/Table/QuestListItem_1_101");
                run.WaitFor("Slay wolves(0 / 3 )");
                run.Click(Log + "/QuestList/Panel_Task/Table/QuestListItem_2_201");
                run.WaitFor("The old hunter wants proof of a wolf hunt.");
                run.Click(Log + "/QuestDetail/Btn_GiveUp");
                run.Wait(1);
                var role = run.RoleOf("qst52");
                Assert.DoesNotContain(role.Activities.Quests, q => q.TaskId == 201);
                run.Click(Log + "/QuestList/Chose/Check_NoAccept");
                screen = run.WaitFor("Available Quests");
                Assert.Contains("QuestReciveListItem_2_201", screen);
            }
        }

        const string Calendar = HUD + "/Anchor(Center)/UI_Activity/UIActivity";
        const string Boss = HUD + "/Anchor(Center)/UI_OutSideBoss";

        // J48: the calendar opens with the activities and today's joins the server counts; joining
        // one uses up a join on the server.
        [Fact]
        public void ActivityCalendarListsActivitiesAndJoinsOne()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("act48");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                string screen = run.WaitFor("label_name  label \"Daily Quests\"");
                Assert.Contains("Alchemy", screen);
                Assert.Contains("label_joinNum  label \"10 / 10\"", screen);
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_02");
                run.WaitFor("Clear the wolf den outside the village.");
                Assert.Contains("label_joinNum  label \"2 / 2\"", run.Screen());
                run.Click(Calendar + "/Right/btn_Join");
                run.Wait(1);
                Assert.Equal(1, run.RoleOf("act48").Activities.Joined[3]);
            }
        }

        // J55: alchemy from the calendar: the first attempt of the day is free and the server pays
        // the gold for the role's level.
        [Fact]
        public void AlchemyTurnsAFreeAttemptIntoGold()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("alc55");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_01");
                run.Click(Calendar + "/Right/btn_Join");
                string screen = run.WaitFor("label_gold  label \"5000\"");
                Assert.Contains("labelfree  label \"1\"", screen);
                run.Click(HUD + "/Anchor(Center)/UI_Alchemy/btn_alchemy");
                run.WaitFor("label_ticket  label \"10\"");
                var role = run.RoleOf("alc55");
                Assert.Equal(5000, role.Money);
                Assert.Equal(1, role.Activities.Joined[2]);
            }
        }

        // J62: the wanted button shows the bounties the server holds, with the role's posts left.
        [Fact]
        public void WantedListShowsPostedBounties()
        {
            using (var run = new ClientRun())
            {
                var bob = run.Server.State.AddAccount("bob62", "pw");
                var target = run.Server.State.AddRole(bob, "Grimtooth", 1, 0, 1);
                run.Server.State.Bounties.Add(new com.game.proto.BountyInfo
                {
                    awardCount = 50000, awardType = 1, pubTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    pubPlayerId = 1, pubPlayerName = "Someone", targetPlayerId = target.Id, targetPlayerName = target.Name,
                    targetPlayerJob = target.Job, targetPlayerLevel = target.Level, targetPlayerMapModelId = 0, finPlayerName = "",
                });
                run.EnterGame("wnt62");
                run.Click(HUD + "/Anchor(Top)/FountionBtnList/Btn_Wanted");
                string screen = run.WaitFor("Grimtooth  Lv1");
                Assert.Contains("Most Wanted", screen);
                Assert.Contains("Reward : 50000", screen);
                Assert.Contains("Posts left:  3 / 3", screen);
            }
        }

        const string Wanted = HUD + "/Anchor(Center)/UI_Wanted";

        // J62: a bounty is posted with an amount from the picker: the gold leaves the role on the
        // server and the new bounty heads the list.
        [Fact]
        public void BountyIsPostedWithAPickedAmount()
        {
            using (var run = new ClientRun())
            {
                var bob = run.Server.State.AddAccount("bob62b", "pw");
                run.Server.State.AddRole(bob, "Grimtooth", 1, 0, 1);
                var role = EnterWithOwnRole(run, "wnt62b", r => r.Money = 25000);
                run.Click(HUD + "/Anchor(Top)/FountionBtnList/Btn_Wanted");
                run.WaitFor("Posts left:  3 / 3");
                run.Type(Wanted + "/left/wantedPerson/input", "Grimtooth");
                run.Click(Wanted + "/left/btn_addMoney");
                run.WaitFor("Most Wanted");
                run.Click(Wanted + "/right/FoeMoneyPanel/uiPanel/grid/WantedMoneyItem(Clone)");
                // A typed amount below the gold list's lowest is refused by the client.
                run.Type(Wanted + "/left/wantedMoney/input", "5000");
                run.Click(Wanted + "/left/btn_sendWanted");
                run.WaitFor("The reward must be between 10000 and 50000.");
                run.Type(Wanted + "/left/wantedMoney/input", "10000");
                run.Click(Wanted + "/left/btn_sendWanted");
                string screen = run.WaitFor("Grimtooth  Lv1");
                Assert.Contains("Reward : 10000", screen);
                Assert.Contains("Posts left:  2 / 3", screen);
                Assert.Equal(15000, role.Money);
            }
        }

        const string Meditation = HUD + "/Anchor(Center)/UI_Meditation";

        // J54: the meditation button shows the time the server has banked and its rewards (1790 exp a
        // minute, the client's own rule); meditating starts on the server, and claiming pays the exp
        // and clears the time.
        [Fact]
        public void MeditationShowsBankedTimeStartsAndClaims()
        {
            using (var run = ClientRun.EnterWithRoleOn("med54", "Meda", 1, 20))
            {
                var role = run.RoleOf("med54");
                lock (run.Server.State) { role.Activities.MeditationMinutes = 90; }
                run.Click(HUD + "/Anchor(Center)/UI_Menu/Btn_Meditation");
                string screen = run.WaitFor("label_time  label \"1 h 30 min\"");
                Assert.Contains("label_exp  label \"161100\"", screen);
                Assert.Contains("label  label \"Meditate\"", screen);
                run.Click(Meditation + "/btn/btn_Meditation");
                run.WaitFor("label  label \"Stop Meditating\"");
                Assert.True(role.Activities.MeditatingSince.HasValue);
                run.Click(Meditation + "/btn/btn_X1Exp");
                // 161100 exp at the level cap (20) goes to peak exp (J34).
                run.WaitFor("label_time  label \"0 min\"");
                Assert.Equal(0, role.Exp);
                Assert.Equal(0, role.Activities.MeditationMinutes);
                // The menu hidden by the first choice comes back from Btn_004: meditation opens again.
                run.Click(Meditation + "/btn/btn_Meditation");
                run.WaitFor("label  label \"Meditate\"");
                lock (run.Server.State) { role.Activities.MeditationMinutes = 30; }
                run.Click(Meditation + "/btn_close");
                Assert.DoesNotContain("UI_Menu", run.Screen());
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_004");
                run.Click(HUD + "/Anchor(Center)/UI_Menu/Btn_Meditation");
                run.WaitFor("label_time  label \"30 min\"");
                run.Click(Meditation + "/btn/btn_X1Exp");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => role.Activities.MeditationMinutes == 0, 10f));
            }
        }

        const string DayAction = HUD + "/Anchor(Center)/UI_Activity/UIDayAction";

        // J49: the liveness tab shows today's tasks and points from what the role did on the server;
        // a chest it has the points for is claimed and paid.
        [Fact]
        public void LivenessShowsTodaysPointsAndClaimsAChest()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("liv49");
                var role = run.RoleOf("liv49");
                lock (run.Server.State)
                {
                    role.Activities.Joined[2] = 1;
                    role.Activities.Joined[3] = 1;
                }
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(HUD + "/Anchor(Center)/UI_Activity/UIButtons/Btn_DayAction");
                string screen = run.WaitFor("activelabel  label \"Liveness today: 10\"");
                Assert.Contains("Clear the Wolf Den", screen);
                Assert.Contains("progress  label \"1/2\"", screen);
                Assert.Contains("label  label \"Needs 50\"", screen);
                run.Click(DayAction + "/RewardPancel/UIGrid/ActionReward1/btn_choose");
                screen = run.WaitFor("label  label \"Claimed\"");
                // The chest still out of reach keeps its cost after the other is claimed.
                Assert.Contains("label  label \"Needs 50\"", screen);
                Assert.Contains(1, role.Activities.LivenessClaimed);
                Assert.Equal(2000, role.Money);
            }
        }

        const string CallBack = HUD + "/Anchor(Center)/UI_Activity/UICallBackAction/UIPancel/UIGrid";

        // J51: the call-back tab lists what the role missed yesterday by the server's record; paying
        // gold recovers three quarters of the missed rewards, and the row turns grey; a call-back
        // without the gold or with nothing left to call back is refused with its text.
        [Fact]
        public void MissedWolfDenRunsAreCalledBackForGold()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWithOwnRole(run, "cbk51", r =>
                {
                    // Yesterday it ran the Wolf Den (2 a day) not once.
                    r.Activities.Day = System.DateTime.UtcNow.Date.AddDays(-1);
                    r.Money = 2500;
                });
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(HUD + "/Anchor(Center)/UI_Activity/UIButtons/Btn_CallBackAction");
                string screen = run.WaitFor("eventname  label \"Wolf Den\"");
                Assert.Contains("eventtimes  label \"Missed yesterday: 2\"", screen);
                run.Click(CallBack + "/Action3/btn_callbackgold");
                run.WaitFor("Pay 2000 Gold to recover what you missed?");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("Recovered 750 exp.");
                lock (run.Server.State)
                {
                    Assert.Equal(2500 - 2000 + 450, role.Money);
                    Assert.False(role.Activities.Missed.ContainsKey(3));
                }
                run.Click(CallBack + "/Action2/btn_callbackgold");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("You do not have enough coins.");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.Click(CallBack + "/Action3/btn_callbackgold");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("There is nothing of this activity to call back.");
                Assert.Equal(4, role.Activities.Missed[2]);
            }
        }

        // J63: the champion's statue by the start point offers worship of the strongest role; worshipping
        // with gold uses up one of the day's worships on the server and pays exp.
        [Fact]
        public void ChampionIsWorshippedAtTheStatue()
        {
            using (var run = new ClientRun())
            {
                var champion = run.Server.State.AddRole(run.Server.State.AddAccount("bob63", "pw"), "Ironfist", 1, 0, 1);
                champion.Power = 900;
                champion.Level = 3;
                var role = EnterWithOwnRole(run, "wsp63", r => r.Money = 1500);
                run.WaitFor("Label_MapName  label \"Green Valley");
                run.Wait(2);
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                run.WaitFor("NPC_statue  toggle off");
                run.Click(HUD + "/Anchor(Center)/UIMap/UI_CurMap/PanelList/Table/NPC_statue");
                run.WaitFor("Worship the champion");
                run.Click(HUD + "/Anchor(Center)/UI_07TaskNPC/TaskMenu_01/Task_Group/UiGrid/NPCSelecLink1");
                string screen = run.WaitFor("NameLabel  label \"Ironfist\"");
                Assert.Contains("WorshipNum  label \"Worshipped today: 0/3\"", screen);
                Assert.Contains("AttackLabel  label \"900\"", screen);
                run.Click(HUD + "/Anchor(Center)/UIWorship(Clone)/Btn_Gold");
                run.WaitFor("WorshipNum  label \"Worshipped today: 1/3\"");
                lock (run.Server.State)
                {
                    Assert.Equal(500, role.Money);
                    Assert.Equal(1, role.Activities.Worshipped);
                }
            }
        }

        // J57: mining from the calendar: the mine's window leads into the crystal mine, which shows the
        // day's digs left; a tap on its vein digs (one left less, the ore in the bag), with no digs left it is refused
        // with its text; leaving goes back to the field.
        [Fact]
        public void CrystalMineIsEnteredDugAndLeft()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("min57");
                var role = run.RoleOf("min57");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_06");
                run.WaitFor("Dig crystal ore in the mine a few times a day.");
                run.Click(Calendar + "/Right/btn_Join");
                run.WaitFor("introduceLabel  label \"A cave of crystal veins: each vein dug gives a strengthening stone.\"");
                run.Click(HUD + "/Anchor(Center)/UI_Mining/Btn_Join");
                run.WaitFor("Label_MapName  label \"Crystal Mine");
                run.WaitFor("residueLabel  label \"5\"");
                Assert.Equal(ServerStandIn.GameTcp.MINE_MAP, role.MapModelId);
                run.Tap("DynamicObject/M_900003");
                run.WaitFor("residueLabel  label \"4\"");
                Assert.Contains(role.Bag, i => i.modelId == ServerStandIn.GameTcp.MINE_ORE);
                lock (run.Server.State) role.Activities.Mined = ServerStandIn.GameTcp.MINE_DIGS;
                run.Tap("DynamicObject/M_900003");
                run.WaitFor("No digs are left today.");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                run.WaitFor("Label_MapName  label \"Green Valley");
                Assert.Equal(ServerStandIn.GameState.MAP_ID, role.MapModelId);
            }
        }

        // J56: the field boss activity lists the bosses with the state the server pushed: one up,
        // one back in about an hour. The Wolf King stands on its map: flown to from the list and
        // struck from the skill bar, its damage ranking shows; its fall is told, the list shows
        // when it comes back, and its return is told.
        [Fact]
        public void FieldBossListShowsWhichBossesAreUpAndOneIsSlain()
        {
            using (var run = new ClientRun())
            {
                run.Server.State.FieldBosses[30102] = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 3600 * 1000;
                var role = EnterWithOwnRole(run, "bos56", r =>
                {
                    r.Money = 100;
                    ClientRun.Arm(r);
                });
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_03");
                run.WaitFor("Mighty bosses roam the wilds");
                run.Click(Calendar + "/Right/btn_Join");
                string screen = run.WaitFor("label_name  label \"Stone Golem\"");
                Assert.Contains("label_name  label \"Wolf King\"", screen);
                Assert.Contains("label_time  label \"Up now\"", screen);
                Assert.Matches("label_time  label \"00:59:[0-9]{2}\"", screen);
                run.Click(Boss + "/uipanel/grid/BossItem00");
                run.Click(Boss + "/btn_transform");
                run.WaitFor("Wolf King");
                FightTests.Drag(0, 100, 3);
                for (int press = 0; press < 200 && !run.Screen().Contains("has slain the Wolf King!"); press++)
                {
                    run.Click(HUD + "/Anchor(BottomRight)/Skills/Item_Skill2");
                    run.Wait(0.5f);
                }
                screen = run.WaitFor(role.Name + " has slain the Wolf King!");
                Assert.Contains("labelRank  label \"" + role.Name + "\"", screen);
                Assert.Contains("labelhurt  label \"60(100%)\"", screen);
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_03");
                run.Click(Calendar + "/Right/btn_Join");
                screen = run.WaitFor("label_time  label \"00:29:");
                Assert.DoesNotContain("Up now", screen);
                // Its return is told.
                lock (run.Server.State) { run.Server.Tcp.Monsters.Find(m => m.ModelId == 30101 && m.Dead).RespawnAt = System.DateTime.UtcNow; }
                run.WaitFor("The Wolf King has returned!");
            }
        }

        // J58: the demon tower opens from the calendar with the floors the role has cleared and the
        // best climb on the server; sweeping runs through the cleared floors, paid by the server.
        [Fact]
        public void DemonTowerShowsClearedFloorsAndSweepsThem()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("twr58");
                var role = run.RoleOf("twr58");
                lock (run.Server.State)
                {
                    role.Activities.TowerCleared = 2;
                    role.Money = 1000;
                }
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_04");
                run.WaitFor("Climb the tower floor by floor");
                run.Click(Calendar + "/Right/btn_Join");
                string screen = run.WaitFor("MyNumLabel  label \"Floor 2\"");
                Assert.Contains("SweepNum  label \"0/2\"", screen);
                // Floor 3, the next to challenge, is selected and its advised power shown.
                Assert.Contains("AttackLabel  label \"4500\"", screen);
                run.Click(HUD + "/Anchor(Center)/UIBrushTower(Clone)/Btn_Sweep");
                run.WaitFor("SweepNum  label \"2/2\"");
                Assert.Equal(2, role.Activities.TowerSwept);
                Assert.Equal(1300, role.Money);
            }
        }

        // J58: challenging the demon tower leads into its first floor with its wolves counted; a
        // blessing bought there with gold raises the role's power on the server (a second is refused); the skill bar
        // clears the floor: its reward window's Next leads to floor 2; leaving goes back to the
        // field and the tower shows the floor reached.
        [Fact]
        public void DemonTowerIsEnteredBlessedClearedAndLeft()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWithOwnRole(run, "twr58b", r =>
                {
                    r.Money = 150;
                    ClientRun.Arm(r);
                });
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_04");
                run.Click(Calendar + "/Right/btn_Join");
                run.WaitFor("MyNumLabel  label \"Floor 0\"");
                run.Click(HUD + "/Anchor(Center)/UIBrushTower(Clone)/Btn_Dekaron");
                run.WaitFor("Label_MapName  label \"Demon Tower");
                run.WaitFor("NumLab  label \"Monsters left：6\"");
                int power = role.Power;
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_009");
                run.WaitFor("100 gold or 10 gems");
                run.Click(HUD + "/Anchor(Center)/UIBuyBuff(Clone)/Btn_GoldBuy");
                run.Wait(1);
                lock (run.Server.State)
                {
                    Assert.Equal(50, role.Money);
                    Assert.Equal(power + System.Math.Max(1, power / 5), role.Power);
                }
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_009");
                run.Click(HUD + "/Anchor(Center)/UIBuyBuff(Clone)/Btn_GoldBuy");
                run.WaitFor("The blessing is already on you until you leave the tower.");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                // The skill's cooldown runs on the clock (GameApp.ServerTime), so it is pressed
                // until it strikes again; each strike picks the nearest wolf and walks to it.
                for (int press = 0; press < 600 && role.Activities.TowerCleared == 0; press++)
                {
                    run.Click(HUD + "/Anchor(BottomRight)/Skills/Item_Skill2");
                    run.Wait(0.5f);
                }
                string screen = run.WaitFor("UITowerReword");
                Assert.Contains("NumLab  label \"Monsters left：0\"", screen);
                Assert.Equal(1000 + 50, role.Money);
                run.Click(HUD + "/Anchor(Center)/UITowerReword(Clone)/Btn_Next");
                run.WaitFor("NumLab  label \"Monsters left：7\"");
                Assert.Equal(2, role.Activities.TowerFloor);
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("Label_MapName  label \"Green Valley");
                Assert.Equal(0, role.Activities.TowerFloor);
                Assert.Equal(0, role.Activities.TowerBuffPower);
                run.WaitFor("miniMap  texture \"map1\"");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_04");
                run.Click(Calendar + "/Right/btn_Join");
                run.WaitFor("MyNumLabel  label \"Floor 1\"");
            }
        }

        // J59: the arena opens from the calendar with the role's place in the server's ranking and
        // the champions ranked above it; a challenge bought without the diamonds is refused with its text.
        [Fact]
        public void ArenaShowsRankAndOpponents()
        {
            using (var run = new ClientRun())
            {
                var bob = run.Server.State.AddAccount("bob59", "pw");
                var champion = run.Server.State.AddRole(bob, "Ironfist", 1, 0, 1);
                champion.Activities.ArenaRank = 1;
                champion.Power = 4321;
                run.EnterGame("arn59");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_05");
                run.WaitFor("Duel the champions above you");
                run.Click(Calendar + "/Right/btn_Join");
                string screen = run.WaitFor("NameLaebl  label \"Ironfist\"");
                Assert.Contains("RLabel  label \"Rank 1\"", screen);
                Assert.Contains("4321", screen);
                Assert.Contains("RLabel  label \"2\"", screen);
                Assert.Contains("NumLabel  label \"Challenges left today: 5\"", screen);
                Assert.Equal(2, run.RoleOf("arn59").Activities.ArenaRank);
                run.Click(HUD + "/Anchor(Center)/UIContest(Clone)/Btn_Buy");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("You do not have enough diamonds.");
                Assert.Equal(0, run.RoleOf("arn59").Activities.ArenaBought);
            }
        }

        // Into the game with a role made beforehand on the server (to give it what a new role lacks).
        static ServerStandIn.Role EnterWithOwnRole(ClientRun run, string account, System.Action<ServerStandIn.Role> setUp)
        {
            var role = run.Server.State.AddRole(run.Server.State.AddAccount(account, "pw"), "Hunter" + account, 1, 1, 5004);
            setUp(role);
            run.EnterFromRoleList(account);
            return role;
        }

        // J59: a challenge in the arena is fought on the server by power: the stronger challenger
        // takes the champion's rank, uses up a challenge and is paid; the result and the new list show.
        [Fact]
        public void ArenaChallengeWonTakesTheChampionsRank()
        {
            using (var run = new ClientRun())
            {
                var champion = run.Server.State.AddRole(run.Server.State.AddAccount("bob59b", "pw"), "Ironfist", 1, 0, 1);
                champion.Activities.ArenaRank = 1;
                champion.Power = 10;
                var role = EnterWithOwnRole(run, "arn59b", r =>
                {
                    // A weapon worn (the arena asks for one), which gives more power than the champion's.
                    var sword = r.Bag.Find(i => i.modelId == ServerStandIn.GameState.START_SWORD);
                    r.Bag.Remove(sword);
                    sword.equipAttribute = new com.game.proto.ItemEquipAttribute { equipPos = 10 };
                    r.Equips.Add(sword);
                });
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_05");
                run.Click(Calendar + "/Right/btn_Join");
                run.WaitFor("NameLaebl  label \"Ironfist\"");
                run.Click(HUD + "/Anchor(Center)/UIContest(Clone)/Role0");
                run.WaitFor("Challenge Ironfist?");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("Victory! You now hold rank 1.");
                string screen = run.WaitFor("RLabel  label \"Rank 2\"");
                Assert.Contains("NumLabel  label \"Challenges left today: 4\"", screen);
                run.Click(HUD + "/Anchor(Center)/UIContest(Clone)/Btn_Recod");
                run.WaitFor("Hunterarn59b beat Ironfist and reached rank 1.");
                lock (run.Server.State)
                {
                    Assert.Equal(1, role.Activities.ArenaRank);
                    Assert.Equal(2, champion.Activities.ArenaRank);
                    Assert.Equal(2000, role.Money);
                }
            }
        }

        const string QuestBoard = Calendar + "/QuestRight";

        // J50: the calendar's daily quests show the board the server offers: the daily quest the
        // role already holds (to give up) and the one it may still take, with the day's quests left.
        [Fact]
        public void DailyQuestBoardListsHeldAndOfferedQuests()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("dly50");
                var role = run.RoleOf("dly50");
                lock (run.Server.State)
                {
                    role.Activities.Quests.Add(new ServerStandIn.RoleQuest { Chapter = 10, TaskId = 1002 });
                    role.Activities.DailyAccepted = 1;
                }
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_00");
                string screen = run.WaitFor("tasknumber  label \"Quests left today: 9/10\"");
                Assert.Contains("Wolf Cull", screen);
                Assert.Contains("The Great Hunt", screen);
                Assert.Contains("label  label \"Give Up\"", screen);
                Assert.Contains("label  label \"Accept\"", screen);
            }
        }

        // J50: refreshing a held daily quest costs bound gems on the server and raises its stars
        // (and the multiple of its rewards) on the board.
        [Fact]
        public void DailyQuestRefreshRaisesItsStarsAndRewards()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("dly50r");
                var role = run.RoleOf("dly50r");
                lock (run.Server.State)
                {
                    role.Activities.Quests.Add(new ServerStandIn.RoleQuest { Chapter = 10, TaskId = 1002 });
                    role.BindGold = 25;
                }
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_00");
                run.WaitFor("taskname  label \"The Great Hunt\"");
                run.Click(QuestBoard + "/UIPancel/UIGrid/101002/btn_crash");
                run.WaitFor("star3  sprite \"Star3\"");
                Assert.Equal(4, role.Activities.Quests.Find(q => q.TaskId == 1002).Quality);
                Assert.Equal(15, role.BindGold);
            }
        }

        // J53: the dungeon button lists the dungeons with the stars the server says the role has
        // earned in the one selected.
        [Fact]
        public void DungeonListShowsZonesAndEarnedStars()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("zon53");
                lock (run.Server.State) { run.RoleOf("zon53").Activities.ZoneStars[101] = 2; }
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_007");
                string screen = run.WaitFor("label_zoneName  label \"Forgotten Crypt\"");
                Assert.Contains("name  label \"Wolf Den\"", screen);
                Assert.Contains("label_usephysical  label \"5\"", screen);
                Assert.Contains("star01", screen);
                Assert.DoesNotContain("star02", screen.Substring(screen.IndexOf("zoneStars"), screen.IndexOf("zoneMap") - screen.IndexOf("zoneStars")));
            }
        }
    
        const string Tracker = HUD + "/Anchor(Left)/UITaskAndTeam/UIS/Panel/Grid";

        // J50: a daily quest accepted on the board uses up one of the day's quests on the server,
        // turns its button into "Give Up" and shows up in the HUD's quest tracker.
        [Fact]
        public void DailyQuestAcceptedOnTheBoardJoinsTheTracker()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("dly50b");
                run.WaitFor("QuestTrackItem_02_1_101_6");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                run.WaitFor("label_name  label \"Daily Quests\"");
                run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_00");
                run.WaitFor("tasknumber  label \"Quests left today: 10/10\"");
                run.Click(QuestBoard + "/UIPancel/UIGrid/101001/btn_Join");
                string screen = run.WaitFor("tasknumber  label \"Quests left today: 9/10\"");
                Assert.Contains("label  label \"Give Up\"", screen);
                var role = run.RoleOf("dly50b");
                Assert.Contains(role.Activities.Quests, q => q.TaskId == 1001);
                Assert.Equal(1, role.Activities.DailyAccepted);
                run.Click(HUD + "/Anchor(Center)/UI_Activity/btn_close");
                screen = run.WaitFor("QuestTrackItem_01_10_1001_2");
                Assert.Contains("Wolf Cull", screen);
            }
        }

        // J52: a quest offered in the tracker is taken from the NPC who gives it: the elder's talk
        // lists it, its detail's accept button takes it on the server and the tracker then shows
        // it in progress.
        [Fact]
        public void TrackerQuestIsTakenFromTheElder()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("qst52b");
                run.WaitFor("QuestTrackItem_14_3_301_1");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => MonsterManager.Instance.InMonsterList(900001), 30f));
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                run.WaitFor("NPC_elder  toggle off");
                run.Click(HUD + "/Anchor(Center)/UIMap/UI_CurMap/PanelList/Table/NPC_elder");
                run.WaitFor("Label  label \"Thinning the Pack\"");
                run.Click(HUD + "/Anchor(Center)/UI_07TaskNPC/TaskMenu_01/Task_Group/UiGrid/NPCSelecLink6");
                string screen = run.WaitFor("The pack has grown too large. Hunt five wolves.");
                Assert.Contains("Label  label \"Accept\"", screen);
                run.Click(HUD + "/Anchor(Center)/UI_07TaskNPC/TaskMenu_02/Btn_OK");
                screen = run.WaitFor("QuestTrackItem_06_3_301_1");
                Assert.Contains("Slay wolves(0/5)", screen);
                Assert.DoesNotContain("QuestTrackItem_14_3_301_1", screen);
                var role = run.RoleOf("qst52b");
                Assert.Contains(role.Activities.Quests, q => q.TaskId == 301);
            }
        }

        // J83: the first main quest appearing in the tracker starts the tutorial guide; its start
        // panel leads on to the talk step that explains the quest.
        [Fact]
        public void FirstQuestInTheTrackerStartsTheGuide()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("gde83");
                string screen = run.WaitFor("Welcome to Green Valley! Your first quest is waiting.");
                Assert.Contains("QuestTrackItem_02_1_101_6", screen);
                Assert.Contains("Wolves at the Gate", screen);
                run.Click(HUD + "/Anchor(Center)/UIGuide/GuideStart/BtnIndex1");
                screen = run.WaitFor("Wolves roam the valley. Defeat three of them to finish your first quest.");
                Assert.DoesNotContain("Welcome to Green Valley!", screen);
            }
        }
    }
}
