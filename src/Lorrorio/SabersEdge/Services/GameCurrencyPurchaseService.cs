/*
 * Sends store purchases and currency conversions to the backend and hands outcomes to caller
 * callbacks. Each interface method builds a request body and a URI under EndpointUrl, then sends
 * it through SendSecureRequestWithTokenValidation with AuthenticatedHeaders. The response callback
 * decodes the server reply. On a successful purchase it decodes an updated profile, passes
 * inventory and profile to ServerData.Parse, and broadcasts OnPlayerProfileReceivedEvent on the
 * default messenger before calling the caller back. GameCurrencyPurchaseResult turns HTTP status
 * codes into a small error enum, and CurrencyConversionInfo carries rate lookups back to callers.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Services
{
	public class GameCurrencyPurchaseService : BackendServiceBase, IGameCurrencyPurchaseService
	{
		#region IGameCurrencyPurchaseService implementation

		/// <summary>
		/// Posts the pack id, option id and the free flag (sent as Free_expectation), then decodes
		/// a reward response. The callback gets a result plus the reward, or a null reward when the
		/// request, the decoding or the reward itself fails.
		/// </summary>
		void IGameCurrencyPurchaseService.PurchaseLootPack (LootPack pack, LootPackOption option, bool free, Action<GameCurrencyPurchaseResult, RewardItem> onComplete)
		{
			ServiceRequestStoreLootpackPurchase data = new ServiceRequestStoreLootpackPurchase {
				Lootpack_id = pack.Id,
				Purchase_option_id = option.Id,
				Free_expectation = free
			};

			string uri = string.Format("{0}/store/transaction/lootpack/purchase", EndpointUrl);
			SendSecureRequestWithTokenValidation(uri, HttpMethod.POST, AuthenticatedHeaders, data, response =>
	        {
				// receive and parse gift
	            if (!response.Succeeded)
	            {
					// The raw status code is forwarded, so 406 or 412 becomes InsufficientFunds
					// and any other code becomes Unknown.
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode), null);
	                return;
	            }
				ServiceResponseClaimReward serverResult = null;
				PlayerItem playerProfile = null;
	            try
	            {
					serverResult = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseClaimReward>(response.ResponseData);
					playerProfile = Serializer.JsonDecode<PlayerItem>(serverResult.Profile.Properties);
	            }
				catch (Exception e)
				{
					// -1 matches no case in the result constructor, so a decode failure reports
					// ErrorCode Unknown.
					onComplete(new GameCurrencyPurchaseResult(false, -1), null);
					return;
	            }
				// Inventory, profile broadcast and reward tracking all run before the null reward
				// check below. A response without a reward still updates local state, and
				// DataTracker receives the null reward.
				ServerData.Parse(serverResult.Inventory, playerProfile);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerProfile));

				DataTracker.Instance.OnRewardEarned(serverResult.Reward, StoreLocation.LootPack);

				if (serverResult.Reward == null)
				{
					// Succeeded is false here even though the HTTP call succeeded. The error code
					// comes from the response status, so it is Unknown unless that status is 406
					// or 412.
					onComplete(new GameCurrencyPurchaseResult(false, response.StatusCode), null);
					return;
				}

				// Code 0 maps to PurchaseErrorCode.None, which marks a clean success.
				onComplete(new GameCurrencyPurchaseResult(response.Succeeded, 0), serverResult.Reward);
	        });
		}

		/// <summary>
		/// The amount goes into the path, so 500 produces "{EndpointUrl}/store/rate/doubloons/500".
		/// The lookup expects the bracket response shape, which carries both cost and amount.
		/// </summary>
		void IGameCurrencyPurchaseService.GetDoubloonsCurrencyConversion (int doubloons, Action<CurrencyConversionInfo> onComplete)
		{
			string uri = string.Format("{0}/store/rate/doubloons/{1}", EndpointUrl, doubloons);
			GetCurrencyConversion(uri, true, onComplete);
		}

		/// <summary>
		/// Energy refill reads the single-value exchange-rate shape, so PackQuantity stays 0 in the
		/// result.
		/// </summary>
		void IGameCurrencyPurchaseService.GetEnergyCurrencyConversion (Action<CurrencyConversionInfo> onComplete)
		{
            string uri = string.Format("{0}/store/rate/energy/refill", EndpointUrl);
			GetCurrencyConversion(uri, false, onComplete);
		}

		void IGameCurrencyPurchaseService.ConvertDoubloonsCurrency (int doubloons, Action<CurrencyConversionResult> onComplete)
		{
            string uri = string.Format("{0}/store/transaction/doubloons/exchange", EndpointUrl);
			ServiceRequestStoreCurrencyExchange data = new ServiceRequestStoreCurrencyExchange {
				Amount = doubloons
			};
			ConvertCurrency(uri, data, onComplete);
		}

		void IGameCurrencyPurchaseService.ConvertEnergyCurrency (Action<CurrencyConversionResult> onComplete)
		{
            string uri = string.Format("{0}/store/transaction/energy/refill", EndpointUrl);
			// The refill endpoint is sent no request body.
			ConvertCurrency(uri, null, onComplete);
		}

		/// <summary>
		/// Follows the same flow as the loot pack purchase, but sends only the item id to the
		/// virtual transaction endpoint. The reward is also reported to DataTracker under
		/// StoreLocation.LootPack.
		/// </summary>
		void IGameCurrencyPurchaseService.PurchaseIapWithHardCurrency (IAPItem item, Action<GameCurrencyPurchaseResult, RewardItem> onComplete)
		{
			ServiceRequestStoreVirtualIAP data = new ServiceRequestStoreVirtualIAP {
				Item_id = item.Id
			};

			string uri = string.Format("{0}/store/transaction/virtual", EndpointUrl);
			SendSecureRequestWithTokenValidation(uri, HttpMethod.POST, AuthenticatedHeaders, data, response =>
	        {
	            // receive and parse gift
	            if (!response.Succeeded)
	            {
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode), null);
	                return;
	            }
				ServiceResponseClaimReward serverResult = null;
				PlayerItem playerProfile = null;
	            try
	            {
					serverResult = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseClaimReward>(response.ResponseData);
					playerProfile = Serializer.JsonDecode<PlayerItem>(serverResult.Profile.Properties);
	            }
				catch (Exception e)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1), null);
					return;
	            }
				ServerData.Parse(serverResult.Inventory, playerProfile);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerProfile));

				DataTracker.Instance.OnRewardEarned(serverResult.Reward, StoreLocation.LootPack);

				if (serverResult.Reward == null)
				{
					onComplete(new GameCurrencyPurchaseResult(false, response.StatusCode), null);
					return;
				}

				onComplete(new GameCurrencyPurchaseResult(response.Succeeded, 0), serverResult.Reward);
	        });
		}

		void IGameCurrencyPurchaseService.PurchaseSkillUpgrade (Character character, string skillId, AbilityType abilityType, int quantity, Action<GameCurrencyPurchaseResult> onComplete)
		{
			// The cast throws InvalidCastException if the character does not implement
			// IServerSyncable.
			ServerItem serverItem = ((IServerSyncable)character).ServerItem;
			// Without a server item the method returns before sending anything, and onComplete is
			// never invoked, so callers waiting on it get no answer.
			if (serverItem == null)
			{
		        return;
			}

			ServiceRequestStoreSkillUpgrade data = new ServiceRequestStoreSkillUpgrade {
				Character_id = serverItem.Id,
				Skill_id = skillId,
				Skill_type = abilityType,
				Quantity = quantity
			};

			string uri = string.Format("{0}/store/transaction/skill/upgrade", EndpointUrl);
			SendSecureRequestWithTokenValidation(uri, HttpMethod.POST, AuthenticatedHeaders, data, response =>
	        {
	            if (!response.Succeeded)
	            {
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode));
	                return;
	            }
				ServiceResponseStoreTransaction serverResult = null;
				PlayerItem playerProfile = null;
	            try
	            {
					// The transaction response has no reward. Only inventory and profile are
					// applied, and the callback carries only a result.
					serverResult = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreTransaction>(response.ResponseData);
					playerProfile = Serializer.JsonDecode<PlayerItem>(serverResult.Profile.Properties);
	            }
				catch (Exception e)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1));
					return;
	            }
				ServerData.Parse(serverResult.Inventory, playerProfile);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerProfile));
				onComplete(new GameCurrencyPurchaseResult(response.Succeeded, 0));
	        });
		}

		/// <summary>
		/// Sends the gear's server item id as the weapon id. Success, decode failure and status
		/// handling match the skill upgrade flow.
		/// </summary>
		void IGameCurrencyPurchaseService.PurchaseGearUpgrade (Gear target, Action<GameCurrencyPurchaseResult> onComplete)
		{
			ServiceRequestStoreWeaponUpgrade data = new ServiceRequestStoreWeaponUpgrade {
				Weapon_id = ((IServerSyncable)target).ServerItem.Id
			};

			string uri = string.Format("{0}/store/transaction/weapon/upgrade", EndpointUrl);
			SendSecureRequestWithTokenValidation(uri, HttpMethod.POST, AuthenticatedHeaders, data, response =>
	        {
	            if (!response.Succeeded)
	            {
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode));
	                return;
	            }
				ServiceResponseStoreTransaction serverResult = null;
				PlayerItem playerProfile = null;
	            try
	            {
					serverResult = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreTransaction>(response.ResponseData);
					playerProfile = Serializer.JsonDecode<PlayerItem>(serverResult.Profile.Properties);
	            }
				catch (Exception e)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1));
					return;
	            }
				ServerData.Parse(serverResult.Inventory, playerProfile);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerProfile));
				onComplete(new GameCurrencyPurchaseResult(response.Succeeded, 0));
	        });
		}

		/// <summary>
		/// packQuantities maps XP pack ids to counts, for example one id with value 2 to buy two of
		/// that pack, and is sent as is. A character without a server item makes the method return
		/// silently with no callback.
		/// </summary>
		void IGameCurrencyPurchaseService.PurchaseXpUpgrade (Dictionary<string,int> packQuantities, Character character, Action<GameCurrencyPurchaseResult> onComplete)
		{
			ServerItem serverItem = ((IServerSyncable)character).ServerItem;
			if (serverItem == null)
			{
		        return;
			}

			ServiceRequestStoreXpUpgrade data = new ServiceRequestStoreXpUpgrade {
				Character_id = serverItem.Id,
				Xp_pack_quantities_by_id = packQuantities
			};

			string uri = string.Format("{0}/store/transaction/xp/upgrade", EndpointUrl);
			SendSecureRequestWithTokenValidation(uri, HttpMethod.POST, AuthenticatedHeaders, data, response =>
	        {
	            if (!response.Succeeded)
	            {
					onComplete(new GameCurrencyPurchaseResult(response.Succeeded, response.StatusCode));
	                return;
	            }
				ServiceResponseStoreTransaction serverResult = null;
				PlayerItem playerProfile = null;
	            try
	            {
					serverResult = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreTransaction>(response.ResponseData);
					playerProfile = Serializer.JsonDecode<PlayerItem>(serverResult.Profile.Properties);
	            }
				catch (Exception e)
				{
					onComplete(new GameCurrencyPurchaseResult(false, -1));
					return;
	            }
				ServerData.Parse(serverResult.Inventory, playerProfile);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerProfile));
				onComplete(new GameCurrencyPurchaseResult(response.Succeeded, 0));
	        });
		}

		#endregion


		/// <summary>
		/// useBracket chooses the response shape. The bracket shape fills PackCost and
		/// PackQuantity, while the exchange-rate shape fills only PackCost from Value. A request
		/// failure reports Error and a decode failure reports Failure, so callers can tell the two
		/// apart.
		/// </summary>
		private void GetCurrencyConversion (string url, bool useBracket, Action<CurrencyConversionInfo> onComplete)
		{
			SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, null, response =>
	        {
				// A fresh info object is built per response, so fields not set by the chosen shape
				// keep their default of 0.
				CurrencyConversionInfo conversionInfo = new CurrencyConversionInfo();

				if (!response.Succeeded)
				{
					conversionInfo.Result = CurrencyConversionResult.Error;
					onComplete(conversionInfo);
					return;
				}
				try
				{
					if (useBracket)
					{
						ServiceResponseStoreCurrencyConversionBracket conversion = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreCurrencyConversionBracket>(response.ResponseData);
						conversionInfo.PackCost = conversion.Cost;
						conversionInfo.PackQuantity = conversion.Amount;
					}
					else
					{
						ServiceResponseStoreCurrencyExchangeRate conversion = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreCurrencyExchangeRate>(response.ResponseData);
						conversionInfo.PackCost = conversion.Value;
					}
				}
				catch (Exception e)
				{
					conversionInfo.Result = CurrencyConversionResult.Failure;
					onComplete(conversionInfo);
					return;
				}
				conversionInfo.Result = CurrencyConversionResult.Success;
				onComplete(conversionInfo);
	        });
		}

		/// <summary>
		/// Shared by doubloon exchange and energy refill. Only the returned profile is decoded and
		/// broadcast, and ServerData.Parse is not called on this path.
		/// </summary>
		private void ConvertCurrency (string url, ServiceRequestBase requestData, Action<CurrencyConversionResult> onComplete)
		{
			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, requestData, response =>
	        {
				// 406 is checked before Succeeded so it reports NotEnoughStones rather than the
				// generic Error.
				if (response.StatusCode == 406)
				{
					onComplete(CurrencyConversionResult.NotEnoughStones);
					return;
				}

				if (!response.Succeeded)
				{
					onComplete(CurrencyConversionResult.Error);
					return;
				}

				ServerProfile serverProfile = null;
				PlayerItem playerProfile = null;
				try
				{
					serverProfile = GameSerializer.DecodeWithConfigurableFormat<ServerProfile>(response.ResponseData);
					playerProfile = Serializer.JsonDecode<PlayerItem>(serverProfile.Properties);
				}
				catch (Exception e)
				{
					onComplete(CurrencyConversionResult.Failure);
					return;
				}
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerProfile));

				onComplete(CurrencyConversionResult.Success);
	        });
		}
	}


	/// <summary>
	/// Being a struct, default(GameCurrencyPurchaseResult) has Succeeded false and ErrorCode None,
	/// the enum's first member.
	/// </summary>
	public struct GameCurrencyPurchaseResult
	{
		public enum PurchaseErrorCode
		{
			None,
			Unknown,
			InsufficientFunds
		}

		private bool _succeeded;
		private PurchaseErrorCode _errorCode;

		/// <summary>
		/// Succeeded is stored as given and is independent of the code. Codes map as follows: 0
		/// gives None, 406 or 412 gives InsufficientFunds, and anything else, such as -1 or 500,
		/// gives Unknown.
		/// </summary>
		public GameCurrencyPurchaseResult(bool succeeded, int errorCode = 0)
		{
			_succeeded = succeeded;

			switch (errorCode)
			{
				case 0:
					_errorCode = PurchaseErrorCode.None;
					break;

				case 406:
				case 412:
					_errorCode = PurchaseErrorCode.InsufficientFunds;
					break;

				default:
					_errorCode = PurchaseErrorCode.Unknown;
					break;
			}
		}


		public bool Succeeded
		{
			get
			{
				return _succeeded;
			}
		}


		public PurchaseErrorCode ErrorCode
		{
			get
			{
				return _errorCode;
			}
		}
	}


	/// <summary>
	/// Filled by GetCurrencyConversion. Result says whether the lookup worked, and PackQuantity is
	/// set only for bracket lookups.
	/// </summary>
	public class CurrencyConversionInfo
	{
		public CurrencyConversionResult Result;
		public int PackCost;
		public int PackQuantity;
	}

}
