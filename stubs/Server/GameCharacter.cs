// Stand-in for the game's servers: the game server's replies about the character: attributes, bag, warehouse, skills, strengthening, refining, inlaying, composing.
using com.game.proto;

namespace ServerStandIn
{
    public partial class GameTcp
    {
        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleCharacter(Session s, object msg)
        {
            return false;
        }
    }
}
