/*
 * Drives one row of the quest navigation list. The row is filled either from an encounter (with
 * its list index and a separate row index used for colouring) or from a "go to region" entry, and
 * its labels, colours, icons and visible roots are set from the encounter state and the player
 * progression read through DataManager. From a row the player can slide open a reward panel taken
 * from the WorldUI pool, refresh the character shard reward, or automate a replayable encounter
 * through IEncounterService. While a request is pending, a waiting indicator is shown and
 * OnServerCall reports true; both are cleared when the service callback returns or when the
 * store's insufficient-funds flow finishes. The character shard view is also pooled, so ClearShard
 * returns the current one before SpawnShard makes another, and Clean gives back the panel and
 * shard and detaches the parent table.
 */
using GalaSoft.MvvmLight.Messaging;

using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Color = UnityEngine.Color;

namespace Lorrorio.SabersEdge
{
    public class UIQuestNavigationCellView : MonoBehaviour
    {
        [SerializeField]
        [Header("Header")]
        private UILabel _titleLabel;

        [SerializeField]
        private UILabel _levelLabel;

        [SerializeField]
        private UILabel _descriptionLabel;

        [SerializeField]
        [Header("States")]
        private GameObject _activeRoot;

        [SerializeField]
        private GameObject _lockedRoot;

        [SerializeField]
        [Header("Rewards")]
        private UIRewardComponent _rewardPrefab;

        [SerializeField]
        private Transform _shardRewardAnchor;

        [SerializeField]
        private GameObject _rewardsRoot;

        [SerializeField]
        private UIButton _rewardsButton;

        [SerializeField]
        private UIQuestNavigationRewardView _questRewardPanelPrefab;

        [SerializeField]
        private UIPanel _questRewardPanelRoot;

        private UIRewardComponent _characterShardReward;
        private UIQuestNavigationRewardView _questRewardView;

        [SerializeField]
        [Header("Fight")]
        private UIPrefightRatingComponent _ratingComponent;

        [SerializeField]
        private UIButton _fightButton;

        [SerializeField]
        private UILabel _fightLabel;

        [SerializeField]
        [Header("Refresh")]
        private GameObject _refreshRoot;

        [SerializeField]
        private UICustomButton _refreshButton;

        [SerializeField]
        private UILabel _refreshCostLabel;

        [SerializeField]
        private UIWaitingResponseComponent _refreshWaitingResponse;

        [SerializeField]
        [Header("Automaton")]
        private GameObject _automatonRoot;

        [SerializeField]
        private UICustomButton _automatonButton;

        [SerializeField]
        private UILabel _automatonCostLabel;

        [SerializeField]
        private UILabel _energyCostLabel;

        [SerializeField]
        private UIWaitingResponseComponent _automatonWaitingResponse;

        [SerializeField]
        [Header("Background Colors")]
        private UISprite _cellBackground;

        [SerializeField]
        private Color _currentColor;

        [SerializeField]
        private Color _normalColor;

        [SerializeField]
        private Color _lockedColor;

        [SerializeField]
        private Color _bossColor;

        [SerializeField]
        private Color _interlacedColor;

        [SerializeField]
        private Color _disabledButtonColor;

        [SerializeField]
        [Header("Text Colors")]
        private Color _activeTop;

        [SerializeField]
        private Color _activeBottom;

        [Space(7.5f)]
        [SerializeField]
        private Color _unavailableTop;

        [SerializeField]
        private Color _unavailableBottom;

        [SerializeField]
        [Header("Icon States")]
        private UISprite _completedStateIcon;

        [SerializeField]
        private UISprite _completedStateBackground;

        [SerializeField]
        private GameObject _overlay;

        [SerializeField]
        private UISprite _lockedIconSkull;

        [SerializeField]
        private UISprite _lockedIconBoat;

        [SerializeField]
        private UISprite _lockedBackground;

        [SerializeField]
        private GameObject _bossEyes;

        /// <summary>
        /// Switched on only briefly by SetLockedState and PlayUnlockAnim; SetLockedState switches
        /// it off again one frame later.
        /// </summary>
        [SerializeField]
        private Animator _unlockAnimator;

