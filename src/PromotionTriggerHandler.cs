/*
 * A persistent singleton that turns game events into promotions. Initialize indexes each
 * PromotionData component not yet in the player's tracked promotions under each of its trigger
 * types. It also subscribes to character unlock, encounter end and quest simulation messages, and
 * to the store's purchase-success event. Each handler takes the candidates for its trigger type,
 * keeps those with a matching trigger of that type and passes them to
 * TestConditionsAndCreatePromotion. That method lets the data test its triggers before a new
 * Promotion goes to PromotionManager. Reset removes the subscriptions and the index so Initialize
 * can run again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Store;
using GalaSoft.MvvmLight.Messaging;

public class PromotionTriggerHandler : IndestructibleSingletonBehaviour<PromotionTriggerHandler>
{
	#region members

	/// <summary>
	/// Makes Initialize run once; only Reset clears it.
	/// </summary>
	bool _isInitialized = false;

	IStoreEventDispatcher	_storeEventDispatcher;

	/// <summary>
	/// Maps a trigger type to the untracked promotions that have at least one trigger of that type.
	/// A promotion with several trigger types appears in several lists. Entries are added only by
	/// Initialize and removed only by Reset.
	/// </summary>
	Dictionary<PromotionTriggerType, List<PromotionData>>	_triggerablePromotions = new Dictionary<PromotionTriggerType, List<PromotionData>>();

	#endregion members

	#region properties

	public IStoreEventDispatcher	StoreEventDispatcher
	{
		get { return _storeEventDispatcher; }

		// Adds OnIAPPurchase to the assigned dispatcher, and a null value throws when its event is
		// read. The listener is removed only in Reset and OnSingletonDestroy, and only from the
		// dispatcher held at that time.
		set
		{
			_storeEventDispatcher = value;
			_storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnIAPPurchase);
		}
	}

	#endregion properties

	#region public

	/// <summary>
	/// Returns at once when already initialized, so repeated calls do not register the message
	/// handlers twice; after Reset it runs in full again.
	/// </summary>
	public void Initialize()
	{
		if (_isInitialized)
			return ;

		Messenger.Default.Register<OnPlayerCharacterUnlockEvent>(this, OnCharacterUnlock);
		Messenger.Default.Register<EncounterEndedEvent>(this, OnEndOfEncounter);
		Messenger.Default.Register<QuestSimulationSucceded>(this, OnEndOfSimulation);

		// The purchase listener is added here only if a StoreView exists at this moment; otherwise
		// purchases nominate nothing until StoreEventDispatcher is assigned.
		RegisterStoreDispatcher();

		List<PromotionData> promotions = ComponentManager.Instance.GetComponentsOfType<PromotionData>().ToList();

		foreach (PromotionData data in promotions)
		{
			// A promotion with any tracking entry is skipped completely, so it is indexed under no
			// trigger type.
			PromotionTracking tracking = DataManager.Instance.CurrentPlayer.Tracking.Item.TrackedPromotions.Find(x => x.PromotiondDataId == data.Id);
			if (tracking != null)
				continue;

			foreach (PromotionTrigger trigger in data.Triggers)
			{
				if (!_triggerablePromotions.ContainsKey(trigger.Type))
				{
					_triggerablePromotions.Add(trigger.Type, new List<PromotionData>());
				}

				// Stops duplicates when one promotion has two triggers of the same type; for
				// example, two Rank triggers add it to the Rank list only once.
				if (!_triggerablePromotions[trigger.Type].Contains(data))
				{
					_triggerablePromotions[trigger.Type].Add(data);
				}
			}
		}

		_isInitialized = true;
	}

	#endregion public

	#region private

	void RegisterStoreDispatcher()
	{
		// FindObjectOfType yields null when no active StoreView is loaded, and then no dispatcher
		// is assigned.
		IStoreView storeView = FindObjectOfType<StoreView>() as IStoreView;
		if (storeView != null)
		{
			StoreEventDispatcher = storeView.StoreEventDispatcher;
		}
	}

	/// <summary>
	/// The final gate for every handler. A match in a handler only nominates a promotion;
	/// TestTriggers on the data decides whether a Promotion is actually created and added.
	/// </summary>
	void TestConditionsAndCreatePromotion(PromotionData data)
	{
		if (!data.TestTriggers(data))
			return ;

		SingletonBehaviour<PromotionManager>.Instance.AddPromotion(new Promotion(data), true);
	}

	#region Events

	/// <summary>
	/// Nominates promotions whose UnlockCharacter trigger has a ValueId equal to the unlocked
	/// character's Id. Other triggers are checked only inside TestTriggers.
	/// </summary>
	public void OnCharacterUnlock(OnPlayerCharacterUnlockEvent eventData)
	{
		if (!_triggerablePromotions.ContainsKey(PromotionTriggerType.UnlockCharacter))
			return ;
		
		var promotionDataList = _triggerablePromotions[PromotionTriggerType.UnlockCharacter];
			
		foreach (var promotionData in promotionDataList)
		{
			bool passed = false;
			
			foreach (var trigger in promotionData.Triggers)
			{
				if (trigger.Type == PromotionTriggerType.UnlockCharacter)
				{
					if (trigger.ValueId == eventData.Character.Id)
					{
						passed = true;
						break;
					}
				}
			}
			
			if (passed)
			{
				TestConditionsAndCreatePromotion(promotionData);
			}
		}
	}
	
	/// <summary>
	/// Runs three independent passes. HardCurrencyPurchased runs when the reward has Stones above
	/// zero, SoftCurrencyPurchased when it has Doubloons above zero, and MoneySpent on every
	/// purchase. A promotion indexed under several of these types can reach
	/// TestConditionsAndCreatePromotion once per matching pass for the same purchase.
	/// </summary>
	void OnIAPPurchase(IAPItem item)
	{
		if (item.Reward.Currency.Stones > 0 && _triggerablePromotions.ContainsKey(PromotionTriggerType.HardCurrencyPurchased))
		{
			var promotionDataList = _triggerablePromotions[PromotionTriggerType.HardCurrencyPurchased];
			
			foreach (var promotionData in promotionDataList)
			{
				bool passed = false;
				
				foreach (var trigger in promotionData.Triggers)
				{
					// Unlike the unlock handler, the trigger must also pass its own Test against
					// the data. The type check runs first, so Test is called only on triggers of
					// this type.
					if (trigger.Type == PromotionTriggerType.HardCurrencyPurchased &&
					    trigger.Test(promotionData))
					{
						passed = true;
						break;
					}
				}
				
				if (passed)
				{
					TestConditionsAndCreatePromotion(promotionData);
				}
			}	
		}	

		if (item.Reward.Currency.Doubloons > 0 && _triggerablePromotions.ContainsKey(PromotionTriggerType.SoftCurrencyPurchased))
		{
			var promotionDataList = _triggerablePromotions[PromotionTriggerType.SoftCurrencyPurchased];
			
			foreach (var promotionData in promotionDataList)
			{
				bool passed = false;
				
				foreach (var trigger in promotionData.Triggers)
				{
					if (trigger.Type == PromotionTriggerType.SoftCurrencyPurchased &&
					    trigger.Test(promotionData))
					{
						passed = true;
						break;
					}
				}
				
				if (passed)
				{
					TestConditionsAndCreatePromotion(promotionData);
				}
			}	
		}

		// There is no reward check here, so MoneySpent candidates are nominated on every
		// successful purchase.
		if (_triggerablePromotions.ContainsKey(PromotionTriggerType.MoneySpent))
		{
			var promotionDataList = _triggerablePromotions[PromotionTriggerType.MoneySpent];
			
			foreach (var promotionData in promotionDataList)
			{
				bool passed = false;
				
				foreach (var trigger in promotionData.Triggers)
				{
					if (trigger.Type == PromotionTriggerType.MoneySpent &&
					    trigger.Test(promotionData))
					{
						passed = true;
						break;
					}
				}
				
				if (passed)
				{
					TestConditionsAndCreatePromotion(promotionData);
				}
			}	
		}	
	}
	
	/// <summary>
	/// Reads the rank-up flag from DataManager's last game result instead of from the event, so
	/// that result must already be updated when EncounterEndedEvent is sent.
	/// </summary>
	public void OnEndOfEncounter(EncounterEndedEvent eventData)
	{
		if (DataManager.Instance.LastGameResult.PlayerReputationRankUp)
		{
			OnRankUp();
		}
	}

	/// <summary>
	/// Simulated quests carry the rank-up flag on the event itself, and both paths lead to
	/// OnRankUp.
	/// </summary>
	public void OnEndOfSimulation(QuestSimulationSucceded eventData)
	{
		if (eventData.RankedUp)
		{
			OnRankUp();
		}
	}

	/// <summary>
	/// Compares the player's rank, read after the rank-up, with each Rank trigger's ValueId parsed
	/// as an int. For example, a trigger with ValueId "5" nominates its promotion only when the
	/// rank is exactly 5. A ValueId that does not parse skips that trigger.
	/// </summary>
	private void OnRankUp() 
	{
		if (!_triggerablePromotions.ContainsKey(PromotionTriggerType.Rank))
			return ;

		var promotionDataList = _triggerablePromotions[PromotionTriggerType.Rank];
		
		foreach (var promotionData in promotionDataList)
		{
			bool passed = false;

			foreach (var trigger in promotionData.Triggers)
			{
				int rankTrigger = 0;

				if (trigger.Type != PromotionTriggerType.Rank || 
				    !int.TryParse(trigger.ValueId, out rankTrigger))
				{
					continue ;
				}

				// Each Rank trigger overwrites passed, and the loop stops at the first match, so
				// any one matching Rank trigger is enough.
				passed = (DataManager.Instance.CurrentPlayer.Progression.Rank == rankTrigger);

				if (passed)
					break ;
			}

			if (passed)
			{
				TestConditionsAndCreatePromotion(promotionData);
			}
		}	
	}

	#endregion

	/// <summary>
	/// Removes the same listeners as Reset when the singleton is destroyed, but leaves the index
	/// and the flag unchanged.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		if (_storeEventDispatcher != null)
		{
			_storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnIAPPurchase);
		}
		Messenger.Default.Unregister<OnPlayerCharacterUnlockEvent>(this, OnCharacterUnlock);
		Messenger.Default.Unregister<EncounterEndedEvent>(this, OnEndOfEncounter);
		Messenger.Default.Unregister<QuestSimulationSucceded>(this, OnEndOfSimulation);
	}

	#endregion private

	/// <summary>
	/// Removes all listeners and empties the index, so the next Initialize rebuilds it from current
	/// tracking data. The dispatcher reference is kept, and the purchase listener returns only if
	/// that Initialize finds a StoreView again.
	/// </summary>
	public void Reset()
	{
		if (_storeEventDispatcher != null)
		{
			_storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnIAPPurchase);
		}
		Messenger.Default.Unregister<OnPlayerCharacterUnlockEvent>(this, OnCharacterUnlock);
		Messenger.Default.Unregister<EncounterEndedEvent>(this, OnEndOfEncounter);
		Messenger.Default.Unregister<QuestSimulationSucceded>(this, OnEndOfSimulation);
		_isInitialized = false;
		_triggerablePromotions.Clear();
	}
}
