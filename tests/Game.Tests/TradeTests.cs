using System.Linq;
using ServerStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>Chat, mail, friends, team, rankings, shops, mall and auction, played from the main HUD.</summary>
    public class TradeTests
    {
        /// <summary>
        /// Root of the HUD panel; the other paths build on it.
        /// </summary>
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Center = Hud + "/Anchor(Center)";
        const string Shop = Center + "/UIMainMenu/UIShop";
        const string Social = Center + "/UIMainMenu/UI_04Social";
        /// <summary>
        /// Confirm button of the message tip, used for every yes or no prompt here.
        /// </summary>
        const string TipOk = "MainUI/Camera/MessageTip(Clone)/btn_OK";
        const string Chat = Center + "/UI_ChatMenu";
        /// <summary>
        /// The mail window is a clone instance under the centre anchor.
        /// </summary>
        const string Mail = Center + "/UIMail(Clone)";
        const string TopRight = "MainUI/Camera/Anchor/Panel/Anchor(TopRight)/RightButtonGroup";

        [Fact]
        public void WorldChatLineComesBackFromTheServer()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chat1");
                // Btn_Chat opens the chat menu; the all-channel tab C01_All shows it loaded.
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Bottom)/BottomMain/Chat/Btn_Chat");
                run.WaitFor("C01_All");
                run.Type(Chat + "/Input", "hello world");
                run.Click(Chat + "/Btn_SendMess");
                // The sent line comes back from the server and is shown with the World channel.
                string screen = run.WaitFor("hello world");
                Assert.Contains("World", screen);

                // Another player's line: its name button opens the menu, whose Chat starts a private chat.
                Account bob;
                lock (run.Server.State)
                {
                    // The account gets a token so the raw client can log in by token below.
                    bob = run.Server.State.AddAccount("chatpeer", "pw");
                    bob.Token = "chatpeer-token";
                    run.Server.State.AddRole(bob, "Bobby", 1, 1, 1);
                }
                // A raw protocol client on the server's TCP port; it is disposed at the end of the
                // using block.
                using (var other = new BattleTests.SecondPlayer(run.Server.Tcp.Port))
                {
                    // Sent in this order: token login, choice of Bobby's role, then a chat of type
                    // 0.
                    other.Send((int)com.game.proto.Protos_Login.ReqTokenLogin, new com.game.proto.ReqTokenLoginMessage { token = bob.Token, userID = bob.UserID, username = bob.Name });
                    other.Send((int)com.game.proto.Protos_Login.ReqSelectPlayer, new com.game.proto.ReqSelectPlayerMessage { playerid = bob.Roles[0].Id });
                    other.Send((int)com.game.proto.Protos_Chat.ReqChat, new com.game.proto.ReqChatMessage { chatType = 0, content = "hi from bobby" });
                    // Seeing Bobby's line proves the chat reached this client.
                    run.WaitFor("hi from bobby");
                    // Row 00 of the chat list is clicked as Bobby's line, and its name button
                    // opens the player menu.
                    run.Click(Chat + "/ChatList/Tabel/00/NameBtn");
                    run.Click(Chat + "/BtnList/Btn_Chat");
                    // The pattern lets any text without a quote come before the name in the
                    // private name label.
                    Assert.Matches("Label_privateName  label \"[^\"]*Bobby", run.Screen());
                }
            }
        }
        [Fact]
        public void CampChatCarriesAFaceAndAnItemLinkThatOpensTheItem()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chat2");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Bottom)/BottomMain/Chat/Btn_Chat");
                // Switches the channel to camp before typing.
                run.Click(Chat + "/Channel");
                run.Click(Chat + "/ChannelsSelect/C_Camp");
                run.Type(Chat + "/Input", "hi camp");
                run.Click(Chat + "/Btn_Face");
                run.Click(Chat + "/FacePanel/Grid/FaceItem01");
                run.Click(Chat + "/Btn_SendMess");
                string screen = run.WaitFor("[Camp]");
                // The search starts at ChatList, so only text after it on the screen counts.
                Assert.Contains("sprite \"Face_01\"", screen.Substring(screen.IndexOf("ChatList")));
                run.Click(Chat + "/Btn_Close");
                // The sword from the bag, shown in the chat; its link opens it.
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                // Bag slot 0 is taken as the Iron Sword; Btn_Show links it into the chat.
                run.Click(Center + "/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem0");
                run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Btn_Show");
                run.Click(Center + "/UIMainMenu/Btn_CloseMenu");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Bottom)/BottomMain/Chat/Btn_Chat");
                run.WaitFor("[Iron Sword]");
                // The goods button of row 00 opens the linked item's tips.
                run.Click(Chat + "/ChatList/Tabel/00/Btn_Goods");
                screen = run.WaitFor("Name: Iron Sword");
                Assert.Contains("UI_GoodsTips", screen);
            }
        }
        [Fact]
        public void MailToOneselfArrivesIsReadAndDeleted()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("mail1");
                // The role is looked up on the server so the mail can be addressed to its own
                // name.
                ServerStandIn.Role role = run.Server.Accounts.Single(a => a.Name == "mail1").Roles[0];
                run.Click(TopRight + "/MainBtn/Function/Btn_Email");
                run.WaitFor("SystemCheck");
                run.Click(Mail + "/WriteCheck");
                run.Type(Mail + "/WriteEmail/NameInput", role.Name);
                run.Type(Mail + "/WriteEmail/TitelInput", "Note");
                run.Type(Mail + "/WriteEmail/DescInput", "Meet at the gate");
                run.Click(Mail + "/WriteEmail/Btn_Send");
                // PlayerCheck switches to the tab listing mails from players.
                run.Click(Mail + "/PlayerCheck");
                run.WaitFor("Note");
                run.Click(Mail + "/ReadEmailInfo/EmailPanel/Grid/EmailItem00");
                run.WaitFor("Meet at the gate");
                // Opening the mail marks it MAIL_READ on the server; Single also checks it is the
                // only mail.
                lock (run.Server.State) Assert.Equal(GameTcp.MAIL_READ, role.Trade.Mails.Single().mailState);
                run.Click(Mail + "/ReadEmailInfo/Btn_DeleteOne");
                // Deleting removes it from the server list as well as from the screen.
                run.Wait(1);
                lock (run.Server.State) Assert.Empty(role.Trade.Mails);
                Assert.DoesNotContain("Meet at the gate", run.Screen());
            }
        }
        /// <summary>Another player the server treats as in the game (no second client can run here).</summary>
        static ServerStandIn.Role OtherPlayer(ClientRun run, string name)
        {
            lock (run.Server.State)
            {
                // Each call makes a new account named after the role, so two calls with one name
                // add two accounts.
                var role = run.Server.State.AddRole(run.Server.State.AddAccount("acc-" + name, "pw"), name, 1, 1, 1);
                role.Trade.Online = true;
                // Returned so tests can change its level or other data under the lock.
                return role;
            }
        }

        [Fact]
        public void FriendIsAddedByNameAndRemoved()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("friend1");
                ServerStandIn.Role me = run.Server.Accounts.Single(a => a.Name == "friend1").Roles[0];
                ServerStandIn.Role bob = OtherPlayer(run, "Bobby");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_SocalInfo");
                // The friend list starts empty out of 50.
                run.WaitFor("0/50");
                run.Type(Social + "/UIFrend/NameInput", "Bobby");
                run.Click(Social + "/UIFrend/Btn_Add");
                run.WaitFor("Add Bobby as a friend?");
                run.Click(TipOk);
                run.WaitFor("1/50");
                Assert.Contains("Bobby", run.Screen());
                Assert.Contains("LV.1", run.Screen());
                // Relations[1] holds friend ids; it must hold Bobby's id alone.
                lock (run.Server.State) Assert.Equal(new[] { bob.Id }, me.Trade.Relations[1]);
                run.Click(Social + "/UIFrend/FrendPanel/Grid/Frend_Item00");
                run.Click(Social + "/UIFrend/Btn_Delete");
                run.WaitFor("Remove Bobby from your friends?");
                run.Click(TipOk);
                run.WaitFor("0/50");
                // After removal the friend list is empty again.
                lock (run.Server.State) Assert.Empty(me.Trade.Relations[1]);
            }
        }
        [Fact]
        public void FriendInvitedToTeamThenTeamLeft()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("team1");
                ServerStandIn.Role me = run.Server.Accounts.Single(a => a.Name == "team1").Roles[0];
                ServerStandIn.Role cara = OtherPlayer(run, "Cara");
                // Cara is made a friend directly in the server data, skipping the add flow.
                lock (run.Server.State) me.Trade.Relations[1] = new System.Collections.Generic.List<long> { cara.Id };
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_SocalInfo");
                run.WaitFor("1/50");
                run.Click(Social + "/UIFrend/FrendPanel/Grid/Frend_Item00");
                // Inviting the selected friend makes a team led by this role, with members in the
                // order leader then Cara.
                run.Click(Social + "/UIFrend/Btn_Group");
                run.Wait(1);
                lock (run.Server.State)
                {
                    Assert.Equal(me.Id, me.Trade.Team.Leader);
                    Assert.Equal(new[] { me.Id, cara.Id }, me.Trade.Team.Members);
                }
                run.Click(Social + "/CheckBox_Social/Btn_Team");
                string screen = run.WaitFor("Cara");
                // Only the team part of the screen, from UITeam on, must show this role's name.
                Assert.Contains(me.Name, screen.Substring(screen.IndexOf("UITeam")));
                // Leaving the two-member team clears the team of both roles on the server.
                run.Click(Social + "/UITeam/Btn_OutTeam");
                run.Wait(1);
                lock (run.Server.State)
                {
                    Assert.Null(me.Trade.Team);
                    Assert.Null(cara.Trade.Team);
                }
                Assert.DoesNotContain("Cara", run.Screen());
            }
        }
        [Fact]
        public void AnInvitationFromAnotherPlayerIsAcceptedFromTheRequestButton()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("team2");
                ServerStandIn.Role me = run.RoleOf("team2");
                ServerStandIn.Role cara = OtherPlayer(run, "Cara");
                // The server asks this role as if Cara had invited it, which shows the request
                // button.
                run.Server.Tcp.AskTeamAsServer(cara, me.Id);
                run.WaitFor("btn_TeamRequest");
                run.Click("MainUI/Camera/Anchor/Panel/Anchor(Bottom)/BottomMain/TableBottom/btn_TeamRequest");
                run.WaitFor("Cara wants to team up with you. Accept?");
                run.Click(TipOk);
                run.Wait(1);
                lock (run.Server.State)
                {
                    // Cara leads, and the members are listed Cara first, then this role.
                    Assert.Equal(cara.Id, me.Trade.Team.Leader);
                    Assert.Equal(new[] { cara.Id, me.Id }, me.Trade.Team.Members);
                }
                Assert.DoesNotContain("btn_TeamRequest", run.Screen());
            }
        }
        [Fact]
        public void LevelRankingListsEveryRoleHighestFirst()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("rank1");
                ServerStandIn.Role me = run.Server.Accounts.Single(a => a.Name == "rank1").Roles[0];
                ServerStandIn.Role dora = OtherPlayer(run, "Dora");
                // Dora at level 30 must rank above this role, leaving this role at rank 2.
                lock (run.Server.State) dora.Level = 30;
                run.Click(TopRight + "/MainBtn/Function/Btn_Rank");
                string screen = run.WaitFor("Dora");
                string list = screen.Substring(screen.IndexOf("UIRankList"));
                // The list text is the failure message, to show the order found.
                Assert.True(list.IndexOf("Dora") < list.IndexOf(me.Name), list);
                Assert.Contains("SelfRankLabel  label \"2\"", list);
            }
        }
        [Fact]
        public void GuildArenaAndTowerRankingsListWhatTheServerKeeps()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("rank2");
                ServerStandIn.Role dora = OtherPlayer(run, "Dora");
                lock (run.Server.State)
                {
                    // Arena rank 1, 7 tower floors and a guild led by Dora feed the three other
                    // rankings.
                    dora.Activities.ArenaRank = 1;
                    dora.Activities.TowerCleared = 7;
                    var guild = new ServerStandIn.Guild { Id = 1, Name = "Oakshield" };
                    guild.Members.Add(new ServerStandIn.GuildMember { Role = dora, Job = ServerStandIn.GuildMember.LEADER });
                    run.Server.State.Guilds.All.Add(guild);
                }
                const string Rank = Center + "/UIRankList(Clone)";
                run.Click(TopRight + "/MainBtn/Function/Btn_Rank");
                // The first rank row shows the ranking window loaded.
                run.WaitFor("RankItem000");
                run.Click(Rank + "/CheckSociaty");
                string screen = run.WaitFor("Oakshield");
                Assert.Contains("Dora", screen.Substring(screen.IndexOf("UIRankList")));
                run.Click(Rank + "/CheckTower");
                // The tower tab shows Dora's 7 cleared floors.
                screen = run.WaitFor("label \"7\"");
                Assert.Contains("Dora", screen.Substring(screen.IndexOf("UIRankList")));
                run.Click(Rank + "/CheckArena");
                run.Wait(1);
                screen = run.Screen();
                Assert.Contains("Dora", screen.Substring(screen.IndexOf("UIRankList")));
                // After switching to the arena tab the guild name is gone from the whole screen.
                Assert.DoesNotContain("Oakshield", screen);
            }
        }
        /// <summary>
        /// Buys two of the goods at BUTTON (the buy window's + once), then one more that the purse
        /// can't pay: both times the server's PURSE is left at LEFT and the count HELD of the goods at HELDAFTER.
        /// </summary>
        static void BuyTwoThenOneTooMany(ClientRun run, string button, System.Func<int> purse, int left, System.Func<int> held, int heldAfter)
        {
            // Opens the buy window; its total cost label shows it loaded.
            run.Click(button);
            run.WaitFor("AllCostNum");
            run.Click(Center + "/UIBuy/Btn_Add");
            run.Click(Center + "/UIBuy/Btn_OK");
            run.Wait(1);
            lock (run.Server.State)
            {
                // The delegates read server data, so they run inside the lock.
                Assert.Equal(left, purse());
                Assert.Equal(heldAfter, held());
            }
            // The second round confirms without pressing + for the buy the purse can't pay; the
            // same left and heldAfter values prove nothing was charged or given.
            run.Click(button);
            run.Click(Center + "/UIBuy/Btn_OK");
            run.Wait(1);
            lock (run.Server.State)
            {
                Assert.Equal(left, purse());
                Assert.Equal(heldAfter, held());
            }
        }
        [Fact]
        public void PotionsBoughtInTheQuickShopWithCoinsOnly()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("shop1");
                ServerStandIn.Role me = run.Server.Accounts.Single(a => a.Name == "shop1").Roles[0];
                int potions;
                lock (run.Server.State)
                {
                    // Money is the purse the quick shop charges; 25 coins pay two potions at 10
                    // each.
                    me.Money = 25;
                    potions = me.Bag.Where(i => i.modelId == 20001).Sum(i => i.count);
                }
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                // The quick shop is opened from the bag window.
                run.Click(Center + "/UIMainMenu/UI_Package/Btn_FastShop");
                run.WaitFor("Healing Potion");
                // Two potions at 10 coins each; with 5 coins left a third is refused.
                BuyTwoThenOneTooMany(run, Shop + "/ShopPanel/GoodsPanel/Grid/Shop_Item00/Btn_buy",
                    () => me.Money, 5, () => me.Bag.Where(i => i.modelId == 20001).Sum(i => i.count), potions + 2);
            }
        }
        [Fact]
        public void TheEssenceShopSellsForEssenceOnly()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("ess1");
                ServerStandIn.Role me = run.RoleOf("ess1");
                // Essence is set through the Currencies dictionary and read back below through
                // Currency.
                lock (run.Server.State) me.Trade.Currencies[com.game.proto.MoneyType.Essence1] = 25;
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Center + "/UIMainMenu/UI_01Character/CheckBox_ChaType/Btn_Currency");
                run.WaitFor("TypeLabel  label \"Essence\"");
                // The essence entry in the currency tab opens the shop priced in that money, shown
                // by the icon awaited next.
                run.Click(Center + "/UIMainMenu/UI_01Character/UICurrency/Panel/Grid/CurrencyItem02/CurrencyItem02");
                run.WaitFor("moneyIcon  sprite \"ZB_jinghua\"");
                // Two strengthen stones at 10 essence each; a third is refused.
                run.Click(Shop + "/ShopPanel/GoodsPanel/Grid/Shop_Item00/Btn_buy");
                run.WaitFor("AllCostNum");
                run.Click(Center + "/UIBuy/Btn_Add");
                run.Click(Center + "/UIBuy/Btn_OK");
                run.WaitFor("Purchase succeeded.");
                run.Click(Shop + "/ShopPanel/GoodsPanel/Grid/Shop_Item00/Btn_buy");
                run.Click(Center + "/UIBuy/Btn_OK");
                run.Wait(1);
                lock (run.Server.State)
                {
                    // 25 - 2 × 10 = 5 essence left, and the refused third leaves 2 stones of model
                    // 30001.
                    Assert.Equal(5, me.Trade.Currency(com.game.proto.MoneyType.Essence1));
                    Assert.Equal(2, me.Bag.Where(i => i.modelId == 30001).Sum(i => i.count));
                }
            }
        }
        [Fact]
        public void MallSellsForTheRolesOwnGemsOnly()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("mall1");
                ServerStandIn.Role me = run.Server.Accounts.Single(a => a.Name == "mall1").Roles[0];
                int draughts;
                lock (run.Server.State)
                {
                    // Gold is the gem purse the mall charges; 12 pays two draughts at 5 each.
                    me.Gold = 12;
                    draughts = me.Bag.Where(i => i.modelId == 20101).Sum(i => i.count);
                }
                run.Click(TopRight + "/Btn_001");
                run.WaitFor("Quick Healing Draught");
                // Two draughts; with 2 gems left the next (5) is refused.
                BuyTwoThenOneTooMany(run, Center + "/UIMall/MallPanel/Grid/MallItem00/Btn_Buy",
                    () => me.Gold, 2, () => me.Bag.Where(i => i.modelId == 20101).Sum(i => i.count), draughts + 2);
            }
        }
        [Fact]
        public void AFashionFromTheMallsFashionTabIsTriedOnAndBought()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("mall2");
                ServerStandIn.Role me = run.RoleOf("mall2");
                // 100 gems is exactly the robe's price, so the buy leaves 0.
                lock (run.Server.State) me.Gold = 100;
                const string Mall = Center + "/UIMall";
                run.Click(TopRight + "/Btn_001");
                run.WaitFor("Quick Healing Draught");
                run.Click(Mall + "/checktitle/CheckFashion");
                run.WaitFor("Festival Robe");
                // The robe is tried on before buying; only the buy is checked.
                run.Click(Mall + "/UIFashion/FashionPanel/Grid/MallItem00/Btn_Try");
                run.Click(Mall + "/UIFashion/FashionPanel/Grid/MallItem00/Btn_Buy");
                run.WaitFor("AllCostNum  label \"100\"");
                run.Click(Center + "/UIBuy/Btn_OK");
                run.WaitFor("Purchase succeeded.");
                lock (run.Server.State)
                {
                    Assert.Equal(0, me.Gold);
                    // The fashion is delivered into the bag as model 45001.
                    Assert.Contains(me.Bag, i => i.modelId == 45001);
                }
            }
        }
        [Fact]
        public void PlayerOfTheRankingIsViewed()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("view1");
                ServerStandIn.Role eve = OtherPlayer(run, "Evelyn");
                // Level 40 puts Evelyn first, and model 5005 is the look whose attack is shown.
                lock (run.Server.State) { eve.Level = 40; eve.CharacterModelId = 5005; }
                run.Click(TopRight + "/MainBtn/Function/Btn_Rank");
                run.WaitFor("Evelyn");
                // Btn_Find on the first row opens the viewed player's info window.
                run.Click(Center + "/UIRankList(Clone)/ListPanel/Grid/RankItem000/Btn_Find");
                string screen = run.WaitFor("UICheckInfo");
                string info = screen.Substring(screen.IndexOf("UICheckInfo"));
                Assert.Contains("label_name  label \"Evelyn\"", info);
                Assert.Contains("Label_Lv  label \"40\"", info);
                // Power: 10 a level and the veteran look's attack +20, which the attributes show.
                Assert.Contains("AtackValueLable  label \"420\"", info);
                Assert.Contains("Label_PhyAtk  label \"20 - 20\"", info);
            }
        }

        [Fact]
        public void TheAuctionHouseFindsAnotherPlayersLotAndBuysPartOfIt()
        {
            using (var run = new ClientRun())
            {
                // Server data is changed before the client enters the game.
                var state = run.Server.State;
                ServerStandIn.Role seller = state.AddRole(state.AddAccount("seller1", "pw"), "Brom", 1, 1, 5004);
                ServerStandIn.Role buyer = state.AddRole(state.AddAccount("buyer1", "pw"), "Wanda", 1, 1, 5004);
                buyer.Gold = 20;
                // Brom's five healing potions, 3 gems each; his sword stays in his bag.
                var potions = seller.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_POTION);
                // PutUpForSale returns the new lot, here all five potions at 3 gems each.
                Assert.NotNull(run.Server.Tcp.PutUpForSale(seller, potions.id, 3));
                // The buyer enters after the lot exists, so the first list already shows it.
                run.EnterFromRoleList("buyer1");

                const string Auction = Center + "/UIMainMenu/UI_Auction";
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_UIAuction");
                // The list label reads "1/1" with the one lot.
                string screen = run.WaitFor("number  label \"1/1\"");
                Assert.Contains("Label_Name  label \"Healing Potion\"", screen);
                // A category's hint is no keyword: a search with the box left empty keeps the lots.
                run.Click(Auction + "/Left/Grid/Item20");
                run.Click(Auction + "/Buttons/Btn_Sereach");
                run.Wait(1);
                Assert.Contains("Label_Name  label \"Healing Potion\"", run.Screen());
                // A search by name finds the lot; one for something nobody sells finds nothing.
                run.Type(Auction + "/Buttons/Input_Name", "sword");
                run.Click(Auction + "/Buttons/Btn_Sereach");
                run.Wait(1);
                // A search for sword empties the list, since only potions are listed.
                Assert.DoesNotContain("Healing Potion", run.Screen());
                run.Type(Auction + "/Buttons/Input_Name", "healing");
                run.Click(Auction + "/Buttons/Btn_Sereach");
                screen = run.WaitFor("Label_Name  label \"Healing Potion\"");
                Assert.Contains("NumLabel  label \"5\"", screen);
                // The lot's total is 5 × 3 = 15.
                Assert.Contains("Label_Name  label \"15\"", screen);

                run.Click(Auction + "/Right/Grid/item0");
                run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Btn_SellAuction");
                // The buy panel starts at one unit, priced 3.
                run.WaitFor("pricelabel  label \"3\"");
                // An amount of 0 is raised to 1, so the total stays the unit price.
                run.Type(Center + "/BuyAuctionPanel/Input", "0");
                Assert.DoesNotContain("pricelabel  label \"0\"", run.Screen());
                run.Type(Center + "/BuyAuctionPanel/Input", "2");
                // Two units cost 2 × 3 = 6.
                run.WaitFor("pricelabel  label \"6\"");
                run.Click(Center + "/BuyAuctionPanel/Btn_Ok");
                run.WaitFor("Buy for 6 gems?");
                run.Click(Center + "/BuyAuctionPanel/BuyAuctionSure/Btn_Buy");
                // The lot keeps 5 - 2 = 3 potions; the buyer has 20 - 6 = 14 gems left.
                run.WaitFor("NumLabel  label \"3\"");
                run.WaitFor("Gem  label \"Gems:  14\"");
                lock (state)
                {
                    Assert.Equal(14, buyer.Gold);
                    // The seller receives the 6 gems paid.
                    Assert.Equal(6, seller.Gold);
                    Assert.Equal(3, run.Server.Tcp.Auctions.Single().Item.count);
                    // The goods come by mail; the sale is in both histories.
                    Assert.Equal(2, buyer.Trade.Mails.Single().goodsList.Single().goodsnum);
                    Assert.Single(seller.Trade.AuctionLogs);
                }
                run.Click(Auction + "/Buttons/Btn_Note");
                // The buyer's history shows the sale as -6.
                screen = run.WaitFor("Label_total  label \"-6\"");
                Assert.Contains("Label_Name  label \"Healing Potion\"", screen.Substring(screen.IndexOf("AuctionHistorys")));
            }
        }

        [Fact]
        public void AnUnsoldLotComesBackByMailAndItsGoodsAreTaken()
        {
            using (var run = new ClientRun())
            {
                var state = run.Server.State;
                ServerStandIn.Role seller = state.AddRole(state.AddAccount("seller3", "pw"), "Brom", 1, 1, 5004);
                var potions = seller.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_POTION);
                // A lot whose time ran out while Brom was away.
                run.Server.Tcp.PutUpForSale(seller, potions.id, 3).Expire = 0;
                run.EnterFromRoleList("seller3");

                // Two seconds let the server return the lot by mail.
                run.Wait(2);
                run.Click(TopRight + "/MainBtn/Function/Btn_Email");
                run.WaitFor("Lot returned");
                run.Click(Mail + "/ReadEmailInfo/EmailPanel/Grid/EmailItem00");
                run.WaitFor("did not sell in time");
                // The returned mail lists all 5 potions.
                Assert.Contains("NumLable  label \"5\"", run.Screen());
                // Taking the goods empties the mail's goods list and puts the 5 potions back in
                // the bag, with no lot left.
                run.Click(Mail + "/ReadEmailInfo/ReadInfo/SystemRead/Btn_Get");
                run.Wait(1);
                lock (state)
                {
                    Assert.Empty(run.Server.Tcp.Auctions);
                    Assert.Empty(seller.Trade.Mails.Single().goodsList);
                    Assert.Equal(5, seller.Bag.Where(i => i.modelId == ServerStandIn.GameState.START_POTION).Sum(i => i.count));
                }
                Assert.DoesNotContain("NumLable  label \"5\"", run.Screen());
            }
        }

        [Fact]
        public void ASellerPutsPotionsUpAtAuctionForAFeeAndTakesThemBack()
        {
            using (var run = new ClientRun())
            {
                var state = run.Server.State;
                ServerStandIn.Role seller = state.AddRole(state.AddAccount("seller2", "pw"), "Brom", 1, 1, 5004);
                // Money holds the fee plus 5, so listing leaves exactly 5.
                seller.Money = GameTcp.AUCTION_FEE + 5;
                var potions = seller.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_POTION);
                run.EnterFromRoleList("seller2");

                const string Sell = Center + "/UIMainMenu/UIAuctionSell";
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_UIAuction");
                run.WaitFor("number  label \"1/1\"");
                run.Click(Center + "/UIMainMenu/UI_Auction/Buttons/Btn_Sell");
                run.WaitFor("Empty slot");
                // The potion's gridId picks its bag slot, so the right cell is clicked.
                run.Click(Center + "/UIMainMenu/UI_Package/PackageBox/PackageGrid/Box_PackageItem" + potions.gridId);
                run.WaitFor("Sell at auction");
                run.Click(Center + "/UI_GoodsTips/UIGoodsInfo/Btn_SellAuction");
                // The total shows 50 first; a unit price of 12 makes it 12 × 5 = 60.
                run.WaitFor("pricelabel  label \"50\"");
                run.Type(Center + "/UI_GoodsTips/AuctionPanel/Input", "12");
                run.WaitFor("pricelabel  label \"60\"");
                run.Click(Center + "/UI_GoodsTips/AuctionPanel/Btn_Ok");
                run.WaitFor("Your item is up for auction.");
                string screen = run.WaitFor("Label_PriceTotal  label \"Total:  60\"");
                Assert.Contains("NumLabel  label \"5\"", screen);
                lock (state)
                {
                    // The fee is taken from Money, the potion stack leaves the bag and the lot
                    // keeps the unit price 12.
                    Assert.Equal(5, seller.Money);
                    Assert.DoesNotContain(seller.Bag, i => i.id == potions.id);
                    Assert.Equal(12, run.Server.Tcp.Auctions.Single().Price);
                }
                // Taking the lot down returns the stack of 5 to the bag and leaves no lot.
                run.Click(Sell + "/Left/Grid/Item00/OnSell/Btn_Down");
                run.WaitFor("Your lot is back in your bag.");
                lock (state)
                {
                    Assert.Empty(run.Server.Tcp.Auctions);
                    Assert.Contains(seller.Bag, i => i.modelId == ServerStandIn.GameState.START_POTION && i.count == 5);
                }
            }
        }
    }
}
