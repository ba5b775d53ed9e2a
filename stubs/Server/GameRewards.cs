// Stand-in for the game's servers: the game server's replies about rewards, VIP, payment and system settings.
using com.game.proto;

namespace ServerStandIn
{
    public partial class GameTcp
    {
        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleRewards(Session s, object msg)
        {
            return false;
        }
    }
}
