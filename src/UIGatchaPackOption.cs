/*
 * Drives one purchase option row: its price, reward count, description, claim button and notifier
 * badge. Init fills the labels from the option's cost and reward. CheckFree switches the row into
 * a free-claim countdown, which a coroutine-driven Task refreshes each second until the free time
 * passes. Purchase shows a waiting indicator and raises PurchasePackClicked with whether the click
 * was a free claim, and DisableWaiting hides the indicator again.
 */
using UnityEngine;
using System.Collections;
using System;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;

public class UIGatchaPackOption : MonoBehaviour
{
	/// <summary>
	/// Starts with an empty handler; the bool is true when the row was showing a free claim at
	/// click time.
	/// </summary>
	public event Action<LootPackOption, bool> PurchasePackClicked = (a, b) => { };

	[SerializeField]
	private UILabel _qtyLabel;

	[SerializeField]
	private UILabel _keyLabel;

	[SerializeField]
	private UILabel _descriptionLabel;

	[SerializeField]
	private UISprite _currency;

	[SerializeField]
	private UILabel _claimLabel;

	[SerializeField]
	private UIButton _claimButton;

	[SerializeField]
	private GameObject _claimNotifier;

	[SerializeField]
	private GameObject _lines;

	[SerializeField]
	private UIWaitingResponseComponent _waitingForResponse;

	private Task _countdownManager;

	/// <summary>
	/// Becomes true once the free time has passed; it is sent with purchases and lights the
	/// notifier.
	/// </summary>
	private bool _freeExpectations;

	private DateTime _nextFree;

	private LootpackPurchaseOption _purchaseOption;

	private LootPackOption _option;

	public LootPackOption LootPackOption
	{
		get
		{
			return _option;
		}
	}

	public void Init(LootpackPurchaseOption details)
	{
		_purchaseOption = details;
		_option = _purchaseOption.LootPackOption;
		int cost = 0;
		// Labels are filled only when the row has a currency sprite. The price currency is chosen
		// in the order stones, doubloons, custom currency, and a cost with none of them shows 0
		// and leaves the sprite unchanged.
		if (_currency != null)
		{
			if (_option.Cost.Stones > 0)
			{
				_currency.spriteName = DataManager.Instance.GameConfiguration.StoneCurrencyVisual.TinyIconName;
				cost = _option.Cost.Stones;
			}
			else if (_option.Cost.Doubloons > 0)
			{
				_currency.spriteName = DataManager.Instance.GameConfiguration.DoubloonCurrencyVisual.TinyIconName;
				cost = _option.Cost.Doubloons;
			}
			else if (_option.Cost.HasCustomCurrency())
			{
				_currency.spriteName = details.CustomCurrencyType.CurrencyVisual.TinyIconName;
				cost = details.CustomCurrencyCost;
			}
			_claimLabel.text = cost.ToString();
			_qtyLabel.text = _option.Reward.Count.ToString();
			// Uses the singular text only for exactly one reward; 0 and 2 or more use the plural.
			_keyLabel.text = ((_option.Reward.Count != 1) ? Localization.GetString("UI_Gacha_Keys_Multiple") : Localization.GetString("UI_Gacha_Keys_Unique"));
			if (details.LootPackOption != null)
			{
				LocalizationInfo localizationInfo = details.LootPackOption.LocalizationInfo;
				if (localizationInfo != null)
				{
					_descriptionLabel.text = Localization.GetString(localizationInfo.Description);
				}
				else
				{
					_descriptionLabel.text = string.Empty;
				}
			}
		}
		UpdateNotifier();
	}

	public void SetOptionEnabled(bool enabled)
	{
		_claimButton.enabled = enabled;
		_claimButton.SetState((!enabled) ? UIButtonColor.State.Disabled : UIButtonColor.State.Normal, true);
		UpdateNotifier();
	}

	public GameObject GetButton()
	{
		return _claimButton.gameObject;
	}

	private void UpdateTime()
	{
		// Once the free time passes, the row switches to a free claim and the countdown stops.
		// Otherwise the text key depends on the time left: 1h 5m uses the hours text, 12m the
		// minutes text and 40s the seconds text. Each is given the hours, minutes and seconds
		// parts.
		TimeSpan timeSpan = _nextFree.Subtract(TimeTracker.Instance.ServerTime);
		if (timeSpan.TotalMilliseconds < 0.0)
		{
			ActivateFreeClaim();
			_countdownManager.Stop();
		}
		else if (timeSpan.TotalHours >= 1.0)
		{
			_descriptionLabel.text = string.Format(Localization.GetString("UI_LootPack_Free_Timer_Hours"), timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		}
		else if (timeSpan.TotalMinutes >= 1.0)
		{
			_descriptionLabel.text = string.Format(Localization.GetString("UI_LootPack_Free_Timer"), timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		}
		else
		{
			_descriptionLabel.text = string.Format(Localization.GetString("UI_LootPack_Free_Timer_Seconds"), timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		}
	}

	private IEnumerator CountdownManager()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			UpdateTime();
		}
	}

	public void CheckFree()
	{
		// A future free time starts the countdown and keeps the row as a paid claim, enabled only
		// when the player can afford the cost; a past one switches straight to a free claim.
		_nextFree = TimeTracker.ConvertServerDate(_purchaseOption.TimeForNextFree);
		if (_nextFree.Subtract(TimeTracker.Instance.ServerTime).TotalMilliseconds > 0.0)
		{
			UpdateTime();
			_countdownManager = new Task(CountdownManager(), true);
			_freeExpectations = false;
			_claimLabel.text = Localization.GetString("btn_claim");
			if (DataManager.Instance.CurrentPlayer.Inventory.HasCurrency(_option.Cost))
			{
				_claimButton.SetState(UIButtonColor.State.Normal, false);
				_claimButton.GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				_descriptionLabel.text = Localization.GetString("UI_LootPack_Free_ClaimNow");
				_claimButton.SetState(UIButtonColor.State.Disabled, false);
				_claimButton.GetComponent<BoxCollider>().enabled = false;
			}
			UpdateNotifier();
		}
		else
		{
			ActivateFreeClaim();
		}
	}

	private void ActivateFreeClaim()
	{
		_descriptionLabel.text = Localization.GetString("UI_LootPack_Free_ClaimNow");
		_claimLabel.text = Localization.GetString("btn_free");
		_claimButton.SetState(UIButtonColor.State.Normal, false);
		_claimButton.GetComponent<BoxCollider>().enabled = true;
		_freeExpectations = true;
		UpdateNotifier();
	}

	private void UpdateNotifier()
	{
		if (_claimNotifier != null)
		{
			// The badge shows only while the button is active and enabled. It also needs either a
			// waiting free claim or a custom-currency cost the player can afford.
			_claimNotifier.SetActive(_claimButton.isActiveAndEnabled && (_freeExpectations || (_option != null && _option.Cost != null && _option.Cost.HasCustomCurrency() && DataManager.Instance.CurrentPlayer.Inventory.HasCurrency(_option.Cost))));
		}
	}

	public void Purchase()
	{
		_waitingForResponse.EnableWaiting(true);
		PurchasePackClicked(_option, _freeExpectations);
	}

	public void DisableWaiting()
	{
		_waitingForResponse.EnableWaiting(false);
	}

	public void DisableLines()
	{
		_lines.SetActive(false);
	}

	private void OnDisable()
	{
		// Stops the countdown when the row is disabled; nothing here restarts it, so CheckFree
		// must run again to resume it.
		if (_countdownManager != null)
		{
			_countdownManager.Stop();
		}
	}
}
