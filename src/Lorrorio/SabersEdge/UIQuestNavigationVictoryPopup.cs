/*
 * Runs the end-of-encounter victory popup. It animates the reputation bar and rank labels from the
 * previous reputation up by the amount earned, and the rank is recomputed on every tween step. It
 * spawns all reward views hidden, then shows them one page of up to _rewardsCount at a time,
 * moving to the next page on each full-screen tap. After the last page, a tap or the back button
 * calls Hide. Hide despawns the glows and views, invokes OnPopupClosed and sends
 * QuestSimulationRewardPopupClosed. Show subscribes the tap handler and registers the back-button
 * listener, and Hide undoes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using PathologicalGames;
using UnityEngine;
using RankConfiguration = Lorrorio.SabersEdge.Data.RankConfiguration;

namespace Lorrorio.SabersEdge
{
    public class UIQuestNavigationVictoryPopup : MonoBehaviour, IBackButtonListener
    {
        [SerializeField] private GameObject _root;
        [SerializeField] private float _reputationAnimTime = 1.2f;
        [SerializeField] private LeanTweenType _reputationAnimTweenType = LeanTweenType.easeInOutQuad;
        [SerializeField] private UIProgressBar _reputationProgressBar;
        [SerializeField] private UILabel _reputationFromLabel;
        [SerializeField] private UILabel _reputationToLabel;
        [SerializeField] private UILabel _rankLabel;
        [SerializeField] private UILabel _rankNameLabel;
        [SerializeField] private UIGrid _rewardGrid;
        [SerializeField] private UIRewardComponent _rewardComponentPrefab;
        [SerializeField] private int _rewardsCount = 8;
        [SerializeField] private Transform _rewardGlowPrefab;
        [SerializeField] private UIFullScreenInputComponent _fullScreenInput;

        /// <summary>
        /// _rewards holds every spawned view in display order, and _currentRewards holds the page
        /// now on screen. _currentRewardIndex points at the first view in _rewards that has not yet
        /// been shown.
        /// </summary>
        private List<UIRewardComponent> _rewards = new List<UIRewardComponent>();
        private List<UIRewardComponent> _currentRewards = new List<UIRewardComponent>();
        private EncounterEndResult _endResult;
        private RewardItem _rewardItem;

        private List<GameObject> _rewardGlows = new List<GameObject>();

        public Action OnPopupClosed = () => { };

        private int _currentRewardIndex = 0;

        private int _currentReputation;
        private int _previousRank;
        private int _previousReputation;


        private void Awake()
        {
            _root.SetActive(false);
        }

        public void Show(int previousRank, int previousReputation, EncounterEndResult result)
        {
            // Stops any tween still running on this object, so an earlier reputation animation
            // cannot keep overwriting the labels.
            LeanTween.cancel(gameObject);
            
            MasterAudio.StopBus(UIAudio.BusProgress);
            
            _previousRank = previousRank;
            _previousReputation = previousReputation;
            _endResult = result;
            _currentReputation = 0;

            // show rank completition
            if (result.ReputationEarned > 0)
            {
                StartReputationAnim();
                
                var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, UIAudio.SFX_Progress);
                sfxEvent.SendSFXEvent();
            }
            else
            {
                // With nothing earned, the bar is drawn once at the previous reputation.
                UpdateReputation(0);
            }

            // collect rewards
            _rewardItem = result.RewardItem;
            // The rank-up reward is added to the encounter rewards so it is spawned and paged with
            // them.
            _rewardItem.Add(result.NewRankReward);

            foreach (UIRewardComponent reward in RewardSpawner.SpawnRewardViews(_rewardItem, _rewardComponentPrefab.transform, RewardSpawner.Filter.All))
            {
                _rewards.Add(reward);
                // Views start hidden, and ShowNextRewards activates them one page at a time.
                reward.gameObject.SetActive(false);
            }

            _currentRewardIndex = 0;
            ShowNextRewards();

            _root.SetActive(true);
            _rewardGrid.Reposition();

            _fullScreenInput.FullScreenInput += OnFullScreenInput;

            BackButtonHandlerComponent.Instance.AddListener(this);

        }

        private void StartReputationAnim()
        {
            // The tween feeds values from 0 to ReputationEarned into UpdateReputationDiff over
            // _reputationAnimTime seconds. OnAnimComplete then stops the progress sound bus.
            LeanTween
                .value(gameObject, UpdateReputationDiff, 0, _endResult.ReputationEarned, _reputationAnimTime)
                .setEase(_reputationAnimTweenType)
                .setOnComplete(OnAnimComplete);
        }

        private void OnAnimComplete()
        {
            MasterAudio.StopBus(UIAudio.BusProgress);
        }

        private void UpdateReputationDiff(float reputation)
        {
            UpdateReputation(reputation);
        }

        private void UpdateReputation(float reputationToAdd)
        {
            // The value is split into a whole part and a remainder so the bar moves smoothly
            // between whole points. For example, 2.7 becomes 3 with a remainder of -0.3.
            int reputationAddedInt = (int) Math.Round(reputationToAdd, 0);
            float reputationAddedDecimals = reputationToAdd - reputationAddedInt;

            int maxRank = DataManager.Instance.GameConfiguration.RewardsConfiguration.MaxRank;

            // The rank is rebuilt from rank 0 on every call by subtracting each next rank's
            // requirement from the total. For example, if the requirement is 100 for rank 1 and
            // 150 for rank 2, a total of 320 gives rank 2 with 70 points toward rank 3, provided
            // rank 3 needs more than 70.
            int rank = 0;
            int currentReputation = _previousReputation + reputationAddedInt;
            int diff = currentReputation;
            int requiredRp = DataManager.Instance.DesignConfiguration.GetRequiredReputationPointsForRank(rank + 1);
            while (diff >= requiredRp)
            {
                rank++;
                diff = diff - requiredRp;
                requiredRp = DataManager.Instance.DesignConfiguration.GetRequiredReputationPointsForRank(rank + 1);
            }

            _rankLabel.text = rank.ToString();

            RankConfiguration rankConfiguration = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks
                .FirstOrDefault(r => r.Rank == rank);
            
            // If no configuration exists for this rank, the name label keeps its previous text.
            if (rankConfiguration != null)
            {
                _rankNameLabel.text = Localization.Localization.GetString(rankConfiguration.Localization.Name);
            }


            _rankLabel.text = rank.ToString();

            // At or above the max rank, the bar is full and both labels show the max rank's
            // requirement.
            if (maxRank <= rank)
            {
                int nextRankRP = DataManager.Instance.DesignConfiguration.GetRequiredReputationPointsForRank(maxRank);
                _reputationProgressBar.value = 1;
                _reputationFromLabel.text = nextRankRP.ToString();
                _reputationToLabel.text = nextRankRP.ToString();
            }
            else
            {
                // For example, diff 70, remainder -0.3 and requiredRp 200 give a bar value of 69.7
                // / 200 = 0.3485.
                _reputationProgressBar.value = (diff + reputationAddedDecimals) / (float)requiredRp;
                _reputationFromLabel.text = diff.ToString();
                _reputationToLabel.text = requiredRp.ToString();
            }

        }

        private void ShowNextRewards()
        {
            foreach (UIRewardComponent currentReward in _currentRewards)
            {
                currentReward.gameObject.SetActive(false);
            }
            _currentRewards.Clear();

            // The page size is capped at _rewardsCount. For example, 19 rewards with a cap of 8
            // show pages of 8, 8 and 3.
            int rewardsLeft = _rewards.Count - _currentRewardIndex;
            if (rewardsLeft > _rewardsCount)
            {
                rewardsLeft = _rewardsCount;
            }

            for (int i = 0; i < rewardsLeft; i++)
            {
                UIRewardComponent reward = _rewards[_currentRewardIndex];
                _currentRewardIndex++;

                reward.transform.ReParent(_rewardGrid.transform);
                reward.gameObject.SetActive(true);
                _currentRewards.Add(reward);

                if (reward.IsUniqueReward)
                {
                    // Unique rewards get a pooled glow placed under their view. The glow is
                    // recorded so Hide can return it to the pool.
                    Transform glow = PoolManager.Pools[Pools.WorldUI].Spawn(_rewardGlowPrefab);
                    glow.ReParent(reward.transform);
                    glow.gameObject.SetActive(true);
                    _rewardGlows.Add(glow.gameObject);
                }
            }
            _rewardGrid.Reposition();
        }

        public void Hide()
        {
            _root.SetActive(false);

            _fullScreenInput.FullScreenInput -= OnFullScreenInput;

            // Glows sit under reward views that are despawned next, so each glow is moved back
            // under the pool's transform before its own despawn.
            Transform unpoolParent = PoolManager.Pools[Pools.WorldUI].transform;

            foreach (GameObject rewardGlow in _rewardGlows)
            {
                rewardGlow.transform.ReParent(unpoolParent);
                PoolManager.Pools[Pools.WorldUI].Despawn(rewardGlow.transform);
                rewardGlow.SetActive(false);
            }
            _rewardGlows.Clear();


            RewardSpawner.DespawnRewardViews(_rewards);
            _rewards.Clear();
            // _currentRewards only refers to views already held in _rewards, so emptying it is
            // enough.
            _currentRewards.Clear();


            OnPopupClosed();

            MasterAudio.StopBus(UIAudio.BusProgress);

            BackButtonHandlerComponent.Instance.RemoveListener(this);

            Messenger.Default.Send(new QuestSimulationRewardPopupClosed());
        }

        private void OnFullScreenInput()
        {
            // Once every reward has been shown, the next tap closes the popup. With no rewards at
            // all, the first tap closes it.
            if (_currentRewardIndex >= _rewards.Count)
            {
                Hide();
            }
            else
            {
                ShowNextRewards();
            }
        }

        public void OnBackButton()
        {
            Hide();
        }
    }
}
