/*
 * Shows the player's rank, doubloons, soulstones and energy, reading the current player from
 * DataManager every frame once boot loading has completed. Start subscribes to three messenger
 * events. The LoadingCompleted boot event seeds the cached amounts, winds them back by the last
 * fight's rewards, bases the energy timer and sets _initialized; from then on Update compares the
 * caches with the player and pushes any changes to the labels. A hold event freezes the currency
 * labels until it is released, and a received profile re-bases the energy timer. Update also runs
 * energy regeneration, adding to the player's energy each time the next due time passes.
 */
using UnityEngine;
using System;

public class CurrencyUpdateComponent : MonoBehaviour
{
	public UILabel RankLabel;
	public Lorrorio.SabersEdge.UILabelValueTweener DoubloonLabel;
	public Lorrorio.SabersEdge.UILabelValueTweener SoulstoneLabel;
	[SerializeField] private UILabel _energyValueLabel;
	[SerializeField] private UILabel _energyTimerLabel;
	[SerializeField] private UIProgressBar _energyProgressBar;
	/// <summary>
	/// The -1 starting values make the first comparison in Update see a change, unless the player's
	/// value is itself -1.
	/// </summary>
	private int _doubloons = -1;
	private int _soulstones = -1;
	private int _energy = -1;
	private int _totalEnergy = -1;
	/// <summary>
	/// Start of the current regeneration period and the time the next gain is due, kept one
	/// EnergyRegenerationRateInSeconds apart.
	/// </summary>
	private DateTime _lastEnergyGained;
	private DateTime _nextEnergyTime;
	private int _currentRank;
	private int _currentMaxEnergy;
	private bool _initialized;
	private bool _holdCurrencyUpdate;

