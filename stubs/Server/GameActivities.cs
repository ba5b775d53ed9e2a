// Stand-in for the game's servers: the game server's replies about quests and activities: calendar, liveness, daily quests, dungeons, meditation, alchemy, bosses, mining, tower, arena, roll, battlefield, bounty, worship.
using com.game.proto;

namespace ServerStandIn
{
    public partial class GameTcp
    {
        /// <summary>Answers MSG when it is one of this part's requests; false leaves it to the others.</summary>
        private bool HandleActivities(Session s, object msg)
        {
            return false;
        }
    }
}
