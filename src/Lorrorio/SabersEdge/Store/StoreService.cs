/*
 * Connects the game's store to the platform purchase service and the purchase validation service.
 * RetrieveItems initializes the platform service and queries prices for every local SKU. It copies
 * those prices onto the matching local items and then resumes validating any purchases the
 * platform still reports. PurchaseItem pays with stones through the hard currency service when the
 * item has a stone cost. Otherwise it records a pending purchase, saves tracking, buys through the
 * platform, validates the receipt, consumes the product and marks the purchase validated. A
 * failure at any step is reported through onComplete with a result and one of the codes below.
 */
namespace Lorrorio.SabersEdge.Store
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lorrorio.GST;
	using Lorrorio.IAP;
	using Lorrorio.SabersEdge.Data;
	using Lorrorio.SabersEdge.Services;

	public class StoreService : IStoreService
	{
		/// <summary>
		/// Values for StoreServiceResultInfo.ErrorCode, one per failure point. The 412 code for
		/// insufficient stones is set inline in GetStoreServiceResult.
		/// </summary>
		private const int ErrorCodeItemNull = 400;
		private const int ErrorCodeAlreadyProcessed = 409;
		private const int ErrorCodeSaveFailed = 422;
		private const int ErrorCodePurchaseError = 423;
		private const int ErrorCodePurchaseFailure = 424;
		private const int ErrorCodePurchaseUnexpected = 444;
		private const int ErrorCodeValidationFailure = 425;
		private const int ErrorCodeValidationError = 426;
		private const int ErrorCodeConsumeError = 430;

		#region IStoreService implementation

		void IStoreService.RetrieveItems(Action<StoreServiceResult, IEnumerable<IAPItem>> onComplete)
		{
			PurchaseService.Instance.Initialize((ResultStatus initResult) =>
			{
				if (initResult != ResultStatus.Success)
				{
					onComplete(StoreServiceResult.ServiceError, null);
					return;
				}

				List<IAPItem> localItems = ServiceLocator.Get<IDataService>().IAPItems.ToList();
				// Only distinct SKUs are queried, since several local items may share one SKU.
				string[] productsSkuInfo = localItems.Select(i => i.SKU).Distinct().ToArray();

				PurchaseService.Instance.QueryInventory(productsSkuInfo, (ResultStatus queryResult, IEnumerable<SkuInfo> products, IEnumerable<PurchaseInfo> purchases) =>
					{
						if (queryResult != ResultStatus.Success)
						{
							onComplete(StoreServiceResult.ServiceError, null);
							return;
						}

						var result = new List<IAPItem>();
						// Every local item with a matching SKU gets the price and is added, so a
						// shared SKU yields several entries. Local items with no platform product
						// are left out of the result.
						foreach (SkuInfo sku in products)
						{
							for(int i = 0; i < localItems.Count; i++)
							{
								if (localItems[i].SKU == sku.Sku)
								{
									localItems[i].Cost = sku.Price;
									localItems[i].CurrencyCode = sku.CurrencyCode;
									localItems[i].FormattedPrice = sku.FormattedPrice;
									result.Add(localItems[i]);
								}
							}
						}

						// Pending purchases are started after prices are copied, and onComplete
						// does not wait for them to finish.
						this.ProcessPendingPurchases(purchases);

						onComplete(StoreServiceResult.Succeeded, result);
					});
			});
		}

		void IStoreService.PurchaseItem(IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			if (item == null)
			{
				onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ServiceError, ErrorCode = ErrorCodeItemNull });
				return;
			}

			if (item.CurrencyCost != null && item.CurrencyCost.Stones > 0)
			{
				this.PurchaseItemWithHardCurrency(item, onComplete);
			}
			else
			{
				this.PurchaseItemWithMoney(item, onComplete);
			}
		}

		private StoreServiceResultInfo GetStoreServiceResult(GameCurrencyPurchaseResult result, RewardItem rewardItem)
		{
			var storeServiceResult = new StoreServiceResultInfo
				{
					Result = result.Succeeded ? StoreServiceResult.Succeeded : StoreServiceResult.ServiceError,
					RewardItem = rewardItem,
					ErrorCode = result.ErrorCode == GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds 
						? 412 : 0
				};
			return storeServiceResult;
		}

		private void PurchaseItemWithHardCurrency(IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseIapWithHardCurrency(item, (GameCurrencyPurchaseResult result, RewardItem rewardItem) =>
			{
				onComplete(this.GetStoreServiceResult(result, rewardItem));
			});
		}

		private void PurchaseItemWithMoney(IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			// The pending record is saved before any charge, so an interrupted purchase can later
			// be matched in ProcessPendingPurchases. If the save fails, the purchase stops before
			// paying and reports 422.
			DataManager.Instance.CurrentPlayer.Tracking.AddPendingPurchase(item);
			ServiceLocator.Get<ISaveGameService>().SavePlayerTracking((SaveGameResult saveGameResult) =>
				{
					if (saveGameResult != SaveGameResult.Success)
					{
						onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ValidationError, ErrorCode = ErrorCodeSaveFailed });
						return;
					}

					PurchaseService.Instance.Purchase(item.SKU, (ResultStatus result, PurchaseInfo purchase) =>
						{
							DataTracker.Instance.OnIAPAttempt(item, purchase, result);
							if (result == ResultStatus.Success)
							{
								this.Validate(purchase, item, (StoreServiceResultInfo resultInfo) =>
									{
										if (resultInfo.Result == StoreServiceResult.Succeeded)
										{
											DataTracker.Instance.OnIAPValidated(item, purchase);
										}
										onComplete(resultInfo);
									});
							}
							else if (result == ResultStatus.Failure)
							{
								onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ServiceError, ErrorCode = ErrorCodePurchaseFailure });
							}
							else if (result == ResultStatus.UserCancelled)
							{
								onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.UserCancelled });
							}
							else
							{
								onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ServiceError, ErrorCode = ErrorCodePurchaseUnexpected });
							}
						}, string.Empty);
				});
		}

		private void Validate(PurchaseInfo purchase, IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			ServiceLocator.Get<IPurchaseValidationService>().Validate(purchase, item, (PurchaseValidationResult validationResult, RewardItem rewardItem) =>
				{
					if (validationResult == PurchaseValidationResult.Success)
					{
						// The product is consumed only after validation succeeds, and tracking is
						// marked validated only after consumption succeeds. That final save is
						// passed a null callback.
						PurchaseService.Instance.ConsumeProduct(purchase.Sku, (ResultStatus result, PurchaseInfo p) =>
							{
								if (result == ResultStatus.Success)
								{
									DataManager.Instance.CurrentPlayer.Tracking.SetPurchaseValidated(item);
									ServiceLocator.Get<ISaveGameService>().SavePlayerTracking(null);
									onComplete(new StoreServiceResultInfo { RewardItem = rewardItem });
								}
								else
								{
									onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ServiceError, ErrorCode = ErrorCodeConsumeError });
								}
							});
					}
					else
					{
						// AlreadyProcessed still consumes the product and clears the pending
						// record, but it reports 409 with no reward.
						if (validationResult == PurchaseValidationResult.AlreadyProcessed)
						{
							PurchaseService.Instance.ConsumeProduct(purchase.Sku, (ResultStatus result, PurchaseInfo p) =>
								{
									if (result == ResultStatus.Success)
									{
										DataManager.Instance.CurrentPlayer.Tracking.SetPurchaseValidated(item);
										ServiceLocator.Get<ISaveGameService>().SavePlayerTracking(null);
									}
									onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ValidationError, ErrorCode = ErrorCodeAlreadyProcessed });
								});
						}
						else if (validationResult == PurchaseValidationResult.Error)
						{
							onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ValidationError, ErrorCode = ErrorCodeValidationError });
						}
						else
						{
							onComplete(new StoreServiceResultInfo { Result = StoreServiceResult.ValidationFailed, ErrorCode = ErrorCodeValidationFailure });
						}
					}
				});
		}

		/// <summary>
		/// Validates the reported purchases one at a time. Each validation's callback advances
		/// index and starts the next one, so validations never overlap. With three purchases, index
		/// 0 starts here, the callbacks start 1 and 2, and after the third finishes index is 3 and
		/// the chain stops. Each purchase is matched to the last local item with its SKU that
		/// tracking marks as pending. If none matches, Validate gets a null item. The outcomes are
		/// not reported.
		/// </summary>
		private void ProcessPendingPurchases(IEnumerable<PurchaseInfo> purchases)
		{
			int index = 0;
			Action<StoreServiceResultInfo> validationResult = null;
			validationResult = (StoreServiceResultInfo a) =>
				{
					index++;
					if (purchases.Count() > index)
					{
						string sku = purchases.ElementAt(index).Sku;
						IAPItem i = ServiceLocator.Get<IDataService>().IAPItems.LastOrDefault(it => it.SKU == sku && DataManager.Instance.CurrentPlayer.Tracking.IsPendingPurchase(it));
						this.Validate(purchases.ElementAt(index), i, validationResult);
					}
				};

			if (purchases.Count() > 0)
			{
				string sku = purchases.ElementAt(index).Sku;
				IAPItem item = ServiceLocator.Get<IDataService>().IAPItems.LastOrDefault(i => i.SKU == sku && DataManager.Instance.CurrentPlayer.Tracking.IsPendingPurchase(i));
				this.Validate(purchases.ElementAt(index), item, validationResult);
			}
		}
		#endregion
	}
}
