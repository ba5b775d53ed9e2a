using ServerStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guild (J64, J65): browse, apply, create, notice, dismiss.</summary>
    public class GuildTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Trade = Hud + "/Anchor(Center)/UIMainMenu/UI_TradeUnion";
        const string Manage = Trade + "/TradeManager";

        /// <summary>
        /// Every test reaches the guild window through this HUD button.
        /// </summary>
        static void OpenGuild(ClientRun run)
        {
            run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_AssociationInfo");
        }

        static void CreateGuild(ClientRun run, string name)
        {
            run.Click(Trade + "/TradeList/Btn_01");
            run.Type(Trade + "/TradeList/CreateTrade/Input_TradeName", name);
            run.Click(Trade + "/TradeList/CreateTrade/Btn_Create");
        }

        /// <summary>Opens the guild window of a role without a guild and founds the guild NAME there; the server's guild.</summary>
        static Guild FoundGuild(ClientRun run, string name)
        {
            OpenGuild(run);
            run.WaitFor("Create a guild");
            CreateGuild(run, name);
            run.WaitFor("name  label \"" + name + "\"");
            // The server thread changes guilds, so the lookup is done under its lock.
            lock (run.Server.State)
            {
                return run.Server.State.Guilds.FindByName(name);
            }
        }

        [Fact]
        public void BrowseApplyThenFoundOwnGuild()
        {
            using (var run = new ClientRun())
            {
                // Ravens belongs to another account, so there is a guild in the list to apply to.
                Guild ravens;
                lock (run.Server.State)
                {
                    Account bob = run.Server.State.AddAccount("bob", "pw");
                    ravens = run.Server.State.Guilds.Create("Ravens", run.Server.State.AddRole(bob, "Bobby", 1, 1, 1));
                }
                run.EnterGame("acc1");
                OpenGuild(run);
                run.WaitFor("Label_Name  label \"Ravens\"");
                run.Click(Trade + "/TradeList/TradeListPanel/Grid/Item_Trade1");
                run.WaitFor("Label_bApply  label \"Applied\"");
                lock (run.Server.State)
                {
                    Assert.Single(ravens.Applicants);
                }

                CreateGuild(run, "Lions");
                run.WaitFor("name  label \"Lions\"");
                lock (run.Server.State)
                {
                    Guild lions = run.Server.State.Guilds.FindByName("Lions");
                    Assert.NotNull(lions);
                    Assert.Equal(GuildMember.LEADER, lions.Members[0].Job);
                    // Founding a guild of one's own drops the pending application to Ravens.
                    Assert.Empty(ravens.Applicants);
                }
            }
        }

        [Fact]
        public void LeaderSetsNoticeAndDismissesTheGuild()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                OpenGuild(run);
                run.WaitFor("Create a guild");
                CreateGuild(run, "Lions");
                run.WaitFor("No notice yet.");

                run.Click(Manage + "/TradeInfo/Notice/Btn_Option");
                run.Type(Manage + "/TradeNotice/Input_Notice", "Welcome all");
                run.Click(Manage + "/TradeNotice/Btn_MakeSure");
                run.WaitFor("Label_Notice  label \"Welcome all\"");
                lock (run.Server.State)
                {
                    Assert.Equal("Welcome all", run.Server.State.Guilds.FindByName("Lions").Notice);
                }

                // The leader's job shows on the member tab, and the dismiss button is there too.
                run.Click(Manage + "/BtnCheck_/2Checkbox_Member");
                run.WaitFor("Label_Job  label \"Leader\"");
                run.Click(Manage + "/TradeMember/ButtonBottom/Btn_2");
                run.WaitFor("Dismiss the guild?");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("The guild has been dismissed.");
                lock (run.Server.State)
                {
                    Assert.Empty(run.Server.State.Guilds.All);
                }
            }
        }
        /// <summary>J65: the leader takes an applicant in, promotes him, levels the guild up and kicks him.</summary>
        [Fact]
        public void LeaderTakesAnApplicantPromotesLevelsUpAndKicks()
        {
            using (var run = new ClientRun())
            {
                ServerStandIn.Role bobby;
                lock (run.Server.State)
                {
                    bobby = run.Server.State.AddRole(run.Server.State.AddAccount("bob", "pw"), "Bobby", 1, 1, 1);
                }
                run.EnterGame("acc1");
                Guild lions = FoundGuild(run, "Lions");
                lock (run.Server.State)
                {
                    // The applicant is put straight into the server's list. The funds cover the
                    // level-up below.
                    lions.Applicants.Add(bobby);
                    lions.Money = 100000;
                }

                run.Click(Manage + "/BtnCheck_/2Checkbox_Member");
                run.Click(Manage + "/TradeMember/ButtonBottom/Checkbox_Audit");
                run.WaitFor("Label_Name  label \"Bobby\"");
                run.Click(Manage + "/TradeAudit/AuditPanel/Grid/ItemTradeAudit(Clone)/Btn_OK");
                run.Click(Manage + "/TradeAudit/Audit_Back");
                // The approved member's row appears on the member tab once the audit view is
                // closed.
                run.WaitFor("Member_01_1");
                run.Click(Manage + "/TradeMember/MemberPanel/Grid/Member_01_1");
                run.Click(Manage + "/TradeMember/ButtonRight/btn_uppos");
                run.WaitFor("Label_Job  label \"Elder\"");

                run.Click(Manage + "/BtnCheck_/1Checkbox_Info");
                run.Click(Manage + "/TradeInfo/Information/Btn_Updata");
                // At level 2 the window shows the next level's limit, so this text proves the
                // guild is at level 2.
                run.WaitFor("Level 3: up to 40 members");
                lock (run.Server.State)
                {
                    Assert.Equal(2, lions.Level);
                    Assert.Equal(GuildMember.ELDER, lions.Member(bobby.Id).Job);
                }

                run.Click(Manage + "/BtnCheck_/2Checkbox_Member");
                run.Click(Manage + "/TradeMember/MemberPanel/Grid/Member_01_1");
                run.Click(Manage + "/TradeMember/ButtonRight/btn_kick");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                // This gives the kick time to reach the server before the info tab is reloaded.
                run.Wait(1);
                run.Click(Manage + "/BtnCheck_/1Checkbox_Info");
                // Only the leader is left, out of 30 at level 2.
                run.WaitFor("member  label \"1/30\"");
                lock (run.Server.State)
                {
                    Assert.Null(lions.Member(bobby.Id));
                }
            }
        }

        /// <summary>J66: the guild buff is claimed (kept across the tabs), a locked activity names its level, a card is drawn, a prayer is made and rewarded, the tree is watered, the leader raises the treasury; reopened, the window keeps the buff claimed.</summary>
        [Fact]
        public void LeaderClaimsTheBuffAndRaisesTheTreasury()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                Guild lions = FoundGuild(run, "Lions");
                lock (run.Server.State)
                {
                    // 6000 is used up exactly by the two level-ups and the treasury upgrade below,
                    // as the 0 asserted at the end shows.
                    lions.Money = 6000;
                    // The prayer shows a cost of 1000. With that spent, the role's money at the
                    // end is the tree's gold alone.
                    run.RoleOf("acc1").Money = 1000;
                }
                run.Click(Manage + "/TradeInfo/TradeBuff/Btn_GetBuff");
                run.WaitFor("label  label \"Buff claimed today\"");
                // Switching tabs away and back checks that the claimed buff is kept, not just
                // drawn once.
                run.Click(Manage + "/BtnCheck_/2Checkbox_Member");
                run.WaitFor("Label_Job  label \"Leader\"");
                run.Click(Manage + "/BtnCheck_/1Checkbox_Info");
                run.Wait(1);
                Assert.Contains("label  label \"Buff claimed today\"", run.Screen());
                run.Click(Manage + "/TradeInfo/TradeActivities/Panel/Gurid/ActivitiesItem2");
                // At level 1 the shop is locked, and its message names the level that opens it.
                run.WaitFor("The guild opens this at level 2.");

                run.Click(Manage + "/TradeInfo/TradeActivities/Panel/Gurid/ActivitiesItem4");
                run.Click(Manage + "/LuckDraw/CardList/Card2");
                run.WaitFor(" * ");
                run.Click(Manage + "/LuckDraw/Btn_DrawCanel");

                run.Click(Manage + "/TradeInfo/TradeActivities/Panel/Gurid/ActivitiesItem3");
                run.WaitFor("value1  label \"1000\"");
                run.Click(Manage + "/PrayPanel/pray1");
                // This gives the prayer time to be answered before its reward is claimed.
                run.Wait(1);
                run.Click(Manage + "/PrayPanel/Btn_PrayGetEarn1");
                run.WaitFor("You received:");
                run.Click(Manage + "/PrayPanel/Btn_PrayCanel");

                // Two level-ups open the money tree; watering it pays gold.
                run.Click(Manage + "/TradeInfo/Information/Btn_Updata");
                run.WaitFor("Level 3: up to 40 members");
                run.Click(Manage + "/TradeInfo/Information/Btn_Updata");
                run.WaitFor("nextlv  label \"Highest level reached\"");
                run.Click(Manage + "/TradeInfo/TradeActivities/Panel/Gurid/ActivitiesItem1");
                run.WaitFor("waternum  label \"0/3\"");
                run.Click(Manage + "/MoneyTree/Btn_WaterTree");
                run.WaitFor("waternum  label \"1/3\"");
                run.Click(Manage + "/MoneyTree/Btn_TreeCanel");

                run.Click(Manage + "/BtnCheck_/3Checkbox_Building");
                run.Click(Manage + "/TradeBuilding/Building/Btn_building0");
                run.WaitFor("name  label \"Treasury 1 level\"");
                run.Click(Manage + "/TradeBuilding/Btn_BuildingUp");
                run.WaitFor("name  label \"Treasury 2 level\"");
                // Reopened, the window shows the funds left and today's buff still claimed.
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Center)/UIMainMenu/Btn_CloseMenu");
                OpenGuild(run);
                run.WaitFor("gold  label \"0\"");
                Assert.Contains("label  label \"Buff claimed today\"", run.Screen());
                lock (run.Server.State)
                {
                    // The treasury is at level 2 on the server as well as in the window.
                    Assert.Equal(2, lions.Buildings[1]);
                    Assert.Equal(0, lions.Money);
                    Assert.True(lions.Members[0].BuffClaimed);
                    Assert.NotEqual(0, lions.Members[0].Cards[2]);
                    Assert.True(lions.Members[0].PrayClaimed[0]);
                    Assert.Equal(GuildBook.TREE_GOLD, run.RoleOf("acc1").Money);
                }
            }
        }

        /// <summary>J67: a member takes the guild quest from the guild window and gives it up again.</summary>
        [Fact]
        public void MemberTakesAndGivesUpAGuildQuest()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                FoundGuild(run, "Lions");
                // The row is looked up by this name, while the server's quest has TaskId 2001.
                const string Row = Manage + "/TradeQuest/Panel/Grid/202001";
                run.Click(Manage + "/BtnCheck_/5Checkbox_Quest");
                run.WaitFor("Wolves at the Guild Gate");
                run.Click(Row + "/btn_Join");
                run.WaitFor("label  label \"Give Up\"");
                lock (run.Server.State)
                {
                    Assert.Contains(run.RoleOf("acc1").Activities.Quests, q => q.TaskId == 2001);
                }
                // The same button now gives the quest up, after a confirmation.
                run.Click(Row + "/btn_Join");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                // Given up, the row goes; the quest is offered again the next time the tab opens.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => !run.Screen().Contains("Wolves at the Guild Gate"), 30f));
                // Switching tabs is what asks the server for the quest list again.
                run.Click(Manage + "/BtnCheck_/1Checkbox_Info");
                run.Click(Manage + "/BtnCheck_/5Checkbox_Quest");
                run.WaitFor("label  label \"Accept\"");
                lock (run.Server.State)
                {
                    Assert.DoesNotContain(run.RoleOf("acc1").Activities.Quests, q => q.TaskId == 2001);
                }
            }
        }

        /// <summary>J68: the guild shop opens at level 2 and sells for contribution; another leader's heirloom draw leaves a member who never opened the house alone; the leader draws one.</summary>
        [Fact]
        public void GuildShopSellsForContributionAndTheHouseDraws()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                Guild ravens = FoundGuild(run, "Ravens");
                lock (run.Server.State)
                {
                    ravens.Money = 100000;
                    // The shop item costs contribution: 30 - 20 = 10 is asserted after one
                    // purchase.
                    ravens.Members[0].Contribute = 30;
                }
                run.Click(Manage + "/TradeInfo/Information/Btn_Updata");
                run.WaitFor("Level 3: up to 40 members");
                run.Click(Manage + "/TradeInfo/TradeActivities/Panel/Gurid/ActivitiesItem2");
                run.WaitFor("Healing Potion");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Center)/UIMainMenu/UIShop/ShopPanel/GoodsPanel/Grid/Shop_Item00/Btn_buy");
                run.WaitFor("AllCostNum");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Center)/UIBuy/Btn_OK");
                run.Wait(1);
                lock (run.Server.State)
                {
                    Assert.Equal(10, run.Server.State.Guilds.FindByName("Ravens").Members[0].Contribute);
                    Assert.Contains(run.RoleOf("acc1").Bag, i => i.modelId == 20101 && i.count > 3);
                    // 7000 pays for two house draws of 2000 each: 7000 → 5000 → 3000.
                    run.Server.State.Guilds.FindByName("Ravens").Money = 7000;
                }

                // The heirloom house: a draw by another leader (Bobby, a second connection) is
                // answered to him only; this member, who never opened the house, is told the funds.
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Center)/UIMainMenu/Btn_CloseMenu");
                OpenGuild(run);
                Account bob;
                ServerStandIn.Role bobby;
                lock (run.Server.State)
                {
                    bob = run.Server.State.AddAccount("bob", "pw");
                    bob.Token = "bob-token";
                    bobby = run.Server.State.AddRole(bob, "Bobby", 1, 1, 1);
                    // Bobby is made a second leader directly on the server, with no client steps.
                    ravens.Members.Add(new GuildMember { Role = bobby, Job = GuildMember.LEADER });
                }
                using (var other = new BattleTests.SecondPlayer(run.Server.Tcp.Port))
                {
                    other.Send((int)com.game.proto.Protos_Login.ReqTokenLogin, new com.game.proto.ReqTokenLoginMessage { token = bob.Token, userID = bob.UserID, username = bob.Name });
                    other.Send((int)com.game.proto.Protos_Login.ReqSelectPlayer, new com.game.proto.ReqSelectPlayerMessage { playerid = bobby.Id });
                    other.Send((int)com.game.proto.Protos_Chat.ReqGuildCharacterHouse, new com.game.proto.ReqGuildCharacterHouseMessage { type = 1 });
                    // Only the funds change on this client: 7000 - 2000 for Bobby's draw.
                    run.WaitFor("gold  label \"5000\"");
                    run.Wait(1);
                    // The draw's answer went to Bobby. This client, which never opened the house,
                    // must not have thrown while getting the funds.
                    Assert.Empty(UnityEngine.EngineDriver.Exceptions);
                }
                // The leader draws for the top contributor (himself).
                run.Click(Manage + "/TradeInfo/TradeActivities/Panel/Gurid/ActivitiesItem5");
                // The draw count is shared with Bobby's draw, so it already reads 1 of 3.
                run.WaitFor("BeginLabel  label \"Distribute1/3\"");
                run.Click(Manage + "/HumanQualityHouse/Panel/Btn_Begin");
                run.WaitFor("BeginLabel  label \"Distribute2/3\"");
                run.WaitFor("gold  label \"3000\"");
                lock (run.Server.State)
                {
                    Assert.Equal(3000, run.Server.State.Guilds.FindByName("Ravens").Money);
                }
            }
        }

        /// <summary>J69: the leader enters the guild territory, calls a boss for guild funds (a second call is refused with its text), and leaves.</summary>
        [Fact]
        public void LeaderCallsAGuildBossInTheTerritory()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                Guild lions = FoundGuild(run, "Lions");
                lock (run.Server.State)
                {
                    // Calling the boss costs 2000: 3000 → 1000 is asserted after the call.
                    lions.Money = 3000;
                }
                run.Click(Manage + "/TradeInfo/TradeActivities/Panel/Gurid/ActivitiesItem0");
                run.WaitFor("The guild's own ground");
                run.Click(Manage + "/GuildBoss/Btn_GuildBossYes");
                run.WaitFor("Label_MapName  label \"Guild Territory");
                Assert.Equal(SCENETYPE.ROOM_GUILD_BOSS, SceneManager.Instance.CurSceneType);
                // The territory's buttons come once its scene is set up.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() =>
                {
                    UnityEngine.GameObject hud = UnityEngine.GameObject.Find("MainUI");
                    UnityEngine.Transform call = hud != null ? hud.transform.Find("Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_011") : null;
                    return call != null && call.gameObject.activeInHierarchy;
                }, 30f));
                const string Call = "MainUI/Camera/Anchor/Panel/Anchor(Center)/UIGuildBossCall";
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_011");
                run.WaitFor("GuildBossItem_00");
                run.Click(Call + "/uipanel/uigrid/GuildBossItem_00");
                run.Click(Call + "/btn_ok");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => MonsterManager.Instance.GetAllMonster().Count > 0, 30f));
                lock (run.Server.State)
                {
                    Assert.Equal(30101, lions.Boss.ModelId);
                    Assert.Equal(1000, lions.Money);
                }
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_011");
                run.Click(Call + "/uipanel/uigrid/GuildBossItem_00");
                run.Click(Call + "/btn_ok");
                // The same boss a second time on the same day is refused, and the text says why.
                run.WaitFor("That boss has already been called today.");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");

                run.Click("MainUI/Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("Label_MapName  label \"Green Valley");
                lock (run.Server.State)
                {
                    // Leaving the territory sends the role back to map model 1.
                    Assert.Equal(1, run.RoleOf("acc1").MapModelId);
                }
            }
        }

        [Fact]
        public void MemberDonatesGoldToTheGuildFunds()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                ServerStandIn.Role me;
                lock (run.Server.State)
                {
                    me = run.RoleOf("acc1");
                    // 5000 - 1000 donated = 4000.
                    me.Money = 5000;
                }
                FoundGuild(run, "Lions");
                run.Click(Manage + "/TradeInfo/Myself/Btn_Contribute");
                // None of today's three donations has been used yet.
                run.WaitFor("(0/3)");
                run.Click(Manage + "/TradeInfo/Contribute/Btn_ContributeGold");
                run.WaitFor("gold  label \"1000\"");
                // Reopened, the member list comes again with today's gold given.
                run.Click(Hud + "/Anchor(Center)/UIMainMenu/Btn_CloseMenu");
                OpenGuild(run);
                // Reopening reloads the member list, which must now carry today's donation.
                run.WaitFor("PayGold  label \"1000\"");
                lock (run.Server.State)
                {
                    Assert.Equal(1000, run.Server.State.Guilds.FindByName("Lions").Money);
                    Assert.Equal(4000, me.Money);
                }
            }
        }
    
        /// <summary>
        /// J72: the HUD button rides the mount (the role walks faster by its speed bonus) and gets off
        /// again (on foot again); auto star-up runs try after try
        /// while the fodder lasts, each paid in gold and fodder; an incomplete collection set is
        /// not activated.
        /// </summary>
        [Fact]
        public void MountRidesAndAutoStarUpRunsWhileTheFodderLasts()
        {
            using (var run = new ClientRun())
            {
                ServerStandIn.Role me;
                lock (run.Server.State)
                {
                    me = run.Server.State.AddRole(run.Server.State.AddAccount("mount1", "pw"), "Rider", 1, 1, 5004);
                    me.Money = 1000;
                    // The only fodder the role has. The window shows it as "3/1".
                    me.Bag.Add(run.Server.State.NewItem(34061, 3, 5));
                }
                run.EnterFromRoleList("mount1");
                const string Mount = Hud + "/Anchor(Center)/UIMount";
                run.WaitFor("GuideStart");
                run.Click(Hud + "/Anchor(Center)/UIGuide/Btn_Skeep");
                var player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
                // The HUD button opens the window only once the server's mount has arrived.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => UnitySingleton<DataManager>.Instance.CurMountList.ID > 0, 30f));
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_Mount");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState == RoleState.State_Mount, 10f));
                lock (run.Server.State) Assert.True(run.Server.State.Guilds.MountOf(me.Id).Riding);
                // Over the same 0.8 s, ridden 15 units a second (speed_4500, the window's +150%), on foot 6.
                float x = player.transform.localPosition.x;
                FightTests.Drag(100, 0, 0.8f);
                float ridden = player.transform.localPosition.x - x;
                run.Click(Hud + "/Anchor(BottomRight)/PlaneToRight/Btn_Mount");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState != RoleState.State_Mount, 10f));
                lock (run.Server.State) Assert.False(run.Server.State.Guilds.MountOf(me.Id).Riding);
                x = player.transform.localPosition.x;
                // The role walks back the other way so the path stays in the same stretch of the
                // map.
                FightTests.Drag(-100, 0, 0.8f);
                float walked = x - player.transform.localPosition.x;
                Assert.True(ridden > 11 && walked > 4 && walked < 6, ridden + " ridden, " + walked + " walked");

                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_PetInfo");
                run.WaitFor("num  label \"3/1\"");
                // Auto star-up stops only when the fodder runs out. Three tries took 1000 - 700 =
                // 300 gold and brought the star value to 6.
                run.Click(Mount + "/MountUp/Buttons/Btn_Direct");
                run.WaitFor("You do not have enough items for a star-up.");
                Assert.Contains("expvalue  label \"6/10\"", run.Screen());
                lock (run.Server.State)
                {
                    Assert.Equal(6, run.Server.State.Guilds.MountOf(me.Id).StarValue);
                    Assert.Equal(700, me.Money);
                    Assert.DoesNotContain(me.Bag, i => i.modelId == 34061);
                }

                run.Click(Mount + "/Top/Btn_MountCollect");
                run.WaitFor("Attack:+60");
                // The set shown is incomplete, so activating it is refused and nothing is added to
                // Collections.
                run.Click(Mount + "/MoutCollection/Panel/Grid/Item_001/Btn_Active");
                run.WaitFor("Collect every mount of this set first.");
                lock (run.Server.State) Assert.Empty(run.Server.State.Guilds.MountOf(me.Id).Collections);
            }
        }
}
}
