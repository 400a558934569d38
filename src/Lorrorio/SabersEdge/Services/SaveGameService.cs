/*
 * Saves the current player's data to the backend with authenticated PUT requests. Inventory goes
 * to /player/inventory through Save, which reports its outcome only through the OnGameSaved event.
 * Progression and tracking go to their own endpoints and report to an optional per-call callback;
 * each is skipped when its IsDirty flag is clear. All three success paths write the same
 * _lastSuccessfulSave, so it holds the client time of whichever save last succeeded. Player data
 * is read from DataManager.Instance.CurrentPlayer when each request is built.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using System;
using System.Collections.Generic;
using UnityEngine;
using Thrift.Protocol;
using Thrift.Transport;
using GalaSoft.MvvmLight.Messaging;
using Thrift;
using System.Linq;
using Lorrorio.SabersEdge.Social;
using Lorrorio.Http;
using Lorrorio.Unity.BuildTools;


namespace Lorrorio.SabersEdge.Services
{
    public class SaveGameService : BackendServiceBase, ISaveGameService
    {
        DateTime _lastSuccessfulSave = new DateTime();
        /// <summary>
        /// Starting with an empty handler means raising the event never meets a null delegate, even
        /// when nobody has subscribed.
        /// </summary>
        event Action<SaveGameResult> _onGameSaved = (a) => {};
        event Action<SaveGameResult> ISaveGameService.OnGameSaved {
            add { _onGameSaved += value; }
            remove {  _onGameSaved -= value; }
        }

        DateTime ISaveGameService.LastSuccessfulSave { get { return _lastSuccessfulSave; } }    

        void ISaveGameService.Save()
        {         
            SaveInventory();
        }

        void ISaveGameService.SavePlayer(bool force)
        {
            // With force, both flags are set so neither save below returns early as SaveNotNeeded;
            // without it only data already marked dirty is sent.
            if ( force ) {
                DataManager.Instance.CurrentPlayer.Progression.IsDirty = true;
                DataManager.Instance.CurrentPlayer.Tracking.IsDirty = true;
            } 
           ((ISaveGameService)this).SavePlayerProgression (null);
           ((ISaveGameService)this).SavePlayerTracking (null);
        }



        void ISaveGameService.SavePlayerProgression (Action<SaveGameResult> onComplete)
        {      
            // Clean progression sends no request and reports SaveNotNeeded immediately, when a
            // callback is given.
            if (!DataManager.Instance.CurrentPlayer.Progression.IsDirty) {
                if (onComplete != null) {
                    onComplete(SaveGameResult.SaveNotNeeded);
                }

                return;
            }

            string url = string.Format("{0}/player/progression", EndpointUrl);     
            var playerProgression = DataManager.Instance.CurrentPlayer.Progression.Item;
            SendSecureRequestWithTokenValidation( url, HttpMethod.PUT, AuthenticatedHeaders, playerProgression, ( response ) => {
                if ( !response.Succeeded )
                {
                    if (onComplete != null) {
                        onComplete(SaveGameResult.Failure);
                    }
                    return;
                }

                // The timestamp comes from TimeTracker's client clock, not from the server
                // response.
                _lastSuccessfulSave = TimeTracker.Instance.ClientTime;

                if (onComplete != null) {
                    onComplete(SaveGameResult.Success);
                }
                  
            } );
        }

        void ISaveGameService.SavePlayerTracking (Action<SaveGameResult> onComplete)
        {      
            if (!DataManager.Instance.CurrentPlayer.Tracking.IsDirty) {
                if (onComplete != null) {
                    onComplete(SaveGameResult.SaveNotNeeded);
                }

                return;
            }

            string url = string.Format("{0}/player/tracking", EndpointUrl);     
            var playerTracking = DataManager.Instance.CurrentPlayer.Tracking.Item;
            SendSecureRequestWithTokenValidation( url, HttpMethod.PUT, AuthenticatedHeaders, playerTracking, ( response ) => {
                if ( !response.Succeeded )
                {
                    if (onComplete != null) {
                        onComplete(SaveGameResult.Failure);
                    }
                    return;
                }

                _lastSuccessfulSave = TimeTracker.Instance.ClientTime;

                if (onComplete != null) {
                    onComplete(SaveGameResult.Success);
                }
                  
            } );
        }
    
        void SaveInventory ()
        {
            string url = string.Format("{0}/player/inventory", EndpointUrl);
            ServiceRequestUpdateInventory serviceRequestUpdateInventory = this.CreateInventoryRequest();

            // The outcome reaches only OnGameSaved subscribers; this path has no per-call
            // callback.
            SendSecureRequestWithTokenValidation( url, HttpMethod.PUT, AuthenticatedHeaders, serviceRequestUpdateInventory, ( response ) => {
                if ( !response.Succeeded )
                {
                    _onGameSaved(SaveGameResult.Failure);
                    return;
                }

                ServiceResponseUpdateInventory serviceResponseUpdateInventory = null;
                try
                {
                    // The response body is decoded as a check: a reply that succeeded at HTTP
                    // level but fails to decode is still reported as Failure and does not update
                    // _lastSuccessfulSave.
                    serviceResponseUpdateInventory = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseUpdateInventory>( response.ResponseData );
                }
                catch(DecodeFailedException)
                {
                    _onGameSaved(SaveGameResult.Failure);
                    return;
                }               

                _lastSuccessfulSave = TimeTracker.Instance.ClientTime;
                _onGameSaved( SaveGameResult.Success );

            } );
        }

       /// <summary>
       /// Builds the inventory payload. Changed characters, gear and XP packs become
       /// Items_to_update through ServerData.Save, removed gear becomes Items_to_remove as server
       /// ids, and Items_to_add is always an empty list.
       /// </summary>
       ServiceRequestUpdateInventory CreateInventoryRequest()
        {
            Player currentPlayer = DataManager.Instance.CurrentPlayer;

            var saveUpdateCharacters = currentPlayer.Crew.SaveUpdateCharacters();
            var saveUpdateGear = currentPlayer.Inventory.SaveUpdateGear();
            var saveUpdateXpPacks = currentPlayer.Inventory.SaveUpdateXpPacks();

            // Each removed item is cast to IServerSyncable to reach its server id, so an item that
            // does not implement it makes the cast throw InvalidCastException; two removed gear
            // items with server ids 7 and 12 give Items_to_remove [7, 12].
            int[] currentPlayerGearRemoved = currentPlayer.Inventory.SaveRemoveGear()
                                                                    .Select( item => ((IServerSyncable)item).ServerItem.Id )
                                                                    .ToList()
                                                                    .ToArray();

            ServiceRequestUpdateInventory serviceRequestUpdateInventory = new ServiceRequestUpdateInventory();            
            serviceRequestUpdateInventory.Items_to_add = new List<ServerItem>();
            serviceRequestUpdateInventory.Items_to_update = ServerData.Save( saveUpdateCharacters, saveUpdateGear, saveUpdateXpPacks ).ToList();
            serviceRequestUpdateInventory.Items_to_remove = currentPlayerGearRemoved.ToList();

            return serviceRequestUpdateInventory;

        }
    }
}
