// Stand-in for the game's servers: the game server's replies about the guild and the mount.
using com.game.proto;

namespace ServerStandIn
{
    public partial class GameTcp
    {
        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleGuild(Session s, object msg)
        {
            return false;
        }
    }
}
