using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Shows the non-currency rewards in groups of up to four. Each skip reveals the next group.
/// </summary>
[Serializable]
public class UIEndGameVictoryUniqueRewardStep : UIEndGameStep
{
    [SerializeField]
    private Transform _oneRewardAnchor;
    [SerializeField]
    private Transform _twoRewardAnchors;
    [SerializeField]
    private Transform _threeRewardAnchors;
    [SerializeField]
    private Transform _fourRewardAnchors;

    [SerializeField]
    private Transform _rewardPrefab;

    private int _currentIndex;
    private int _rewardCount;
    private int _rewardDoneCount;

    private readonly List<UIEndGameUniqueRewardComponent> _endGameUniqueRewards = new List<UIEndGameUniqueRewardComponent>();
    private readonly List<UIEndGameUniqueRewardComponent> _currentRewards = new List<UIEndGameUniqueRewardComponent>();
    
    public void InitUniqueRewardValues(RewardItem rewardItem)
    {
        // With no reward, _rewardCount stays 0, so Update marks the step done at once.
        if (rewardItem == null)
        {
            return;
        }

        _rewardCount = rewardItem.ItemCount;

        foreach (var rewardComponent in RewardSpawner.SpawnRewardViews(rewardItem, _rewardPrefab, RewardSpawner.Filter.AllExceptCurrency))
        {
            var component = rewardComponent.gameObject.GetComponent<UIEndGameUniqueRewardComponent>();

            component.Init(rewardComponent, this);
            component.gameObject.SetActive(false);

            _endGameUniqueRewards.Add(component);
        }

        ShowNextRewards();
    }

    private void ShowNextRewards()
    {
        for (int i = 0; i < _currentRewards.Count; i++)
        {
            _currentRewards[i].gameObject.SetActive(false);
        }

        _currentRewards.Clear();

        Transform rewardAnchor = null;

        // Example: 6 rewards show as a group of 4, then a group of 2.
        int rewardToShowCount = _rewardCount - _rewardDoneCount;

        if (rewardToShowCount > 4)
            rewardToShowCount = 4;

        switch (rewardToShowCount)
        {
            case 1:
                rewardAnchor = _oneRewardAnchor;
                break;
            case 2:
                rewardAnchor = _twoRewardAnchors;
                break;
            case 3:
                rewardAnchor = _threeRewardAnchors;
                break;
            case 4:
                rewardAnchor = _fourRewardAnchors;
                break;
        }

        if (rewardAnchor != null)
        {
            rewardAnchor.gameObject.SetActive(true);

            for (int i = 0; i < rewardToShowCount; i++)
            {
                // Stops early if fewer views were spawned than ItemCount.
                if (_currentIndex >= _endGameUniqueRewards.Count)
                {
                    break;
                }

                Transform rewardTransform = rewardAnchor.GetChild(i);
                UIEndGameUniqueRewardComponent reward = _endGameUniqueRewards[_currentIndex];

                _currentIndex++;

                reward.transform.ReParent(rewardTransform);
                reward.gameObject.SetActive(true);
                _currentRewards.Add(reward);
            }
        }
    }

    public override void Execute()
    {
        foreach (UIEndGameUniqueRewardComponent reward in _currentRewards)
        {
            reward.StartAnim();
        }
    }

    /// <summary>
    /// A skip finishes the step only after every reward has reported done. Until then it reveals
    /// and plays the next group.
    /// </summary>
    public override void SkipToEnd()
    {
        if (_rewardDoneCount >= _rewardCount)
        {
            Stop();
            Finish();
        }
        else
        {
            ShowNextRewards();
            Execute();
        }
    }

    public override void Update()
    {
        if (_rewardDoneCount >= _rewardCount)
        {
            Finish();
        }
    }

    public void RewardDone()
    {
        _rewardDoneCount++;
    }

    private void Finish()
    {
        _done = true;
    }
}
