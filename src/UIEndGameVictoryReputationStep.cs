/*
 * Victory reputation stage. It plays the rating animation, then fills the reputation bar from the
 * player's previous reputation, rank by rank, until the earned reputation is used up or the top
 * rank is reached. After that it plays the new-rank reward display, and that display's completion
 * sets Done. The chain runs as follows: the rating event starts ReputationStep, UpdateReputation
 * tweens the bar, and the tween's completion either advances a rank through
 * ReputationNextLevelStep, which calls UpdateReputation again, or moves on to the reward.
 * _currentReputation is a running total, while the bar and text show progress within the current
 * rank.
 */
using System;
using System.Collections;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

[Serializable]
public class UIEndGameVictoryReputationStep : UIEndGameStep
{
    private int _currentReputation;
    private int _currentReputationRank;
    private int _reputationLeftToGive;
    private int _reputationReward;

    private Lorrorio.SabersEdge.Player _player;

    private int _finalRank;
    private int _finalRankRatio;

    private bool _repLevelUp;
    private bool _repHasLeveledUp;

    [Header("Rating")]
    [SerializeField]
    private Animator _ratingAnimator;
    [SerializeField]
    private UIEndGameVictoryAnimEventListener _ratingAnimEventListener;
    [Header("Reputation")]
    [SerializeField]
    private UISlider _reputationSlider;
    [SerializeField]
    private UISlider _reputationGlowSlider;
    [SerializeField]
    private UISprite _reputationGlow;
    [SerializeField]
    private UILabel _reputationRankLabel;
    [SerializeField]
    private UILabel _reputationRankTitleLabel;
    [SerializeField]
    private UILabel _reputationTxtValue;
    [SerializeField]
    private Animator _reputationAnimator;
    [SerializeField]
    private float _glowStartRatio = 0.65f;
    [SerializeField]
    private float _animTime = 1.2f;
    [SerializeField]
    private LeanTweenType _sliderTweenType = LeanTweenType.easeInOutQuad;

    [Header("Reward")]
    [SerializeField]
    private UIEndGameCurrencyDisplay _currencyDisplay;
    private RewardItem _newRankReward;

    private Task _task;

    private int _rating;
    private bool _ratingAnimOver;

    public void InitReputationValues(PlayerEncounterRewardsInfo.ReputationRewards rewardsInfo, Lorrorio.SabersEdge.Player player, int rating)
    {
        _currentReputation = rewardsInfo.PreviousReputation;
        _currentReputationRank = rewardsInfo.PreviousRank;

        _reputationReward = rewardsInfo.Reputation;

        _reputationLeftToGive = rewardsInfo.Reputation;
        _newRankReward = rewardsInfo.NewRankRewardItem;
        _player = player;
        _rating = rating;

        // Ratings below 1 are raised to 1 so the animator and the check in OnRatingEvent agree.
        // For example, a rating of 0 waits for the rating-1 event.
        if (_rating < 1)
        {
            _rating = 1;
        }

        _ratingAnimator.SetInteger("Rating", _rating);

        // The handler is removed again in Finish, so rating events that arrive after the stage is
        // done are ignored.
        _ratingAnimEventListener.RatingAnimEventEnded += OnRatingEvent;
    }

    public void OnRatingEvent(int rating)
    {
        // Events that carry any other rating are ignored; only the one matching the clamped rating
        // starts the bar.
        if(rating == _rating)
        {
            _ratingAnimOver = true;

            _task = new Task(ReputationStep(), autoStart: true);
        }
    }

    public override void Stop()
    {
        MasterAudio.StopBus(VictoryAudio.BusReputationLevel);
        MasterAudio.StopBus(VictoryAudio.BusReputationXP);

        if (_task != null)
        {
            // Stopping the task ends any pending coroutine wait, so no further rank advance
            // happens.
            _task.Stop();
        }

        // The base call cancels the slider and text tweens running on _gameObject.
        base.Stop();
    }

    public override void Execute()
    {
        _ratingAnimator.SetTrigger("Start");

        // Shows the bar at the previous reputation until the rating animation has finished.
        SetHasCurrentRank();

        _currencyDisplay.Clean();
        // Passing null means no bonus currency is added. If there is no new-rank reward, Init adds
        // nothing and the later PlayCurrencyAnim calls Finish at once.
        _currencyDisplay.Init(_newRankReward, null);
    }

