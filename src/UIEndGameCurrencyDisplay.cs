/*
 * Shows end-of-game currency rewards as counters that count up from zero one after another. Init
 * spawns currency-only reward views and places them on the anchor set that matches their number.
 * It also adds a tweener to each label and records the label's number as that tweener's target.
 * PlayCurrencyAnim plays the tweeners in order: each completion removes the head of the list and
 * starts the next, and the callback runs once the list is empty. Because Init appends to both
 * lists, Clean must come between uses.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

[Serializable]
public class UIEndGameCurrencyDisplay : MonoBehaviour
{
    private readonly List<UIRewardComponent> _rewardComponents = new List<UIRewardComponent>();

    private struct TweenerInfos
    {
        public UILabelValueTweener Tweener;
        public int Target;
    }

    private readonly List<TweenerInfos> _rewardTweeners = new List<TweenerInfos>();

    [SerializeField]
    private Transform _oneRewardAnchor;
    [SerializeField]
    private Transform _twoRewardAnchors;
    [SerializeField]
    private Transform _threeRewardAnchors;
    [SerializeField]
    private Transform _fourRewardAnchors;
    [SerializeField]
    private GameObject _rewardPrefab;

    private System.Action _onAnimCompleted = delegate { };

    public void Init(RewardItem reward, Currency bonusCurrency)
    {
        if (reward == null)
        {
            return;
        }

        // Views are kept inactive until they are placed on an anchor.
        foreach (var rewardComponent in RewardSpawner.SpawnRewardViews(reward.Reward, _rewardPrefab.transform, RewardSpawner.Filter.CurrencyOnly, bonusCurrency, false))
        {
            rewardComponent.gameObject.SetActive(false);
            _rewardComponents.Add(rewardComponent);
        }

        Transform rewardAnchor = null;
        // Counts outside 1 to 4 match no case. The views then stay spawned but hidden and no
        // tweeners are added, so PlayCurrencyAnim calls its callback at once.
        switch (_rewardComponents.Count)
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

        if(rewardAnchor != null)
        {
            for (int i = 0; i < _rewardComponents.Count; i++)
            {
                // Child i of the anchor set receives reward i, so the set needs at least as many
                // children as there are rewards.
                Transform rewardTransform = rewardAnchor.GetChild(i);
                _rewardComponents[i].gameObject.ReParent(rewardTransform);
                _rewardComponents[i].gameObject.SetActive(true);

                UILabelValueTweener tweener = _rewardComponents[i].Label.gameObject.AddComponent<UILabelValueTweener>();
                tweener.Init();
                _rewardTweeners.Add(new TweenerInfos()
                {
                    Tweener = tweener,
                    Target = int.Parse(_rewardComponents[i].Label.text)
                });
                tweener.SetValue(0, "{0}");
            }
        }
    }

    public void Clean()
    {
        RewardSpawner.DespawnRewardViews(_rewardComponents);
        _rewardComponents.Clear();
        _rewardTweeners.Clear();
    }

    public void PlayCurrencyAnim(System.Action onAnimComplete)
    {
        _onAnimCompleted = onAnimComplete;

        if (_rewardTweeners.Count > 0)
        {
            DoPlayCurrencyAnim(_rewardTweeners[0]);
        }
        else
        {
            // With nothing to animate, the callback runs synchronously inside this call.
            _onAnimCompleted();
        }
    }

    private void DoPlayCurrencyAnim(TweenerInfos tweenerInfos)
    {
        var sfx = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_Currency);
        sfx.SendSFXEvent();

        tweenerInfos.Tweener.UpdateValue(tweenerInfos.Target, "{0}", TweenerAnimCompleted);
    }

    private void TweenerAnimCompleted()
    {
        MasterAudio.StopBus(VictoryAudio.BusCurrency);

        // The finished tweener is removed only after it completes, so index 0 is always the one
        // currently running.
        _rewardTweeners.RemoveAt(0);

        if (_rewardTweeners.Count > 0)
        {
            DoPlayCurrencyAnim(_rewardTweeners[0]);
        }
        else
        {
            _onAnimCompleted();
        }
    }

    public void SkipToEnd()
    {
        MasterAudio.StopBus(VictoryAudio.BusCurrency);

        // Every tweener still in the list jumps to its target. The list is left as is and the
        // stored callback is not called here.
        foreach (var tweenerInfos in _rewardTweeners)
        {
            tweenerInfos.Tweener.SetValue(tweenerInfos.Target, "{0}");
        }
    }
}
