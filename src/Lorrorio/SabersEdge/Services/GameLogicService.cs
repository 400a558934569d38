/*
 * Sends authenticated requests to the game backend for store selections, daily, mission and bounty
 * rewards, and character and gear-set upgrades, and reports each outcome to the caller through a
 * GameLogicResult callback. Each method builds a URL from EndpointUrl, sometimes with a request
 * body, and hands a response lambda to SendSecureRequestWithTokenValidation. That lambda checks
 * the response, decodes it with GameSerializer, and on every early exit calls onComplete with an
 * empty sequence, null or -1 in place of data. The reward and upgrade handlers also decode the
 * player profile JSON nested in the response, pass inventory and profile to ServerData.Parse, and
 * broadcast OnPlayerProfileReceivedEvent through the MVVM Light messenger before calling back; the
 * reward handlers also record the reward with DataTracker.
 */
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// The interface methods are implemented explicitly, so callers reach them only through an
    /// IGameLogicService reference, not through a GameLogicService-typed variable.
    /// </summary>
    public class GameLogicService : BackendServiceBase, IGameLogicService
	{
        #region [Methods] - IGameLogicService Implementation


        /// <summary>Retrieves informations about lootpacks. Should only be used for the Store and OpenPack view.</summary>
        void IGameLogicService.RetrieveLootPacksInfo(IEnumerable<LootPack> packs, Action<GameLogicResult, IEnumerable<StoreLootpack>> onComplete)
        {

            //  We build the query strings
            var actualQueryString = string.Empty;
            // Joins the pack ids into one comma-separated string with no leading or trailing
            // comma; for ids 3, 7 and 9 the result is "3,7,9", and an empty packs sequence leaves
            // it as the empty string.
            foreach (var pack in packs)
            {
                // A comma is prepended only once the string already holds an id, which is what
                // keeps the first id free of a leading separator.
                actualQueryString += (actualQueryString == string.Empty ? string.Empty : ",");
                actualQueryString += pack.Id;
            }

            //  We build the url
            var url = string.Format("{0}/store/selection/lootpack", EndpointUrl, actualQueryString);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders,
                null,
                response =>
                {
                    // A failed response yields Error with an empty sequence rather than null, so
                    // callers can enumerate the result without a null check.
                    if (!response.Succeeded)
                    {
                        onComplete(GameLogicResult.Error, Enumerable.Empty<StoreLootpack>());
                        return;
                    }

                    //  We decode the response
                    StoreLootpackSelection selection = null;
                    try
                    {
                        // Only DecodeFailedException is caught here; any other exception thrown
                        // while decoding escapes the response callback and onComplete is not
                        // invoked.
                        selection = GameSerializer.DecodeWithConfigurableFormat<StoreLootpackSelection>(response.ResponseData);
                    }
                    catch (DecodeFailedException)
                    {
                        onComplete(GameLogicResult.Error, Enumerable.Empty<StoreLootpack>());
                        return;
                    }

                    //  We assert the presence of infos
                    if (selection.Items == null || selection.Items.Count == 0)
                    {
                        // A response that decodes but carries a null or zero-length item list is
                        // reported as Failure, kept apart from Error, which marks transport or
                        // decode problems.
                        onComplete(GameLogicResult.Failure, Enumerable.Empty<StoreLootpack>());
                        return;
                    }

                    //  Dispatch event
                    Messenger.Default.Send(new OnLootPackInfoReceivedEvent(selection.Items));

                    //  We invoke the callback
                    onComplete(GameLogicResult.Success, selection.Items);
                });
        }

        /// <summary>Retrieves informations about IAPs. Should only be used for the IAP part in the Store.</summary>
        void IGameLogicService.RetrieveIAPInfo(IEnumerable<IAPItem> items, Action<GameLogicResult, IEnumerable<StoreIAP>> onComplete)
        {
            //  We build the url
            var url = string.Format("{0}/store/selection/iap", EndpointUrl);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders,
                null,
                response =>
                {
                    // Uses the same result mapping as the loot pack lookup: Error for a failed
                    // response or a DecodeFailedException, Failure for an empty list; unlike that
                    // lookup, no messenger event is sent on success.
                    if (!response.Succeeded)
                    {
                        onComplete(GameLogicResult.Error, Enumerable.Empty<StoreIAP>());
                        return;
                    }

                    //  We decode the response
                    StoreIAPSelection selection = null;
                    try
                    {
                        selection = GameSerializer.DecodeWithConfigurableFormat<StoreIAPSelection>(response.ResponseData);
                    }
                    catch (DecodeFailedException)
                    {
                        onComplete(GameLogicResult.Error, Enumerable.Empty<StoreIAP>());
                        return;
                    }

                    //  We assert the presence of infos
                    if (selection.Items == null || selection.Items.Count == 0)
                    {
                        onComplete(GameLogicResult.Failure, Enumerable.Empty<StoreIAP>());
                        return;
                    }

                    //  We invoke the callback
                    onComplete(GameLogicResult.Success, selection.Items);
                });
        }

        /// <summary>Retrieve information about the daily reward.</summary>
        void IGameLogicService.RetrieveDailyReward(Action<GameLogicResult, int, double, Currency> onComplete)
        {
            //  We build the url
            var url = string.Format("{0}/reward/daily", EndpointUrl);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders,
                null,
                response =>
                {
                    //  A 406 code means that we can't claim the daily rewards yet. This is ok
                    if (response.StatusCode == 406)
                    {
                        // The 406 check runs before the Succeeded check, so a reward that cannot
                        // be claimed yet comes back as Failure rather than Error; -1, -1 and null
                        // stand in for the reward index, last-claimed value and currency.
                        onComplete(GameLogicResult.Failure, -1, -1, null);
                        return;
                    }

                    //  Otherwise, check if the information have been retrived properly
                    if (!response.Succeeded)
                    {
                        // Any other unsuccessful response is Error with the same -1, -1 and null
                        // placeholders, so callers must inspect the result before using the
                        // numbers.
                        onComplete(GameLogicResult.Error, -1, -1, null);
                        return;
                    }

                    // Both values are declared outside the try block so that the inventory parse,
                    // events and callback after it can use them.
                    ServiceResponseClaimReward claim = null;
                    PlayerItem profile = null;
                    try
                    {
                        claim = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseClaimReward>(response.ResponseData);
						// The profile arrives as a second JSON payload inside
						// claim.Profile.Properties and is decoded with Serializer.JsonDecode; a
						// null claim, Profile or Properties throws inside the try and is caught
						// below.
						profile = Serializer.JsonDecode<PlayerItem>(claim.Profile.Properties);
                    }
                    catch (Exception)
                    {
                        // Catching Exception rather than only DecodeFailedException means any
                        // failure in either decode step, including a null reference, is reported
                        // as Error with the placeholders.
                        onComplete(GameLogicResult.Error, -1, -1, null);
                        return;
                    }

                    //  Parse the inventory
                    ServerData.Parse(claim.Inventory, profile);

                    //  Dispatch event
                    Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile));
                    
                    //  Analytics
                    DataTracker.Instance.OnRewardEarned(claim.Reward, StoreLocation.DailyReward);

                    //  We invoke the callback
                    onComplete(GameLogicResult.Success, profile.DailyRewardIndex, profile.DailyRewardLastClaimed, profile.InGameCurrency);
                });
        }

        /// <summary>Make an upgrade to a character shards requirement for a character.</summary>
        void IGameLogicService.CharacterUpgrade(Character character, Action<GameLogicResult> onComplete)
        {
            //  Get the synced object
            var obj = ((IServerSyncable)character).ServerItem;
            // When the character has no server item, the method returns without sending a request
            // and without ever invoking onComplete, so a caller that waits for the callback
            // receives none.
            if (obj == null)
            {
                return;
            }

            //  Build the request
            var serviceRequest = new ServiceRequestBuyCharacterRarityUpgrade()
            {
                Character_id = obj.Id
            };

            //  We build the url
            var url = string.Format("{0}/store/transaction/character/upgrade", EndpointUrl);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, serviceRequest,
                response =>
                {
                    //  Failure
                    if (!response.Succeeded)
                    {
                        // This method reports an unsuccessful response as Failure, where the
                        // gear-set methods use Error, and decode errors are also Failure, so its
                        // callers cannot tell the two cases apart.
                        onComplete(GameLogicResult.Failure);
                        return;
                    }

                    //  Decode
                    ServiceResponseStoreTransaction transaction = null;
                    PlayerItem profile = null;
                    try
                    {
                        transaction = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreTransaction>(response.ResponseData);
						profile = Serializer.JsonDecode<PlayerItem>(transaction.Profile.Properties);
                    }
                    catch (Exception)
                    {
                        onComplete(GameLogicResult.Failure);
                        return;
                    }

                    //  Parse the inventory
                    ServerData.Parse(transaction.Inventory, profile);

                    //  Dispatch event
                    Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile));
                    // The callback runs after ServerData.Parse and the profile event, so it sees
                    // the updated data; the shard event below is sent only after onComplete
                    // returns.
                    onComplete(GameLogicResult.Success);
                    // DataManager.Instance.CurrentPlayer is read at the moment the event is built,
                    // after the inventory and profile have been parsed.
                    Messenger.Default.Send(new OnPlayerShardChangedEvent(DataManager.Instance.CurrentPlayer));
                });
        }

        /// <summary>Claim a reward from a mission instance.</summary>
        void IGameLogicService.ClaimReward(string rewardId, Action<GameLogicResult, RewardItem> onComplete)
        {
            //  Build the request
            var serviceRequest = new ServiceRequestClaimReward()
            {
                Reward_id = rewardId
            };

            //  We build the url
            var url = string.Format("{0}/reward/request", EndpointUrl);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, serviceRequest,
                response =>
                {
                    //  Failure
                    if (!response.Succeeded)
                    {
                        // Both a failed response and a decode error give Failure with a null
                        // reward, so the reward is usable only when the result is Success.
                        onComplete(GameLogicResult.Failure, null);
                        return;
                    }

                    //  Decode
                    ServiceResponseClaimReward claim = null;
                    PlayerItem profile = null;
                    try
                    {
                        claim = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseClaimReward>(response.ResponseData);
                        profile = Serializer.JsonDecode<PlayerItem>(claim.Profile.Properties);
                    }
                    catch (Exception)
                    {
                        onComplete(GameLogicResult.Failure, null);
                        return;
                    }

                    //  Parse the inventory
                    ServerData.Parse(claim.Inventory, profile);

                    //  Dispatch event
                    Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile));

                    //  Analytics
                    DataTracker.Instance.OnRewardEarned(claim.Reward, StoreLocation.ClaimReward);

                    // The reward handed to the caller is the same claim.Reward object that was
                    // just passed to DataTracker for analytics.
                    onComplete(GameLogicResult.Success, claim.Reward);
                });
        }

        /// <summary>Claim a reward from a completed daily bounty.</summary>
        void IGameLogicService.ClaimDailyBountyReward(string bountyId, Action<GameLogicResult> onComplete)
        {
            //  Build the request
            var serviceRequest = new ServiceRequestClaimDailyBountyReward()
            {
                Bounty_id = bountyId
            };

            //  We build the url
            var url = string.Format("{0}/reward/bounty", EndpointUrl);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, serviceRequest,
                response =>
                {
                    //  Failure
                    if (!response.Succeeded)
                    {
                        // An unsuccessful response is Error here, while a decode error below is
                        // Failure, which lets callers tell a failed request from an unreadable
                        // reply.
                        onComplete(GameLogicResult.Error);
                        return;
                    }

                    //  Decode
                    ServiceResponseClaimReward claim = null;
                    PlayerItem profile = null;
                    try
                    {
                        claim = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseClaimReward>(response.ResponseData);
                        profile = Serializer.JsonDecode<PlayerItem>(claim.Profile.Properties);
                    }
                    catch (Exception)
                    {
                        onComplete(GameLogicResult.Failure);
                        return;
                    }

                    //  Parse the inventory
                    ServerData.Parse(claim.Inventory, profile);

                    //  Dispatch event
                    Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile));

                    //  Analytics
                    DataTracker.Instance.OnRewardEarned(claim.Reward, StoreLocation.DailyBounty);

                    // Only the status is returned; the granted reward goes to analytics and,
                    // through ServerData.Parse and the profile event, into local state rather than
                    // to the caller.
                    onComplete(GameLogicResult.Success);
                });
        }

        /// <summary>Equip a character gear set slots from the MetaData.</summary>
        void IGameLogicService.EquipGearSetSlots(Character character, List<int> gearSetRequirementIndexes, Action<GameLogicResult> onComplete)
        {
            //  Get the synced object
            var obj = ((IServerSyncable)character).ServerItem;
            // As in CharacterUpgrade, a character without a server item ends the call silently
            // with no request and no callback.
            if (obj == null)
            {
                return;
            }

            //  Build the request
            var serviceRequest = new ServiceRequestStoreGearSlotsUpgrade()
            {
                Character_id = obj.Id,
                Gear_slot_indices = gearSetRequirementIndexes
            };

            //  We build the url
            var url = string.Format("{0}/store/transaction/gearslots/upgrade", EndpointUrl);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, serviceRequest,
                response =>
                {
                    //  Failure
                    if (!response.Succeeded)
                    {
                        // Error marks an unsuccessful response and Failure below marks a reply
                        // that could not be decoded, the same split used by the bounty and
                        // gear-set upgrade methods.
                        onComplete(GameLogicResult.Error);
                        return;
                    }

                    //  Decode
                    ServiceResponseStoreTransaction transaction = null;
                    PlayerItem profile = null;
                    try
                    {
                        transaction = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreTransaction>(response.ResponseData);
                        profile = Serializer.JsonDecode<PlayerItem>(transaction.Profile.Properties);
                    }
                    catch (Exception)
                    {
                        onComplete(GameLogicResult.Failure);
                        return;
                    }

                    //  Parse the inventory
                    ServerData.Parse(transaction.Inventory, profile);

                    //  Dispatch event
                    Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile));

                    //  We invoke the callback
                    onComplete(GameLogicResult.Success);
                });
        }

        /// <summary>Make an upgrade to a character shards requirement for a gear set.</summary>
        void IGameLogicService.UpgradeGearSet(Character character, Action<GameLogicResult> onComplete)
        {
            //  Get the synced object
            var obj = ((IServerSyncable)character).ServerItem;
            // A missing server item again returns without a request or a callback, so callers
            // should check the character is synced before relying on onComplete.
            if (obj == null)
            {
                return;
            }

            //  Build the request
            var serviceRequest = new ServiceRequestStoreCharacterUpgrade()
            {
                Character_id = obj.Id
            };

            //  We build the url
            var url = string.Format("{0}/store/transaction/gearset/upgrade", EndpointUrl);

            //  Send the request
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, serviceRequest,
                response =>
                {
                    //  Failure
                    if (!response.Succeeded)
                    {
                        // An unsuccessful response is reported as Error and, as in the other
                        // transaction methods, no local data or events change on this path.
                        onComplete(GameLogicResult.Error);
                        return;
                    }

                    //  Decode
                    ServiceResponseStoreTransaction transaction = null;
                    PlayerItem profile = null;
                    try
                    {
                        transaction = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreTransaction>(response.ResponseData);
                        profile = Serializer.JsonDecode<PlayerItem>(transaction.Profile.Properties);
                    }
                    catch (Exception)
                    {
                        // Decode errors, including a missing Profile, end as Failure before
                        // ServerData.Parse runs, so local inventory and profile stay as they were.
                        onComplete(GameLogicResult.Failure);
                        return;
                    }

                    //  Parse the inventory
                    ServerData.Parse(transaction.Inventory, profile);

                    //  Dispatch event
                    Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile));

                    //  We invoke the callback
                    onComplete(GameLogicResult.Success);
                });
        }


        #endregion
    }
}