    void Start()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Lorrorio.SabersEdge.Events.BootEvent>(this, OnLoadingCompleted);
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Lorrorio.SabersEdge.Events.OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Lorrorio.SabersEdge.Events.OnHoldCurrencyUpdateEvent>(this, OnHoldCurrencyUpdate);
    }

    void OnDestroy()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.BootEvent>(this, OnLoadingCompleted);
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.OnHoldCurrencyUpdateEvent>(this, OnHoldCurrencyUpdate);
    }

    void Update()
    {
        // Nothing is drawn until OnLoadingCompleted has seeded the caches and the energy timer.
        if (!_initialized)
        {
            return;
        }

        Lorrorio.SabersEdge.Player player = DataManager.Instance.CurrentPlayer;
        if (player != null)
        {
            // Max energy is re-read only when the rank changes. _currentRank starts at 0, so the
            // first pass fills it in for any nonzero rank.
            if (player.Progression.Rank != _currentRank)
            {
                _currentRank = player.Progression.Rank;
                _currentMaxEnergy = player.Inventory.MaxEnergy;
                RankLabel.text = _currentRank.ToString();
            }

            if (!_holdCurrencyUpdate)
            {
                if (_soulstones != player.Inventory.Currency.Stones || _doubloons != player.Inventory.Currency.Doubloons)
                {
                    _soulstones = player.Inventory.Currency.Stones;
                    _doubloons = player.Inventory.Currency.Doubloons;
                    DoubloonLabel.UpdateValue(_doubloons, "{0:# ### ##0}");
                    SoulstoneLabel.UpdateValue(_soulstones, "{0:# ### ##0}");
                }
            }

            _energy = player.Inventory.Currency.Energy;
            if (_totalEnergy != _energy)
            {
                _totalEnergy = _energy;
                _energyValueLabel.text = _totalEnergy.ToString() + "/" + _currentMaxEnergy.ToString();
                // A full bar is shown at or above the maximum, which also keeps a maximum of 0
                // from being divided by. For example, 7 of 20 gives 0.35.
                _energyProgressBar.value = _totalEnergy >= _currentMaxEnergy ? 1 : (float) _totalEnergy / (float) _currentMaxEnergy;
            }

            // Energy Timer
            if (_totalEnergy >= _currentMaxEnergy)
            {
                _energyTimerLabel.text = string.Empty;
            }
            else
            {
                // At most one regeneration step runs per frame. The next due time moves on from
                // the previous due time, not from now, so several missed periods catch up over
                // successive frames. With a rate of 300, a due time of 12:05:00 and a server time
                // of 12:05:01, the due time becomes 12:10:00 and energy rises by
                // EnergyRegenerationValue.
                if (_nextEnergyTime <= TimeTracker.Instance.ServerTime)
                {
                    _lastEnergyGained = _nextEnergyTime;
                    _nextEnergyTime = _lastEnergyGained.AddSeconds(DataManager.Instance.GameConfiguration.GameplayConfiguration.EnergyRegenerationRateInSeconds);

                    // The gain is written to the player data, so the next frame's Energy read
                    // refreshes the label and the bar.
                    DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy += DataManager.Instance.GameConfiguration.GameplayConfiguration.EnergyRegenerationValue;

                    // Stored as milliseconds since TimeUtil.EpochUTC, the form UpdatePlayerInfos
                    // reads back.
                    DataManager.Instance.CurrentPlayer.EnergyLastUpdated = (_lastEnergyGained - TimeUtil.EpochUTC).TotalMilliseconds;
                }
                TimeSpan timeLeft = _nextEnergyTime - TimeTracker.Instance.ServerTime;
                // 4 minutes 59.7 seconds left shows as "04:59", because the int cast truncates
                // TotalMinutes.
                string timerText = string.Format(Lorrorio.Localization.Localization.GetString("UI_Energy_Timer"), DataManager.Instance.GameConfiguration.GameplayConfiguration.EnergyRegenerationValue, string.Format("{0:D2}:{1:D2}", (int) timeLeft.TotalMinutes, timeLeft.Seconds));
                _energyTimerLabel.text = timerText;
            }
        }
    }


    /// <summary>
    /// A hold copies the event's amounts into the caches. After the release, Update sees the
    /// difference from the player's totals and passes the new totals to the labels.
    /// </summary>
    private void OnHoldCurrencyUpdate(Lorrorio.SabersEdge.Events.OnHoldCurrencyUpdateEvent holdEvent)
    {
        _holdCurrencyUpdate = holdEvent.Hold;
        if (_holdCurrencyUpdate)
        {
            _doubloons = holdEvent.Currency.Doubloons;
            _soulstones = holdEvent.Currency.Stones;
        }
    }

    void OnLoadingCompleted(Lorrorio.SabersEdge.Events.BootEvent bootEvent)
    {
        // Other boot event types are ignored and the registration stays in place.
        if(bootEvent.Type == Lorrorio.SabersEdge.Events.BootEventType.LoadingCompleted)
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.BootEvent>(this, OnLoadingCompleted);

            if(!_holdCurrencyUpdate)
            {
                _doubloons = DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons;
                _soulstones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
            }

            EncounterCompletedResult result = DataManager.Instance.LastGameResult;
            if(result != null && result.Rewards != null && result.Rewards.FightRewardItem != null)
            {
                if(result.Rewards.FightRewardItem.Currency != null)
                {
                    // Subtracting the fight and new-rank rewards makes SetValue show the amount
                    // from before those rewards, and the Update call below then passes the real
                    // total to UpdateValue. For example, 500 doubloons after a 120 reward shows
                    // 380, then 500.
                    _doubloons -= result.Rewards.FightRewardItem.Currency.Doubloons;
                    _soulstones -= result.Rewards.FightRewardItem.Currency.Stones;
                }

                if(result.Rewards != null && result.Rewards.ReputationReward != null && result.Rewards.ReputationReward.NewRankRewardItem != null && result.Rewards.ReputationReward.NewRankRewardItem.Currency != null)
                {
                    _doubloons -= result.Rewards.ReputationReward.NewRankRewardItem.Currency.Doubloons;
                    _soulstones -= result.Rewards.ReputationReward.NewRankRewardItem.Currency.Stones;
                }
            }

            DoubloonLabel.SetValue(_doubloons, "{0:# ### ##0}");
            SoulstoneLabel.SetValue(_soulstones, "{0:# ### ##0}");
            
            UpdatePlayerInfos(DataManager.Instance.CurrentPlayer.EnergyLastUpdated);

            // The flag must be set before the direct Update call, which would otherwise return at
            // once. That call fills every label without waiting for the next frame.
            _initialized = true;
            Update();
        }
    }

    void OnPlayerProfileReceived(Lorrorio.SabersEdge.Events.OnPlayerProfileReceivedEvent playerProfileEvent)
    {
        UpdatePlayerInfos(playerProfileEvent.PlayerItem.EnergyLastUpdated);
    }

    void UpdatePlayerInfos(double energyLastUpdated)
    {
        // The next energy gain is due one regeneration period after the server timestamp.
        _lastEnergyGained = TimeTracker.ConvertServerDate(energyLastUpdated);
        _nextEnergyTime = _lastEnergyGained.AddSeconds(DataManager.Instance.GameConfiguration.GameplayConfiguration.EnergyRegenerationRateInSeconds);
    }
}
