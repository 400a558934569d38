/*
 * Stands in for the store service without a platform store. Items are returned only in the Unity
 * editor, and they are the locally defined IAP items. Purchases skip the payment step: items with
 * a stone cost go through the hard currency purchase service, and all others go straight to
 * validation with no receipt. Validation outcomes are mapped to numeric error codes.
 */
namespace Lorrorio.SabersEdge.Store
{
	using System;
	using System.Collections.Generic;
	using Lorrorio.SabersEdge.Data;
	using Lorrorio.SabersEdge.Services;
	using UnityEngine;

	public class MockStoreService : IStoreService
	{
		#region IStoreService implementation

		void IStoreService.RetrieveItems(Action<StoreServiceResult, IEnumerable<IAPItem>> onComplete)
		{
			// Outside the editor, onComplete is never called.
			if (Application.platform == RuntimePlatform.OSXEditor ||
				Application.platform == RuntimePlatform.WindowsEditor)
			{
				IEnumerable<IAPItem> items = ServiceLocator.Get<IDataService>().IAPItems;
				onComplete(StoreServiceResult.Succeeded, items);
				return;
			}
		}

		void IStoreService.PurchaseItem(IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			// The attempt is logged as a success before anything is bought, since no payment step
			// runs here.
			DataTracker.Instance.OnIAPAttempt(item, null, Lorrorio.GST.ResultStatus.Success);
			if (item.CurrencyCost != null && item.CurrencyCost.Stones > 0)
			{
				PurchaseItemWithHardCurrency(item, onComplete);
			}
			else
			{
				PurchaseValidate(item, onComplete);
			}
		}

		private void PurchaseValidate(IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			// null is passed as the purchase because there is no receipt. On success only
			// RewardItem is set, so Result keeps its default.
			ServiceLocator.Get<IPurchaseValidationService>().Validate(null, item, (PurchaseValidationResult validationResult, RewardItem rewardItem) =>
			{
				if (validationResult == PurchaseValidationResult.Success)
				{
					DataTracker.Instance.OnIAPValidated(item, null);
					onComplete(new StoreServiceResultInfo { RewardItem = rewardItem });
				}
				else
				{
					// AlreadyProcessed maps to ValidationError 409, Error to ValidationFailed 426,
					// and any other failure to ValidationError 425.
					if (validationResult == PurchaseValidationResult.AlreadyProcessed)
					{
						onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ValidationError, ErrorCode = 409 });
					}
					else if (validationResult == PurchaseValidationResult.Error)
					{
						onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ValidationFailed, ErrorCode = 426 });
					}
					else
					{
						onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ValidationError, ErrorCode = 425 });
					}
				}
			});
		}

		private void PurchaseItemWithHardCurrency(IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseIapWithHardCurrency(item, (GameCurrencyPurchaseResult result, RewardItem rewardItem) =>
			{
				onComplete(GetStoreServiceResult(result, rewardItem));
			});
		}

		/// <summary>
		/// Only InsufficientFunds gets a code, 412. Every other outcome, success or failure,
		/// carries 0.
		/// </summary>
		private StoreServiceResultInfo GetStoreServiceResult(GameCurrencyPurchaseResult result, RewardItem rewardItem)
		{
			var storeServiceResult = new StoreServiceResultInfo
				{
					Result = result.Succeeded ? StoreServiceResult.Succeeded : StoreServiceResult.ServiceError,
					RewardItem = rewardItem,
					ErrorCode = result.ErrorCode == GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds 
						? 412 
						: 0
				};
			return storeServiceResult;
		}

		#endregion
	}
}
