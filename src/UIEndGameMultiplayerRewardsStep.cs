/*
 * Plays the multiplayer results screen. It shows a title with the opponent's name, and tweens
 * score, leaderboard position and percentile rank from their old values to their new ones. It also
 * shows coloured differences and a reward currency display. InitMultiplayerRewards must be called
 * before Execute, because it separates the multiplayer-specific currency from the reward so it
 * appears on its own label. Completion is chained: the rank tweener's callback starts the currency
 * animation, and that animation's callback marks the step done. SkipToEnd sets every label to its
 * final value and finishes at once.
 */
using System.Collections.Generic;
using System.Linq;

using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;

using UnityEngine;
using Color = UnityEngine.Color;

[System.Serializable]
public class UIEndGameMultiplayerRewardsStep : UIEndGameStep
{
    [SerializeField, Header("Multiplayer Infos")]
    UILabel _titleLabel;
    [SerializeField]
    UILabelValueTweener _scoreLabel;
    [SerializeField]
    UILabelValueTweener _positionLabel;
    [SerializeField]
    UILabelValueTweener _rankLabel;
    [SerializeField]
    UILabel _scoreDiffLabel;
    [SerializeField]
    UILabel _positionDiffLabel;
    [SerializeField]
    UILabel _currencyLabel;

    [Header("Colors"), SerializeField]
    Color _positiveDiffColor;
    [SerializeField]
    Color _negativeDiffColor;
    [SerializeField]
    Color _darkColor;

    [Header("Rewards")]
    [SerializeField]
    UIEndGameCurrencyDisplay _currencyDisplay;

    [SerializeField]
    GameObject _multiplayerCardRoot;

    MultiplayerRewardsInfo _multiplayerRewards;
    RewardItem _rewardItem;
    KeyValuePair<CustomCurrency, int> _multiplayerCurrencyValue;
    Currency _bonusCurrency;
    bool _victory;

    UIWidget[] _cardWidgets;

    public void InitMultiplayerRewards(MultiplayerRewardsInfo multiplayerRewards, RewardItem reward, Currency bonusCurrency, bool victory)
    {
        _multiplayerRewards = multiplayerRewards;

        if (reward != null)
        {
            _rewardItem = reward;

            // Picks the first custom currency whose id is listed as a multiplayer currency.
            // FirstOrDefault yields a default pair, with a null key and 0, when nothing matches.
            _multiplayerCurrencyValue = _rewardItem.Currency.CustomCurrencies
                .FirstOrDefault(c => DataManager.Instance.GameConfiguration.MultiplayerCurrencyIds.Contains(c.Key.Id));

            // A default pair means no match was found. Otherwise the key is removed from
            // _rewardItem.Reward.Currency's custom currencies, which changes the object the caller
            // passed in.
            if (!_multiplayerCurrencyValue.Equals(default(KeyValuePair<CustomCurrency, int>)))
                _rewardItem.Reward.Currency.CustomCurrencies.Remove(_multiplayerCurrencyValue.Key);
        }

        _bonusCurrency = bonusCurrency;

        _victory = victory;

        // Passing true includes inactive children, so hidden card widgets are tinted too.
        _cardWidgets = _multiplayerCardRoot.GetComponentsInChildren<UIWidget>(true);
    }

    public override void Execute()
    {
        Init();
    }

    private void Init()
    {
        _titleLabel.text = string.Format(_victory ? Localization.GetString("UI_Multiplayer_Victory_OpponentName") : Localization.GetString("UI_Multiplayer_Defeat_OpponentName"), _multiplayerRewards.OpponentName);
        _scoreLabel.SetValue(_multiplayerRewards.OldScore, "{0}");
        _positionLabel.SetValue(_multiplayerRewards.OldRank, "{0}");
        _rankLabel.SetValue(_multiplayerRewards.OldRankPercentile, Localization.GetString("UI_Multiplayer_Victory_Top"));

        _scoreLabel.UpdateValue(_multiplayerRewards.NewScore, "{0}", null);
        _positionLabel.UpdateValue(_multiplayerRewards.NewRank, "{0}", null);
        // Only the rank tweener gets a completion callback, so the currency stage starts when that
        // animation ends.
        _rankLabel.UpdateValue(_multiplayerRewards.NewRankPercentile, Localization.GetString("UI_Multiplayer_Victory_Top"), OnStatsTweenersAnimCompleted);

        var scoreDiff = _multiplayerRewards.NewScore - _multiplayerRewards.OldScore;
        // Subtracted in the opposite order from score because a lower position number is better.
        // Moving from 120 to 100 shows (+20).
        var positionDiff = _multiplayerRewards.OldRank - _multiplayerRewards.NewRank;


        // Zero counts as positive: a difference of 0 shows (+0) in the positive colour. Negative
        // values already carry their minus sign.
        _scoreDiffLabel.text = scoreDiff >= 0 ? string.Format("(+{0})", scoreDiff.ToString()) : string.Format("({0})", scoreDiff.ToString());
        _scoreDiffLabel.color = scoreDiff >= 0 ? _positiveDiffColor : _negativeDiffColor;

        _positionDiffLabel.text = positionDiff >= 0 ? string.Format("(+{0})", positionDiff.ToString()) : string.Format("({0})", positionDiff.ToString());
        _positionDiffLabel.color = positionDiff >= 0 ? _positiveDiffColor : _negativeDiffColor;

        // Shows 0 when no multiplayer currency was found or when no reward was given.
        _currencyLabel.text = _multiplayerCurrencyValue.Equals(default(KeyValuePair<CustomCurrency, int>)) ? "0" : _multiplayerCurrencyValue.Value.ToString();
        

        for (var i = 0; i < _cardWidgets.Length; i++)
        {
            // Defeat darkens the card; victory sets it to white.
            _cardWidgets[i].color = _victory ? Color.white : _darkColor;
        }

        if(_currencyDisplay != null)
        {
            _currencyDisplay.Clean();
            _currencyDisplay.Init(_rewardItem, _bonusCurrency);
        }
    }

    public override void SkipToEnd()
    {
        LeanTween.cancel(_gameObject);
        _scoreLabel.SetValue(_multiplayerRewards.NewScore, "{0}");
        _positionLabel.SetValue(_multiplayerRewards.NewRank, "{0}");
        _rankLabel.SetValue(_multiplayerRewards.NewRankPercentile, Localization.GetString("UI_Multiplayer_Victory_Top"));

        if(_currencyDisplay != null)
            _currencyDisplay.SkipToEnd();

        Stop();
        Finish();
    }

    void OnStatsTweenersAnimCompleted()
    {
        CurrencyStep();
    }

    private void CurrencyStep()
    {
        if (_currencyDisplay != null)
        {
            _currencyDisplay.PlayCurrencyAnim(Finish);
        }
        else
        {
            Finish();
        }
    }

    private void Finish()
    {
        _done = true;
    }
}