    private void SetHasMaxRank()
    {
        _reputationSlider.value = 1.0f;
        _reputationGlowSlider.value = 1.0f;
        _reputationGlow.alpha = GetRepGlow(1.0f);
        _reputationRankLabel.text = _currentReputationRank.ToString();
        _reputationRankTitleLabel.text = GetNameForCurrentRank();
        _reputationTxtValue.text = string.Empty;
    }

    private void SetHasCurrentRank()
    {
        float ratio = GetCurrentRepRatio();
        _reputationSlider.value = ratio;
        _reputationGlowSlider.value = ratio;
        _reputationGlow.alpha = GetRepGlow(ratio);
        _reputationRankLabel.text = _currentReputationRank.ToString();
        _reputationRankTitleLabel.text = GetNameForCurrentRank();
        UpdateReputationTextValue(GetCurrentRep());
    }

    public override void SkipToEnd()
    {
        Stop();

        _ratingAnimator.SetTrigger("Skip");

        // This is compared before the fields are overwritten. It is true when the animation had
        // not yet reached the player's final rank at the moment of skipping.
        var newRank = _currentReputationRank != _player.Progression.Rank;

        _currentReputation = _player.Progression.Reputation;
        _currentReputationRank = _player.Progression.Rank;

        if (_currentReputationRank == GetMaxRank())
        {
            SetHasMaxRank();
        }
        else
        {
            SetHasCurrentRank();
        }
        _currencyDisplay.SkipToEnd();

        Finish();

        if (newRank)
        {
            _reputationAnimator.SetTrigger("RepLevelUp");
        }

        // If a level-up animation has already played, the reputation animator is also sent Skip.
        if (_repHasLeveledUp)
        {
            _reputationAnimator.SetTrigger("Skip");
        }
    }

    private int GetMaxRank()
    {
        return DataManager.Instance.GameConfiguration.RewardsConfiguration.MaxRank;
    }

    private string GetNameForCurrentRank()
    {
        var config = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks
            .FirstOrDefault(r => r.Rank == _currentReputationRank);

        if (config != null)
        {
            return Localization.GetString(config.Localization.Name);
        }

        return string.Empty;
    }

    private float GetRepGlow(float ratio)
    {
        if (ratio > _glowStartRatio)
        {
            // Maps ratios above the threshold linearly onto 0 to 1. With the default of 0.65, a
            // ratio of 0.825 gives 0.175 / 0.35 = 0.5, and any ratio up to 0.65 gives 0.
            return (ratio - _glowStartRatio) / (1.0f - _glowStartRatio);
        }

        return 0.0f;
    }

    private int GetCurrentRankRep()
    {
        var config = DataManager.Instance.DesignConfiguration;
        // Returns the points needed to go from the current rank to the next one, which is the
        // requirement stored for rank + 1.
        return config.GetRequiredReputationPointsForRank(_currentReputationRank + 1);
    }

    private int GetCurrentRep()
    {
        var config = DataManager.Instance.DesignConfiguration;
        var totalReputationForRank = config.GetTotalReputationForRank(_currentReputationRank);
        // Gives progress within the current rank. For example, a total of 1500 with 1200 needed to
        // reach this rank gives 300.
        return _currentReputation - totalReputationForRank;
    }

    private float GetCurrentRepRatio()
    {
        var maxRep = GetCurrentRankRep();

        // A requirement of 0 gives 0 instead of dividing by zero. For example, 300 out of 600
        // gives 0.5.
        return maxRep == 0 ? 0 : (float)GetCurrentRep() / maxRep;
    }

    IEnumerator ReputationStep()
    {
        // At the top rank the bar is shown full and the reward plays without any filling.
        if (_currentReputationRank == GetMaxRank())
        {
            SetHasMaxRank();
            NewRankRewardStep();
        }
        else
        {
            SetHasCurrentRank();

            // When this coroutine is started from OnRatingEvent the flag is already true, so the
            // wait passes at once.
            while (!_ratingAnimOver)
            {
                yield return null;
            }

            UpdateReputation();
        }
    }