        /// <summary>
        /// Looked up by the encounter's QuestType, and the first matching entry wins; it supplies
        /// both the state icon and its background sprite.
        /// </summary>
        [SerializeField]
        private StateIconName[] _stateIconNames;

        /// <summary>
        /// Only the entry whose QuestType is Main is read, and only for region rows.
        /// </summary>
        [SerializeField]
        private StateIconName[] _gotoRegionStates;

        [SerializeField]
        [Header("Unlock State")]
        private GameObject _unlockStateRoot;

        [SerializeField]
        private UILabel _unlockDescriptionLabel;

        [SerializeField]
        private UILabel _unlockTimerLabel;

        private Encounter _encounter;
        /// <summary>
        /// Zero-based position of the encounter, shown as a one-based level number; _visualIndex is
        /// kept separately because it only sets the alternating row colour.
        /// </summary>
        private int _index;

        private bool _isCurrent;

        private bool _isItemFinder;

        /// <summary>
        /// Cached by UpdateRefreshButton so that a failed refresh can report the missing soulstone
        /// amount to the store.
        /// </summary>
        private int _refreshCostSoulstones;

        /// <summary>
        /// Resolved on the first insufficient-funds case and reused after that.
        /// </summary>
        private IStoreEventDispatcher _storeEventDispatcher;

        private int _visualIndex;

        /// <summary>
        /// Both callbacks start as empty lambdas, so Invoke needs no null check when nothing has
        /// subscribed.
        /// </summary>
        public Action<Encounter> OnButtonClicked = a => { };

        public Action<bool> OnServerCall = a => { };

        public bool IsCurrent { get { return _isCurrent; } }

        public Encounter Encounter { get { return _encounter; } }

        public UITable ParentTable { get; set; }

        /// <summary>
        /// encounterIndex only sets the fallback level number, for example 4 becomes "5".
        /// visualIndex only picks the background colour. The row counts as current only when the
        /// encounter state is CurrentAvailable.
        /// </summary>
        public void Initialize(Encounter encounter, int encounterIndex, int visualIndex, bool isItemFinder)
        {
            _encounter = encounter;
            _index = encounterIndex;
            _isItemFinder = isItemFinder;
            _visualIndex = visualIndex;

            _isCurrent = _encounter.State == EncounterState.CurrentAvailable;

            SetVisualForEncounterState();
        }

        /// <summary>
        /// Sets _encounter to null, so the reward, refresh and automate handlers return at once and
        /// SetLockedState shows the boat icon instead of the skull.
        /// </summary>
        public void Initialize(Region region, bool available)
        {
            _encounter = null;
            _index = 0;
            _isItemFinder = false;

            _isCurrent = available;

            SetVisualForRegion(region, available);
        }

