using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J10 fighting with skills and loot, J11 auto-fight, J13 death among monsters, J52 quest delivery, J60 team loot roll.</summary>
    public class FightTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Center = Hud + "/Anchor(Center)";
        const string Skill = Center + "/UIMainMenu/UI_06Skill/UISkill";
        const string Skills = Hud + "/Anchor(BottomRight)/Skills";
        const string Roll = Center + "/UI_Roll/rollList/rollItem00";

        /// <summary>A new role in the game with the welcome guide (which stops the joystick) skipped and its sword put on from the bag;
        /// above level 1 a role of that level entered from the role list.</summary>
        static ClientRun EnterArmed(string account, int level = 1)
        {
            var run = level > 1 ? ClientRun.EnterWithRoleOn(account, "Hero", 1, level) : new ClientRun();
            if (level == 1) run.EnterGame(account);
            run.WaitFor("GuideStart");
            run.Click(Center + "/UIGuide/Btn_Skeep");
            run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
            run.WaitFor("Icon_Sword");
            run.Click(Center + "/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem0");
            run.WaitFor("\"Put on\"");
            run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Bottom/Buttons/Btn_2");
            Assert.True(EngineDriver.RunUntil(() => PlayerManager.Instance.GetMainPlayer().GetEquipment(10) != null, 10f));
            run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
            return run;
        }

        /// <summary>What the host's drag does: holds the HUD joystick X, Y from its centre for SECONDS.</summary>
        internal static void Drag(float x, float y, float seconds)
        {
            GameObject stick = UIInputDriver.Find("Btn_MoveTouch/Btn_Dir");
            stick.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            EngineDriver.SetTouches(new Touch { position = Vector2.zero, phase = TouchPhase.Began });
            EngineDriver.RunFrames(1);
            EngineDriver.SetTouches(new Touch { position = new Vector2(x, y), phase = TouchPhase.Moved });
            EngineDriver.RunSeconds(seconds);
            EngineDriver.SetTouches();
            stick.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            EngineDriver.RunFrames(2);
        }

        static int Potions(ServerStandIn.Role role)
        {
            return role.Bag.Where(i => i.modelId == ServerStandIn.GameState.START_POTION).Sum(i => i.count);
        }

        // J10: a learned skill put on the bar starts a fight that kills a wolf (its HP on screen falls),
        // it drops loot for the killer and the quest tracker counts the kill.
        [Fact]
        public void ALearnedSkillKillsAWolfThatDropsLoot()
        {
            using (var run = EnterArmed("fgt10"))
            {
                var role = run.RoleOf("fgt10");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_SkillInfo");
                run.WaitFor("\"Learn\"");
                run.Click(Skill + "/Skill_Detail/Btn_LevelUp");
                run.WaitFor("Lab  label \"Level up\"");
                run.Click(Skill + "/Skill_Detail/Btn_Equip");
                run.Click(Skill + "/SkillEquip/Equip_Skill2");
                run.Click(Skill + "/SkillEquip/Btn_SureEquip");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                run.WaitFor("Sprit_Icon  sprite \"Skill_1002\"");
                Assert.Equal(1002, role.HotKeys[1]);
                Drag(100, 70, 2);
                run.Click(Skills + "/Item_Skill2");
                // The skill's blow starts the basic attacks on the wolf: its HP on screen falls
                // from 90 by 30 a blow until it dies.
                Assert.True(EngineDriver.RunUntil(() => run.Screen().Contains("HpLabel  label \"30\"") || run.Screen().Contains("HpLabel  label \"60\""), 60f));
                run.WaitFor("Slay wolves(1/3)");
                // The wolf's drop shows on the ground with its name, then the client picks it up (it
                // asks within 20 units once a second) into the bag and it leaves the ground.
                run.WaitFor("Label1  label \"Healing Potion\"");
                // A second after its death the wolf's damage numbers are cleared, before they fade.
                run.Wait(2);
                Assert.DoesNotContain("label \"-30\"", run.Screen());
                Assert.True(EngineDriver.RunUntil(() => Potions(role) == 6 && !run.Screen().Contains("Label1  label \"Healing Potion\""), 30f));
                lock (run.Server.State)
                {
                    Assert.DoesNotContain(run.Server.Tcp.Drops, d => d.Owners.Contains(role.Id));
                    Assert.Equal(30, role.Exp);
                }
            }
        }

        // J10: a role that played before (its skill on the bar's second slot, kept by the server
        // as a hot key) enters from the role list: the bar shows the skill and a blow from it
        // hits a wolf.
        [Fact]
        public void TheSkillBarShowsTheHotKeysOnEnteringFromTheRoleList()
        {
            using (var run = ClientRun.EnterWithRoleOn("fgt10e", "Hero", 1, 1, ClientRun.Arm))
            {
                string screen = run.WaitFor("Sprit_Icon  sprite \"Skill_1002\"");
                Assert.Contains("Item_Skill2\n              Sprit_Icon  sprite \"Skill_1002\"", screen.Replace("\r", ""));
                run.WaitFor("GuideStart");
                run.Click(Center + "/UIGuide/Btn_Skeep");
                Drag(100, 70, 2);
                run.Click(Skills + "/Item_Skill2");
                Assert.True(EngineDriver.RunUntil(() => run.Screen().Contains("HpLabel  label \"60\""), 30f), run.Screen());
            }
        }

        // J11: with the sword on, the HUD's Auto button fights the map's wolves on its own.
        [Fact]
        public void AutoFightKillsWolvesOnItsOwn()
        {
            using (var run = EnterArmed("fgt11", 2))
            {
                var role = run.RoleOf("fgt11");
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_AutoFight");
                run.WaitFor("Label  label \"Stop\"");
                run.WaitFor("Slay wolves(1/3)");
                Assert.True(role.Exp >= 30);
                Assert.Contains(run.Server.Tcp.Monsters, m => m.Dead);
            }
        }

        // J11: with only the MP box ticked (75%) and MP at 20/50, auto-fight drinks no healing
        // potion: the potions heal HP only (on map 2, no wolves).
        [Fact]
        public void AutoFightWithLowMpKeepsTheHealingPotions()
        {
            using (var run = ClientRun.EnterWithRoleOn("fgt11m", "Hero", 2, 2, r => { ClientRun.Arm(r); r.Mp = 20; }))
            {
                var role = run.RoleOf("fgt11m");
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/MainBtn/Function/Btn_AutoFightSet");
                run.Click(Center + "/UIAutoFight/CheckMp");
                run.Click(Center + "/UIAutoFight/Btn_OK");
                run.WaitFor("Label  label \"Stop\"");
                run.Wait(3);
                Assert.Equal(1, role.HotKeys[8]);
                Assert.Equal(5, Potions(role));
            }
        }

        // J13: a weak role walking among the wolves is slain, sees the death window and revives
        // where it fell for its gems; it runs back to town with a wolf after it, is slain again
        // there and the wolves walk back home; its window runs out after its 25 s and the server
        // returns it to town.
        [Fact]
        public void WolvesSlayARoleThatRevivesOnTheSpot()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("fgt13");
                var role = run.RoleOf("fgt13");
                run.WaitFor("GuideStart");
                run.Click(Center + "/UIGuide/Btn_Skeep");
                lock (run.Server.State)
                {
                    role.Hp = 10;
                    role.Gold = ServerStandIn.GameTcp.REVIVE_GEMS;
                }
                Drag(100, 70, 2.4f);
                run.WaitFor("You have fallen.");
                run.Click(Center + "/UI_DeathTip/btn_nowRelive");
                string screen = run.WaitFor("label_hp  label \"100/100\"");
                Assert.DoesNotContain("You have fallen.", screen);
                Assert.Equal(0, role.Gold);
                Assert.True(role.X > ServerStandIn.GameState.START_X + 5);
                // Bitten where it stands, back in town with a wolf after it (the server's wolves in
                // step with the walk), slain again, it lets the death window run out: the wolves walk home (the
                // client's too) and the server takes it back to town.
                var wolves = run.Server.Tcp.Monsters.FindAll(m => m.MapId == role.MapId);
                EngineDriver.WallClock = true;
                run.Wait(1f);
                Drag(-100, -70, 2.4f);
                Assert.True(EngineDriver.RunUntil(() => wolves.Exists(m => m.X < ServerStandIn.GameState.START_X + 5 && m.Z < ServerStandIn.GameState.START_Z + 5), 5f));
                lock (run.Server.State) { role.Hp = 10; }
                run.WaitFor("You have fallen.");
                float fell = UnityEngine.Time.time;
                Assert.True(EngineDriver.RunUntil(() => wolves.TrueForAll(m =>
                {
                    Vector3 at = MonsterManager.Instance.GetMonster(m.Id).transform.localPosition;
                    return m.X == m.HomeX && m.Z == m.HomeZ && Mathf.Abs(at.x - m.HomeX) < 1 && Mathf.Abs(at.z - m.HomeZ) < 1;
                }), 20f));
                EngineDriver.WallClock = false;
                Assert.True(EngineDriver.RunUntil(() => !run.Screen().Contains("You have fallen."), 60f));
                // Its 25 s count in FixedUpdate, on fixedDeltaTime.
                Assert.InRange(UnityEngine.Time.time - fell, 23f, 26f);
                Assert.Equal(0u, role.Hp);
                lock (run.Server.State) { run.Server.Tcp.ReturnDeadAt[role.Id] = System.DateTime.UtcNow; }
                run.WaitFor("label_hp  label \"100/100\"");
                Assert.Equal(ServerStandIn.GameState.START_X, role.X);
            }
        }

        // J52: a quest whose kill is counted is delivered to the elder: his talk lists it, its
        // Done button hands it in, the tracker drops it and its rewards are paid.
        [Fact]
        public void AKillQuestIsDeliveredToTheElder()
        {
            using (var run = new ClientRun())
            {
                ServerStandIn.Role role;
                lock (run.Server.State)
                {
                    role = run.Server.State.AddRole(run.Server.State.AddAccount("fgt52", "pw"), "Hunter", 1, 1, 5004);
                    role.Activities.QuestsGiven = true;
                    role.Activities.Quests.Add(new ServerStandIn.RoleQuest { Chapter = 1, TaskId = 101 });
                    var errand = new ServerStandIn.RoleQuest { Chapter = 2, TaskId = 201, State = 1 };
                    errand.Progress[30001] = 1;
                    role.Activities.Quests.Add(errand);
                }
                run.EnterFromRoleList("fgt52");
                run.WaitFor("A Hunter's Errand\\nReport to Elder Rowan to hand it in");
                Assert.True(EngineDriver.RunUntil(() => MonsterManager.Instance.InMonsterList(900001), 30f));
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/TouchMini");
                run.WaitFor("NPC_elder  toggle off");
                run.Click(Center + "/UIMap/UI_CurMap/PanelList/Table/NPC_elder");
                string screen = run.WaitFor("Label  label \"A Hunter's Errand\"");
                string[] lines = screen.Split('\n');
                int at = System.Array.FindIndex(lines, l => l.Contains("Label  label \"A Hunter's Errand\""));
                string link = lines.Take(at).Last(l => l.Contains("NPCSelecLink")).Trim();
                run.Click(Center + "/UI_07TaskNPC/TaskMenu_01/Task_Group/UiGrid/" + link);
                run.WaitFor("Label  label \"Done\"");
                run.Click(Center + "/UI_07TaskNPC/TaskMenu_02/Btn_OK");
                Assert.True(EngineDriver.RunUntil(() => !run.Screen().Contains("QuestTrackItem_06_2_201_1"), 10f));
                Assert.Contains(2201, role.Activities.Done);
                Assert.Equal(30, role.Money);
                Assert.Equal(50, role.Exp);
            }
        }

        // J60: a kill in a team is rolled for: the roll window shows the drop, Roll answers it and
        // the highest roll of the two members takes the goods.
        [Fact]
        public void ATeamRollsForTheDropOfAKill()
        {
            using (var run = EnterArmed("fgt60", 2))
            {
                var me = run.RoleOf("fgt60");
                ServerStandIn.Role cara;
                lock (run.Server.State)
                {
                    cara = run.Server.State.AddRole(run.Server.State.AddAccount("acc-Cara", "pw"), "Cara", 1, 1, 1);
                    cara.Trade.Online = true;
                    var team = new ServerStandIn.Team { Id = 60, Leader = me.Id };
                    team.Members.Add(me.Id);
                    team.Members.Add(cara.Id);
                    me.Trade.Team = team;
                    cara.Trade.Team = team;
                }
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_AutoFight");
                string screen = run.WaitFor("rollItem00");
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_AutoFight");
                Assert.Contains("label_name  label \"Healing Potion\"", screen);
                run.Click(Roll + "/btn_roll");
                Assert.True(EngineDriver.RunUntil(() => !run.Screen().Contains("rollItem00"), 10f));
                var roll = run.Server.Tcp.Rolls.First();
                Assert.True(EngineDriver.RunUntil(() => { lock (run.Server.State) return roll.Winner != 0; }, 10f));
                lock (run.Server.State)
                {
                    Assert.Equal(roll.Rolls.Values.Max(), roll.Rolls[roll.Winner]);
                    Assert.Equal(5 + 1, Potions(roll.Winner == me.Id ? me : cara));
                    Assert.Equal(5, Potions(roll.Winner == me.Id ? cara : me));
                }
            }
        }

        // J09/J83: auto-fight opens at level 2 (functionuselimit): refused at level 1, a kill's exp
        // lifts the role to level 2, the unlock window shows and its button flies the Auto button in.
        [Fact]
        public void TheLevelThatOpensAutoFightShowsItsUnlock()
        {
            using (var run = EnterArmed("fun83"))
            {
                var role = run.RoleOf("fun83");
                lock (run.Server.State) { role.Exp = 290; }
                Assert.DoesNotContain("Btn_AutoFight", run.Screen());
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/MainBtn/Function/Btn_AutoFightSet");
                run.WaitFor("Auto-fight opens at level 2.");
                Drag(100, 70, 2);
                run.Click(Skills + "/Item_Skill1");
                string screen = run.WaitFor("New function: Auto-fight");
                Assert.Contains("The Auto button now fights the monsters around you on its own.", screen);
                Assert.Contains("Label_Lv  label \"2\"", screen);
                run.Click(Center + "/UINewFunction/BtnAction");
                screen = run.WaitFor("Label  label \"Auto\"");
                Assert.Matches(@"Btn_AutoFight\s+Label  label ""Auto""", screen);
                Assert.DoesNotContain("New function", screen);
                Assert.Equal(2, role.Level);
            }
        }
    }
}
