/*
 * Runs a one-time queue of world-map steps once loading finishes. The steps are end-of-quest
 * dialogue, daily reward, character unlocks, rate-me, Facebook reminder, promotions, tutorials,
 * loot prompts, the game-over popup, clearing the last game result, a deep-link wait and a save.
 * Initialize fills the queue and starts it. Each step either calls ExecuteNext at once or hands
 * that call to a popup, event or coroutine callback, so one step finishes before the next begins.
 * Outside the sequence it still shows unlock screens on crew updates and toggles the input blocker
 * on message show and dismiss events.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using System.Collections.Generic;
using System.Linq;
using System;

public class UIWorldMapEventListener : MonoBehaviour
{
	public GameObject CharacterUnlockPopupPrefab;
	[SerializeField]
	UIFullScreenInputComponent _inputBlocker;

    /// <summary>
    /// Pending steps; each is dequeued and run by ExecuteNext, and the chain stops moving if a step
    /// never calls ExecuteNext.
    /// </summary>
    private Queue<Action> _actions = new Queue<Action>();
	private UIPopupQuest _popupQuest;
	private IWorldMapEventDispatcher _worldMapEventDispatcher;
	private bool _lootMenuOpened;
	/// <summary>
	/// -1 means no daily reward is waiting; SetDailyRewardDayToShow sets a day, and ShowDailyReward
	/// consumes it and puts back -1.
	/// </summary>
	private int _dailyRewardDayToShow = -1;
    /// <summary>
    /// True from Initialize until ExecuteNext finds the queue empty; crew updates and held unlock
    /// screens are handled differently while it is set.
    /// </summary>
    private bool _isExecutingInitializationSequence;
    /// <summary>
    /// Set while an unlock panel is running, so a second trigger does not start another one.
    /// </summary>
    private bool _isInUnlockScreen;
    private bool _holdUnlockScreen;
    /// <summary>
    /// Records whether the Region object was active before the unlock panel hid it, so it is
    /// restored only in that case.
    /// </summary>
    private bool _reactivateRegion;

    private void OnDestroy()
    {
        // Drops every Messenger registration this object made, including a BootEvent registration
        // still waiting for loading.
        Messenger.Default.Unregister(this);
    }

    public IWorldMapEventDispatcher WorldMapEventDispatcher
	{
		get
		{
			return _worldMapEventDispatcher;
		}
		set
		{
			_worldMapEventDispatcher = value;
		}
	}

	/// <summary>
	/// Has to run once before the queue does anything; the dispatcher has to be set before the loot
	/// popup's left button is used, since OpenMenu reads it.
	/// </summary>
	public void Initialize()
	{
        _popupQuest = RegisterComponent.GetComponent<UIPopupQuest> ("PopUpQuest");

        // Register events on crew update
        Messenger.Default.Register<OnPlayerCrewUpdatedEvent>(this, OnPlayerCrewUpdatedEvent);

        // register hold character unlock screen event
        Messenger.Default.Register<HoldCharacterUnlockScreenEvent>(this, OnHoldCharacterUnlockScreen);

        // Register swrve events
        Messenger.Default.Register<SwrveMessageShowEvent>(this, OnSwrveMessageShowEvent);
        Messenger.Default.Register<SwrveMessageDismissEvent>(this, OnSwrveMessageDismissEvent);

        _lootMenuOpened = false;

        // Enqueue initialization actions that need to occur AFTER loading has finished ONCE
        _isExecutingInitializationSequence = true;

        // The first step only registers for BootEvent and does not advance, so the rest of the
        // queue waits until loading has completed.
        _actions.Enqueue(() => SafeActionExecution(WaitForLoadingCompleted));
        _actions.Enqueue(() => SafeActionExecution(ShowQuestDialog));
        _actions.Enqueue(() => SafeActionExecution(ShowDailyReward));
        _actions.Enqueue(() => SafeActionExecution(ShowUnlockScreen));
        _actions.Enqueue(() => SafeActionExecution(ShowUnlockedCharacter));
        _actions.Enqueue(() => SafeActionExecution(ShowRateMePopup));
        _actions.Enqueue(() => SafeActionExecution(ShowFacebookReminder));
        _actions.Enqueue(() => SafeActionExecution(ShowPromotionsPopup));
        _actions.Enqueue(() => SafeActionExecution(ShowTutorials));
        _actions.Enqueue(() => SafeActionExecution(ShowGoToLootPopup));
        _actions.Enqueue(() => SafeActionExecution(GoToLoot));
        _actions.Enqueue(() => SafeActionExecution(ShowGameOver));
        // Runs after ShowGameOver and ShowGoToLootPopup, which both read LastGameResult; clearing
        // it earlier would skip them.
        _actions.Enqueue(() => SafeActionExecution(ResetLastGameResult));
        _actions.Enqueue(() => SafeActionExecution(ShowSwrveDeepLink));
        // Saving comes last, after the steps that change tracking values such as the rate-me index
        // and the Facebook reminder session counter.
        _actions.Enqueue(() => SafeActionExecution(SaveGame));

        ExecuteNext();
	}

    public void SetDailyRewardDayToShow(int day)
    {
        _dailyRewardDayToShow = day;
    }

    private void ExecuteNext()
    {
        // Runs one step only; the step itself calls back here to move on. With the queue empty,
        // the first call clears the initialization flag and later calls do nothing.
        if(_actions.Count > 0)
        {
            Action action = _actions.Dequeue();
            action();
        }
        else if (_isExecutingInitializationSequence)
        {
            _isExecutingInitializationSequence = false;
        }
    }

    public void SafeActionExecution(Action action)
    {
        // If a step throws, the exception is swallowed and the next step runs, so one failing step
        // does not stop the sequence.
        try 
        {
            action();
        }
        catch(Exception)
        {
            ExecuteNext();
        }
    }

    private void WaitForLoadingCompleted()
    {
        Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);
    }

    private void OnLoadingCompleted(BootEvent bootEvent)
    {
        // Other BootEvent types are ignored and the registration stays in place.
        if(bootEvent.Type == BootEventType.LoadingCompleted)
        {
            Messenger.Default.Unregister<BootEvent>(this, OnLoadingCompleted);
            WorldUtils.ToggleSagaMapGestures(true);
            ExecuteNext();
        }
    }

    private void ShowDailyReward()
    {
        var dailyRewardView = RegisterComponent.GetComponent<UIDailyReward>("DailyRewardPanel");

        if (_dailyRewardDayToShow != -1)
        {
            Action handleRewardCompleted = null;
            // The handler removes itself before advancing, so a later reward sequence on the same
            // view does not advance this queue again.
            handleRewardCompleted = () => 
            {
                dailyRewardView.OnRewardSequenceCompleted -= handleRewardCompleted;
                Messenger.Default.Send(new OnHoldCurrencyUpdateEvent(false, DataManager.Instance.CurrentPlayer.Inventory.Currency));
                ExecuteNext();
            };

            dailyRewardView.OnRewardSequenceCompleted += handleRewardCompleted;
            dailyRewardView.StartDailyRewardSequence(_dailyRewardDayToShow);
            // Reset at once so the same day is not offered again.
            _dailyRewardDayToShow = -1;
        }
        else
        {
            // With no day pending, the panel is closed and the step advances immediately.
            dailyRewardView.Close();
            ExecuteNext();
        }
    }

    private void ShowRateMePopup()
    {
        int index = DataManager.Instance.CurrentPlayer.Tracking.RateMeNotificationIndex;

        // If the index is over or above the total of level, then return
        if (index >= DataManager.Instance.GameConfiguration.NotificationConfiguration.RateThisAppCharacterLevels.Count)
        {
            ExecuteNext();
            return;
        }
        else {
            // Example: with levels [5, 10] and index 1, the popup shows only if some crew member
            // is exactly level 10; the index then moves to 2, which equals the count and skips the
            // popup from then on.
            foreach (Character character in DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)
            {
                if (character.Level == DataManager.Instance.GameConfiguration.NotificationConfiguration.RateThisAppCharacterLevels[index])
                {
                    // This path does not advance; the popup's button handlers call ExecuteNext.
                    RateMePopUpDisplay();
                    DataManager.Instance.CurrentPlayer.Tracking.RateMeNotificationIndex = index + 1;
                    return;
                }
            }
            ExecuteNext();
        }
    }

    private void RateMePopUpDisplay()
    {
        var rateMe = RegisterComponent.GetComponent<UIPopup> ("Popup");
        if (rateMe != null)
        {
            Action handleRateMe = null;
            Action handleLater = null;
            Action handleClose = null;
            // Each of the three handlers removes all three, so whichever button is pressed, the
            // popup stops reporting to this sequence.
            handleRateMe = () =>
            {
                rateMe.LeftButtonClicked -= handleRateMe;
                rateMe.RightButtonClicked -= handleLater;
                rateMe.CloseButtonClicked -= handleClose;

                DataTracker.Instance.OnRateMe(Lorrorio.SabersEdge.Analytics.PlayerAction.Accepted);
                Lorrorio.Social.RateMyApp.ShowUI();
                DataManager.Instance.CurrentPlayer.Tracking.RateMeNotificationIndex = 777;
                ExecuteNext();
            };
            rateMe.LeftButtonClicked += handleRateMe;

            handleLater = () =>
            {
                rateMe.LeftButtonClicked -= handleRateMe;
                rateMe.RightButtonClicked -= handleLater;
                rateMe.CloseButtonClicked -= handleClose;

                DataTracker.Instance.OnRateMe(Lorrorio.SabersEdge.Analytics.PlayerAction.Declined);
                CustomerSupportUtil.ContactCustomerSupport ();
                ExecuteNext();
            };
            rateMe.RightButtonClicked += handleLater;

            handleClose = () =>
            {
                rateMe.LeftButtonClicked -= handleRateMe;
                rateMe.RightButtonClicked -= handleLater;
                rateMe.CloseButtonClicked -= handleClose;

                DataTracker.Instance.OnRateMe(Lorrorio.SabersEdge.Analytics.PlayerAction.Declined);
                ExecuteNext();
            };
            rateMe.CloseButtonClicked += handleClose;

            rateMe.Open(PopupMessage.RateMePopupTitle, PopupMessage.RateMePopupDesc, PopupMessage.ButtonRateMe, PopupMessage.ButtonLater);
        }
    }

	private void ShowGameOver()
	{
		if (DataManager.Instance.LastGameResult != null 
			&& DataManager.Instance.LastGameResult.Victory == GameResult.Victory
			&& DataManager.Instance.QuestDatabase.IsFinalEncounter(DataManager.Instance.LastGameResult.Encounter))
		{
			// Only a victory in the final encounter opens the end-game popup; its center button
			// advances the queue.
			UIPopup popup = RegisterComponent.GetComponent<UIPopup> ("Popup");
			if (popup != null)
			{
				Action onButtonClicked = null;
				onButtonClicked = () => 
				{
					popup.CenterButtonClicked -= onButtonClicked;
					ExecuteNext();
				};
				popup.CenterButtonClicked += onButtonClicked;
				popup.Open (PopupMessage.EndGameTitle, PopupMessage.EndGameDesc, PopupMessage.ButtonOk, true, false);
			}
		}
		else
		{
			ExecuteNext();
		}
	}

    private void ShowQuestDialog()
    {
        // The end dialogue plays only after a victory that was not a replay and whose encounter
        // has a non-empty end dialogue; any other case advances at once.
        if (DataManager.Instance.LastGameResult != null
            && DataManager.Instance.LastGameResult.Victory == GameResult.Victory
            && DataManager.Instance.LastGameResult.Encounter.Dialogue != null)
        {
            List<DialogueElement> dialogue = DataManager.Instance.LastGameResult.Encounter.Dialogue.EndDialogue;
            if (dialogue != null && dialogue.Count > 0)
            {
                // Fetched again if Initialize did not find it.
                if (_popupQuest == null)
                {
                    _popupQuest = RegisterComponent.GetComponent<UIPopupQuest> ("PopUpQuest");
                }

                if (!DataManager.Instance.LastGameResult.WasReplay)
                {
                    _popupQuest.ShowDialog(DataManager.Instance.LastGameResult.Encounter, DialogueType.End);
                    _popupQuest.OnDialogOver += HandleOnDialogOver;
                    return;
                }
                
            }
        }

        ExecuteNext();
    }

    private void HandleOnDialogOver()
    {
        _popupQuest.OnDialogOver -= HandleOnDialogOver;
        ExecuteNext();
    }

    private void OnPlayerCrewUpdatedEvent(OnPlayerCrewUpdatedEvent eventData)
	{
		// Ignored during the initialization sequence, where ShowUnlockScreen already runs as a
		// queued step.
		if (eventData.Player == DataManager.Instance.CurrentPlayer && !_isExecutingInitializationSequence)
		{
			ShowUnlockScreen();
		}
	}

    private void OnHoldCharacterUnlockScreen(HoldCharacterUnlockScreenEvent holdEvent)
    {
        _holdUnlockScreen = holdEvent.Hold;
    }
	
	private void ShowUnlockScreen()
	{
		// An unlock already running must not advance the queue a second time; a held screen skips
		// this step during the initialization sequence.
		if (_isInUnlockScreen || _holdUnlockScreen)
		{
			if (!_isInUnlockScreen && _isExecutingInitializationSequence)
			{
				ExecuteNext();
			}
			return;
		}

		// Picks the first character not in the crew whose shards reach its unlock requirement; 50
		// shards against a requirement of 50 qualifies, 49 does not.
		Character unlockableCharacter = DataManager.Instance.CurrentPlayer.Crew.AllCharacters.FirstOrDefault(c => !c.InCrew && c.Shards >= c.CharacterUpgradeRequirements.Unlock);
		if (unlockableCharacter != null)
		{
			_isInUnlockScreen = true;

			// Input stays blocked from the upgrade request until the panel completes or the
			// upgrade fails.
			_inputBlocker.gameObject.SetActive(true);
			ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(unlockableCharacter, result =>
			{
				if (result == GameLogicResult.Success)
				{
					Messenger.Default.Send(new OnPlayerCharacterUnlockEvent(unlockableCharacter));
					GameObject region = RegisterComponent.GetGameObject("Region");
					// The Region object is hidden behind the unlock panel, and its prior state is
					// kept for UnlockScreenEventCompleted.
					_reactivateRegion = region.activeSelf;
					region.SetActive(false);
					GameObject unlock = RegisterComponent.GetGameObject("Prefab_Panel_GatchaCharacterUnlock");
					unlock.SetActive(true);

					UIGatchaCharacterUnlockComponent comp = unlock.GetComponent<UIGatchaCharacterUnlockComponent>();
					comp.SetCompleteCallback(UnlockScreenEventCompleted);
					comp.StartUnlockEvent(unlockableCharacter);
				}
				else
				{
					// On failure the input blocker is released and _isInUnlockScreen is cleared.
					_isInUnlockScreen = false;
					_inputBlocker.gameObject.SetActive(false);
					ExecuteNext();
				}
			});
		}
		else
		{
			// No character is left to unlock; outside the initialization sequence the queue is
			// empty, so this call does nothing.
			ExecuteNext();
		}
	}

	private void UnlockScreenEventCompleted()
	{
		if (_reactivateRegion)
		{
			GameObject region = RegisterComponent.GetGameObject("Region");	
			region.SetActive(true);

			_reactivateRegion = false;
		}

		_isInUnlockScreen = false;

		_inputBlocker.gameObject.SetActive(false);

		// Calls ShowUnlockScreen again so characters are unlocked one after another; the last call
		// finds none and advances the queue.
		ShowUnlockScreen();
    }

	private void ShowUnlockedCharacter()
	{
        PlayerProgression progression = DataManager.Instance.CurrentPlayer.Progression;
		UICharacterUnlockComponent unlockComponentPopup = RegisterComponent.GetComponent<UICharacterUnlockComponent> ("CharacterUnlock");
		// Shows at most one name per run: the first stored name is matched against the character
		// database, its popup is opened and the name is removed.
		if (progression.LastUnlockedCharacterNames.Count() > 0)
		{
			foreach (var character in DataManager.Instance.CharacterDatabase.Characters)
			{
				if (character.Name == progression.LastUnlockedCharacterNames.First()
					&& unlockComponentPopup != null)
				{
                    Action handlePopupClosed = null;
                    handlePopupClosed = () => 
                    {
						ExecuteNext();
                        unlockComponentPopup.OnPopupClosed -= handlePopupClosed;
                    };
                    unlockComponentPopup.OnPopupClosed += handlePopupClosed;
					unlockComponentPopup.Init(this);
					unlockComponentPopup.OpenUnlockPopup(character);
                    progression.LastUnlockedCharacterNamesRemoveFirst();
                    return;
				}
			}
        }
        // Also reached when the first name has no match in the database or the popup is missing,
        // and then the name stays in place.
        ExecuteNext();
    }

	private void ShowFacebookReminder()
	{
		// Skipped entirely on the Facebook platform.
		if (DataManager.Instance.CurrentPlatform == Platform.Facebook)
		{
			ExecuteNext();
			return;
		}

		// Example: with a cooldown of 3, a session counter of 3 shows the popup and resets the
		// counter to 0; a counter of 2 skips it.
		if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(11)
            && DataManager.Instance.CurrentPlayer.Tracking.SessionCountSinceLastFacebookReminder >= DataManager.Instance.GameConfiguration.NotificationConfiguration.FacebookReminderSessionCooldown)
		{
            // Reset tracker
            DataManager.Instance.CurrentPlayer.Tracking.SessionCountSinceLastFacebookReminder = 0;

            Lorrorio.SabersEdge.Social.UIFacebookLoginPopupComponent facebookPopup = GameObject.FindObjectOfType<Lorrorio.SabersEdge.Social.UIFacebookLoginPopupComponent>();
			Action handlePopupClosed = null;
			handlePopupClosed = () => 
			{
				facebookPopup.OnPopupClosed -= handlePopupClosed;
				ExecuteNext();
			};
			facebookPopup.OnPopupClosed += handlePopupClosed;
			facebookPopup.Open(Lorrorio.SabersEdge.Social.FacebookLocation.Reminder);
		}
		else
		{
			ExecuteNext();
		}
	}

    private void ShowGoToLootPopup()
    {
        if(DataManager.Instance.CurrentPlayer.Progression.LootIncentivePopupUnlocked
            && DataManager.Instance.LastGameResult != null
            && DataManager.Instance.LastGameResult.Encounter.Type != QuestType.Multiplayer)
        {
            // Example: with a limit of 1, a team of three with two dead has one alive and
            // qualifies; GotoLootPopupShown keeps it from appearing a second time.
            if (DataManager.Instance.LastGameResult.Team.Count(c=> c.IsDead == false) <= DataManager.Instance.GameConfiguration.RewardsConfiguration.LootIncentivePopupMaxAliveChar
				&& !DataManager.Instance.GotoLootPopupShown)
            {
                UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                if (popup != null)
                {
                    Action onLeftButtonClicked = null;
                    Action onRightButtonClicked = null;
                    onLeftButtonClicked = () =>
                    {
                        // Choosing loot opens the loot menu and advances; the next step, GoToLoot,
                        // then waits for the world map to be entered again.
                        OpenMenu(MenuType.Loot);
                        _lootMenuOpened = true;
                        popup.LeftButtonClicked -= onLeftButtonClicked;
                        popup.RightButtonClicked -= onRightButtonClicked;
                        ExecuteNext();
                    };
                    onRightButtonClicked = () =>
                    {
                        popup.LeftButtonClicked -= onLeftButtonClicked;
                        popup.RightButtonClicked -= onRightButtonClicked;
                        ExecuteNext();
                    };
                    popup.LeftButtonClicked += onLeftButtonClicked;
                    popup.RightButtonClicked += onRightButtonClicked;
                    popup.Open(PopupMessage.DefeatedTitle, PopupMessage.DefeatedDesc, PopupMessage.ButtonShowMe, PopupMessage.ButtonContinue);
					DataManager.Instance.GotoLootPopupShown = true;
                }
            }
            else
            {
                ExecuteNext();
            }
        }
        else
        {
            ExecuteNext();
        }
    }


    private void GoToLoot()
    {
        // When the loot menu was opened, this step does not advance; OnMenuClosed does so when
        // OnEnterWorldMap next fires.
        if(!_lootMenuOpened)
        {
            ExecuteNext();
        }
    }





    private void ShowPromotionsPopup()
    {
        if (SingletonBehaviour<PromotionManager>.Instance.Promotions.Count > 0)
        {
            bool popupShown = SingletonBehaviour<PromotionManager>.Instance.ShowNewPromotion();
            if (!popupShown)
            {
                ExecuteNext();
            }
            Action onCloseButtonClicked = null;
            var popup = RegisterComponent.GetComponent<UIPopupPromotion>("PopupPromotion");
            onCloseButtonClicked = () =>
            {
                ExecuteNext();
                popup.OnClose -= onCloseButtonClicked;
            };
            popup.OnClose += onCloseButtonClicked;
        }
        else
        {
            ExecuteNext();
        }
    }

    private void OpenMenu(MenuType type)
    {
        _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(type);
        // Listens for the return to the world map, which is how the queue resumes after the menu.
        _worldMapEventDispatcher.OnEnterWorldMap.AddListener(OnMenuClosed);
    }

    private void OnMenuClosed()
    {
        ExecuteNext();
        // Removed after advancing, so only one return to the world map resumes the queue.
        _worldMapEventDispatcher.OnEnterWorldMap.RemoveListener(OnMenuClosed);
    }

    private void ShowTutorials()
    {
        // Advances at once without waiting for any tutorial to finish.
        Messenger.Default.Send(new OnShowTutorialEvent());
        ExecuteNext();
    }


    private void ResetLastGameResult()
    {
        DataManager.Instance.LastGameResult = null;
        ExecuteNext();
    }

    private void ShowSwrveDeepLink()
    {
		// While a tutorial is in progress the deep link is skipped and the sequence goes on to the save step.
		if(!TutorialStepManagerBase.TutorialInProgress)
		{
			DataTracker.Instance.OnEnterWorldMapSequenceOver();
			StartCoroutine(WaitForDeepLinkDismissal());
		}
		else
		{
			ExecuteNext();
		}
    }

    private System.Collections.IEnumerator WaitForDeepLinkDismissal()
    {
        // Checked once per frame; the queue resumes only when no deep link is showing.
        while(DataTracker.Instance.IsShowingDeepLink)
        {
            yield return null;
        }

        ExecuteNext();
    }

    private void OnSwrveMessageShowEvent(SwrveMessageShowEvent evt)
    {
        // Input is blocked while such a message is shown and released on its dismiss event.
        _inputBlocker.gameObject.SetActive(true);
    }

    private void OnSwrveMessageDismissEvent(SwrveMessageDismissEvent evt)
    {
        _inputBlocker.gameObject.SetActive(false);
    }

    private void SaveGame()
    {
        ServiceLocator.Get<ISaveGameService>().SavePlayer(false);
        ExecuteNext();
    }
}