        /// <summary>
        /// forceShowAutomatonButtons lets EnableButtons show the refresh and automate roots before
        /// the player has completed the required tutorial.
        /// </summary>
        private void SetVisualForEncounterState(bool forceShowAutomatonButtons = false)
        {
            EncounterState state = _encounter.State;

            bool locked = state == EncounterState.Unavailable;
            // Runs before the detailed setup because it writes _overlay, which is set again
            // further down for unlocked rows. Item-finder rows pass true so that a locked row
            // shows its unlock condition instead of the plain locked art.
            SetLockedState(locked, false, _isItemFinder);

            // Locked rows stop here unless they belong to the item finder; those still get their
            // title, rewards and buttons filled in.
            if (!locked || _isItemFinder)
            {
                bool available = state == EncounterState.CurrentAvailable || state == EncounterState.CompletedReplayable || state == EncounterState.Playable;

                string levelName;
                // A Random quest with at least one enemy is titled with the first enemy's
                // localized character name. Any other encounter gets its one-based index inserted
                // into the localized title format.
                if (_encounter.Type == QuestType.Random && _encounter.Enemies.Count > 0)
                {
                    levelName = Localization.Localization.GetString(_encounter.Enemies[0].Character.Localization.Name);
                }
                else
                {
                    levelName = (_index + 1).ToString();
                }

                _titleLabel.text = string.IsNullOrEmpty(_encounter.TitleId) ? Localization.Localization.GetString("locked_quest_title") : string.Format(Localization.Localization.GetString(_encounter.TitleId), levelName);

                _levelLabel.text = string.Format(Localization.Localization.GetString("UI_Quest_Level"), _encounter.LevelRating);

                _descriptionLabel.gameObject.SetActive(false);
                _levelLabel.gameObject.SetActive(true);

                // The current encounter always uses _currentColor. Other rows alternate by visual
                // index: rows 0 and 2 get _normalColor, rows 1 and 3 get _interlacedColor.
                _cellBackground.color = state == EncounterState.CurrentAvailable ? _currentColor : (_visualIndex % 2 == 0 ? _normalColor : _interlacedColor);

                // The level is capped when its rating is above the player's rank cap. For example,
                // a rating of 30 with a cap of 25 paints the level label in the unavailable
                // gradient.
                bool levelCapped = (_encounter.LevelRating > DataManager.Instance.GameConfiguration.RewardsConfiguration.GetEncouterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank));
                _levelLabel.gradientTop = levelCapped ? _unavailableTop : _activeTop;
                _levelLabel.gradientBottom = levelCapped ? _unavailableBottom : _activeBottom;

                int rating = DataManager.Instance.CurrentPlayer.Progression.GetRating(_encounter);
                _ratingComponent.UpdateRating(rating);
                // The rating widget appears only for Main, Side and Daily quests, although the
                // rating is still passed to it for every type.
                _ratingComponent.gameObject.SetActive(_encounter.Type == QuestType.Main || _encounter.Type == QuestType.Side || _encounter.Type == QuestType.Daily);

                _fightButton.gameObject.SetActive(available);
                // The button passes through Disabled and back to Normal with the immediate flag
                // set, so it applies the new normalSprite at once. Completed encounters use the
                // soft blue sprite and others the green one.
                _fightButton.SetState(UIButtonColor.State.Disabled, true);
                _fightButton.normalSprite = (DataManager.Instance.CurrentPlayer.Progression.IsEncounterCompleted(_encounter)) ? "Tex_Button_SoftBlue" : "Tex_Button_Green_GoldContour";
                _fightButton.SetState(UIButtonColor.State.Normal, true);
                // The label is hidden only for an unavailable item-finder row. Unavailable rows
                // outside the item finder show the "done" text instead of "Go".
                _fightLabel.gameObject.SetActive(available || !_isItemFinder);
                _fightLabel.text = available || _isItemFinder ? Localization.Localization.GetString(PopupMessage.ButtonGo) : Localization.Localization.GetString("UI_Done_title");

                // Overrides the overlay value that SetLockedState set above, so it dims any row
                // that cannot be played.
                _overlay.SetActive(!available);

                _completedStateIcon.spriteName = _stateIconNames.FirstOrDefault(icon => icon.QuestType == _encounter.Type).GetIconName();
                _completedStateIcon.MakePixelPerfect();
                // The completed background variant is used for both CompletedReplayable and
                // CompletedUnavailable.
                _completedStateBackground.spriteName = _stateIconNames.FirstOrDefault(icon => icon.QuestType == _encounter.Type).GetBackgroundName(state == EncounterState.CompletedReplayable || state == EncounterState.CompletedUnavailable);

                PlayerProgression playerProgression = DataManager.Instance.CurrentPlayer.Progression;
                bool characterShardCollected = playerProgression.IsCharacterShardCollected(_encounter);
                // The shard is respawned only for unlocked rows. It is cleared first because this
                // method runs again from EnableButtons, and a second spawn would otherwise leave
                // the earlier pooled view attached.
                if (!locked)
                {
                    ClearShard();
                    SpawnShard(characterShardCollected);
                }

                // Refresh and automate controls stay hidden until one specific tutorial is marked
                // complete, unless the caller forces them visible.
                bool showRefresh = DataManager.Instance.CurrentPlayer.Progression.HasCompletedTutorial("a7e42381-c642-4f3a-a29e-ad5574d7ddc0") || forceShowAutomatonButtons;

                _refreshRoot.SetActive(state == EncounterState.CompletedReplayable && showRefresh);
                _automatonRoot.SetActive(state == EncounterState.CompletedReplayable && showRefresh);
                // The condition works out to: hide rewards for CompletedUnavailable, and for
                // item-finder rows that are still locked.
                _rewardsRoot.SetActive(state != EncounterState.CompletedUnavailable && (!_isItemFinder || (_isItemFinder && !locked)));
                UpdateRefreshButton();
                // Automation needs a replayable encounter with a rating of at least 3; for
                // example, a rating of 2 leaves the button disabled.
                _automatonButton.isEnabled = state == EncounterState.CompletedReplayable && rating >= 3;
                _automatonCostLabel.text = _encounter.SimulationCost.ToString();
                _energyCostLabel.text = _encounter.EnergyCost.ToString();

                // Re-enabled here because EnableButtons may have disabled these buttons earlier;
                // EnableButtons applies its own setting after this call.
                _fightButton.isEnabled = true;
                _rewardsButton.isEnabled = true;
            }
        }

