/*
 * Runs the crew screen: builds the current player's roster, sorts it with two cycling orders, and
 * switches between a list view and a details view. OpenInternal subscribes to forge and prefight
 * events, rebuilds and shows the list, enables the tavern objects and registers for crew updates,
 * and CloseInternal undoes those steps. The _inList flag records which child view is on screen, so
 * Hide, Show, crew updates and the back buttons act on that view. _allCharacters is a deferred
 * LINQ query that OrderList re-sorts, and the list view receives it directly while the details
 * view receives a list snapshot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;

public class UICharacterScreenComponent : UIBaseFullscreenPanelComponent
{
	// ====================================================================================================================
	// Enums
	// ====================================================================================================================
	private enum OrderA
	{ 
		Faction, 
		Class, 
		Recruited, 
		NotRecruited
	}

	/// <summary>
	/// Secondary order, applied first in OrderList; LINQ OrderBy is stable, so this order survives
	/// only as the tie-breaker inside each primary group.
	/// </summary>
	private enum OrderB
	{ 
		Name, 
		Power, 
		Rarity
	}

	// ====================================================================================================================
	// Serialized Fields
	// ====================================================================================================================
	[SerializeField]
	private UICharacterScreenListComponent _characterList;
	[SerializeField]
	private UICharacterScreenDetailsComponent _characterDetails;

	// ====================================================================================================================
	// Public Properties
	public override MenuType MenuType
	{
		get
		{
			return MenuType.Crew;
		}
	}

	// ====================================================================================================================
	// System
	// ====================================================================================================================
	void Awake()
	{
		_characterList.CharacterSelectedEvent.AddListener(OnCharacterSelected);
		_characterList.OrderAEvent.AddListener(OnOrderAEvent);
	   	_characterList.OrderBEvent.AddListener(OnOrderBEvent);
		_characterList.BackEvent.AddListener(OnCharacterListBackEvent);
		_characterDetails.BackEvent.AddListener(OnCharacterDetailsBackEvent);
	}

	protected override void Start()
	{
		base.Start();
		// The tavern objects stay hidden until the panel is opened.
		SetTavernEnabled(false);
	}

	void OnDestroy()
	{
		_characterList.CharacterSelectedEvent.RemoveListener(OnCharacterSelected);
		_characterList.OrderAEvent.RemoveListener(OnOrderAEvent);
		_characterList.OrderBEvent.RemoveListener(OnOrderBEvent);
		_characterList.BackEvent.RemoveListener(OnCharacterListBackEvent);
		_characterDetails.BackEvent.RemoveListener(OnCharacterDetailsBackEvent);
		// Drops any Messenger registration still held, such as the crew-update one if the object
		// is destroyed while the panel is open.
		Messenger.Default.Unregister(this);
	}

	/// <summary>
	/// RefreshCharacters must run before the list is shown, because _allCharacters is null until it
	/// has been built. Opening the forge or prefight hides the visible view without closing the
	/// panel, and the matching closed handlers restore it.
	/// </summary>
	protected override void OpenInternal()
	{
		_worldMapEventDispatcher.OnForgeOpened.AddListener(Hide);
		_worldMapEventDispatcher.OnForgeClosed.AddListener(OnForgeClosed);
		_worldMapEventDispatcher.OnPrefightOpened.AddListener(Hide);
		_worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClosed);

		RefreshCharacters();
		_characterList.Show(_allCharacters);
		UpdateOrderAText();
		UpdateOrderBText();

		// The panel always reopens on the list, with the details view hidden.
		_characterDetails.Hide();
		_inList = true;

		SetTavernEnabled(true);
		Messenger.Default.Register<OnPlayerCrewUpdatedEvent>(this, OnPlayerCrewUpdatedEvent);

		RegisterComponent.GetComponent<UITavern>("Tavern3D").SwitchCamForCharacterScreen();
		RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
	}

	/// <summary>
	/// Mirrors OpenInternal, so crew updates and forge or prefight events no longer touch the views
	/// while the panel is closed.
	/// </summary>
	protected override void CloseInternal()
	{
		_worldMapEventDispatcher.OnForgeOpened.RemoveListener(Hide);
		_worldMapEventDispatcher.OnForgeClosed.RemoveListener(OnForgeClosed);
		_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(Hide);
		_worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);

		SetTavernEnabled(false);
		Messenger.Default.Unregister<OnPlayerCrewUpdatedEvent>(this, OnPlayerCrewUpdatedEvent);
	}

	// ====================================================================================================================
	// Private Methods
	// ====================================================================================================================
	private void Show()
	{
		if (_inList)
			_characterList.gameObject.SetActive(true);
		else
			_characterDetails.gameObject.SetActive(true);
	}

	private void OnForgeClosed()
	{
		Show();
		// The details sections are refreshed even when the list is the visible view.
		_characterDetails.UpdateSections();
	}

	private void OnPrefightClosed()
	{
		// Menu music is restored before the view reappears.
		AudioManager.Instance.PlayMenuMusic();
		Show();
	}

	private void Hide()
	{
		if (_inList)
			_characterList.gameObject.SetActive(false);
		else
			_characterDetails.gameObject.SetActive(false);
	}

	// ====================================================================================================================
	// Order Logic
	// ====================================================================================================================
	private void RefreshCharacters()
	{
		// Materialized once so the Contains check in the filter below does not re-enumerate the
		// source.
		var unlockedCharactersNames = DataManager.Instance.CurrentPlayer.Progression.UnlockedCharacterNames.ToList();
		IEnumerable<Character> allCharacters = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.OrderByDescending(c => c.TotalPOW).
			ThenByDescending(c => c.Rarity).ToList();
		IEnumerable<Character> lockedCharacters = DataManager.Instance.CurrentPlayer.Crew.LockedCharacters;
		// Deferred until the AddRange below; each candidate scans both earlier groups by Id.
		IEnumerable<Character> availableCharacters = DataManager.Instance.CharacterDatabase.Characters.
			Where(c => (c.IsAvailable || unlockedCharactersNames.Contains(c.Name)) &&
						!allCharacters.Any(d => d.Id == c.Id) &&
						!lockedCharacters.Any(d => d.Id == c.Id));

		List<Character> sortedCharacters = new List<Character>();
		sortedCharacters.AddRange(allCharacters);
		sortedCharacters.AddRange(lockedCharacters);
		sortedCharacters.AddRange(availableCharacters);
		_allCharacters = sortedCharacters;
		
		OrderList();
	}

	/// <summary>
	/// The OrderB sort runs first and the OrderA sort second. Example with Recruited and Power: the
	/// key !InCrew puts false before true, so crew members come first, and each group is ordered by
	/// TotalPOW descending. Each call wraps the previous query, so earlier orderings only affect
	/// ties.
	/// </summary>
	private void OrderList()
	{
		switch (_orderB)
		{
			case OrderB.Name:
				_allCharacters = _allCharacters.OrderBy(c => Localization.GetString(c.Localization.Name));
				break;
			case OrderB.Power:
				_allCharacters = _allCharacters.OrderByDescending(c => c.TotalPOW);
				break;
			case OrderB.Rarity:
				_allCharacters = _allCharacters.OrderByDescending(c => c.Rarity);
				break;		
		}

		switch (_orderA)
		{
			case OrderA.Faction:
				_allCharacters = _allCharacters.OrderBy(c => Localization.GetString(c.Profile.Faction.Localization.Name));
				break;
			case OrderA.Class:
				_allCharacters = _allCharacters.OrderBy(c => Localization.GetString(c.Profile.Class.LocalizationKey));
				break;
			case OrderA.Recruited:
				// false sorts before true, so in-crew characters lead; NotRecruited below reverses
				// this.
				_allCharacters = _allCharacters.OrderBy(c => !c.InCrew);
				break;
			case OrderA.NotRecruited:
				_allCharacters = _allCharacters.OrderBy(c => c.InCrew);
				break;	
		}
	}
	
	// ====================================================================================================================
	// Events Callback
	// ====================================================================================================================
	private void OnCharacterSelected(Character character)
	{
		_characterList.Hide();
		_characterDetails.Show(character, _allCharacters.ToList());
		_inList = false;
	}

	/// <summary>
	/// Advances Faction→Class→Recruited→NotRecruited→Faction, then updates the label, re-sorts and
	/// pushes the new order to the list.
	/// </summary>
	private void OnOrderAEvent()
	{
		switch (_orderA)
		{
			case OrderA.Faction:
				_orderA = OrderA.Class;
				break;
			case OrderA.Class:
				_orderA = OrderA.Recruited;
				break;
			case OrderA.Recruited:
				_orderA = OrderA.NotRecruited;
				break;
			case OrderA.NotRecruited:
				_orderA = OrderA.Faction;
				break;
		}
		UpdateOrderAText();
		OrderList();
		_characterList.UpdateCharacterList(_allCharacters);
	}

	/// <summary>
	/// Advances Name→Power→Rarity→Name, with the same label, sort and push steps as OnOrderAEvent.
	/// </summary>
	private void OnOrderBEvent()
	{
		switch (_orderB)
		{
			case OrderB.Name:
				_orderB = OrderB.Power;
				break;
			case OrderB.Power:
				_orderB = OrderB.Rarity;
				break;
			case OrderB.Rarity:
				_orderB = OrderB.Name;
				break;		
		}
		UpdateOrderBText();
		OrderList();
		_characterList.UpdateCharacterList(_allCharacters);
	}

	/// <summary>
	/// Maps the current primary order to its localized button label.
	/// </summary>
	private void UpdateOrderAText()
	{
		string text = string.Empty;
		switch (_orderA)
		{
			case OrderA.Faction:
				text = Localization.GetString("UI_Crew_Filter_Faction");
				break;
			case OrderA.Class:
				text = Localization.GetString("UI_Crew_Filter_Class");
				break;
			case OrderA.Recruited:
				text = Localization.GetString("UI_Crew_Filter_Recruited");
				break;
			case OrderA.NotRecruited:
				text = Localization.GetString("UI_Crew_Filter_NotRecruited");
				break;	
		}
		_characterList.SetOrderAText(text);
	}

	private void UpdateOrderBText()
	{
		string text = string.Empty;
		switch (_orderB)
		{
			case OrderB.Name:
				text = Localization.GetString("UI_Crew_Filter_Alphabetical");
				break;
			case OrderB.Power:
				text = Localization.GetString("UI_Crew_Filter_Power");
				break;
			case OrderB.Rarity:
				text = Localization.GetString("UI_Crew_Filter_Rarity");
				break;		
		}
		_characterList.SetOrderBText(text);
	}

	/// <summary>
	/// The list is shown with the current order, which navigation in the details view does not
	/// change.
	/// </summary>
	private void OnCharacterDetailsBackEvent()
	{
		_characterList.Show(_allCharacters);
		_characterDetails.Hide();
		_inList = true;
	}

	private void OnCharacterListBackEvent()
	{
		// The list's back button leaves the whole panel through the base panel's back handling.
		OnBackButton();
	}

	/// <summary>
	/// Both tavern objects are always toggled together.
	/// </summary>
	private void SetTavernEnabled(bool enabled)
	{
		RegisterComponent.GetGameObject("Tavern3D").SetActive(enabled);
		RegisterComponent.GetGameObject("TavernGeo3D").SetActive(enabled);
	}

	/// <summary>
	/// Events for other players are ignored. The roster is rebuilt and whichever view is visible
	/// gets refreshed; the details view keeps the snapshot it received on selection.
	/// </summary>
	private void OnPlayerCrewUpdatedEvent(OnPlayerCrewUpdatedEvent eventData)
	{
		if (eventData.Player == DataManager.Instance.CurrentPlayer)
		{
			RefreshCharacters();
			if (_inList)
				_characterList.UpdateCharacterList(_allCharacters);
			else
				_characterDetails.UpdateSections();
		}
	}

	// ====================================================================================================================
	// Private Fields
	// ====================================================================================================================
	private IEnumerable<Character> _allCharacters;
	private bool _inList;
	/// <summary>
	/// Defaults give the initial order: crew first, then by power.
	/// </summary>
	private OrderA _orderA = OrderA.Recruited;
	private OrderB _orderB = OrderB.Power;
}
