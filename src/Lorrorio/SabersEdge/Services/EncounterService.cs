/*
 * Sends encounter and multiplayer battle requests to the backend and turns each HTTP reply into an
 * EncounterServiceResult passed to the caller's callback. Each method builds a request object,
 * posts it under EndpointUrl with AuthenticatedHeaders through
 * SendSecureRequestWithTokenValidation, and handles the reply in an asynchronous callback. A
 * successful reply carries a server profile whose Properties string is JSON-decoded into a
 * PlayerItem and broadcast as OnPlayerProfileReceivedEvent through the default MvvmLight messenger
 * before onComplete reports Success. EndEncounter and AutomateEncounter share
 * HandleEncounterResult, which also applies the returned inventory, records the reward and builds
 * an EncounterEndResult. Specific status codes are tested before the generic success flag, so a
 * 406 reply yields NotEnoughCurrency rather than Error.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Debug = UnityEngine.Debug;
using Lorrorio.Http;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Implements IEncounterService explicitly, so these methods can only be called through an
    /// IEncounterService reference; EndpointUrl, AuthenticatedHeaders and the request sender are
    /// inherited.
    /// </summary>
    public class EncounterService : BackendServiceBase, IEncounterService
    {
        #region EncounterService implementation

        /// <summary>
        /// Starts a single-player encounter: 406 gives NotEnoughCurrency, any other failed reply
        /// gives Error, an undecodable body gives Failure, otherwise Success after the profile
        /// broadcast. Crew members without a ServerItem are left out of CharacterIds, so a crew
        /// with none sends an empty list.
        /// </summary>
        void IEncounterService.StartEncounter(Encounter encounter, IEnumerable<Character> activeCrew, Action<EncounterServiceResult> onComplete)
        {
            var data = new ServiceRequestEncounterStart()
            {
                Id = encounter.Id,
                Type = encounter.Type,
                CharacterIds = activeCrew.Where(c => c.ServerItem != null).Select(c => c.ServerItem.Id).ToList()
            };

            var url = string.Format("{0}/encounters/start", EndpointUrl);

            SendSecureRequestWithTokenValidation(url, Lorrorio.Http.HttpMethod.POST, AuthenticatedHeaders, data, (response) =>
            {
                // Tested before Succeeded so that this status becomes NotEnoughCurrency instead of
                // falling into the generic Error branch below.
                if (response.StatusCode == 406)
                {
                    onComplete(EncounterServiceResult.NotEnoughCurrency);
                    return;
                }

                if (!response.Succeeded)
                {
                    onComplete(EncounterServiceResult.Error);
                    return;
                }

                ServerProfile profileData = null;
                PlayerItem       playerItem  = null;

                // A malformed body, Properties that cannot be decoded, or a null profile (its
                // Properties access throws) all end up in the catch, which reports Failure here,
                // while RefreshReward and the end methods report Error for the same case.
                try
                {
                    profileData = GameSerializer.DecodeWithConfigurableFormat<ServerProfile>(response.ResponseData);
                    playerItem  = Serializer.JsonDecode<PlayerItem>(profileData.Properties);
                }
                catch (Exception)
                {
                    onComplete(EncounterServiceResult.Failure);
                    return;
                }

           

                 // Compares against the cached player in DataManager, which still holds the state
                 // from before this reply; only when that energy equals MaxEnergy is the decoded
                 // profile's EnergyLastUpdated set to the server clock in milliseconds before it
                 // is broadcast.
                 if ( DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy == DataManager.Instance.CurrentPlayer.Inventory.MaxEnergy)        
                    playerItem.EnergyLastUpdated = TimeTracker.Instance.ServerTimeMilliseconds;
                
               
                // MvvmLight's Send is synchronous, so subscribers have received the new profile
                // before onComplete tells the caller about success.
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerItem));
                onComplete(EncounterServiceResult.Success);
            });
        }

        /// <summary>
        /// Starts a multiplayer battle against encounter.MultiplayerOpponent; EventInfo must be a
        /// MultiplayerEvent and the opponent non-null, or the request object cannot be built and
        /// the method throws before anything is sent.
        /// </summary>
        void IEncounterService.StartMultiplayerEncounter(Encounter encounter, IEnumerable<Character> activeCrew, Action<EncounterServiceResult> onComplete)
        {
            var data = new ServiceRequestBattleStart()
            {
                EventId = ((MultiplayerEvent)encounter.EventInfo).Id,
                OpponentId = encounter.MultiplayerOpponent.AccountId,
                CharacterIds = activeCrew.Where(c => c.ServerItem != null).Select(c => c.ServerItem.Id).ToList()
            };

            var url = string.Format("{0}/multiplayer/battles/start", EndpointUrl);

            SendSecureRequestWithTokenValidation(url, Lorrorio.Http.HttpMethod.POST, AuthenticatedHeaders, data, (response) =>
            {
                // Both 406 and 412 map to NotEnoughCurrency and 410 to EventNotActive; all three
                // are checked ahead of Succeeded, and decoding failures report Failure as in
                // StartEncounter, without the energy timestamp step.
                if (response.StatusCode == 406 || response.StatusCode == 412)
                {
                    onComplete(EncounterServiceResult.NotEnoughCurrency);
                    return;
                }
                else if (response.StatusCode == 410)
                {
                    onComplete(EncounterServiceResult.EventNotActive);
                    return;
                }

                if (!response.Succeeded)
                {
                    onComplete(EncounterServiceResult.Error);
                    return;
                }

                ServerProfile profileData = null;
                PlayerItem       playerItem  = null;

                try
                {
                    profileData = GameSerializer.DecodeWithConfigurableFormat<ServerProfile>(response.ResponseData);
                    playerItem  = Serializer.JsonDecode<PlayerItem>(profileData.Properties);
                }
                catch (Exception)
                {
                    onComplete(EncounterServiceResult.Failure);
                    return;
                }

                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerItem));
                onComplete(EncounterServiceResult.Success);
            });
        }

        /// <summary>
        /// Ends a played encounter, sending the bonus currency, the rating and the progression item
        /// read from DataManager at call time; the reply is handled by HandleEncounterResult.
        /// </summary>
        void IEncounterService.EndEncounter(Currency bonusLootedCurrency, int rating, Action<EncounterServiceResult, EncounterEndResult> onComplete)
        {            
            var data = new ServiceRequestEncounterEnd()
            {
                Bonus = bonusLootedCurrency,
                Rating = rating,
                ProgressionItem = DataManager.Instance.CurrentPlayer.Progression.Item
            };

            var url = string.Format("{0}/encounters/end", EndpointUrl);

            SendSecureRequestWithTokenValidation(url, Lorrorio.Http.HttpMethod.POST, AuthenticatedHeaders, data, (response) =>
            {
                HandleEncounterResult(response, onComplete);
            });
        }


        /// <summary>
        /// Sends only the encounter Id to the simulate endpoint; its reply is handled exactly like
        /// EndEncounter's, so the caller receives the same EncounterEndResult shape.
        /// </summary>
        void IEncounterService.AutomateEncounter(Encounter encounter, Action<EncounterServiceResult, EncounterEndResult> onComplete)
        {
            var data = new ServiceRequestEncounterSimulate()
                {
                    EncounterId = encounter.Id
                };
            
            var url = string.Format("{0}/encounters/simulate", EndpointUrl);
            
            SendSecureRequestWithTokenValidation(url, Lorrorio.Http.HttpMethod.POST, AuthenticatedHeaders, data, (response) =>
                {
                HandleEncounterResult(response, onComplete);
                });
        }
        
        /// <summary>
        /// Ends a multiplayer battle: there is no status-code special case, so any failed reply and
        /// any decoding failure both report Error with a null result.
        /// </summary>
        void IEncounterService.EndMultiplayerEncounter(Encounter encounter, bool victory, Currency bonusCurrency, Action<EncounterServiceResult, EncounterEndResult> onComplete)
        {
            var data = new ServiceRequestBattleEnd()
            {
                EventId = ((MultiplayerEvent)encounter.EventInfo).Id,
                Bonus   = bonusCurrency,
                Victory = victory
            };

            var url = string.Format("{0}/multiplayer/battles/end", EndpointUrl);

            SendSecureRequestWithTokenValidation(url, Lorrorio.Http.HttpMethod.POST, AuthenticatedHeaders, data, (response) =>
            {
                if (!response.Succeeded)
                {
                    onComplete(EncounterServiceResult.Error, null);
                    return;
                }

                ServiceResponseBattleEnd responseObj = null;
                PlayerItem               playerItem  = null;

                try
                {
                    responseObj = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseBattleEnd>(response.ResponseData);
                    playerItem  = Serializer.JsonDecode<PlayerItem>(responseObj.Profile.Properties);
                }
                catch (Exception)
                {
                    onComplete(EncounterServiceResult.Error, null);
                    return;
                }

                // The returned inventory and the decoded profile go to ServerData.Parse before the
                // broadcast, so subscribers get the profile only after that step.
                ServerData.Parse(responseObj.Inventory, playerItem);
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerItem));

                // Reward may be null in this reply; the tracker is told about it only when it is
                // present, while RewardItem below is copied either way.
                if (responseObj.Reward != null)
                {
                    DataTracker.Instance.OnRewardEarned(responseObj.Reward, Store.StoreLocation.EncounterReward);
                }
                
                // Carries the event status in MultiplayerInfos but sets no TotalXpEarned, which
                // keeps its default.
                EncounterEndResult result = new EncounterEndResult()
                {
                    RewardItem = responseObj.Reward,
                    ReputationEarned = responseObj.ReputationEarned,
                    NewRankReward = responseObj.NewRankReward,
                    MultiplayerInfos = responseObj.MultiplayerEventStatus
                };
                
                onComplete(EncounterServiceResult.Success, result);
            });

        }

        /// <summary>
        /// Re-rolls the encounter's reward: 406 gives NotEnoughCurrency, any other failed reply or
        /// decoding failure gives Error, otherwise Success after the profile broadcast.
        /// </summary>
        void IEncounterService.RefreshReward(Encounter encounter, Action<EncounterServiceResult> onComplete)
        {
            var data = new ServiceRequestEncounterRefreshReward 
            {
                EncounterId = encounter.Id
            };

            var url = string.Format("{0}/encounters/refresh", EndpointUrl);

            SendSecureRequestWithTokenValidation(url, Lorrorio.Http.HttpMethod.POST, AuthenticatedHeaders, data, (response) =>
            {
                if (response.StatusCode == 406)
                {
                    onComplete(EncounterServiceResult.NotEnoughCurrency);
                    return;
                }

                if (!response.Succeeded)
                {
                    onComplete(EncounterServiceResult.Error);
                    return;
                }

                ServerProfile profileData = null;
                PlayerItem       playerItem  = null;

                try
                {
                    profileData = GameSerializer.DecodeWithConfigurableFormat<ServerProfile>(response.ResponseData);
                    playerItem  = Serializer.JsonDecode<PlayerItem>(profileData.Properties);
                }
                catch (Exception)
                {
                    onComplete(EncounterServiceResult.Error);
                    return;
                }

                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerItem));
                onComplete(EncounterServiceResult.Success);
            });
        }

        /// <summary>
        /// Shared reply handler for EndEncounter and AutomateEncounter; each path calls onComplete
        /// once, and the EncounterEndResult is null for every result except Success.
        /// </summary>
        private void HandleEncounterResult(IHttpRequest response, Action<EncounterServiceResult, EncounterEndResult> onComplete)
        {
            if (response.StatusCode == 406)
            {
                onComplete(EncounterServiceResult.NotEnoughCurrency, null);
                return;
            }

            if (!response.Succeeded)
            {
                onComplete(EncounterServiceResult.Error, null);
                return;
            }

            ServiceResponseEncounterEnd responseObj = null;
            PlayerItem                  playerItem  = null;

            try
            {
                responseObj = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseEncounterEnd>(response.ResponseData);
                playerItem  = Serializer.JsonDecode<PlayerItem>(responseObj.Profile.Properties);
            }
            catch (Exception)
            {
                onComplete(EncounterServiceResult.Error, null);
                return;
            }

            // The inventory is parsed into the profile, the profile is broadcast and the reward is
            // recorded, in that order, before the result is built.
            ServerData.Parse(responseObj.Inventory, playerItem);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerItem));

            DataTracker.Instance.OnRewardEarned(responseObj.Reward, Store.StoreLocation.EncounterReward);
            // Unlike the multiplayer result this one fills TotalXpEarned and leaves
            // MultiplayerInfos unset.
            EncounterEndResult result = new EncounterEndResult()
            {
                TotalXpEarned = responseObj.TotalXpEarned,
                RewardItem = responseObj.Reward,
                ReputationEarned = responseObj.ReputationEarned,
                NewRankReward = responseObj.NewRankReward,
            };
            onComplete(EncounterServiceResult.Success, result);
        }


        #endregion EncounterService implementation
    }
}