        /// <summary>
        /// An unavailable region only gets the locked art from SetLockedState, and everything else
        /// on the row keeps its previous state.
        /// </summary>
        private void SetVisualForRegion(Region region, bool available)
        {
            SetLockedState(!available, false, false);
            if (available)
            {
                _titleLabel.text = available ? Localization.Localization.GetString("UI_GoTo_Region_title") : Localization.Localization.GetString("locked_quest_title");
                _descriptionLabel.text = available ? string.Format(Localization.Localization.GetString("UI_GoTo_Region"), Localization.Localization.GetString(region.Localization.Name)) : Localization.Localization.GetString("locked_quest_title");

                _descriptionLabel.gameObject.SetActive(true);
                _levelLabel.gameObject.SetActive(false);
                if (_questRewardView != null)
                {
                    _questRewardView.Hide();
                }

                _ratingComponent.gameObject.SetActive(false);

                _fightButton.gameObject.SetActive(available);
                _fightButton.normalSprite = "Tex_Button_Green_GoldContour";
                _fightLabel.text = string.Format(Localization.Localization.GetString(PopupMessage.ButtonGo));

                // Region rows always use the Main entry and the non-completed background.
                _completedStateIcon.spriteName = _gotoRegionStates.FirstOrDefault(icon => icon.QuestType == QuestType.Main).GetIconName();
                _completedStateIcon.MakePixelPerfect();
                _completedStateBackground.spriteName = _gotoRegionStates.FirstOrDefault(icon => icon.QuestType == QuestType.Main).GetBackgroundName(false);

                _overlay.SetActive(!available);
                _refreshRoot.SetActive(false);
                _automatonRoot.SetActive(false);
                _rewardsRoot.SetActive(false);

                _cellBackground.color = available ? _currentColor : _normalColor;

                _fightButton.isEnabled = true;
            }
        }

        /// <summary>
        /// Picks one of three roots. The active root shows when the row is unlocked, about to
        /// unlock, or showing its condition. The locked root shows when the row is locked with no
        /// condition. The unlock-state root shows when the row is locked and has a condition.
        /// </summary>
        public void SetLockedState(bool isLocked, bool willUnlock = false, bool showUnlockCondition = false)
        {
            _unlockAnimator.enabled = true;

            _overlay.SetActive(showUnlockCondition);
            _activeRoot.SetActive(!isLocked || willUnlock || showUnlockCondition);
            _lockedRoot.SetActive(isLocked && !showUnlockCondition);
            _unlockStateRoot.SetActive(isLocked && showUnlockCondition);

            if (isLocked)
            {
                if (showUnlockCondition)
                {
                    SetUnlockStrings();
                }
                else
                {
                    // Boss encounters get the eyes and the boss colour. Encounters show the skull
                    // icon, and region rows, which have no encounter, show the boat.
                    bool isBossEncounter = _encounter != null && _encounter.IsBossBattle;
                    _bossEyes.SetActive(isBossEncounter);
                    _lockedBackground.color = isBossEncounter ? _bossColor : _lockedColor;
                    _lockedIconSkull.gameObject.SetActive(_encounter != null);
                    _lockedIconBoat.gameObject.SetActive(_encounter == null);
                }
            }

            // The animator was enabled above so it runs for the frame in which the roots change;
            // this coroutine, started through the Task wrapper, disables it on the next frame.
            new Task(DeactivateAnimatorOnNextFrame());
        }

