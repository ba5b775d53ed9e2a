using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using com.game.proto;
using UnityEngine;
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
        // battlefield on a side, with the time left and the score board, where a player who comes
        // later shows too; leaving goes back.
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
                // Only the minutes are matched, because the seconds keep ticking.
                run.WaitFor("TimeLabel  label \"09:");
                Assert.Equal(ServerStandIn.GameTcp.BATTLE_MAP, role.MapModelId);
                Assert.Equal((int)PkStateType.PKMODEL_WAR_A, role.PkState);
                run.Click(HUD + "/Anchor(Left)/UIWarTime/Btn_WarInfo");
                screen = run.WaitFor("InfoItem000");
                Assert.Contains("Label3  label \"" + role.Name + "\"", screen);
                run.Click(HUD + "/Anchor(Center)/UIWarRankInfo(Clone)/Btn_Close");
                // A player who comes later shows on the board too.
                var later = run.Server.State.AddAccount("war61l", "pw");
                later.Token = "later-token";
                var laterRole = run.Server.State.AddRole(later, "Wren", 1, 1, 5004);
                using (var other = new SecondPlayer(run.Server.Tcp.Port))
                {
                    // Order matters: token login, role choice, load finish, then the battle
                    // request. A second load finish follows the move into the battle map.
                    other.Send((int)Protos_Login.ReqTokenLogin, new ReqTokenLoginMessage { token = later.Token, userID = later.UserID, username = later.Name });
                    other.Send((int)Protos_Login.ReqSelectPlayer, new ReqSelectPlayerMessage { playerid = laterRole.Id });
                    other.Send((int)Protos_Login.ReqLoadFinish, new ReqLoadFinishMessage());
                    other.Send((int)Protos_Battle.ReqEnterBattle, new ReqEnterBattleMessage { battleModelid = 1 });
                    other.Send((int)Protos_Login.ReqLoadFinish, new ReqLoadFinishMessage());
                    // Label1 is on the HUD's bar. The later player must show there before the
                    // board is opened again.
                    run.WaitFor("Label1  label \"Wren\"");
                    run.Click(HUD + "/Anchor(Left)/UIWarTime/Btn_WarInfo");
                    run.WaitFor("Label3  label \"Wren\"");
                }
                run.Click(HUD + "/Anchor(Center)/UIWarRankInfo(Clone)/Btn_Close");
                run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                run.WaitFor("Label_MapName  label \"Green Valley");
                Assert.Equal(ServerStandIn.GameState.MAP_ID, role.MapModelId);
                Assert.Equal((int)PkStateType.PKMODEL_PEACEMODE, role.PkState);
                // Leaving removes the role from the server's battle table, not just from the map.
                Assert.False(run.Server.Tcp.Battle.ContainsKey(role.Id));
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
                // The guide is skipped first so it does not cover the buttons clicked below.
                run.WaitFor("GuideStart");
                run.Click(HUD + "/Anchor(Center)/UIGuide/Btn_Skeep");
                run.Click(HUD + "/Anchor(Bottom)/Btn_Package");
                run.WaitFor("Icon_Sword");
                // The first bag slot holds the sword. Putting it on is the weapon that
                // cross-server joining needs.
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
                // The match only moves the role once its prompt is accepted.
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

        // J61: two roles above level 15 on the two sides: the skill bar's blows kill the other
        // role, the kill is scored on the HUD's bar and announced; when the battle's time is up
        // the score board shows the victory and its exploits, the rewards are paid, and the role
        // leaves. The other side's player is a second connection to the server.
        [Fact]
        public void AKillInTheBattlefieldIsScoredAndTheEndPaysTheWinner()
        {
            using (var run = new ClientRun())
            {
                ServerStandIn.Role me, foe;
                ServerStandIn.Account foeAccount;
                // The server thread reads this state, so the roles are set up under its lock.
                lock (run.Server.State)
                {
                    me = run.Server.State.AddRole(run.Server.State.AddAccount("war61k", "pw"), "Kestrel", 1, 1, 5004);
                    foeAccount = run.Server.State.AddAccount("war61f", "pw");
                    foeAccount.Token = "foe-token";
                    foe = run.Server.State.AddRole(foeAccount, "Grimlock", 1, 1, 5004);
                    // Both roles sit at exactly the lowest level allowed to fight.
                    me.Level = foe.Level = ServerStandIn.GameTcp.PVP_MIN_LEVEL;
                    ClientRun.Arm(me);
                }
                using (var other = new SecondPlayer(run.Server.Tcp.Port))
                {
                    // The foe is in the battle before this client joins, so his name is already on
                    // the bar when this role arrives.
                    other.Send((int)Protos_Login.ReqTokenLogin, new ReqTokenLoginMessage { token = foeAccount.Token, userID = foeAccount.UserID, username = foeAccount.Name });
                    other.Send((int)Protos_Login.ReqSelectPlayer, new ReqSelectPlayerMessage { playerid = foe.Id });
                    other.Send((int)Protos_Login.ReqLoadFinish, new ReqLoadFinishMessage());
                    other.Send((int)Protos_Battle.ReqEnterBattle, new ReqEnterBattleMessage { battleModelid = 1 });
                    other.Send((int)Protos_Login.ReqLoadFinish, new ReqLoadFinishMessage());
                    run.EnterFromRoleList("war61k");
                    run.WaitFor("GuideStart");
                    run.Click(HUD + "/Anchor(Center)/UIGuide/Btn_Skeep");
                    run.WaitFor("Sprit_Icon  sprite \"Skill_1002\"");
                    run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_008");
                    run.WaitFor("label_name  label \"Daily Quests\"");
                    run.Click(Calendar + "/Left/ActivePanel/Grid/ActiveItem_07");
                    run.Click(Calendar + "/Right/btn_Join");
                    run.WaitFor("OpenLabel  label \"Open\"");
                    run.Click(War + "/Btn_Join");
                    run.WaitFor("Label1  label \"Grimlock\"");
                    // At most 20 blows, one a second, stopping as soon as the foe's Hp reaches 0.
                    // The assert below prints the screen if he survives.
                    for (int blow = 0; blow < 20 && foe.Hp > 0; blow++)
                    {
                        run.Click(HUD + "/Anchor(BottomRight)/Skills/Item_Skill2");
                        run.Wait(1f);
                    }
                    Assert.True(foe.Hp == 0, run.Screen());
                    run.WaitFor("BKillLabel  label \"1\"");
                    run.WaitFor("Kestrel drew first blood!");
                    lock (run.Server.State)
                    {
                        // Moving the end time to now ends the battle at once instead of waiting
                        // out the clock.
                        run.Server.Tcp.BattleEnds = DateTime.UtcNow;
                    }
                    string screen = run.WaitFor("WinOrLose  texture \"Success\"");
                    // The winner gets 1 exploit and the loser none, and both rows are on the same
                    // board.
                    Assert.Contains("Label7  label \"Victory! Exploits +1\"", screen);
                    Assert.Contains("Label7  label \"Defeat. Exploits +0\"", screen);
                    run.WaitFor("TimeLabel  label \"00:00\"");
                    // The exploit reaches the client's player some time after the board, so it is
                    // polled for up to 10 s.
                    Assert.True(EngineDriver.RunUntil(() => PlayerManager.Instance.GetMainPlayer().Exploit == 1, 10f));
                    Assert.Equal(500, me.Money);
                    // The score board's path is the battlefield window's path with its name
                    // swapped.
                    run.Click(War.Replace("UIWar", "UIWarRankInfo") + "/Btn_Close");
                    run.Click(HUD + "/Anchor(TopRight)/RightButtonGroup/Bnt_Group/Btn_010");
                    run.WaitFor("Label_MapName  label \"Green Valley");
                    Assert.False(run.Server.Tcp.Battle.ContainsKey(me.Id));
                }
            }
        }

        /// <summary>A second player's connection to the game server: frames out, whatever comes back is read and dropped.</summary>
        internal sealed class SecondPlayer : IDisposable
        {
            readonly TcpClient client;

            public SecondPlayer(int port)
            {
                client = new TcpClient("127.0.0.1", port);
                var stream = client.GetStream();
                // Replies are read and thrown away so they do not pile up unread. The read ends by
                // exception or by zero once the socket closes. As a background thread it never
                // keeps the test process alive.
                new Thread(() =>
                {
                    try { while (stream.Read(new byte[4096], 0, 4096) > 0) { } } catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// One frame is a 4-byte big-endian length, a 4-byte big-endian id, then the protobuf
            /// body. The length counts the id and the body but not itself: a 10-byte body gives n =
            /// 14, sent as 00 00 00 0E.
            /// </summary>
            public void Send(int id, object msg)
            {
                var body = new MemoryStream();
                // The non-generic serializer is used because the message arrives typed only as
                // object.
                ProtoBuf.Serializer.NonGeneric.Serialize(body, msg);
                int n = 4 + (int)body.Length;
                var frame = new MemoryStream();
                frame.Write(new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n, (byte)(id >> 24), (byte)(id >> 16), (byte)(id >> 8), (byte)id });
                body.WriteTo(frame);
                client.GetStream().Write(frame.ToArray());
            }

            /// <summary>
            /// Closing the client also ends the reader thread's blocked Read.
            /// </summary>
            public void Dispose() { client.Close(); }
        }
    }
}
