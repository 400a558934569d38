/*
 * Groups the results of one encounter: total XP, the fight reward item, previous and current
 * reputation with a reward for a new rank, bonus currency, and an integer multiplayer reward.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge {
    public class PlayerEncounterRewardsInfo
    {
        public class ReputationRewards
        {
            public int PreviousReputation;
            public int PreviousRank;
            public int Reputation;
            public RewardItem NewRankRewardItem;
        }
        public int TotalXpEarned;
        public RewardItem FightRewardItem;
        public ReputationRewards ReputationReward;
        public Currency BonusCurrency;
        public int MultiplayerReward;
    }
}