        private IEnumerator DeactivateAnimatorOnNextFrame()
        {
            yield return null;
            _unlockAnimator.enabled = false;
        }

        /// <summary>
        /// Resets the reward panel to its closed position and size before hiding it, so the next
        /// time the panel opens it slides in from the start.
        /// </summary>
        public void Clean()
        {
            ParentTable = null;

            if (_questRewardView != null)
            {
                UpdateRewardPanelPosition(0);
                _questRewardView.Hide();
                SetRewardPanel(false);
            }

            ClearShard();
        }

        private void SpawnShard(bool isCharacterCollected)
        {
            // Asks the spawner for character rewards only, and only the first view it returns is
            // kept and tracked.
            List<UIRewardComponent> rewardViews = RewardSpawner.SpawnRewardViews(_encounter.Reward, _rewardPrefab.transform, RewardSpawner.Filter.CharacterOnly, characterCollected: isCharacterCollected);

            if (rewardViews.Count > 0)
            {
                _characterShardReward = rewardViews[0];
                // The label is hidden while the view sits in the row, and ClearShard turns it back
                // on before the view returns to the pool.
                _characterShardReward.Label.gameObject.SetActive(false);

                VictorGameObjectExtensions.ReParent(_characterShardReward.transform, _shardRewardAnchor);

                // Turning the object off and on again after reparenting makes its widgets register
                // again under the new parent.
                _characterShardReward.gameObject.SetActive(false);
                _characterShardReward.gameObject.SetActive(true);
            }
        }

        private void ClearShard()
        {
            // The view is given back only if the WorldUI pool still exists. In every case the
            // reference is dropped, so a later SpawnShard starts fresh.
            if (_characterShardReward != null && PathologicalGames.PoolManager.Pools.ContainsKey(Pools.WorldUI))
            {
                _characterShardReward.Label.gameObject.SetActive(true);

                Transform HudTransform = PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform;
                // The view is moved back under the pool's own transform before despawning, so it
                // no longer sits in this row's hierarchy.
                VictorGameObjectExtensions.ReParent(_characterShardReward.transform, HudTransform);

                PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(_characterShardReward.transform);
                _characterShardReward.gameObject.SetActive(false);
            }

            _characterShardReward = null;
        }

        /// <summary>
        /// The use count indexes the per-type cost list. For example, with costs [10, 20, 40] and 1
        /// use, the cost is 20; with 3 uses there are no more refreshes, so the cost is 0 and the
        /// button is disabled. A type with no cost entry is also disabled. A refresh further
        /// requires the character shard to be collected.
        /// </summary>
        private void UpdateRefreshButton()
        {
            RefreshCostInfo refreshCostInfo = DataManager.Instance.GameConfiguration.RewardsConfiguration.RefreshCostInfos.FirstOrDefault(q => q.QuestType == _encounter.Type);
            int nbRefreshUsed = DataManager.Instance.CurrentPlayer.Progression.GetRefreshRewardUseCount(_encounter);
            bool moreAvailable = refreshCostInfo != null && nbRefreshUsed < refreshCostInfo.SoulstonesCostPerUse.Count;
            bool characterCollected = DataManager.Instance.CurrentPlayer.Progression.IsCharacterShardCollected(_encounter);

            _refreshButton.isEnabled = characterCollected && moreAvailable;
            _refreshCostSoulstones = moreAvailable ? refreshCostInfo.SoulstonesCostPerUse[nbRefreshUsed] : 0;
            _refreshCostLabel.text = _refreshCostSoulstones.ToString();
        }

        public void OnCellUIButtonClicked()
        {
            OnButtonClicked.Invoke(_encounter);
        }

