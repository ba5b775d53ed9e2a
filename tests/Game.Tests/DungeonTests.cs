using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>J53: dungeons: stamina and its purchase, entering and leaving, sweeping.</summary>
    public class DungeonTests
    {
        const string Hud = "MainUI/Camera/Anchor/Panel";
        const string Zone = Hud + "/Anchor(Center)/UI_Zone";
        const string Tip = "MainUI/Camera/MessageTip(Clone)";

        [Fact]
        public void StaminaIsBoughtAndTakenByEnteringAndSweepingADungeon()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("dun53");
                var role = run.RoleOf("dun53");
                lock (run.Server.State)
                {
                    // Gold is set to exactly one purchase's price, so the purchase leaves it at 0.
                    role.Gold = ServerStandIn.GameTcp.STAMINA_GEMS;
                    // A star on zone 101 counts as a clear, which is what allows sweeping it
                    // further down.
                    role.Activities.ZoneStars[101] = 1;
                }
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_007");
                run.WaitFor("label_physical  label \"100/100\"");
                run.Click(Zone + "/zoneNormalReward/btn_addPhysical");
                run.WaitFor("Buy 20 stamina for 10 gems? (VIP 0: 2 purchases left)");
                run.Click(Tip + "/btn_OK");
                run.WaitFor("label_physical  label \"120/100\"");
                Assert.Equal(0, role.Gold);

                // Wolf Den takes 5 stamina and leads into the dungeon map, whose room shows its time and wolves.
                run.Click(Zone + "/zoneNormalReward/btn_alone");
                string screen = run.WaitFor("RoomTimeLable  label \"09:");
                Assert.Contains("Label_MapName  label \"The Hollow\"", screen);
                Assert.Contains("NumLab  label \"Monsters left：3\"", screen);
                // 100 + 20 bought - 5 for entering = 115.
                Assert.Equal(115, role.Stamina);
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                run.WaitFor("Leave this place?");
                run.Click(Tip + "/btn_OK");
                run.WaitFor("Label_MapName  label \"Green Valley");
                Assert.Equal(ServerStandIn.GameState.MAP_ID, role.MapId);
                // The sweep is only tried once the server's session is back in the map.
                Assert.True(UnityEngine.EngineDriver.RunUntil(() => run.Server.Sessions.Single().InMap, 10f));

                // Cleared once, it can be swept: stamina for its rewards at once.
                run.Click(Hud + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_007");
                run.Click(Zone + "/zoneNormalReward/btn_sweep");
                run.WaitFor("Sweep this dungeon for 5 stamina?");
                run.Click(Tip + "/btn_OK");
                screen = run.WaitFor("label_diamond  label \"5\"");
                // 115 - 5 for the sweep = 110.
                Assert.Contains("label_physical  label \"110/100\"", screen);
                // The 5 potions the role started with plus the 2 the sweep paid.
                Assert.Equal(5 + 2, role.Bag.Single(i => i.modelId == ServerStandIn.GameState.START_POTION).count);
            }
        }
    }
}
