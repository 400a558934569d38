/*
 * Declares an enum of reward sources and two static classes that hold the same pair of string
 * constants, "Guest" and "Facebook".
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Analytics
{
    public enum RewardLocation
    {
        IAP,
        LoopPack,
        EncounterReward,
        DailyReward,
        DailyBounty,
        MessageBox,
        ClaimReward
    }

    public static class SecondDimensions
    {
        public static readonly string Guest = "Guest";
        public static readonly string Facebook = "Facebook";
    }

    public static class ThirdDimensions
    {
        public static readonly string Guest = "Guest";
        public static readonly string Facebook = "Facebook";
    }
}