        public void OnRewardsButtonClicked()
        {
            if (_encounter == null)
            {
                return;
            }

            // Stops any slide tween that is still running, so a new open or close does not fight
            // an earlier one.
            LeanTween.cancel(gameObject);

            if (_questRewardView == null)
            {
                // The panel is taken from the WorldUI pool on the first click and kept for later
                // clicks until Clean.
                _questRewardView = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_questRewardPanelPrefab.transform).GetComponent<UIQuestNavigationRewardView>();
                VictorGameObjectExtensions.ReParent(_questRewardView.transform, _questRewardPanelRoot.transform);
            }

            // An inactive panel means this click opens it; an active one means this click closes
            // it.
            bool isSpawning = !_questRewardView.IsActive;

            if (isSpawning)
            {
                _questRewardView.Show(_encounter.Reward, DataManager.Instance.CurrentPlayer.Progression.IsCharacterShardCollected(_encounter), _cellBackground.color);

                // Animates from 0 to 1 over 0.5 seconds, and UpdateRewardPanelPosition moves the
                // panel down on each step.
                LeanTween.value(gameObject, UpdateRewardPanelPosition, 0.0f, 1.0f, 0.5f)
                .setEase(LeanTweenType.easeOutQuad);
            }
            else
            {
                _questRewardView.Hide();
            }

