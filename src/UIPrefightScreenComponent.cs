/*
 * Drives the pre-fight screen for one encounter. Show stores the encounter and its quest's
 * advanced rules, opens the panel and sets the fight button's cost display and color. It then
 * builds the player's party from saved positions plus the strongest backup characters, and
 * refreshes the tip, rating and details. Character card clicks move characters in and out of the
 * active crew and the saved positions, then recompute the slot, rating and button state. A fight
 * click locks input and asks the encounter service to start; success animates and loads the
 * encounter scene, while failure unlocks input and reports. Close undoes Open's UI changes and
 * clears the encounter, and Update closes the screen once the event has expired.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using GalaSoft.MvvmLight.Messaging;
using System.Linq;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.SabersEdge.Store;

/// <summary>
/// While open, the screen is registered with the back button handler, and OnBackButton closes it.
/// </summary>
public class UIPrefightScreenComponent : MonoBehaviour, IBackButtonListener 
{
	#region GUI Data Members
	[SerializeField]
	private GameObject _root;
	[SerializeField]
	private UIFullScreenInputComponent _blocker;
	[SerializeField]
	private UIPrefightRatingComponent _encounterRating;
	[SerializeField]
	private UIPrefightCrewDetailsComponent _crewDetails;
	[SerializeField]
	private UIPrefightTeamComponent _playerTeam;
	[SerializeField]
	private UIPrefightTeamComponent _enemyTeam;
	[SerializeField]
	private UIPrefightCharacterListComponent _characterList;
	[SerializeField]
	private GameObject _fightButtonRoot;
	[SerializeField]
	private UIButton _fightButton;
	[SerializeField]
	private UISprite _fightGlow;
	[SerializeField]
	private GameObject _buttonGoBgGreen;
	[SerializeField]
	private GameObject _buttonGoBgBlue;
	[SerializeField]
	private GameObject _buttonGoBgGrey;
	[SerializeField]
	private UIWaitingResponseComponent _uiWaitingResponseComponent;
	[SerializeField]
	private UILabel _fightLabel;
	[SerializeField]
	private UILabel _energyCostLabel;
	[SerializeField]
	private UISprite _battleCostAnchorIcon;
	[SerializeField]
	private UISprite _battleCostSoulstoneIcon;
	[SerializeField]
	private UILabel _tipLabel;
	[SerializeField]
	private UIButton _cancelButton;
	[SerializeField]
	private UIButton _difficultyButton;
	[SerializeField]
	private UIButton _backButton;
	/// <summary>
	/// Seconds that LoadNextScene waits after the fight-start animation before it shows the loading
	/// screen.
	/// </summary>
	[SerializeField]
	private float _transitionDelay = 2.75f;
	#endregion GUI Data Members

	#region Internal Data Members
	/// <summary>
	/// Show sets this true and clears it only when a multiplayer event has no battle cost.
	/// OnFightClicked ignores clicks while it is false.
	/// </summary>
	private bool	_isFightClickable;
	/// <summary>
	/// Guards Open and Close so that repeated calls neither add listeners twice nor undo state
	/// twice.
	/// </summary>
	private bool	_isOpened;
	/// <summary>
	/// Read by Update and toggled by EnableCheckForQuestEventExpiration.
	/// </summary>
	private bool    _checkForEventExpirationEnabled = true;
	/// <summary>
	/// While false, UpdateAvailableSlots leaves the fight button's color and collider untouched.
	/// </summary>
	private bool    _fightButtonEnabled = true;

	private Encounter								_encounter;
	/// <summary>
	/// Null when the encounter has no quest. Party size then comes from the game configuration, the
	/// minimum party is one, and no character is filtered by conditions.
	/// </summary>
	private AdvancedFightRules						_advancedFightRules;
	private UICurrencyDisplayComponent				_currencyBar;
	private UIPrefightGroundComponent				_prefightGround;

	/// <summary>
	/// Color chosen in Show from the cost. UpdateAvailableSlots restores it once the party is large
	/// enough and shows grey otherwise.
	/// </summary>
	private ButtonColor						        _currentButtonColor;
	private enum ButtonColor
	{
		Green,
		Blue,
		Grey
	}

	private IWorldMapEventDispatcher _worldMapEventDispatcher;
	/// <summary>
	/// The setter subscribes Close to menu closing and to the world overview click. Open and Close
	/// also invoke events on this dispatcher, so it must be assigned before Show is called.
	/// </summary>
	public IWorldMapEventDispatcher WorldMapEventDispatcher 
	{
		get { return _worldMapEventDispatcher; }
		set
		{
			_worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnMenuClose.AddListener(OnMenuClose);
            _worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(Close);
		}
	}

    private IStoreEventDispatcher _storeEventDispatcher;
    public IStoreEventDispatcher StoreEventDispatcher
    {
        get { return _storeEventDispatcher; }
        set { _storeEventDispatcher = value; }
    }

	/// <summary>
	/// Any menu closing closes the pre-fight screen, whatever its menu type.
	/// </summary>
	void OnMenuClose(MenuType menuType)
	{
		Close();
	}
	

	#endregion Internal Data Members

	#region Unity Overrides
	void Awake()
	{
		_fightGlow.gameObject.SetActive(false);
		_blocker.gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnMenuClose.RemoveListener(OnMenuClose);
        }

        _characterList.CharacterCardClickedEvent.RemoveListener(OnCharacterSelected);
	}

	void Start()
	{
		// Both lookups below are used later by Open and Close.
		_root.SetActive(false);
        _blocker.gameObject.SetActive(false);

		_currencyBar = RegisterComponent.GetComponent<UICurrencyDisplayComponent>("CurrencyBar");
		_prefightGround = RegisterComponent.GetComponent<UIPrefightGroundComponent>("PreFight3D");
		_prefightGround.Hide();
	}

	void Update()
	{
		// Encounters without event info have no expiration to check.
		if (_encounter == null || _encounter.EventInfo == null || _encounter.EventInfo.Event == null) 
			return;

		// Close runs first and sets _encounter to null, so later Update calls return early and the
		// popup opens only once.
		if (_checkForEventExpirationEnabled && _encounter.EventInfo.HasExpired)
		{
			Close();
			UIPopupEventExpiredError.Instance.Open();
		}
	}
	#endregion Unity Overrides

	#region Methods
	/// <summary>
	/// Shows the Prefight interface using the specified encounter data.
	/// </summary>
	/// <param name="encounter">Encounter data to use with the Prefight interface.</param>
	public void Show(Encounter encounter, PrefightLocation location)
	{
		// A null encounter is ignored and the screen stays as it was.
		if (encounter == null)
			return;

		_encounter = encounter;
		// Cleared so the rules of a previous encounter do not carry over when this one has no
		// quest.
		_advancedFightRules = null;

		Quest quest = DataManager.Instance.QuestDatabase.GetQuestForEncounter(_encounter);

		if (quest != null)
		{
			// retrieve any advanced rules
			_advancedFightRules = quest.AdvancedFightRules;
		}

		SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
		Open();

		DataTracker.Instance.OnPrefightOpened(location);

		// Every cost widget is hidden first, and each branch below turns back on only the ones it
		// needs.
		_battleCostAnchorIcon.gameObject.SetActive(false);
		_battleCostSoulstoneIcon.gameObject.SetActive(false);
		_energyCostLabel.gameObject.SetActive(false);
		_fightLabel.gameObject.SetActive(false);
		_isFightClickable = true;

		// A positive energy cost shows the anchor icon and the number; zero or below shows the
		// localized fight text. For example, cost 6 shows the icon with "6", and cost 0 shows the
		// text. The green color is applied later through UpdateEncounterInfos.
		if (encounter.Type != QuestType.Multiplayer)
		{
			bool noEnergyCost = _encounter.EnergyCost <= 0;

			_battleCostAnchorIcon.gameObject.SetActive(!noEnergyCost);
			_energyCostLabel.text = encounter.EnergyCost.ToString(); ;
			_energyCostLabel.gameObject.SetActive(!noEnergyCost);
			_fightLabel.text = Localization.GetString("btn_Fight");
            _fightLabel.gameObject.SetActive(noEnergyCost);

			_currentButtonColor = ButtonColor.Green;
		}
		else
		{
			MultiplayerEvent multiplayerEvent = (MultiplayerEvent)encounter.EventInfo;
			
			Currency battleCost = multiplayerEvent.BattleCost;

			if (battleCost == null) //out of credits may return null on pay per round
			{
                // The label shows the time left until the event ends as hours:minutes, with days
                // folded into hours. For example, 1 day, 3 hours and 5 minutes gives "27:05". The
                // button turns grey and clicks are ignored.
                System.TimeSpan timeDifference =  multiplayerEvent.EventEndDate.Subtract(TimeTracker.Instance.ServerTime);

				_fightLabel.text = string.Format("{0:00}:{1:00}", ((timeDifference.Days * 24) + timeDifference.Hours), timeDifference.Minutes); 
				_fightLabel.gameObject.SetActive(true);
				_isFightClickable = false;
				_currentButtonColor = ButtonColor.Grey;
			}
			else
			{
				// Stones take precedence over energy: a stone cost gives a green button, an energy
				// cost a blue one.
				if (battleCost.Stones > 0)
				{
					_energyCostLabel.text = battleCost.Stones.ToString();
					_battleCostSoulstoneIcon.gameObject.SetActive(true);
					_energyCostLabel.gameObject.SetActive(true);
					_currentButtonColor = ButtonColor.Green;
				}
				else if (battleCost.Energy > 0)
				{
					_energyCostLabel.text = battleCost.Energy.ToString();
					_battleCostAnchorIcon.gameObject.SetActive(true);
					_energyCostLabel.gameObject.SetActive(true);
					_currentButtonColor = ButtonColor.Blue;
				}
				else
				{
					// With no cost, remaining battles are the first cost entry's count minus
					// battles played. For example, 5 - 2 = 3, which is formatted into the
					// localized label.
					int remainingBattles = multiplayerEvent.Data.Costs[0].Count - multiplayerEvent.BattlesPlayed;

					_fightLabel.text = string.Format(Localization.GetString("btn_Multiplayer_Fight"), remainingBattles);
					_fightLabel.gameObject.SetActive(true);
					_currentButtonColor = ButtonColor.Blue;
				}
			}
			ChangeButtonColor(_currentButtonColor);

		}

		//Populate Character List
		PopulateCharacterView();
		// PopulateCharacterView must run before the list and the info refresh, because both read
		// the active crew it rebuilds.
		_characterList.Populate(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters);

		// Update the prefight section
		UpdateTip();
		UpdateEncounterInfos();

		Messenger.Default.Send(new OnPrefightPanelOpenEvent());
	}

	void ChangeButtonColor(ButtonColor color)
	{
		// turn them all off
		_buttonGoBgBlue.SetActive(false);
		_buttonGoBgGrey.SetActive(false);
		_buttonGoBgGreen.SetActive(false);
        if (color == ButtonColor.Blue)
        {
            _buttonGoBgBlue.SetActive(true);
			_fightButton.tweenTarget = _buttonGoBgBlue;
        }

        if (color == ButtonColor.Grey)
        {
            _buttonGoBgGrey.SetActive(true);
			_fightButton.tweenTarget = _buttonGoBgGrey;
        }

        if (color == ButtonColor.Green)
        {
            _buttonGoBgGreen.SetActive(true);
			_fightButton.tweenTarget = _buttonGoBgGreen;
        }
	}

	int GetMaxPartySize()
	{
		// Advanced rules override the configured maximum party size.
		return _advancedFightRules == null ? DataManager.Instance.GameConfiguration.EncounterConfiguration.MaxCharactersInFight : _advancedFightRules.MaxPartySize;
	}

	/// <summary>
	/// Populates the character view.
	/// </summary>
	void PopulateCharacterView()
	{
		PlayerCrew playerCrew = DataManager.Instance.CurrentPlayer.Crew;
		// The active crew is rebuilt from scratch from the positions computed below.
		playerCrew.ClearActive();

		//We will need to retrieve the position last used by the player for this quest type.
		List<CharacterCrewPosition> crewPositions = DataManager.Instance.CurrentPlayer.Tracking.GetCrewPositions(_encounter.Type);

		//We need to remove dead or inactive characters
		crewPositions.RemoveAll(pos => !playerCrew.InCrewCharacters.Any(c => c.Id == pos.CharacterId));

		//If we have a forced character insert it at the request position, generally when coming from the bestiary, we'll want to OVERRIDE
		//the saved positions.
		if (playerCrew.ForcedCharacter != null)
		{
			//Remove the forced character if he's elsewhere
			crewPositions.RemoveAll(c => c.CharacterId == playerCrew.ForcedCharacter.Id);

			//Insert forced character in the top roster
			crewPositions.Insert(0, new CharacterCrewPosition() { CharacterId = playerCrew.ForcedCharacter.Id });
		}

		int encounterMaxSize = GetMaxPartySize();
		// Trims from the end, so the earliest saved positions and a forced character at index 0
		// are kept. For example, 5 positions with a maximum of 3 keeps the first 3.
		while (crewPositions.Count > encounterMaxSize)
			crewPositions.RemoveAt(crewPositions.Count - 1);

		// if we have any advanced rules, remove any characters from the available list that do not fulfill the limitations
		if (_advancedFightRules != null)
		{
			List<Character> activeCharacters = playerCrew.InCrewCharacters.ToList(); //We must use InCrewCharacters because some of these may not be active...

			// The forced character is exempt from the rules. Positions whose character is no
			// longer in the crew, or which fail the conditions, are dropped.
			crewPositions.RemoveAll(c => // this must remove the character internally
			{
				// check to see if they are free to go
				if (playerCrew.ForcedCharacter != null && c.CharacterId == playerCrew.ForcedCharacter.Id) 
					return false;

				// check to see if the player has characters in his inventory that are not allowed by the rules	
				Character character = activeCharacters.FirstOrDefault(activeChar => activeChar.Id == c.CharacterId);
				return character == null || !_advancedFightRules.TestConditions(character);
			});
		}

		//Build a list of characters not currently in the party ("backup roster")
		List<Character> backup = playerCrew.InactiveCharacters
			.Where(c => (playerCrew.ForcedCharacter == null || playerCrew.ForcedCharacter.Id != c.Id)
				       && (_advancedFightRules == null || _advancedFightRules.TestConditions(c)))
			.OrderByDescending(c => c.TotalPOW)
			.ToList();

		//If we don't have enough characters from our party in the "positions" we need to complete with characters from our backup
		while (crewPositions.Count < encounterMaxSize && backup.Count > 0)
		{
			Character inactiveCharacter = backup.First();

			//Make sure the character was not already added!
			if (crewPositions.All(c => c.CharacterId != inactiveCharacter.Id))
			{
				crewPositions.Add(new CharacterCrewPosition() { CharacterId = inactiveCharacter.Id });
			}
			backup.RemoveAt(0);
		}

		// Each position's character is added to the active crew in position order.
		foreach (CharacterCrewPosition characterPosition in crewPositions)
			playerCrew.AddToActiveCrew(playerCrew.InCrewCharacters.FirstOrDefault(c => c.Id == characterPosition.CharacterId));

		// Localized defaults are used when the player has no nickname and the encounter has no
		// multiplayer opponent.
		string playerName = string.IsNullOrEmpty(DataManager.Instance.CurrentPlayer.Nickname) ? Localization.GetString("UI_PreFight_Player_Default") : DataManager.Instance.CurrentPlayer.Nickname;
		string enemyName = _encounter.MultiplayerOpponent == null ? Localization.GetString("UI_PreFight_Enemy_Default") : _encounter.MultiplayerOpponent.Name;

        // The player team is built in position order and sized by the party maximum. The enemy
        // team always uses the configured maximum, not the advanced rules.
        _playerTeam.InitWithTeam(playerName, crewPositions.Select(cp => playerCrew.ActiveCharacters.First(c => c.Id == cp.CharacterId)).ToList(), encounterMaxSize);
		_enemyTeam.InitWithTeam(enemyName, _encounter.Enemies.Select(e => e.Character).ToList(), DataManager.Instance.GameConfiguration.EncounterConfiguration.MaxCharactersInFight);

		// Only the player's slots accept input; the enemy team is for display only.
		_playerTeam.SetInputEnabled(true);
		_enemyTeam.SetInputEnabled(false);
	}

	/// <summary>
	/// Opens the Prefight interface.
	/// </summary>
	void Open()
	{
		if (_isOpened)
			return;

		_isOpened = true;
		_root.SetActive(true);
		new SFXEvent(SFXEventType.SFXNormalSound, "Swoosh").SendSFXEvent();

		_crewDetails.Close();
		_prefightGround.Show();

		_currencyBar.ShowFactionButton(true);

		_characterList.CharacterCardClickedEvent.AddListener(OnCharacterSelected);
		_playerTeam.CharacterCardClickedEvent.AddListener(OnCharacterSelected);

		// World map overlays are hidden while the screen is open, and Close shows them again.
		RegisterComponent.GetGameObject("QuestPointer_Root").SetActive(false);
		RegisterComponent.GetGameObject("Region").SetActive(false);
		RegisterComponent.GetGameObject("WorldBanner").SetActive(false);

        _worldMapEventDispatcher.OnPrefightOpened.Invoke();

		// Registered so the device back button reaches OnBackButton.
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
	}

	/// <summary>
	/// Closes the Prefight interface.
	/// </summary>
	void Close()
	{
		if (_isOpened == false)
			return;

		_isOpened = false;
		_root.SetActive(false);

		// Every Close is reported as a retreat. A started fight reports Start in StartFight and
		// loads the scene without passing through Close.
		DataTracker.Instance.OnPrefightClosed(_encounter, DesignOutcome.Retreat);

		// reset the forced character to avoid the message to be sent twice
		DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter = null;

		_crewDetails.Close();
		_prefightGround.Hide();

		_currencyBar.ShowFactionButton(false);

		_characterList.CharacterCardClickedEvent.RemoveListener(OnCharacterSelected);
		_playerTeam.CharacterCardClickedEvent.RemoveListener(OnCharacterSelected);

		_characterList.ClearPanel();

		RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip").Close();

		RegisterComponent.GetGameObject("QuestPointer_Root").SetActive(true);
		RegisterComponent.GetGameObject("Region").SetActive(true);
		RegisterComponent.GetGameObject("WorldBanner").SetActive(true);

		_worldMapEventDispatcher.OnPrefightClosed.Invoke();

		// Cleared only after the tracker and events have used it. Being null also stops Update's
		// expiration check.
		_encounter = null;

		SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);

		// Lets Unity free assets that nothing references once the panel is hidden.
		Resources.UnloadUnusedAssets();
	}

	public void UpdateEncounterInfos()
	{
		// The party counts as full when the active count equals the maximum, and the character
		// list then marks the remaining cards unavailable.
		bool isParyFull =  GetMaxPartySize() == DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count();

		_characterList.ToggleAvailable(!isParyFull, _advancedFightRules);
		UpdateAvailableSlots();
		UpdateEncounterRating();
		UpdateEncounterCharacters();
	}

	private void UpdateAvailableSlots()
	{
		int totalCharactersInSlots = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count();
		if (_fightButtonEnabled)
		{
			// Without rules at least one character is needed; with rules at least MinPartySize.
			// For example, MinPartySize 3 with 2 active characters turns the button grey.
			bool hasEnoughCharacters = _advancedFightRules == null ? totalCharactersInSlots > 0 : totalCharactersInSlots >= _advancedFightRules.MinPartySize;

			if (hasEnoughCharacters)
			{
				ChangeButtonColor(_currentButtonColor);
			}
			else
			{
				ChangeButtonColor(ButtonColor.Grey);
			}

			// With the collider disabled, clicks no longer reach the fight button.
			_fightButton.collider.enabled = hasEnoughCharacters;
		}
	}

	void UpdateEncounterRating()
	{
		if (_encounter == null) return;

		// The crew's strength ratio is compared to two configured thresholds: below medium gives 1
		// star, below hard 2, otherwise 3. For example, thresholds of 1.0 and 1.5 give 2 stars for
		// a ratio of 1.2.
		float performance = _encounter.GetBattleDifficultyAgainstCrew(DataManager.Instance.CurrentPlayer.Crew);

		int stars = 0;

		if (performance < DataManager.Instance.GameConfiguration.EncounterConfiguration.MediumDifficultyStrengthRatio)
		{
			stars = 1;
		}
		else if (performance < DataManager.Instance.GameConfiguration.EncounterConfiguration.HardDifficultyStrengthRatio)
		{
			stars = 2;
		}
		else
		{
			stars = 3;
		}

		_encounterRating.UpdateRating(stars);
	}

	void UpdateEncounterCharacters()
	{
		if (_encounter == null)
			return;

		// The active crew is copied into a new list before it is passed to the details panel.
		List<Character> activePlayerCharacters = new List<Character>(DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters);
		List<Character> enemyCharacters = _encounter.Enemies.Select(e => e.Character).ToList();

		_crewDetails.UpdateCharacters(activePlayerCharacters, enemyCharacters);
	}
	#endregion Methods

	#region Methods: Event Handlers
	public void OnCharacterSelected(Character character)
	{
		_crewDetails.Close();

 		// The forced character can never be toggled in or out by a click.
 		if (DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter != null && DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter.Id == character.Id)
			return;

		// make sure the character satisfies advanced rules
		if (_advancedFightRules != null && !_advancedFightRules.TestConditions(character))
			return;

		// Whether the character is already in the party decides between removing and adding it.
		bool characterInParty = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Contains(character);

		if (characterInParty)
		{
			new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_FX_Clear_Smoke).SendSFXEvent();

			_playerTeam.RemoveFromTeam(character);

			// Dropping the saved position means the next Show for this encounter type will not
			// restore the character.
			DataManager.Instance.CurrentPlayer.Tracking.RemoveCharacterPosition(character, _encounter.Type);
			DataManager.Instance.CurrentPlayer.Crew.RemoveFromActiveCrew(character);

			_characterList.SetCharacterSelected(character, false);
		}
		else
		{
			// The character is added only while the team has room. A click on a full team changes
			// nothing except the refresh below.
			if (_playerTeam.Count < GetMaxPartySize())
			{
				new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_MaterialAdded).SendSFXEvent();
				_playerTeam.AddToTeam(character);

				DataManager.Instance.CurrentPlayer.Tracking.AddCharacterPosition(character, _encounter.Type);
				DataManager.Instance.CurrentPlayer.Crew.AddToActiveCrew(character);

				_characterList.SetCharacterSelected(character, true);
			}
		}
		
		// The party just changed, so the slot, rating and details are recomputed.
		UpdateEncounterInfos();
	}

	public void OnDetailsClicked()
	{
		_crewDetails.ToggleEncounterDetails();
	}

	public void OnFightClicked()
	{
		if (_isFightClickable == false)
			return;

		// The blocker and disabled slots prevent changes while the request is pending. The failure
		// paths in OnStartEncounter undo both.
		_blocker.gameObject.SetActive(true);
		_playerTeam.SetInputEnabled(false);

		_uiWaitingResponseComponent.EnableWaiting(true);

		new Task(StartEncounter(), true);
	}

	private IEnumerator StartEncounter()
	{
		// Waits one frame so that the waiting indicator can appear before the service call.
		yield return null;

		if (_encounter.Type == QuestType.Multiplayer)
		{
			// Both service calls report back through OnStartEncounter.
			ServiceLocator.Get<IEncounterService>().StartMultiplayerEncounter(_encounter, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters, OnStartEncounter);
		}
		else
		{
			ServiceLocator.Get<IEncounterService>().StartEncounter(_encounter, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters, OnStartEncounter);
		}
	}
	
	void OnStartEncounter(EncounterServiceResult result)
	{
		if (result == EncounterServiceResult.Success)
		{
			if (_encounter.Type == QuestType.Multiplayer)
			{
				DataTracker.Instance.OnMultiplayerFightPaid(_encounter.EventInfo as MultiplayerEvent);

				int eventId = ((MultiplayerEvent)_encounter.EventInfo).Id;
                // Only the first successful fight in an event records its id and saves tracking;
                // later fights skip the save.
                if (!DataManager.Instance.CurrentPlayer.Tracking.Item.JoinedMultiplayerEventIds.Contains(eventId))
                {
                    DataManager.Instance.CurrentPlayer.Tracking.AddJoinedMultiplayerEvent(eventId);
                    ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();
                }
			}

			StartFight();
		}
		else if (result == EncounterServiceResult.NotEnoughCurrency)
		{
            DataTracker.Instance.OnNotEnoughEnergy();
			
            // The amount passed to the store is the event's battle cost for multiplayer, left at
            // zero if there is none, and otherwise only the encounter's energy cost.
            Currency currency = new Currency(0, 0, 0);

			if (_encounter.Type == QuestType.Multiplayer)
			{
				MultiplayerEvent quest = _encounter.EventInfo as MultiplayerEvent;
				if (quest != null && quest.BattleCost != null)
				{
					 currency = quest.BattleCost;
				}	
			}
			else
			{
				currency.Energy = _encounter.EnergyCost;
			}

			_storeEventDispatcher.OnInsufficientFunds.Invoke(currency, 
				(InsufficientFundsResult a) => 
			{
				// Input is unlocked whatever the store reports back.
				_blocker.gameObject.SetActive(false);
				_playerTeam.SetInputEnabled(true);

				_uiWaitingResponseComponent.EnableWaiting(false);

				return;
			});

			Messenger.Default.Send(new QuestStartedFailedEvent()); //it is used to reset Quest reward
		}
		else
		{
			if (result == EncounterServiceResult.EventNotActive)
			{
				// Only an inactive event shows a popup. Every other failure simply unlocks input.
				UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
				if (popup != null)
				{
					popup.Open(PopupMessage.MultiplayerNoMatchTitle, PopupMessage.MultiplayerNoMatchDesc, PopupMessage.ButtonContinue, false, false);
				}
			}

			_blocker.gameObject.SetActive(false);
			_playerTeam.SetInputEnabled(true);

			_uiWaitingResponseComponent.EnableWaiting(false);

			Messenger.Default.Send(new QuestStartedFailedEvent()); //it is used to reset Quest reward
		}
	}

	private void StartFight()
	{
		_uiWaitingResponseComponent.EnableWaiting(false);

		// The fight only starts with at least one active character.
		if (DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count() > 0)
		{
			_fightGlow.gameObject.SetActive(true);
			DataTracker.Instance.OnPrefightClosed(_encounter, DesignOutcome.Start);

			// The back button is disabled so the screen cannot be closed during the transition.
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(false);
			Messenger.Default.Send(new QuestStartedEvent(_encounter.Type));

			new Task(LoadNextScene(), true);
		}
	}

	IEnumerator LoadNextScene()
	{
		// The sequence is: start animation, wait the transition delay, show the loading screen,
		// then load the encounter.
		_prefightGround.AnimateFightStart();

		yield return new WaitForSeconds(_transitionDelay);

		yield return null;

        LoadingScreenManager.Instance.ShowLoadingScreen();

        // Two more frames pass after the loading screen is requested and before the encounter load
        // begins.
        yield return null;
        yield return null;

		// This path never runs Close, so the back listener is removed here.
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
		TransitionManager.Instance.LoadEncounter(_encounter);
	}

	public void OnBackButton()
	{
		Close();
	}

	#endregion Methods: Event Handlers

	#region ScreenHandling
	public void EnableScrollView(bool enable)
	{
		_characterList.SetScrollingEnabled(enable);
	}

	public void EnableFightButton(bool enable)
	{
		// Storing the flag also controls whether UpdateAvailableSlots may change the button later.
		_fightButtonEnabled = enable;

		_fightButton.isEnabled = enable;

		if (enable)
		{
			// Toggling the object off and on makes Unity call OnDisable and OnEnable on its
			// components again.
			_fightButton.gameObject.SetActive(false);
			_fightButton.gameObject.SetActive(true);
		}
	}

	public void EnableCancelButton(bool enable)
	{
		// Cancel and back share one flag.
		_cancelButton.isEnabled = enable;
		_backButton.isEnabled = enable;
	}

	public void EnableDifficultyButton(bool enable)
	{
		_difficultyButton.isEnabled = enable;
	}

	public void EnableBoardSlots(bool enable)
	{
		_playerTeam.SetInputEnabled(enable);
	}

	public void EnableTeamTooltips(bool enable, bool playerTeam)
	{
		if (playerTeam)
		{
			// With true, tooltips in the player team and the character list are changed; with
			// false, only the enemy team's. Inactive children are included.
			CharacterTooltipable[] playerTeamTooltipables = _playerTeam.GetComponentsInChildren<CharacterTooltipable>(true);
			foreach (CharacterTooltipable tooltip in playerTeamTooltipables)
			{
				tooltip.SetEnabled(enable);
			}

			CharacterTooltipable[] characterListTooltipables = _characterList.GetComponentsInChildren<CharacterTooltipable>(true);
			foreach (CharacterTooltipable tooltip in characterListTooltipables)
			{
				tooltip.SetEnabled(enable);
			}
		}
		else
		{
			CharacterTooltipable[] teamTooltipables = _enemyTeam.GetComponentsInChildren<CharacterTooltipable>(true);

			foreach (CharacterTooltipable tooltip in teamTooltipables)
			{
				tooltip.SetEnabled(enable);
			}
		}
	}

	public void EnableCharacters(bool enable, List<string> characterIdExceptions)
	{
		// Characters whose ids are in the exception list are handled by the character list itself.
		_characterList.EnableCharacters(enable, characterIdExceptions);
	}

	public void EnableCheckForQuestEventExpiration(bool enable)
	{
		_checkForEventExpirationEnabled = enable;
	}
	#endregion

	#region private methods

	private void UpdateTip()
	{
		// advanced fight rules overrides the game tips
		if (_advancedFightRules != null)
		{
			// An advanced-rules tip always replaces the game tips.
			_tipLabel.text = Localization.GetString(_advancedFightRules.PrefightTipLocKey);
			return;
		}

		List<Faction>				factions = new List<Faction>();
		List<CharacterClass>		classes = new List<CharacterClass>();
		List<Character>				enemies = _encounter.Enemies.Select(e => e.Character).ToList();

		foreach (Character enemy in enemies)
		{
			factions.Add(enemy.Profile.Faction);
			classes.Add(enemy.Profile.Class);
		}

		// Without a tip database, the label keeps its previous text.
		System.Collections.Generic.IEnumerable<PrefightTip> tipsDB = ServiceLocator.Get<IDataService>().PrefightTips;
		if (tipsDB == null)
			return;

		List<PrefightTip>			tips = tipsDB.ToList();
		List<PrefightTip>			tipCandidates = new List<PrefightTip>();

		foreach (PrefightTip tip in tips)
		{
			CharacterProfileInfo		profileInfo = tip.CharacterProfileInfo;

			// A tip qualifies when its profile's faction or class matches any enemy's.
			if (factions.Contains(profileInfo.Faction) || classes.Contains(profileInfo.Class))
			{
				tipCandidates.Add(tip);
			}
		}

		// With no candidates, the label keeps whatever text it last had.
		if (tipCandidates.Count <= 0)
			return;

		// Random.Range with integers excludes the upper bound, so any candidate can be picked and
		// the index stays in range.
		_tipLabel.text = Localization.GetString( tipCandidates[ UnityEngine.Random.Range(0, tipCandidates.Count) ].TipLocalizationKey );
	}

	#endregion private methods
}
