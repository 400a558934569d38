using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using System.Linq;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>Represents the result of a post encounter service call. Encapsulate info for analytics.</summary>
    public class EncounterEndResult
    {
        /// <summary>The total xp earned from the last encounter.</summary>
        public int TotalXpEarned;

        /// <summary>The totals rewards items list (would be for racks).</summary>
        public RewardItem RewardItem;

        /// <summary>The reputation earned.</summary>
        public int ReputationEarned;

        /// <summary>The reward obtained if player ranked up.</summary>
        public RewardItem NewRankReward;

        /// <summary>The multiplayer event information, if returned</summary>
        public MultiplayerEventStatus MultiplayerInfos;
    }
}