            // Resizes the root and repositions the table one frame later, so neighbouring rows
            // move to fit the open or closed panel.
            new Task(RefreshRewardPanelAfterFrame(isSpawning));
        }

        public void OnRefreshRewardsClicked()
        {
            if (_encounter == null)
            {
                return;
            }

            _refreshWaitingResponse.EnableWaiting(true);
            OnServerCall.Invoke(true);

            // On success the shard view is rebuilt and the next refresh cost is recomputed. Any
            // other failure except missing currency falls through and just clears the waiting
            // state.
            ServiceLocator.Get<IEncounterService>().RefreshReward(_encounter, (serviceResult) =>
            {
                if (serviceResult == EncounterServiceResult.Success)
                {
                    DataTracker.Instance.OnRefreshShard(_encounter, _isItemFinder ? PrefightLocation.ItemFinder : PrefightLocation.QuestNavigation);
                    RefreshShard();
                    UpdateRefreshButton();
                }
                else if (serviceResult == EncounterServiceResult.NotEnoughCurrency)
                {
                    // The soulstone cost is reported in the second slot of Currency. This branch
                    // returns early, so the waiting indicator stays up until the store callback in
                    // OnInsufficientFunds clears it.
                    OnInsufficientFunds(new Currency(0, _refreshCostSoulstones, 0));
                    return;
                }

                _refreshWaitingResponse.EnableWaiting(false);
                OnServerCall.Invoke(false);
            });
        }

        public void OnAutomateClicked()
        {
            if (_encounter == null)
            {
                return;
            }

            // Rank and reputation are captured before the request, so the victory popup and the
            // tracker can compare them with the values after automation.
            int previousRank = DataManager.Instance.CurrentPlayer.Progression.Rank;
            int previousReputation = DataManager.Instance.CurrentPlayer.Progression.Reputation;

            _automatonWaitingResponse.EnableWaiting(true);
            OnServerCall.Invoke(true);

            var rewards = new global::PlayerEncounterRewardsInfo.ReputationRewards();
            rewards.PreviousRank = DataManager.Instance.CurrentPlayer.Progression.Rank;
            rewards.PreviousReputation = DataManager.Instance.CurrentPlayer.Progression.Reputation;

            ServiceLocator.Get<IEncounterService>().AutomateEncounter(_encounter, (serviceResult, endResult) =>
            {
                if (serviceResult == EncounterServiceResult.Success)
                {
                    Messenger.Default.Send(new QuestStartedEvent(_encounter.Type));

                    DataTracker.Instance.OnSimulation(_encounter, rewards, endResult);
                    // The event flag is true when the automation changed the player's rank.
                    Messenger.Default.Send(new QuestSimulationSucceded(rewards.PreviousRank != DataManager.Instance.CurrentPlayer.Progression.Rank));

                    UIQuestNavigationVictoryPopup popup = RegisterComponent.GetComponent<UIQuestNavigationVictoryPopup>("QuestNavigationVictoryPopup");
                    if (popup != null)
                    {
                        // The shard and refresh cost are rebuilt only when the popup closes. If no
                        // popup is registered, this path does not rebuild them.
                        popup.OnPopupClosed += OnVictoryPopupClosed;
                        popup.Show(previousRank, previousReputation, endResult);
                    }
                }
                else if (serviceResult == EncounterServiceResult.NotEnoughCurrency)
                {
                    // Reports the energy cost in the third slot of Currency and leaves the waiting
                    // state for the store callback to clear, just as the refresh path does.
                    OnInsufficientFunds(new Currency(0, 0, _encounter.EnergyCost));
                    return;
                }

                _automatonWaitingResponse.EnableWaiting(false);
                OnServerCall.Invoke(false);
            });
        }

        private void OnInsufficientFunds(Currency currency)
        {
            if (_storeEventDispatcher == null)
            {
                StoreController storeController = RegisterComponent.GetComponent<StoreController>("StoreViewController");
                _storeEventDispatcher = ((IStoreController)storeController).StoreEventDispatcher;
            }

            // The store callback clears both waiting indicators and the server-call flag,
            // whichever action ran out of currency.
            _storeEventDispatcher.OnInsufficientFunds.Invoke(currency, (result) =>
            {
                _automatonWaitingResponse.EnableWaiting(false);
                _refreshWaitingResponse.EnableWaiting(false);
                OnServerCall.Invoke(false);
            });
        }

        private void OnVictoryPopupClosed()
        {
            UIQuestNavigationVictoryPopup popup = RegisterComponent.GetComponent<UIQuestNavigationVictoryPopup>("QuestNavigationVictoryPopup");
            if (popup != null)
            {
                // Unsubscribes so that later automations do not add a second handler to the same
                // popup.
                popup.OnPopupClosed -= OnVictoryPopupClosed;
            }

            RefreshShard();
            UpdateRefreshButton();

            Messenger.Default.Send(new OnShowTutorialEvent()); // message quest navigation to tutorial if needed
        }

        private void RefreshShard()
        {
            ClearShard();
            SpawnShard(DataManager.Instance.CurrentPlayer.Progression.IsCharacterShardCollected(_encounter));
        }

        private IEnumerator RefreshRewardPanelAfterFrame(bool open)
        {
            // Waits one frame after Show or Hide before resizing the root and repositioning the
            // table.
            yield return null;

            SetRewardPanel(open);

            if (ParentTable != null)
            {
                ParentTable.Reposition();
            }
        }

        private void UpdateRewardPanelPosition(float percentage)
        {
            Vector3 pos = _questRewardView.Panel.transform.localPosition;

            // The panel moves down by its full height as the percentage goes from 0 to 1, with the
            // clip offset taken off. For example, with a height of 200 and a clip y of 0, the
            // panel goes from 100 to -100.
            pos.y = (_questRewardView.Panel.height * 0.5f) - (_questRewardView.Panel.height * percentage) - _questRewardView.Panel.baseClipRegion.y;

            _questRewardView.transform.localPosition = pos;

            // Turning the panel off and on again makes it redraw at the new position on each tween
            // step.
            _questRewardView.gameObject.SetActive(false);
            _questRewardView.gameObject.SetActive(true);
        }

        private void SetRewardPanel(bool opened)
        {
            if (_questRewardView == null)
            {
                return;
            }

            if (opened)
            {
                // When open, the root covers the panel's full size and is offset down by half its
                // height. When closed, it shrinks to 1 unit tall, so the table leaves almost no
                // gap.
                _questRewardPanelRoot.SetRect(0, -_questRewardView.Panel.height * 0.5f, _questRewardView.Panel.width, _questRewardView.Panel.height);
            }
            else
            {
                _questRewardPanelRoot.SetRect(0, 0, _questRewardView.Panel.width, 1);
            }
        }

        /// <summary>
        /// Rebuilds the encounter visuals first, which enables the fight and rewards buttons. When
        /// enable is false, all four buttons are then disabled; when it is true, refresh and
        /// automate keep the states that the rebuild gave them.
        /// </summary>
        public void EnableButtons(bool enable, bool forceShowAutomatons)
        {
            if (_encounter != null)
            {
                SetVisualForEncounterState(forceShowAutomatons);
            }

            if (enable)
            {
                _fightButton.isEnabled = true;
                _rewardsButton.isEnabled = true;
            }
            else
            {
                _fightButton.isEnabled = false;
                _refreshButton.isEnabled = false;
                _automatonButton.isEnabled = false;
                _rewardsButton.isEnabled = false;
            }
        }

        public void EnableAutomatonButton(bool enable)
        {
            // Only overrides the current state; the next call to SetVisualForEncounterState
            // recomputes it from the state and rating.
            _automatonButton.isEnabled = enable;
        }

        public void PlayUnlockAnim()
        {
            // The animator is enabled again here because SetLockedState leaves it disabled after
            // one frame.
            _unlockAnimator.enabled = true;
            _unlockAnimator.SetTrigger("StartAnim");

            new SFXEvent(SFXEventType.SFXNormalSound, UIAudio.UNLOCK_QUEST).SendSFXEvent();
        }

        private void SetUnlockStrings()
        {
            string description = string.Empty;

            // Finds the event whose id matches the encounter's quest, and uses its activation date
            // for both the timer and the description.
            QuestEntityData quest = DataManager.Instance.QuestDatabase.GetQuestEntityForEncounter(_encounter);
            EventInfo eventInfo = DataManager.Instance.EventDatabase.AllEvents.FirstOrDefault(e => e.Event.ValueId == quest.Id);

            if (eventInfo != null)
            {
                TimeSpan remainingTime = eventInfo.EventActivationDate - TimeTracker.Instance.ServerTime;
                // The timer shows whole days and then two-digit hours and minutes; for example, 1
                // day, 3 hours and 5 minutes gives 1, "03" and "05".
                _unlockTimerLabel.text = string.Format(Localization.Localization.GetString("UI_ItemFinder_timer"), remainingTime.Days, remainingTime.Hours.ToString("00"), remainingTime.Minutes.ToString("00"));
            }

            if (_encounter.Type == QuestType.Main)
            {
                description = Localization.Localization.GetString("UI_AdvanceMainQuest_desc");
            }
            else if (_encounter.Type == QuestType.Side)
            {
                // When the feature is unlocked and the quest's event has not started yet, the text
                // tells the player to play to unlock it; otherwise it tells them to advance. When
                // the feature is locked, the required rank is shown.
                if (DataManager.Instance.CurrentPlayer.Progression.SideQuestUnlocked)
                {
                    if (eventInfo != null && eventInfo.EventActivationDate > TimeTracker.Instance.ServerTime)
                    {
                        description = Localization.Localization.GetString("UI_PlayQuestToUnlock_desc");
                    }
                    else
                    {
                        description = Localization.Localization.GetString("UI_AdvanceSideQuest_desc");
                    }
                }
                else
                {
                    description = string.Format(Localization.Localization.GetString("UI_Feature_RankRequired_short_desc"), DataManager.Instance.GameConfiguration.UnlockConfiguration.SideQuestRank);
                }
            }
            else if (_encounter.Type == QuestType.Daily)
            {
                if (DataManager.Instance.CurrentPlayer.Progression.DailyQuestUnlocked)
                {
                    if (eventInfo != null && eventInfo.EventActivationDate > TimeTracker.Instance.ServerTime)
                    {
                        description = Localization.Localization.GetString("UI_PlayQuestToUnlock_desc");
                    }
                    else
                    {
                        description = Localization.Localization.GetString("UI_AdvanceDailyQuest_desc");
                    }
                }
                else
                {
                    description = string.Format(Localization.Localization.GetString("UI_Feature_RankRequired_short_desc"), DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyQuestRank);
                }
            }

            // Quest types other than Main, Side and Daily keep the empty description.
            _unlockDescriptionLabel.text = description;
            // The timer shows only while the event's activation date is still in the future, so it
            // is hidden when there is no event or the event has started.
            _unlockTimerLabel.gameObject.SetActive(eventInfo != null && eventInfo.EventActivationDate > TimeTracker.Instance.ServerTime);
        }
    }
}
