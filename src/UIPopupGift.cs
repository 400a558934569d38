/*
 * Shows a gift popup. Open fills the title, message and button text from localization keys, then
 * spawns a view for the reward from a prefab, moves each view into the grid and lays them out. The
 * views are remembered so that OnDestroy can hand them back to the spawner. The button plays a
 * sound and raises ButtonClicked, and DisplayWaitingForResponse toggles a waiting indicator while
 * the listener acts.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class UIPopupGift : MonoBehaviour {

    //
    // Editor Fields.
    //
    [SerializeField] private UILabel _titleLabel;

    [SerializeField] private UILabel _messageLabel;

    [SerializeField] private UILabel _buttonLabel;

    [SerializeField] private UIGrid _rewardsGrid;

    [SerializeField] private UIWaitingResponseComponent _uiWaitingResponse;

    [SerializeField] private UIRewardComponent _rewardComponentPrefab;

    //
    // Fields.
    //
    private List<UIRewardComponent> _rewardComponents = new List<UIRewardComponent>();

    //
    // Public
    //
    public event Action ButtonClicked = () => { };

    public void Open(string titleLocKey, string messageLocKey, string centerButtonLocKey, Reward reward)
    {
        _titleLabel.text = Localization.GetString(titleLocKey);
        _messageLabel.text = Localization.GetString(messageLocKey);
        _buttonLabel.text = Localization.GetString(centerButtonLocKey);
        // Views start from the prefab's transform and are only activated and reparented here,
        // after spawning.
        foreach (var rewardView in RewardSpawner.SpawnRewardViews(reward, _rewardComponentPrefab.transform, RewardSpawner.Filter.All))
        {
            rewardView.gameObject.SetActive(true);
            rewardView.transform.ReParent(_rewardsGrid.transform);
            _rewardComponents.Add(rewardView);
        }
        _rewardsGrid.Reposition();

        // Refresh grid.
        _rewardsGrid.gameObject.SetActive(false);
        _rewardsGrid.gameObject.SetActive(true);
    }

    //
    // Private.
    //
    private void OnDestroy()
    {
        RewardSpawner.DespawnRewardViews(_rewardComponents);
    }

    public void OnButtonClicked()
    {
        if (ButtonClicked != null)
        {
            new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_Skill_Increase).SendSFXEvent();
            ButtonClicked();
        }
    }

    public void DisplayWaitingForResponse(bool display)
    {
        _uiWaitingResponse.EnableWaiting(display);
    }
}
