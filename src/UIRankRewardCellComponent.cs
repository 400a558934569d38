/*
 * Renders one row of the rank rewards list. InitializeRank sets the rank title and total
 * reputation text, shades the row by its index, and compares the rank with the player's current
 * rank to pick claimed or unclaimed colors. InitRewards fills the reward scroller and applies the
 * same color choice to every label, sprite and texture under it. OnDestroy resets the colors of
 * those scroller children.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

public class UIRankRewardCellComponent : MonoBehaviour
{
    [SerializeField]
    private UISprite _rankBG;
    [SerializeField]
    private UISprite _rewardBG;
    [SerializeField]
    private UISprite _current;
    [SerializeField]
    private UILabel _rankNameLabel;
    public UILabel RankPointsLabel;
    public UISprite ClaimedIcon;
    [SerializeField]
    private UIRewardScroller _rewardScroller;
    [SerializeField]
    private Color _claimedTint;
    [SerializeField]
    private Color _claimedGradientTop;
    [SerializeField]
    private Color _claimedGradientBottom;
    [SerializeField]
    private Color _unclaimedTint;
    [SerializeField]
    private Color _unclaimedGradientTop;
    [SerializeField]
    private Color _unclaimedGradientBottom;
    /// <summary>
    /// Localization key of a format string that takes the rank number as {0} and the localized rank
    /// name as {1}.
    /// </summary>
    [SerializeField]
    private string _rankLocKey;

    private RankConfiguration _rankConfiguration;


    public void InitializeRank(RankConfiguration rankConfig, int rankIndex)
    {
        _rankConfiguration = rankConfig;
        _rankNameLabel.text = string.Format(Localization.GetString(_rankLocKey), _rankConfiguration.Rank, Localization.GetString(_rankConfiguration.Localization.Name));
        // Shows the total reputation needed for this rank with digit grouping: with comma
        // separators 1234567 becomes 1,234,567, and 0 stays 0 because of the trailing 0
        // placeholder.
        RankPointsLabel.text = DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(_rankConfiguration.Rank).ToString("###,###,##0");

        // Alternates row shading: even indices (0, 2, ...) get 0.16 and 0.08 alpha, odd ones get
        // 0.3 and 0.15.
        _rankBG.alpha = rankIndex % 2 == 0 ? 0.16f : 0.3f;
        _rewardBG.alpha = rankIndex % 2 == 0 ? 0.08f : 0.15f;

        PlayerProgression progression = DataManager.Instance.CurrentPlayer.Progression;
        // Example with player rank 5: rank 3 is claimed only, rank 5 is both claimed and current,
        // and rank 7 is neither.
        bool claimed = progression.Rank >= _rankConfiguration.Rank;
        bool currentLevel = progression.Rank == _rankConfiguration.Rank;
        if (_rankConfiguration.Reward != null)
        {
            InitRewards(_rankConfiguration.Reward, claimed, currentLevel);
        }
        ClaimedIcon.gameObject.SetActive(claimed);
        bool isCurrent = _rankConfiguration.Rank == progression.Rank;
        _current.gameObject.SetActive(isCurrent);

        // The current rank counts as claimed for the gradients and the points label, but its name
        // keeps the unclaimed tint, so it stands out from earlier ranks.
        _rankNameLabel.color = claimed && currentLevel == false ? _claimedTint : _unclaimedTint;
        _rankNameLabel.gradientTop = claimed ? _claimedGradientTop : _unclaimedGradientTop;
        _rankNameLabel.gradientBottom = claimed ? _claimedGradientBottom : _unclaimedGradientBottom;
        RankPointsLabel.color = claimed ? _claimedTint : _unclaimedTint;
    }

    private void InitRewards(Reward reward, bool claimed, bool currentLevel)
    {
        if (reward == null)
        {
            return;
        }

        if (_rewardScroller == null)
        {
            return;
        }

        _rewardScroller.Initialize(reward, false);
        // The true argument includes inactive children, so reward parts that are hidden now still
        // get the tint.
        foreach (var label in _rewardScroller.GetComponentsInChildren<UILabel>(true))
        {
            label.color = claimed && currentLevel == false ?  _claimedTint :  _unclaimedTint;
            label.gradientTop = claimed ? _claimedGradientTop : _unclaimedGradientTop;
            label.gradientBottom = claimed ? _claimedGradientBottom : _unclaimedGradientBottom;
        }

        foreach (var sprite in _rewardScroller.GetComponentsInChildren<UISprite>(true))
        {
            sprite.color = claimed && currentLevel == false ? _claimedTint : _unclaimedTint;
        }

        foreach (var texture in _rewardScroller.GetComponentsInChildren<UITexture>(true))
        {
            texture.color = claimed && currentLevel == false ? _claimedTint : _unclaimedTint;
        }
    }

    void OnDestroy()
    {
        foreach (var label in _rewardScroller.GetComponentsInChildren<UILabel>(true))
        {
            label.color = _unclaimedTint;
            label.gradientTop = _claimedGradientTop;
            label.gradientBottom = _claimedGradientTop;
        }

        foreach (var sprite in _rewardScroller.GetComponentsInChildren<UISprite>(true))
        {
            sprite.color = _unclaimedTint;
        }

        foreach (var texture in _rewardScroller.GetComponentsInChildren<UITexture>(true))
        {
            texture.color = _unclaimedTint;
        }
    }
}
