/*
 * Plain data holders describe how an encounter ended, with no behaviour of their own.
 * EncounterCompletedResult gathers the encounter, the team, the duration, the outcome, the tile
 * counts, bonus amounts, rating and rewards into one object. PlayerEncounterRewardsInfo holds the
 * player's XP, item, reputation and currency rewards, with ReputationRewards nested inside it.
 * MultiplayerRewardsInfo pairs each score, rank and percentile value before and after the match.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Services;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;

public class EncounterCompletedResult
{
    public Lorrorio.SabersEdge.Data.Encounter Encounter;
    public List<Character> Team = new List<Character>();
    /// <summary>
    /// Starts at TimeSpan.MinValue instead of zero, so a duration that was never set can be told
    /// apart from a zero-length one.
    /// </summary>
    public TimeSpan Duration = TimeSpan.MinValue;
    public GameResult Victory;
    public int NbGoldTiles;
	public int	BonusGoldAmount;
    public int NbStoneTiles;
	public int	BonusStoneAmount;
    public int NbActionTiles;
    public int NbHealingTiles;
    /// <summary>
    /// Always allocated, so readers can fill or read reward fields without a null check, unlike
    /// MultiplayerRewards below.
    /// </summary>
    public PlayerEncounterRewardsInfo Rewards = new PlayerEncounterRewardsInfo();
    public bool PlayerReputationRankUp;
    public int Rating;
    public bool WasReplay;
	/// <summary>
	/// Stays null unless something assigns it, so code reading it must check for null.
	/// </summary>
	public MultiplayerRewardsInfo	MultiplayerRewards = null;
}

public class PlayerEncounterRewardsInfo
{
    public int TotalXpEarned;
    public RewardItem FightRewardItem;

    public class ReputationRewards
    {
        /// <summary>
        /// The Previous values next to Reputation let the old and new standing be compared.
        /// </summary>
        public int PreviousReputation;
        public int PreviousRank;
        public int Reputation;
        public RewardItem NewRankRewardItem;
    }

    public ReputationRewards ReputationReward;
    public Currency BonusCurrency;

	/// <summary>
	/// The multiplayer reward in score.
	/// </summary>
	public int MultiplayerReward;
}

public class MultiplayerRewardsInfo
{
	/// <summary>
	/// Multiplayer Event the player participated in
	/// </summary>
	public MultiplayerEvent MultiplayerEvent;

	/// <summary>
	/// The opponent name
	/// </summary>
	public string	OpponentName;

	/// <summary>
	/// Each Old/New pair holds the same measure before and after the match.
	/// </summary>
	public int	NewScore;
	public int	OldScore;

	public int	NewRank;
	public int	OldRank;

	public int	NewRankPercentile;
	public int	OldRankPercentile;
}
