using com.game.proto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Other players on the same map: they are seen coming, walking and going.</summary>
    public class OtherPlayersTests
    {
        // A second player (its own connection) enters Green Valley after the role: the role sees
        // it come (named over its head), walk east, and vanish when it goes back to its role list.
        [Fact]
        public void ARoleSeesAnotherComeWalkAndGo()
        {
            using (var run = new ClientRun())
            {
                run.EnterGame("acc1");
                run.WaitFor("Label_MapName  label \"Green Valley");
                ServerStandIn.Account account;
                ServerStandIn.Role bram;
                lock (run.Server.State)
                {
                    account = run.Server.State.AddAccount("acc2", "pw");
                    account.Token = "bram-token";
                    bram = run.Server.State.AddRole(account, "Bram", 1, 1, 5004);
                }
                using (var other = new BattleTests.SecondPlayer(run.Server.Tcp.Port))
                {
                    other.Send((int)Protos_Login.ReqTokenLogin, new ReqTokenLoginMessage { token = account.Token, userID = account.UserID, username = account.Name });
                    other.Send((int)Protos_Login.ReqSelectPlayer, new ReqSelectPlayerMessage { playerid = bram.Id });
                    other.Send((int)Protos_Login.ReqLoadFinish, new ReqLoadFinishMessage());
                    run.WaitFor("Label1  label \"Bram\"");
                    Player seen = PlayerManager.Instance.GetPlayer(bram.Id);
                    float x = seen.transform.position.x;
                    other.Send((int)Protos_Move.ReqShapeMove, new ReqShapeMoveMessage { x = bram.X, z = bram.Z, v3x = 1, v3z = 0 });
                    Assert.True(EngineDriver.RunUntil(() => seen.transform.position.x > x + 1, 10f));
                    other.Send((int)Protos_Login.ReqBackToPlayerSelect, new ReqBackToPlayerSelectMessage());
                    Assert.True(EngineDriver.RunUntil(() => PlayerManager.Instance.GetPlayer(bram.Id) == null, 10f));
                    Assert.DoesNotContain("Bram", run.Screen());
                }
            }
        }
    }
}
