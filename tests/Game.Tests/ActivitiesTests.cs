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
                var role = run.Server.State.FindAccount("qst52").Roles[0];
                Assert.DoesNotContain(role.Activities.Quests, q => q.TaskId == 201);
                run.Click(Log + "/QuestList/Chose/Check_NoAccept");
                screen = run.WaitFor("Available Quests");
                Assert.Contains("QuestReciveListItem_2_201", screen);
            }
        }

        const string Calendar = HUD + "/Anchor(Center)/UI_Activity/UIActivity";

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
                Assert.Equal(1, run.Server.State.FindAccount("act48").Roles[0].Activities.Joined[3]);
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
                var role = run.Server.State.FindAccount("alc55").Roles[0];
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
    }
}
