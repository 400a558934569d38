using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
	/// <summary>
	/// The store's logic between its views and the services: it keeps the store items, opens and
	/// closes the store on request, buys an item when one is clicked and reports the outcome, buys
	/// loot packs, and handles a shortfall: it offers the missing energy or doubloons for stones,
	/// or sends the player to the stone packs, and answers the asker once the player has chosen.
	/// </summary>
	public class StoreController : MonoBehaviour, IStoreController
	{
		private enum Shortfall
		{
			None,
			Energy,
			Doubloons,
			Stones
		}

		private IStoreEventDispatcher _storeEventDispatcher;
		private IStoreService _storeService;
		private List<IAPItem> _items = new List<IAPItem>();

		/// <summary>
		/// The shortfall the player is being asked about, and whom to answer; one at a time.
		/// </summary>
		private Shortfall _shortfall = Shortfall.None;
		private int _missingAmount;
		private int _stoneCost;
		private Action<InsufficientFundsResult> _onFundsResult;

		IStoreEventDispatcher IStoreController.StoreEventDispatcher
		{
			get { return _storeEventDispatcher; }
			set
			{
				RemoveListeners();
				_storeEventDispatcher = value;
				if (_storeEventDispatcher == null)
					return;

				_storeEventDispatcher.OnOpenStoreClicked.AddListener(OnOpenStoreClicked);
				_storeEventDispatcher.OnCloseStoreClicked.AddListener(OnCloseStoreClicked);
				_storeEventDispatcher.OnIAPItemClicked.AddListener(OnIAPItemClicked);
				_storeEventDispatcher.OnPurchaseLootPack.AddListener(OnPurchaseLootPack);
				_storeEventDispatcher.OnInsufficientFunds.AddListener(OnInsufficientFunds);
				_storeEventDispatcher.OnAcceptBuyEnergy.AddListener(OnAcceptBuyEnergy);
				_storeEventDispatcher.OnAcceptBuyDoubloonsPack.AddListener(OnAcceptBuyDoubloonsPack);
				_storeEventDispatcher.OnAcceptBuyMoreStones.AddListener(OnAcceptBuyMoreStones);
				_storeEventDispatcher.OnCancelBuyMore.AddListener(OnCancelBuyMore);
			}
		}

		public IStoreService StoreService
		{
			get { return _storeService; }
			set { _storeService = value; }
		}

		/// <summary>
		/// The items on sale, as retrieved at boot; views hear of them through OnIAPItemsRetrieved.
		/// </summary>
		public void OnIapItemsReceived(List<IAPItem> items)
		{
			_items = items ?? new List<IAPItem>();
			if (_storeEventDispatcher != null)
				_storeEventDispatcher.OnIAPItemsRetrieved.Invoke(_items);
		}

		private void OnDestroy()
		{
			RemoveListeners();
		}

		private void RemoveListeners()
		{
			if (_storeEventDispatcher == null)
				return;

			_storeEventDispatcher.OnOpenStoreClicked.RemoveListener(OnOpenStoreClicked);
			_storeEventDispatcher.OnCloseStoreClicked.RemoveListener(OnCloseStoreClicked);
			_storeEventDispatcher.OnIAPItemClicked.RemoveListener(OnIAPItemClicked);
			_storeEventDispatcher.OnPurchaseLootPack.RemoveListener(OnPurchaseLootPack);
			_storeEventDispatcher.OnInsufficientFunds.RemoveListener(OnInsufficientFunds);
			_storeEventDispatcher.OnAcceptBuyEnergy.RemoveListener(OnAcceptBuyEnergy);
			_storeEventDispatcher.OnAcceptBuyDoubloonsPack.RemoveListener(OnAcceptBuyDoubloonsPack);
			_storeEventDispatcher.OnAcceptBuyMoreStones.RemoveListener(OnAcceptBuyMoreStones);
			_storeEventDispatcher.OnCancelBuyMore.RemoveListener(OnCancelBuyMore);
		}

		#region Store

		private void OnOpenStoreClicked(StoreTab tab, string iapItemId)
		{
			_storeEventDispatcher.OnOpenStore.Invoke(_items, tab, iapItemId);
		}

		private void OnCloseStoreClicked()
		{
			_storeEventDispatcher.OnCloseStore.Invoke();
		}

		/// <summary>
		/// Buys the item (with stones or money, as the store service decides) and reports the
		/// outcome. A stone shortfall opens the missing stones popup; a failed validation is also
		/// reported as a service error so the views show it and give input back.
		/// </summary>
		private void OnIAPItemClicked(IAPItem item)
		{
			_storeService.PurchaseItem(item, resultInfo =>
			{
				switch (resultInfo.Result)
				{
					case StoreServiceResult.Succeeded:
						_storeEventDispatcher.OnPurchaseSuccessful.Invoke(item);
						break;

					case StoreServiceResult.UserCancelled:
						_storeEventDispatcher.OnPurchaseCancelled.Invoke();
						break;

					case StoreServiceResult.ServiceError:
						if (resultInfo.ErrorCode == InsufficientFundsErrorCode && item != null && item.CurrencyCost != null)
						{
							_storeEventDispatcher.OnPurchaseFailed.Invoke(item);
							RequestFunds(item.CurrencyCost, null);
						}
						else
						{
							_storeEventDispatcher.OnPurchaseServiceError.Invoke(resultInfo.ErrorCode);
						}
						break;

					default:
						_storeEventDispatcher.OnPurchaseFailed.Invoke(item);
						_storeEventDispatcher.OnPurchaseServiceError.Invoke(resultInfo.ErrorCode);
						break;
				}
			});
		}

		/// <summary>
		/// The status the store service reports a stone shortfall with.
		/// </summary>
		private const int InsufficientFundsErrorCode = 412;

		/// <summary>
		/// Buys a loot pack option; when the player cannot afford it, the shortfall is offered
		/// first, then the asker gets the failed result.
		/// </summary>
		private void OnPurchaseLootPack(LootPack pack, LootPackOption option, bool free, Action<GameCurrencyPurchaseResult, RewardItem> onComplete)
		{
			ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseLootPack(pack, option, free, (result, reward) =>
			{
				if (!result.Succeeded && result.ErrorCode == GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds && option.Cost != null)
					RequestFunds(option.Cost, null);

				onComplete(result, reward);
			});
		}

		#endregion

		#region Shortfall

		private void OnInsufficientFunds(Currency cost, Action<InsufficientFundsResult> onResult)
		{
			RequestFunds(cost, onResult);
		}

		/// <summary>
		/// Offers the first currency of the cost the player lacks: energy, then doubloons, then
		/// stones. If the player seems to have enough of all (the server disagreed), the first
		/// currency the cost names is offered.
		/// </summary>
		private void RequestFunds(Currency cost, Action<InsufficientFundsResult> onResult)
		{
			// An earlier request still waiting for the player is answered as failed.
			Answer(InsufficientFundsResult.Failure);
			_onFundsResult = onResult;

			Currency owned = DataManager.Instance.CurrentPlayer.Inventory.Currency;
			bool lacksAny = cost.Energy > owned.Energy || cost.Doubloons > owned.Doubloons || cost.Stones > owned.Stones;

			if (cost.Energy > 0 && (cost.Energy > owned.Energy || !lacksAny))
				AskForEnergy();
			else if (cost.Doubloons > 0 && (cost.Doubloons > owned.Doubloons || !lacksAny))
				AskForDoubloons(Math.Max(1, cost.Doubloons - owned.Doubloons));
			else if (cost.Stones > 0)
				AskForStones(Math.Max(1, cost.Stones - owned.Stones));
			else
				Answer(InsufficientFundsResult.Error);
		}

		private void AskForEnergy()
		{
			ServiceLocator.Get<IGameCurrencyPurchaseService>().GetEnergyCurrencyConversion(info =>
			{
				if (info == null || info.Result != CurrencyConversionResult.Success)
				{
					Answer(InsufficientFundsResult.Error);
					return;
				}

				_shortfall = Shortfall.Energy;
				_stoneCost = info.PackCost;
				_storeEventDispatcher.OnOpenInsufficientEnergy.Invoke(info.PackCost);
			});
		}

		private void AskForDoubloons(int missingDoubloons)
		{
			ServiceLocator.Get<IGameCurrencyPurchaseService>().GetDoubloonsCurrencyConversion(missingDoubloons, info =>
			{
				if (info == null || info.Result != CurrencyConversionResult.Success)
				{
					Answer(InsufficientFundsResult.Error);
					return;
				}

				_shortfall = Shortfall.Doubloons;
				_missingAmount = missingDoubloons;
				_stoneCost = info.PackCost;
				_storeEventDispatcher.OnOpenInsufficientDoubloons.Invoke(missingDoubloons, info.PackQuantity, info.PackCost);
			});
		}

		private void AskForStones(int missingStones)
		{
			_shortfall = Shortfall.Stones;
			_missingAmount = missingStones;
			_storeEventDispatcher.OnOpenInsufficientStones.Invoke(missingStones);
		}

		private void OnAcceptBuyEnergy()
		{
			if (_shortfall != Shortfall.Energy)
				return;

			int stoneCost = _stoneCost;
			_shortfall = Shortfall.None;
			ServiceLocator.Get<IGameCurrencyPurchaseService>().ConvertEnergyCurrency(result => OnConverted(result, stoneCost));
		}

		private void OnAcceptBuyDoubloonsPack()
		{
			if (_shortfall != Shortfall.Doubloons)
				return;

			int missingDoubloons = _missingAmount;
			int stoneCost = _stoneCost;
			_shortfall = Shortfall.None;
			ServiceLocator.Get<IGameCurrencyPurchaseService>().ConvertDoubloonsCurrency(missingDoubloons, result => OnConverted(result, stoneCost));
		}

		/// <summary>
		/// Stones are bought with money: the store opens on the stone packs. The asker is answered
		/// as failed, as what it asked for was not bought.
		/// </summary>
		private void OnAcceptBuyMoreStones()
		{
			if (_shortfall != Shortfall.Stones)
				return;

			_shortfall = Shortfall.None;
			Answer(InsufficientFundsResult.Failure);
			_storeEventDispatcher.OnOpenStore.Invoke(_items, StoreTab.StonePacks, null);
		}

		private void OnCancelBuyMore()
		{
			_shortfall = Shortfall.None;
			Answer(InsufficientFundsResult.Failure);
		}

		/// <summary>
		/// After a conversion: done, or short of the stones it costs (then the stones are offered
		/// in turn).
		/// </summary>
		private void OnConverted(CurrencyConversionResult result, int stoneCost)
		{
			switch (result)
			{
				case CurrencyConversionResult.Success:
					Answer(InsufficientFundsResult.Success);
					break;

				case CurrencyConversionResult.NotEnoughStones:
					int owned = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
					AskForStones(Math.Max(1, stoneCost - owned));
					break;

				case CurrencyConversionResult.Failure:
					Answer(InsufficientFundsResult.Failure);
					break;

				default:
					Answer(InsufficientFundsResult.Error);
					break;
			}
		}

		private void Answer(InsufficientFundsResult result)
		{
			Action<InsufficientFundsResult> onResult = _onFundsResult;
			_onFundsResult = null;
			if (onResult != null)
				onResult(result);
		}

		#endregion
	}
}
