/*
 * Fills one daily-bounty row with its progress text, title, description, a light or dark
 * background, whichever of the claim or show-me buttons applies and, two frames later, the reward
 * scroller. Initialize binds a bounty and does the filling, while Init and
 * OnFactionMatchedAgainstFinished refill from the stored bounty. A claim click only raises
 * OnBountyClaimed with this cell. The owner handles the claim and drives the waiting indicator
 * through EnableWaitingForResponseComponent.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using System;
using System.Collections;
using UnityEngine;
using Color = UnityEngine.Color;

public class UIDailyBountiesCellView : MonoBehaviour
{
    public Action<UIDailyBountiesCellView> OnBountyClaimed = (a) => { };

    [SerializeField]
    UILabel _progressionLabel;
    [SerializeField]
    UILabel _titleLabel;
    [SerializeField]
    UILabel _descriptionLabel;
    [SerializeField]
    UIButton _claimButton;
    [SerializeField]
    UIButton _showMeButton;
    [SerializeField]
    UILabel _buttonLabel;
    [SerializeField]
    UIRewardScroller _rewardScroller;
    [SerializeField]
    GameObject _claimButtonGO;
    [SerializeField]
    GameObject _showMeButtonGO;
    [SerializeField]
    UISprite _background;
    [SerializeField]
    UIWaitingResponseComponent _waitingResponse;
    [SerializeField]
    Color _bgLightColor;
    [SerializeField]
    Color _bgDarkColor;

    Task _rewardInitTask;

    DailyBounty _bounty;

    public DailyBounty DailyBounty
    {
        get { return _bounty; }
        set { _bounty = value; }
    }

    /// <summary>
    /// Fills the cell from DailyBounty, keeping the go button state SetClaimButtonEnabled set.
    /// </summary>
    public void Init()
    {
        // Passes false for the dark overlay, so a refresh always gives the light background.
        Initialize(_bounty, false, _showMeButton.isEnabled);
    }

    /// <summary>
    /// A fight has ended: the bounty's progress may have moved, so the cell is filled again.
    /// </summary>
    public void OnFactionMatchedAgainstFinished()
    {
        if (_bounty != null)
        {
            Init();
        }
    }

    /// <summary>
    /// A cell taken down (with the world scene, before the fight ends) no longer hears the fight's end.
    /// </summary>
    private void OnDestroy()
    {
        DataDocumentManager.Instance.OnFactionMatchedAgainstFinished -= OnFactionMatchedAgainstFinished;
    }

    public void Initialize(DailyBounty bounty, bool darkOverlay, bool showGoButtons)
    {
        // Stops a reward fill still pending from an earlier call, so an older bounty's reward
        // cannot land in the scroller after rebinding.
        if(_rewardInitTask!=null)
        {
            _rewardInitTask.Stop();
            _rewardInitTask = null;
        }

        _bounty = bounty;

        _waitingResponse.EnableWaiting(false);

        _background.color = darkOverlay ? _bgDarkColor : _bgLightColor;

        // For Progress 2 and Count 5 the label reads "2/5".
        _progressionLabel.text = string.Format("{0}/{1}", _bounty.Progress, _bounty.Count);
        _titleLabel.text = _bounty.GetLocalizedTitle();
        _descriptionLabel.text = _bounty.GetLocalizedDescription();
        _claimButton.isEnabled = _bounty.Completed || _bounty.ShowMe != DailyBountyShowMe.None;
        _showMeButton.isEnabled = showGoButtons;

        // A bounty that is neither completed nor has a ShowMe target lands here with the claim
        // label, yet its claim button was just disabled.
        if (_bounty.Completed || _bounty.ShowMe == DailyBountyShowMe.None)
        {
            _buttonLabel.text = Localization.GetString("btn_claim");
            _claimButtonGO.SetActive(true);
            _showMeButtonGO.SetActive(false);
        }
        else
        {
            _buttonLabel.text = Localization.GetString(PopupMessage.ButtonGo);
            _claimButtonGO.SetActive(false);
            _showMeButtonGO.SetActive(true);
        }

        _rewardInitTask = new Task(InitReward(), true);
    }

    IEnumerator InitReward()
    {
        // The reward scroller is filled only after two frames have ended.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        _rewardScroller.Initialize(_bounty.Reward, false);
    }

    public void OnClaimClicked()
    {
        OnBountyClaimed(this);
    }

    public void EnableWaitingForResponseComponent(bool enable)
    {
        _waitingResponse.EnableWaiting(enable);
    }

    public void SetClaimButtonEnabled(bool enabled)
    {
        // Only the show-me button changes here; it stays disabled even for true unless the bounty
        // is completed or has a ShowMe target, and it needs a bounty bound first.
        _showMeButton.isEnabled = enabled && (_bounty.Completed || _bounty.ShowMe != DailyBountyShowMe.None);
    }

    public GameObject GetClaimButtonGO()
    {
        return _claimButtonGO;
    }
}
