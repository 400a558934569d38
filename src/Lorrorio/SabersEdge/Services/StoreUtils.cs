/*
 * Turns a successful purchase response into game state. It decodes the reward and player profile,
 * applies the inventory, broadcasts the new profile and records the earned reward.
 */
using System;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Services
{
    public static class StoreUtils
    {
        public static bool ParseProfileForPurchase(IAPItem item, IHttpRequest response, out RewardItem rewardItem)
        {
            rewardItem = null;
            // Subscriptions have no reward to parse, so they succeed with rewardItem left null.
            if (item.Type == IAPType.Subscription)
            {
                return true;
            }
            ServiceResponseClaimReward claimReward = null;
            PlayerItem playerData = null;
            // Only decoding is guarded. A malformed body or a missing Profile returns false before
            // any game state is touched.
            try
            {
                claimReward = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseClaimReward>(response.ResponseData);
                playerData = Serializer.JsonDecode<PlayerItem>(claimReward.Profile.Properties);
            }
            catch (Exception)
            {
                return false;
            }

            // Exceptions thrown from here on are not caught and reach the caller.
            ServerData.Parse(claimReward.Inventory, playerData);
            rewardItem = claimReward.Reward;
            Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerData));

            DataTracker.Instance.OnRewardEarned(claimReward.Reward, StoreLocation.CurrencyBarStore);
            return true;
        }
    }
}
