// Stand-in for the game's servers: the game server's replies about items and growth: decompose, inherit, gem transfer, illusion, guides, transformation, peak level, prestige, currencies, titles, achievements.
using com.game.proto;

namespace ServerStandIn
{
    public partial class GameTcp
    {
        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleItems(Session s, object msg)
        {
            return false;
        }
    }
}