    IEnumerator ReputationNextLevelStep()
    {
        // The rank goes up before the wait, but the labels only change after 0.3 seconds.
        _currentReputationRank++;

        yield return new WaitForSeconds(0.3f);

        _reputationRankTitleLabel.text = GetNameForCurrentRank();
        _reputationRankLabel.text = _currentReputationRank.ToString();

        // Reaching or passing the top rank stops the filling, and any reputation still left to
        // give is not shown.
        if (GetMaxRank() <= _currentReputationRank)
        {
            SetHasMaxRank();
            NewRankRewardStep();
        }
        else
        {
            yield return new WaitForSeconds(0.7f);

            _reputationSlider.value = 0.0f;
            _reputationGlowSlider.value = 0.0f;
            _reputationGlow.alpha = 0.0f;
            // Resets the bar to the start of the new rank; UpdateReputation then fills it with
            // whatever reputation remains.
            _reputationTxtValue.text = 0 + " / " + GetCurrentRankRep();
            UpdateReputation();
        }
    }

    void UpdateReputation()
    {
        // Nothing left to give, either from the start or after an exact level-up, goes straight to
        // the reward.
        if (_reputationLeftToGive <= 0)
        {
            NewRankRewardStep();
            return;
        }

        int maxRankRep = GetCurrentRankRep();
        int currentRep = GetCurrentRep();
        float time = _animTime;


        // Example with 600 needed, 450 current and 200 left: 650 >= 600, so the bar fills to full,
        // 150 is spent, 50 remains and a level-up follows. With 100 left instead, the bar tweens
        // to 550/600 and nothing remains. An exact fill counts as a level-up.
        if (currentRep + _reputationLeftToGive >= maxRankRep)
        {

            LeanTween.value(_gameObject,UpdateReputationSlider, maxRankRep == 0 ? 0 : GetCurrentRepRatio(), 1.0f, time).setEase(_sliderTweenType).setOnComplete(OnReputationSliderTweenCompleted);
            LeanTween.value(_gameObject, UpdateReputationTextValue, currentRep, maxRankRep, time).setEase(_sliderTweenType);

            _currentReputation += maxRankRep - currentRep;
            _reputationLeftToGive -= maxRankRep - currentRep;

            _repLevelUp = true;
        }
        else
        {
            LeanTween.value(_gameObject, UpdateReputationSlider, maxRankRep == 0 ? 0 : GetCurrentRepRatio(), maxRankRep == 0 ? 0 : (float)(currentRep + _reputationLeftToGive) / (float)maxRankRep, time).setEase(_sliderTweenType).setOnComplete(OnReputationSliderTweenCompleted);
            LeanTween.value(_gameObject, UpdateReputationTextValue, currentRep, currentRep + _reputationLeftToGive, time).setEase(_sliderTweenType);

            _currentReputation += _reputationLeftToGive;
            _reputationLeftToGive = 0;

            _repLevelUp = false;
        }

        var sfx = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_ReputationXP);
        sfx.SendSFXEvent();
    }

    void UpdateReputationSlider(float v)
    {
        _reputationSlider.value = v;
        _reputationGlowSlider.value = v;
        _reputationGlow.alpha = GetRepGlow(v);
    }

    void UpdateReputationTextValue(float v)
    {
        // For example, the label reads "450 / 600 (+200)". The requirement is re-read for the
        // current rank on every update.
        _reputationTxtValue.text = string.Format("{0} / {1} (+{2})", Mathf.RoundToInt(v).ToString(), GetCurrentRankRep(), _reputationReward);
    }

    void OnReputationSliderTweenCompleted()
    {
        MasterAudio.StopBus(VictoryAudio.BusReputationXP);

        // The first level-up uses the RepLevelUp trigger and later ones use RepLevelUp_Repeat.
        if (_repLevelUp)
        {
            var sfx = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_ReputationLevel);
            sfx.SendSFXEvent();

            if (_repHasLeveledUp)
            {
                _reputationAnimator.SetTrigger("RepLevelUp_Repeat");
            }
            else
            {
                _reputationAnimator.SetTrigger("RepLevelUp");
            }

            _repHasLeveledUp = true;
            _task = new Task(ReputationNextLevelStep(), autoStart: true);
        }
        else
        {
            NewRankRewardStep();
        }
    }

    void NewRankRewardStep()
    {
        // Finish runs when the currency display reports that it has completed.
        _currencyDisplay.PlayCurrencyAnim(Finish);

    }

    void Finish()
    {
        _done = true;

        // Stops further rating events from restarting the reputation chain.
        _ratingAnimEventListener.RatingAnimEventEnded -= OnRatingEvent;
    }
}
