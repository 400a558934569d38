using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge
{
    /// <summary>
    /// A side of the game: the local player, built from the saved PlayerItem, or an opponent
    /// (AIPlayer, or a multiplayer opponent's crew). Id is the name it was created with, which also
    /// claims its zone of the board; Active tells whose side is playing.
    /// </summary>
    public class Player
    {
        protected PlayerInventory _inventory;
        protected PlayerCrew _crew;

        public Player(string playerName)
        {
            Id = playerName;
        }

        public string Id { get; private set; }

        public bool Active { get; set; }

        /// <summary>
        /// The name shown to others, as stored by the multiplayer profile; empty until set.
        /// </summary>
        public string Nickname { get; private set; }

        public PlayerInventory Inventory
        {
            get { return _inventory; }
            set { _inventory = value; }
        }

        public PlayerCrew Crew
        {
            get { return _crew; }
            set { _crew = value; }
        }

        public PlayerTracking Tracking { get; set; }

        public PlayerProgression Progression { get; set; }

        public int LastDailyRewardIndex { get; set; }

        public double DailyRewardLastClaimed { get; set; }

        /// <summary>
        /// Server time in milliseconds since the epoch when energy was last refilled.
        /// </summary>
        public double EnergyLastUpdated { get; set; }

        public string TimeZone { get; set; }

        public List<FreeLootProgress> FreeLootProgress { get; set; }

        public Dictionary<string, ActiveSubscriptionInfo> Subscriptions { get; set; }

        public Dictionary<string, EncounterCompletion> EncounterCompletions { get; set; }

        /// <summary>
        /// Completion time of each daily bounty, by bounty id.
        /// </summary>
        public Dictionary<string, double> DailyBountyCompletionTimestamps { get; set; }

        public void SetNickName(string nickname)
        {
            Nickname = nickname;
        }

        /// <summary>
        /// Called once the inventory and the crew are loaded, so that what the crew holds is matched
        /// by the inventory. In this data model the fighters' weapons come from their gear sets, not
        /// from inventory items, so no item is held outside the inventory and nothing has to move.
        /// </summary>
        public void EnsureEquippedInInventory()
        {
        }
    }
}
