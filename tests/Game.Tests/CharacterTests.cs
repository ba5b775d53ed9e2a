using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The character jobs: own attributes and equipment, bag, warehouse, skills and the forge.</summary>
    public class CharacterTests
    {
        private const string Hud = "MainUI/Camera/Anchor/Panel";
        private const string Menu = Hud + "/Anchor(Center)/UIMainMenu";
        private const string Character = Menu + "/UI_01Character";
        private const string Grid = Menu + "/UI_Package/PackageBox/PackageGrid";
        private const string Tips = Hud + "/Anchor(Center)/UI_GoodsTips";

        /// <summary>The text of the first line of the screen dump that holds KEY.</summary>
        private static string Line(ClientRun run, string key)
        {
            return run.Screen().Split('\n').FirstOrDefault(l => l.Contains(key)) ?? "";
        }

        /// <summary>
        /// The screen dump of the object at PATH (names separated by '/', each found below the one
        /// before): its line and the lines under it; empty when it is not on screen.
        /// </summary>
        private static string Block(ClientRun run, string path)
        {
            string[] lines = run.Screen().Split('\n');
            int start = -1, end = lines.Length, indent = -1;
            foreach (string name in path.Split('/'))
            {
                int found = -1;
                for (int i = start + 1; i < end; i++)
                {
                    string line = lines[i].Trim();
                    if (line == name || line.StartsWith(name + "  ")) { found = i; break; }
                }
                if (found < 0) return "";
                start = found;
                indent = lines[start].Length - lines[start].TrimStart().Length;
                end = start + 1;
                while (end < lines.Length && lines[end].Length - lines[end].TrimStart().Length > indent) end++;
            }
            return string.Join("\n", lines, start, end - start);
        }

        // J18: the role button opens the character window; its details tab shows the role's own data.
        [Fact]
        public void CharacterWindowShowsOwnAttributes()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr18");
                var role = run.RoleOf("chr18");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Character + "/CheckBox_ChaType/Btn_DetailInfo");
                run.WaitFor("Label_Name  label \"" + role.Name + "\"");
                Assert.Contains("\"" + role.Hp + " / " + role.MaxHp + "\"", Line(run, "Label_Health"));
                Assert.Contains("\"" + role.Level + "\"", Line(run, "Label_Lv  label"));
            }
        }

        // J20: the bag shows the starting items; the sword's tip puts it on, into the weapon slot.
        [Fact]
        public void BagItemTipPutsSwordOn()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr20");
                var role = run.RoleOf("chr20");
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Sword");
                // The pet level badge (level2) shows on pet goods only, not on the sword.
                Assert.DoesNotContain("level2", Block(run, "PackageGrid/Box_PackageItem0"));
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("Iron Sword");
                run.WaitFor("\"Put on\"");
                Assert.Contains("Put on", Block(run, "UI_GoodsTips/Btn_2"));
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Wait(1);
                Assert.Contains("Icon_Sword", Block(run, "Box_Equip_Weapon"));
                Assert.DoesNotContain("Icon_Sword", Block(run, "UI_Package/Box_PackageItem0"));
                Assert.Contains(role.Equips, e => e.modelId == ServerStandIn.GameState.START_SWORD && e.equipAttribute.equipPos == 10);
                Assert.DoesNotContain(role.Bag, i => i.modelId == ServerStandIn.GameState.START_SWORD);

                // The menu's close button gives the HUD back, and its bag button works again.
                run.Click(Menu + "/Btn_CloseMenu");
                Assert.DoesNotContain("UIMainMenu", run.Screen());
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Potion");
            }
        }

        // J18: a worn sword's slot opens its tip, whose Take off puts it back in the bag; the fashion toggle is kept by the server.
        [Fact]
        public void EquipSlotTakesSwordOff()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr18b");
                var role = run.RoleOf("chr18b");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.WaitFor("Icon_Sword");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Put on\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Wait(1);
                run.Click(Character + "/UI_CharacterEquip/EquipBox_Group/Box_Equip_Weapon");
                run.WaitFor("\"Take off\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Wait(1);
                Assert.DoesNotContain("Icon_Sword", Block(run, "Box_Equip_Weapon"));
                Assert.Empty(role.Equips);
                var sword = role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_SWORD);
                Assert.Contains("Icon_Sword", Block(run, "UI_Package/Box_PackageItem" + sword.gridId));
                run.Click(Character + "/UI_CharacterEquip/BShowFinish");
                run.Wait(1);
                Assert.Contains("toggle off", Line(run, "BShowFinish"));
                Assert.False(role.Items.ShowFashion);
                run.Click(Character + "/UI_CharacterEquip/BShowFinish");
                run.Wait(1);
                Assert.Contains("toggle on", Line(run, "BShowFinish"));
                Assert.True(role.Items.ShowFashion);
                run.Click(Character + "/CheckBox_ChaType/Btn_DetailInfo");
                run.WaitFor("Label_Camp  label \"100%\"");
            }
        }

        // J20: a potion is used from its tip, a stack is split, and tidying merges it again.
        [Fact]
        public void BagUseSplitAndTidy()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr20b");
                var role = run.RoleOf("chr20b");
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Potion");
                run.Click(Grid + "/Box_PackageItem1");
                run.WaitFor("\"Use\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Wait(1);
                Assert.Contains("num  label \"4\"", Block(run, "UI_Package/Box_PackageItem1"));
                Assert.Equal(4, role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_POTION).count);

                run.Click(Grid + "/Box_PackageItem1");
                run.WaitFor("\"Use\"");
                run.Click(Tips + "/UIGoodsInfo/Btn_CutOff");
                run.Type(Tips + "/UsePanel/Input", "3");
                run.Click(Tips + "/UsePanel/Btn_Ok");
                run.Wait(1);
                var potions = role.Bag.Where(i => i.modelId == ServerStandIn.GameState.START_POTION).OrderBy(i => i.gridId).ToList();
                Assert.Equal(new[] { 1, 3 }, potions.Select(i => i.count));
                Assert.Contains("num  label \"\"", Block(run, "UI_Package/Box_PackageItem1"));
                Assert.Contains("num  label \"3\"", Block(run, "UI_Package/Box_PackageItem" + potions[1].gridId));

                run.Wait(11);
                run.Click(Menu + "/UI_Package/Equip_P/Btn_ClearUp");
                run.Wait(1);
                Assert.Contains("num  label \"4\"", Block(run, "UI_Package/Box_PackageItem1"));
                Assert.DoesNotContain("Icon_Potion", Block(run, "UI_Package/Box_PackageItem" + potions[1].gridId));
                Assert.Equal(4, role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_POTION).count);
            }
        }
        // J20: the first locked bag slot starts its countdown, then opens at once for diamonds; opening four more needs more than is left.
        [Fact]
        public void BagOpensLockedSlots()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr20c");
                var role = run.RoleOf("chr20c");
                lock (run.Server.State) role.Gold = 20;
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Label_Capacity  label \"3/48\"");
                Assert.Contains("Pack_locked", Block(run, "PackageGrid/Box_PackageItem48"));
                run.Click(Grid + "/Box_PackageItem48");
                run.WaitFor("num  label \"00:2");
                Assert.True(role.Items.BagUnlockEnd > 0);
                run.Click(Grid + "/Box_PackageItem48");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("Label_Capacity  label \"3/49\"");
                Assert.Equal(49, role.Items.BagOpen);
                Assert.Equal(15, role.Gold);
                Assert.DoesNotContain("Pack_locked", Block(run, "PackageGrid/Box_PackageItem48"));
                // Slots 49-52 cost 10+15+20+25 diamonds: the client refuses and nothing opens.
                run.Click(Grid + "/Box_PackageItem52");
                run.Wait(1);
                Assert.Equal(49, role.Items.BagOpen);
                Assert.Contains("Pack_locked", Block(run, "PackageGrid/Box_PackageItem49"));
            }
        }

            // J21: the bag's warehouse button opens the warehouse; an item goes in from its bag tip and comes out from its warehouse tip.
        [Fact]
        public void WarehouseStoresAndReturnsItem()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr21");
                var role = run.RoleOf("chr21");
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Sword");
                run.Click(Menu + "/UI_Package/Btn_FastStorage");
                run.WaitFor("Label_Capacity  label \"0/48\"");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Store\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("Label_Capacity  label \"1/48\"");
                Assert.Contains("Icon_Sword", Block(run, "UI_Storage/Box_PackageItem0"));
                Assert.DoesNotContain("Icon_Sword", Block(run, "UI_Package/Box_PackageItem0"));
                Assert.Contains(role.Store, i => i.modelId == ServerStandIn.GameState.START_SWORD);

                run.Click(Character + "/UI_Storage/Package_Box/Box_PackageItem0");
                run.WaitFor("\"Take out\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("Label_Capacity  label \"0/48\"");
                Assert.Contains("Icon_Sword", Block(run, "UI_Package/Box_PackageItem0"));
                Assert.Empty(role.Store);
                Assert.Contains(role.Bag, i => i.modelId == ServerStandIn.GameState.START_SWORD);
            }
        }
            // J22: the skill button opens the skill window; Learn learns the class skill, Level up raises it until role level stops it.
        [Fact]
        public void SkillWindowLearnsAndRaisesSkill()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr22");
                var role = run.RoleOf("chr22");
                int skill = role.Job * 1000 + 2;
                const string Skill = Menu + "/UI_06Skill/UISkill";
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_SkillInfo");
                run.WaitFor("\"Learn\"");
                Assert.Contains("Learn at level 1", Block(run, "ItemSkill_00"));
                run.Click(Skill + "/Skill_Detail/Btn_LevelUp");
                run.WaitFor("Lab  label \"Level up\"");
                Assert.Equal(1, role.Skills[skill]);
                Assert.Contains("1/3", Block(run, "ItemSkill_00"));
                run.Click(Skill + "/Skill_Detail/Btn_LevelUp");
                run.WaitFor("label_lv  label \"2/3\"");
                Assert.Contains("2/3", Block(run, "ItemSkill_00"));
                // Level 3 needs role level 2: the server refuses and the skill stays at 2.
                run.Click(Skill + "/Skill_Detail/Btn_LevelUp");
                run.Wait(1);
                Assert.Equal(2, role.Skills[skill]);
                Assert.Contains("label_lv  label \"2/3\"", run.Screen());
                // At role level 2 it reaches its top level 3, and Level up goes.
                lock (run.Server.State) role.Level = 2;
                run.Click(Skill + "/Skill_Detail/Btn_LevelUp");
                run.WaitFor("label_lv  label \"3/3\"");
                Assert.DoesNotContain("Btn_LevelUp", Block(run, "Skill_Detail"));
            }
        }
            // J19: the strengthen-level box of the character window lists the full-strengthen bonuses; none is reached with bare slots.
        [Fact]
        public void FullStrengthenBonusesShow()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("chr19");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Character + "/UI_CharacterEquip/Box_Strenglv");
                run.WaitFor("All gear strengthened+3");
                string list = Block(run, "UI_FullStrengthenUP");
                Assert.Contains("Health +5%", list);
                Assert.Contains("All gear strengthened+9", list);
                Assert.Contains("Defence +10%", list);
                run.Click(Character + "/UI_FullStrengthenUP/StrengthenUP_close");
                Assert.Equal("", Block(run, "UI_FullStrengthenUP"));
            }
        }

        private const string Forge = Menu + "/UI_05EquipForge";

        /// <summary>Enters the game as ACCOUNT, sets its role up by SETUP and puts GOODS (model id, count) into its bag.</summary>
        private static ServerStandIn.Role EnterWith(ClientRun run, string account, System.Action<ServerStandIn.Role> setUp, params (int, int)[] goods)
        {
            run.EnterGame(account);
            var role = run.RoleOf(account);
            lock (run.Server.State)
            {
                setUp(role);
                run.Server.Tcp.AddGoods(run.Server.Tcp.SessionOf(role), role, goods.ToList());
            }
            return role;
        }

        /// <summary>Opens the bag, waits for ICON in it, then the menu's forge at its tab TAB (the first tab when null).</summary>
        private static void OpenForge(ClientRun run, string icon, string tab)
        {
            run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
            run.WaitFor(icon);
            run.Click(Menu + "/CheckBox_Menu/Check_Forge");
            if (tab != null)
            {
                run.Click(Forge + "/CheckBoxList/Grid/" + tab);
            }
        }

        // J23: the menu's forge tab opens strengthening; the sword goes in from its bag tip, Start pays and raises its level.
        [Fact]
        public void ForgeStrengthensSword()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr23", r => r.Money = 250);
                OpenForge(run, "Icon_Sword", null);
                run.Click(Menu + "/UI_Package/CheckType/Btn_ShowPackage");
                run.WaitFor("Icon_Sword");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Store\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("Label_Money  label \"100\"");
                Assert.Contains("Attack:+5", Block(run, "01EquipStreng/NextState"));
                run.Click(Forge + "/01EquipStreng/Buttons/Btn_Start");
                run.WaitFor("Label_Money  label \"200\"");
                Assert.Contains("Label_StrengLv  label \"1\"", Block(run, "01EquipStreng/StrengLv"));
                Assert.Contains("Attack:+10", Block(run, "01EquipStreng/NextState"));
                var sword = role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_SWORD);
                Assert.Equal(1, ServerStandIn.GameTcp.StrengthenLevel(sword));
                Assert.Equal(150, role.Money);
                // Level 2 costs 200 and only 150 is left: the server refuses and the level stays.
                run.Click(Forge + "/01EquipStreng/Buttons/Btn_Start");
                run.Wait(1);
                Assert.Equal(1, ServerStandIn.GameTcp.StrengthenLevel(sword));
                Assert.Equal(150, role.Money);
                Assert.Contains("Label_StrengLv  label \"1\"", Block(run, "01EquipStreng/StrengLv"));
            }
        }

        // J24: the forge's refine tab takes the worn sword from its tip; Refine rolls a new attack bonus, shown with the power it adds, and Replace keeps it, which the power counts.
        [Fact]
        public void ForgeRefinesSword()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr24", r => r.Money = 100);
                const string Refine = Forge + "/03EquipRefine";
                run.Click(Hud + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Sword");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Put on\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Wait(1);
                run.Click(Menu + "/CheckBox_Menu/Check_Forge");
                run.Click(Forge + "/CheckBoxList/Grid/Btn_Refine");
                run.Click(Menu + "/UI_Package/CheckType/Btn_ShowEquip");
                run.WaitFor("Icon_Sword");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Store\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("LabelMoney  label \"50\"");
                run.Click(Refine + "/Btn_Refine");
                run.WaitFor("LabelNew  label \"Attack:+");
                Assert.Equal(50, role.Money);
                string rolled = Block(run, "03EquipRefine/ArributeNew/LabelNew_");
                run.Click(Refine + "/CheckBtn/Btn_Replace");
                run.WaitFor("LabelOld  label \"Attack:+");
                var sword = role.Equips.Single(i => i.modelId == ServerStandIn.GameState.START_SWORD);
                var bonus = sword.addition.Single(a => a.type == 404 && a.flag == 2);
                Assert.Contains("Attack:+" + bonus.minvalue, Block(run, "03EquipRefine/ArributeOld/LabelOld"));
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => PlayerManager.Instance.GetMainPlayer().PowerValue == 20 + bonus.maxvalue, 10f));
                // The roll's power is the power it adds.
                Assert.Contains("label \"New roll(Power+" + bonus.maxvalue + ")\"", rolled);
                Assert.Contains("LabelNew  label \"\"", Block(run, "03EquipRefine/ArributeNew"));
            }
        }

        // J24: each roll raises the luck the window shows; a star costs 100 diamonds and the next one is refused with 50 left.
        [Fact]
        public void RefineRaisesLuckAndBuysStar()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr24b", r => { r.Money = 100; r.Gold = 150; });
                const string Refine = Forge + "/03EquipRefine";
                OpenForge(run, "Icon_Sword", "Btn_Refine");
                run.Click(Menu + "/UI_Package/CheckType/Btn_ShowPackage");
                run.WaitFor("Icon_Sword");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Store\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("LabelLucky  label \"0/100\"");
                run.Click(Refine + "/Btn_Refine");
                run.WaitFor("LabelNew  label \"Attack:+");
                Assert.Contains("LabelLucky  label \"10/100\"", run.Screen());
                run.Click(Refine + "/BtnAddStart");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("start0");
                Assert.Contains("Label_Gem  label \"50\"", run.Screen());
                var sword = role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_SWORD);
                Assert.Equal(1, sword.addition.Single(a => a.type == 7 && a.flag == 2).randMaxVal);
                Assert.DoesNotContain("start1", Block(run, "03EquipRefine/Startgroup"));
                run.Click(Refine + "/BtnAddStart");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.Wait(1);
                Assert.Equal(50, role.Gold);
                Assert.DoesNotContain("start1", Block(run, "03EquipRefine/Startgroup"));
            }
        }

        // J25: the HUD's inlay button opens the inlay tab; the sword goes in, a ruby before any hole is refused, a hole is opened with a stone, a ruby is set, a second ruby is refused, the ruby comes out again;
        // the next hole without stones or diamonds is refused.
        [Fact]
        public void InlaySetsAndRemovesGem()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr25", r => r.Money = 1000, (30001, 1), (40001, 2));
                const string Inlay = Forge + "/04UIInlay";
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_StrengthenInfo");
                run.Click(Menu + "/UI_Package/CheckType/Btn_ShowPackage");
                run.WaitFor("Icon_Sword");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("Iron Sword");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("numlabel  label \"1/1\"");
                // A ruby from the magic stone tab, put in and confirmed.
                void PutRuby()
                {
                    run.Click(Menu + "/UI_Package/CheckType/Btn_MagicStone");
                    run.WaitFor("Icon_Ruby");
                    run.Click(Grid + "/Box_PackageItem0");
                    run.WaitFor("A gem that adds attack");
                    run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                    run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                }
                PutRuby();
                run.WaitFor("Open a hole in this item first.");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.Click(Inlay + "/Btn_Bore");
                run.WaitFor("numlabel  label \"0/2\"");
                PutRuby();
                run.WaitFor("lable  label \"Ruby\"");
                Assert.Contains("Icon_Ruby", Block(run, "04UIInlay/Btn_0"));
                Assert.Equal(900, role.Money);
                Assert.Equal(1, role.Bag.Single(i => i.modelId == 40001).count);
                Assert.DoesNotContain(role.Bag, i => i.modelId == 30001);
                // A second ruby: the client refuses a gem of a kind already inlaid.
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("A gem that adds attack");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("A gem of that kind is already inlaid.");
                run.Click(Inlay + "/Btn_0");
                run.WaitFor("Label  label \"Remove\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.Wait(1);
                Assert.DoesNotContain("Icon_Ruby", Block(run, "04UIInlay/Btn_0"));
                Assert.Equal(2, role.Bag.Single(i => i.modelId == 40001).count);
                Assert.Equal(850, role.Money);
                run.Click(Inlay + "/Btn_Bore");
                run.WaitFor("Open the hole for 20 diamonds instead?");
                run.Click("MainUI/Camera/CheckTips(Clone)/Btn_OK");
                run.WaitFor("You do not have enough diamonds.");
            }
        }

        // J26: the compose tab takes nine rubies from the bag; one merge, then merge all (one more), each paid; one ruby left is too few.
        [Fact]
        public void ComposeMergesRubies()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr26", r => r.Money = 500, (40001, 9));
                const string Compose = Forge + "/05UICompose";
                OpenForge(run, "Icon_Ruby", "Btn_Compose");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("A gem that adds attack");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("lable  label \"Flawless Ruby+2\"");
                Assert.Contains("numlabel  label \"200\"", Block(run, "05UICompose"));
                run.Click(Compose + "/Btn_ComposeOne");
                run.WaitFor("lable  label \"Flawless Ruby+1\"");
                Assert.Equal(300, role.Money);
                Assert.Equal(5, role.Bag.Single(i => i.modelId == 40001).count);
                Assert.Equal(1, role.Bag.Single(i => i.modelId == 40002).count);
                run.Click(Compose + "/Btn_ComposeNum");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.WaitFor("lable  label \"Flawless Ruby+0\"");
                Assert.Equal(100, role.Money);
                Assert.Equal(1, role.Bag.Single(i => i.modelId == 40001).count);
                Assert.Equal(2, role.Bag.Single(i => i.modelId == 40002).count);
                Assert.DoesNotContain("Icon_Ruby\"", Block(run, "05UICompose/Btn_0"));
                // One ruby left: the client says four are needed.
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("Name: Ruby");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("You need at least 4 of these to merge them.");
                // Seven more in a second (bound) stack: a merge uses up the held ruby and goes on with the other stack.
                lock (run.Server.State)
                {
                    role.Money = 500;
                    run.Server.Tcp.AddGoods(run.Server.Tcp.SessionOf(role), role, new List<(int, int)> { (40001, 7) }, true);
                }
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("Name: Ruby");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("lable  label \"Flawless Ruby+2\"");
                run.Click(Compose + "/Btn_ComposeOne");
                run.WaitFor("lable  label \"Flawless Ruby+1\"");
            }
        }

        // J28: the sword strengthened once passes its level to a steel sword, paid with diamonds; the sword is left at 0.
        [Fact]
        public void InheritMovesStrengthLevel()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr28", r => { r.Money = 100; r.Gold = 20; }, (10002, 1));
                const string Transmit = Forge + "/07Transmit";
                OpenForge(run, "Icon_SteelSword", null);
                run.Click(Menu + "/UI_Package/CheckType/Btn_ShowPackage");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Store\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("Label_Money  label \"100\"");
                run.Click(Forge + "/01EquipStreng/Buttons/Btn_Start");
                run.WaitFor("Label_StrengLv  label \"1\"");
                run.Click(Forge + "/CheckBoxList/Grid/Btn_Transmit");
                run.Click(Menu + "/UI_Package/CheckType/Btn_ShowPackage");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("Name: Iron Sword (Uncommon)+1");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("Success rate %: 95");
                // Only items of the same kind below the sword's level are offered now: the steel sword.
                run.Click(Menu + "/UI_Package/CheckType/Btn_ShowPackage");
                Assert.Contains("Icon_SteelSword", Block(run, "PackageGrid/Box_PackageItem0"));
                Assert.DoesNotContain("Icon_Sword\"", Block(run, "PackageGrid"));
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("Name: Steel Sword");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.Click(Transmit + "/CheckGem");
                run.WaitFor("Success rate %: 100");
                run.Click(Transmit + "/Button_transmit");
                // The answer moves the level from the left box (which shows "1" until then) to the right one.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => Block(run, "07Transmit/ObjectRight").Contains("Label  label \"1\""), 30f), run.Screen());
                var sword = role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_SWORD);
                var steel = role.Bag.Single(i => i.modelId == 10002);
                Assert.Equal(0, ServerStandIn.GameTcp.StrengthenLevel(sword));
                Assert.Equal(1, ServerStandIn.GameTcp.StrengthenLevel(steel));
                Assert.Equal(15, role.Gold);
                Assert.Contains("Label  label \"1\"", Block(run, "07Transmit/ObjectRight"));
                Assert.Contains("Label  label \"\"", Block(run, "07Transmit/ObjectLeft"));
            }
        }

        // J27: the decompose tab refuses an empty run, then breaks both swords down into essence.
        [Fact]
        public void DecomposeTurnsSwordsIntoEssence()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr27", r => { }, (10002, 1));
                const string Reslove = Forge + "/06UIReslove";
                OpenForge(run, "Icon_SteelSword", "Btn_Reslove");
                run.WaitFor("numlabel  label \"0\"");
                run.Click(Reslove + "/Btn_Reslove");
                run.WaitFor("Put in the equipment to decompose first.");
                run.Click(Grid + "/Box_PackageItem0");
                run.Click(Grid + "/Box_PackageItem1");
                Assert.Contains("Icon_SteelSword", Block(run, "06UIReslove/Box_PackageItem1"));
                run.Click(Reslove + "/Btn_Reslove");
                run.WaitFor("numlabel  label \"50\"");
                Assert.DoesNotContain(role.Bag, i => i.modelId == ServerStandIn.GameState.START_SWORD || i.modelId == 10002);
                Assert.Equal(50, role.Trade.Currency(com.game.proto.MoneyType.Essence1));
                Assert.DoesNotContain("Icon_SteelSword", Block(run, "06UIReslove"));
            }
        }

        // J30: the steel sword, bought in the quick shop, offers its look to the worn weapon (refused while none is worn); the iron sword takes it, then the illusion comes off again.
        [Fact]
        public void IllusionGivesWeaponAnotherLook()
        {
            using (var run = new ClientRun())
            {
                var role = EnterWith(run, "chr30", r => r.Money = 700);
                const string Magc = Tips + "/UIMagicChange";
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.Click(Menu + "/UI_Package/Btn_FastShop");
                run.WaitFor("Steel Sword");
                run.Click(Menu + "/UIShop/ShopPanel/GoodsPanel/Grid/Shop_Item02/Btn_buy");
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => role.Money == 200, 10f));
                run.Click(Menu + "/Btn_CloseMenu");
                run.Click(Hud + "/Anchor(Top)/FountionBtnList/Btn_RoleInfo");
                run.WaitFor("Icon_SteelSword");
                var steel = role.Bag.Single(i => i.modelId == 10002);
                run.Click(Grid + "/Box_PackageItem" + steel.gridId);
                run.WaitFor("Label  label \"Illusion\"");
                run.Click(Tips + "/UIGoodsInfo/Btn_MagChange");
                run.WaitFor("Put on a weapon");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_Close");
                run.Click(Grid + "/Box_PackageItem0");
                run.WaitFor("\"Put on\"");
                run.Click(Tips + "/UIGoodsInfo/Bottom/Buttons/Btn_2");
                run.WaitFor("Icon_Sword", 5);
                run.Wait(1);
                run.Click(Grid + "/Box_PackageItem" + steel.gridId);
                run.WaitFor("Label  label \"Illusion\"");
                run.Click(Tips + "/UIGoodsInfo/Btn_MagChange");
                run.WaitFor("Give Iron Sword the look of Steel Sword?");
                Assert.Contains("MoneyLabel  label \"100\"", Block(run, "UIMagicChange"));
                run.Click(Magc + "/Btn_OK");
                run.Wait(1);
                Assert.Equal(10002, role.Items.WeaponIllusion);
                Assert.Equal(100, role.Money);
                Assert.DoesNotContain(role.Bag, i => i.modelId == 10002);
                run.Click(Character + "/UI_CharacterEquip/EquipBox_Group/Box_Equip_Weapon");
                run.WaitFor("MagcLabel  label \"Look: Steel Sword\"");
                run.Click(Tips + "/UIGoodsInfo/Btn_MagChange");
                run.Click("MainUI/Camera/MessageTip(Clone)/btn_OK");
                run.Wait(1);
                Assert.Equal(0, role.Items.WeaponIllusion);
                run.Click(Character + "/UI_CharacterEquip/EquipBox_Group/Box_Equip_Weapon");
                run.WaitFor("MagcLabel  label \"Look: its own\"");
            }
        }

        // J29: the gem-transfer tab opens with both slots empty and gold chosen; the window has no action of its own.
        [Fact]
        public void GemTransferTabShowsEmptySlots()
        {
            using (var run = new ClientRun())
            {
                EnterWith(run, "chr29", r => { }, (40001, 2));
                OpenForge(run, "Icon_Ruby", "Btn_Stoneadd");
                run.WaitFor("08StoneAdd");
                string tab = Block(run, "08StoneAdd");
                Assert.Contains("CheckCom  toggle on", tab);
                Assert.Contains("CheckGem  toggle off", tab);
                Assert.DoesNotContain("SpriteIcon", tab);
                // Its package view lists the gems only.
                string bag = Block(run, "UI_Package/PackageGrid");
                Assert.Contains("Icon_Ruby", Block(run, "PackageGrid/Box_PackageItem0"));
                Assert.DoesNotContain("Icon_Sword", bag);
                Assert.DoesNotContain("Icon_Potion", bag);
            }
        }
    }
}
