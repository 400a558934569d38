/*
 * Shows the player's reputation rank in a popup. Opening logs the view, activates the object and
 * fills the widgets from the current player's progression and the design configuration. Progress
 * is the reputation earned since the current rank's cumulative threshold, divided by the points
 * the next rank requires. At the top rank the bar is filled and the bound and next-level labels
 * are hidden.
 */
using Lorrorio.SabersEdge.Data;
using System.Linq;
using UnityEngine;

public class UIReputationMenuComponent : MonoBehaviour
{
    public UILabel PlayerNameLabel;
    public UISprite RankIcon;
    public UILocalize RankNameLabel;
    public UILabel NextLevelLabel;
    public UIProgressBar RankProgressBar;
    public UISprite RankProgressBarSprite;
    public UILabel RankLowerBoundLabel;
    public UILabel RankUpperBoundLabel;

    private int _currentReputation;

    [SerializeField]
    private UILabel _rankNumber;

    public void Open()
    {
        DataTracker.Instance.OnOpenMenuPopup("Reputation");

        this.gameObject.SetActive(true);

        this.LoadPlayerRank();
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    private int GetCurrentRankRep(PlayerProgression progression)
    {
        // Uses the points required for Rank + 1 as the full span of the current rank.
        int currentMaxRep = DataManager.Instance.DesignConfiguration.GetRequiredReputationPointsForRank(progression.Rank + 1);
        return currentMaxRep;
    }

    private int GetCurrentRep(PlayerProgression progression)
    {
        // Subtracts the cumulative total for the current rank, so only in-rank progress counts;
        // 1,250 reputation with a 1,000 total gives 250.
        int currentReputation = progression.Reputation - DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(progression.Rank);
        return currentReputation;
    }
    
    private float GetCurrentRepRatio(PlayerProgression progression)
    {
        int currentMaxRep = this.GetCurrentRankRep(progression);
        int currentReputation = this.GetCurrentRep(progression);

        // A zero span yields 0 instead of dividing by zero; 250 of 500 gives 0.5.
        return currentMaxRep == 0 ? 0 : (float)currentReputation / currentMaxRep;
    }

    private void LoadPlayerRank()
    {
        PlayerProgression playerProgression = DataManager.Instance.CurrentPlayer.Progression;
        RankConfiguration currentRankConfig = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.FirstOrDefault(r => r.Rank == playerProgression.Rank);

        float ratio = 1.0f;
        int currentMaxRep = this.GetCurrentRankRep(playerProgression);
        int currentReputation = this.GetCurrentRep(playerProgression);

        // The player counts as max level once the next rank would reach MaxRank.
        bool isMaxLevel = playerProgression.Rank + 1 >= DataManager.Instance.GameConfiguration.RewardsConfiguration.MaxRank;

        RankProgressBarSprite.spriteName = SpriteInfos.GetXpProgressBarSprite(isMaxLevel);
        RankLowerBoundLabel.gameObject.SetActive(!isMaxLevel);
        RankUpperBoundLabel.gameObject.SetActive(!isMaxLevel);
        this.NextLevelLabel.gameObject.SetActive(!isMaxLevel);

        if (!isMaxLevel)
        {
            ratio = currentMaxRep == 0 ? 0 : this.GetCurrentRepRatio(playerProgression);

            // The format groups thousands and still prints "0" for zero.
            this.RankUpperBoundLabel.text = currentMaxRep.ToString("###,###,##0");
        }
        else
        {
            ratio = 1f;
        }

        this.RankNameLabel.key = currentRankConfig.Localization.Name;
        this.RankNameLabel.Localize();

        this.RankProgressBar.value = ratio;
        // Set even at max rank, where the label is hidden.
        this.RankLowerBoundLabel.text = currentReputation.ToString("###,###,##0");

        this._rankNumber.text = playerProgression.Rank.ToString();
    }
}
