/*
 * Drives a character screen's equipment panel, which shows the requirements of the character's
 * next gear set as a row of cards, or a maxed view when there is no next set. Selecting a card
 * switches the panel to a weapon view with that weapon's count and stat impact, and clicking the
 * same card again returns to the set view. Init stores the character and calls UpdateCharacter,
 * which rebuilds the panel. Equip and upgrade requests go through IGameLogicService. On success, a
 * VFX plays and a coroutine refreshes the panel after _vfxTime, while _inVFXAnim suppresses
 * refreshes in between. Impact attribute views are despawned and respawned whenever the listed
 * impacts change.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.Localization;
using GalaSoft.MvvmLight.Messaging;
using System.Linq;
using System.Collections;
using System;

public class UICharacterScreenDetailsEquipmentComponent : MonoBehaviour
{
	/// <summary>
	/// Awake creates one set card per anchor, and UpdateCharacter indexes those cards by
	/// requirement position, so there must be at least as many anchors as any gear set has
	/// requirements, or the list index throws.
	/// </summary>
	[SerializeField] private List<Transform> _cardAnchors;
	[SerializeField] private UIGrid _attributesGrid;

	[SerializeField]
	public ParticleSystem[] equipVFXparticles;
	[SerializeField]
	public GameObject[] equipVFXGO;
	[SerializeField]
	public float _vfxTime;

	[SerializeField, Header("Weapon Section")] private GameObject _weaponRoot;
	[SerializeField] private UILabel _weaponCountLabel;
	[SerializeField] private UIButton _equipButton;
	[SerializeField] private GameObject _equipButtonNotifier;
	[SerializeField] private UIWaitingResponseComponent _equipWaitingResponseComponent;
	[SerializeField] private Transform _weaponCardAnchor;
	[SerializeField] private UILabel _equipedLabel;
	[SerializeField] private UIButton _findButton;
	[SerializeField] private GameObject _findButtonNotifier;

	[SerializeField, Header("Set Section")] private GameObject _setRoot;
	[SerializeField] private UILabel _setTitleLabel;
	[SerializeField] private UIButton _setButton;
	[SerializeField] private UILabel _setButtonLabel;
	[SerializeField] private GameObject _setButtonNotifier;
	[SerializeField] private UIWaitingResponseComponent _setWaitingResponseComponent;

	[SerializeField, Header("Maxed Section")] private GameObject _maxedRoot;
	[SerializeField] private UILabel _maxedTitleLabel;

	[SerializeField, Header("Impact Section")] private GameObject _impactRoot;
	[SerializeField] private UIGrid _impactGrid;

	[SerializeField, Header("Prefabs")] private UICharacterScreenWeaponSetItemComponent _weaponItemPrefab;
	[SerializeField] private UIWeaponCardComponent _weaponCardPrefab;
	[SerializeField] private UICharacterAttributeComponent _characterAttributePrefab;

	
	private List<UICharacterScreenWeaponSetItemComponent> _setWeaponCards = new List<UICharacterScreenWeaponSetItemComponent>();
	private UIWeaponCardComponent _weaponCard;

	/// <summary>
	/// While this is true, UpdateCharacter returns at once. It is set when an equip or upgrade
	/// request starts, and cleared on failure, in Init, or after the VFX delay.
	/// </summary>
	private bool _inVFXAnim = false;

	private List<UICharacterAttributeComponent> _attributes = new List<UICharacterAttributeComponent>();

	/// <summary>
	/// Handle to the pending DelayedUpdateCharacter coroutine. It is stopped in Init and before a
	/// new one starts, so an older delayed refresh cannot run afterwards.
	/// </summary>
	private Task _delayedUpdateCharacterTask;

	/// <summary>
	/// Card whose weapon view is showing; it is null while the set or maxed view is showing.
	/// </summary>
	private UICharacterScreenWeaponSetItemComponent _selectedCard;
	private Character _character;


	private void Awake()
	{
		for (int i = 0; i < _cardAnchors.Count; i++)
		{
			UICharacterScreenWeaponSetItemComponent setCard = Instantiate(_weaponItemPrefab) as UICharacterScreenWeaponSetItemComponent;
			setCard.ClickedEvent.AddListener(OnCardClicked);
			setCard.transform.ReParent(_cardAnchors[i]);
			// Cards start hidden and are shown by UpdateCharacter once matched to a requirement.
			setCard.gameObject.SetActive(false);
			_setWeaponCards.Add(setCard);
		}

		_weaponCard = Instantiate(_weaponCardPrefab) as UIWeaponCardComponent;
		_weaponCard.transform.ReParent(_weaponCardAnchor);
	}

	private void OnDestroy()
	{
		foreach (var setCard in _setWeaponCards)
		{
			setCard.ClickedEvent.RemoveListener(OnCardClicked);
		}
	}

	/// <summary>
	/// Clearing the flag and stopping the pending task lets the new character be shown at once,
	/// even in the middle of an equip animation.
	/// </summary>
	public void Init(Character character)
	{
		_character = character;
		_inVFXAnim = false;
        if (_delayedUpdateCharacterTask != null)
        {
            _delayedUpdateCharacterTask.Stop();
        }
		UpdateCharacter();
	}

	public void UpdateCharacter()
	{
		// DelayedUpdateCharacter calls this again once the flag is cleared.
		if (_inVFXAnim)
			return;

        GearSet nextGearSet = _character.NextGearSet;
        bool maxGearSetUnlocked = false;
        // With no next set the character is maxed, so the current set's requirements are shown
        // instead and the cards are told the set is unlocked.
        if (nextGearSet == null)
        {
        	maxGearSetUnlocked = true;
            nextGearSet = _character.CurrentGearSet;
            _maxedRoot.SetActive(true);
            _impactRoot.SetActive(false);
            _weaponRoot.SetActive(false);
            _setRoot.SetActive(false);

            _maxedTitleLabel.text = _character.GearSetController.GetCurrentGearSetTierName();
        }
        else
        {
            _maxedRoot.SetActive(false);
            _impactRoot.SetActive(true);
            _setTitleLabel.text = _character.GearSetController.GetNextGearSetTierName();
            _setRoot.SetActive(true);
            _weaponRoot.SetActive(false);
        }

        var weaponRequirements = nextGearSet.GearSetRequirements;
        for (int i = 0; i < weaponRequirements.Count; i++)
        {
        	_setWeaponCards[i].Init(_character, weaponRequirements[i], i, maxGearSetUnlocked);
        	_setWeaponCards[i].gameObject.SetActive(true);
        }

        // The set button has two roles. It reads gear up when every slot of the current
        // progression is filled; otherwise it reads equip all and is enabled only if some card can
        // equip.
        if (CanUpgradeSet())
        {
            _setButtonLabel.text = Localization.GetString("btn_gear_up");
            _setButton.isEnabled = true;
            _setButtonNotifier.SetActive(true);
        }
        else
        {
			_setButtonLabel.text = Localization.GetString("btn_equip_all");
			bool canEquip = CanEquipAny();
            _setButton.isEnabled = canEquip;
            _setButtonNotifier.SetActive(canEquip);
        }

        SetNextGearSetImpacts();

        // The selection is dropped so that after a refresh no card stays highlighted while the set
        // or maxed view is showing.
        if (_selectedCard != null)
        {
            _selectedCard.SetSelected(false);
            _selectedCard = null;
        }

        Messenger.Default.Send(new CharacterScreenEquipmentUpdatedEvent());
    }


	public void OnCardClicked(UICharacterScreenWeaponSetItemComponent card)
	{
		if (_selectedCard != null)
		{
			_selectedCard.SetSelected(false);
		}

		// Clicking the already selected card deselects it and rebuilds the set view through
		// UpdateCharacter.
		if (_selectedCard == card)
		{
			_selectedCard = null;
			UpdateCharacter();
			return;
		}

		_selectedCard = card;
		card.SetSelected(true);

		GearSetRequirement requirement = _selectedCard.GearSetRequirement;
		Gear gear = DataManager.Instance.CurrentPlayer.Inventory.GetGear(requirement.WeaponType, requirement.RarityLevel);
		_weaponCard.Init(requirement.WeaponType, requirement.RarityLevel);

		// An equipped slot shows a full count, such as 3/3, whatever the inventory holds.
		// Otherwise the count shows inventory against the requirement, such as 1/3, and the equip
		// button is enabled only when the stock reaches the requirement.
		if (card.Equipped)
		{
			_weaponCountLabel.text = string.Format("{0}/{1}", requirement.Quantity, requirement.Quantity);
		}
		else
		{
			_weaponCountLabel.text = string.Format("{0}/{1}", gear.Quantity, requirement.Quantity);

            bool canUpgradeGear = CanUpgradeGear(requirement);
            _equipButton.isEnabled = canUpgradeGear;
            _equipButtonNotifier.SetActive(canUpgradeGear);
		}

		// The find notifier lights when the inventory reports that this weapon type and rarity can
		// be forged.
		_findButtonNotifier.SetActive(DataManager.Instance.CurrentPlayer.Inventory.CanForge(gear.WeaponType, gear.RarityLevel));

        _equipedLabel.gameObject.SetActive(card.Equipped);
        _equipButton.gameObject.SetActive(!card.Equipped);

        SetGearImpacts(requirement);

		_weaponRoot.SetActive(true);
		_setRoot.SetActive(false);
		_maxedRoot.SetActive(false);

		Messenger.Default.Send(new CharacterScreenWeaponClickedEvent());
	}

	private void SetGearImpacts(GearSetRequirement gearSetRequirement)
	{
		// Replaces the impact views with the bonus combat stats of this one requirement.
		ClearImpacts();

		_attributes = AttributeSpawner.SpawnCombatStatsAttributes(_character, gearSetRequirement.BonusCombatStats, _characterAttributePrefab);

		RefreshImpacts();
	}

	private void SetNextGearSetImpacts()
	{
		// Lists what the next set would add: a skin attribute only if its skin differs from the
		// current one, traits in NextGearSetTraits absent from CurrentTraits, and the set's bonus
		// combat stats. When maxed, the list stays empty.
		ClearImpacts();

        GearSet nextGearSet = _character.NextGearSet;
        if (nextGearSet != null)
        {
	        var previousTraits = _character.CurrentTraits;

	        _attributes = new List<UICharacterAttributeComponent>();

	        CharacterSkin characterSkin = _character.GetSkinForGearSet(_character.NextGearSet);
	        if (characterSkin != _character.Skin)
	        {
	        	_attributes.Add(AttributeSpawner.SpawnCharacterSkinAttribute(_character, characterSkin, false, _characterAttributePrefab));
	        }
	        _attributes.AddRange(AttributeSpawner.SpawnTraitsAttributes(_character, _character.NextGearSetTraits.Where(t => !previousTraits.Contains(t)).ToList(), _characterAttributePrefab, true, false));
	        _attributes.AddRange(AttributeSpawner.SpawnCombatStatsAttributes(_character, nextGearSet.BonusCombatStats, _characterAttributePrefab));
	    }

        RefreshImpacts();
	}

	private void RefreshImpacts()
	{
		foreach (var attrib in _attributes)
		{
			// Views are moved under the grid before it is repositioned, so the layout includes
			// them.
			attrib.transform.ReParent(_impactGrid.transform);
		}

		RefreshImpactsGrid();
	}

	public void RefreshImpactsGrid()
	{
		_impactGrid.Reposition();
		_impactGrid.gameObject.SetActive(false);
		_impactGrid.gameObject.SetActive(true);
	}

	private void ClearImpacts()
	{
		// Despawning has to come before Clear, because clearing first would lose the references to
		// the views.
		AttributeSpawner.DespawnAttributeViews(_attributes);
		_attributes.Clear();
	}

	public void OnFindItemClicked()
	{
		// Nothing happens without a selection. Otherwise the item finder opens for the selected
		// gear's type and rarity, with the required quantity.
		if (_selectedCard != null)
		{
			var itemFinderScreenComponent = RegisterComponent.GetComponent<UIItemFinderScreenComponent>("ItemFinderScreen");

			itemFinderScreenComponent.Open(_selectedCard.Gear.WeaponType, _selectedCard.Gear.RarityLevel, _selectedCard.GearSetRequirement.Quantity);
		}
	}

	public void OnSetButtonClicked()
	{
		if (CanUpgradeSet())
		{
			UpgradeSet();
		}
		else
		{
			// For equip all, cards that need the same gear type must not claim the same stock. The
			// first card of a type takes the Gear from GetGear and subtracts its requirement;
			// later cards of that type are added only if the remainder still covers them. For
			// example, with 5 in stock and two cards needing 3 each, the first is added, 2 remain,
			// and the second is skipped.
			List<Gear> gearExceptions = new List<Gear>();
			List<UICharacterScreenWeaponSetItemComponent> equipedCards = new List<UICharacterScreenWeaponSetItemComponent>();
			foreach (var card in _setWeaponCards.Where(c => c.CanEquip()))
			{
				var exception = gearExceptions.FirstOrDefault(g => g.IsSameGearType(card.Gear));
				if (exception != null)
				{
					if (exception.Quantity >= card.GearSetRequirement.Quantity)
					{
						equipedCards.Add(card);
						exception.Quantity -= card.GearSetRequirement.Quantity;
					}
				}
				else
				{
					exception = DataManager.Instance.CurrentPlayer.Inventory.GetGear(card.Gear.WeaponType, card.Gear.RarityLevel);
					equipedCards.Add(card);

					exception.Quantity -= card.GearSetRequirement.Quantity;
					gearExceptions.Add(exception);
				}
			}

			// Each chosen card's GearSetIndex identifies its slot in the request.
			var indexes = equipedCards.Select(c => c.GearSetIndex).ToList();
			EquipGears(indexes);
		}
	}

	public void OnEquipButtonClicked()
	{
		var indexes = new List<int>();
		// Requires _selectedCard to be set.
		indexes.Add(_selectedCard.GearSetIndex);

		EquipGears(indexes);
	}

	private void UpgradeSet()
	{
		// The waiting state, input blocker and VFX flag are all set before the request. On failure
		// they are undone at once; on success DelayedUpdateCharacter undoes them after the VFX.
		_setWaitingResponseComponent.EnableWaiting(true);
		RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(true);
		_inVFXAnim = true;
		ServiceLocator.Get<IGameLogicService>().UpgradeGearSet(_character, (result) =>
		{
			if (result == GameLogicResult.Success)
			{
				// Integer division picks the sound tier, capped at 2: levels 0 to 3 give 0, 4 to 7
				// give 1, and 8 or more give 2.
				int soundIndex = _character.GearSetLevel / 4;
				if (soundIndex > 2)
					soundIndex = 2;
                var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_UnlockUpgrade[soundIndex]);
                sfxEvent.SendSFXEvent();
				PlayEquipVFX();

				Messenger.Default.Send(new CharacterScreenGearSetUpgradedEvent ());

				// The tavern may not be registered, so it is only told about the level up when
				// found.
				var tavern = RegisterComponent.GetComponent<UITavern>("Tavern3D");
				if (tavern != null)
				{
					tavern.CharacterLevelUp(true);
				}

				DataTracker.Instance.OnGearSet(_character);
			}
			else
			{
				RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
				_inVFXAnim = false;
				_setWaitingResponseComponent.EnableWaiting(false);
			}
		});
	}

	private void EquipGears(List<int> gearSetIndexes)
	{
        // The sound plays before the request, whatever its result. Both waiting components are
        // enabled because the request can come from either the set button or the equip button.
        var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_Skill_Increase);
        sfxEvent.SendSFXEvent();

		_equipWaitingResponseComponent.EnableWaiting(true);
		_setWaitingResponseComponent.EnableWaiting(true);
		RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(true);
		_inVFXAnim = true;
		ServiceLocator.Get<IGameLogicService>().EquipGearSetSlots(_character, gearSetIndexes, (result) =>
		{
			if (result == GameLogicResult.Success)
			{
				PlayEquipVFX();
				Messenger.Default.Send(new CharacterScreenWeaponEquippedEvent());
				// The event carries the number of slots requested, not a count confirmed by the
				// result.
				Messenger.Default.Send(new CharacterGearEquippedEvent(gearSetIndexes.Count));
			}
			else
			{
				RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
				_inVFXAnim = false;
				_equipWaitingResponseComponent.EnableWaiting(false);
				_setWaitingResponseComponent.EnableWaiting(false);
			}
		});
	}

	private bool CanEquipAny()
	{
        return _setWeaponCards.Any(c => c.CanEquip());
	}

    private bool CanUpgradeSet()
    {
        // True only when the progression is non-null, non-empty, and every entry is true.
        return _character.CurrentGearSetProgression != null && _character.CurrentGearSetProgression.Count > 0 && _character.CurrentGearSetProgression.All(c => c);
    }

    private bool CanUpgradeGear(GearSetRequirement gearSetRequirement)
    {
	    Gear gear = DataManager.Instance.CurrentPlayer.Inventory.GetGear(gearSetRequirement.WeaponType, gearSetRequirement.RarityLevel);

	    // The check uses >=, so an exact match in stock is enough to equip.
	    return gear.Quantity >= gearSetRequirement.Quantity;
    }

	private void PlayEquipVFX()
	{
		for (int i = 0; i < equipVFXparticles.Length; i++)
		{
			equipVFXparticles[i].Play ();
		}

		for (int i = 0; i < equipVFXGO.Length; i++)
		{
			equipVFXGO[i].SetActive (true);
		}
		// Restarting the delay means only the latest coroutine's refresh runs.
		if (_delayedUpdateCharacterTask != null)
		{
			_delayedUpdateCharacterTask.Stop();
		}
		_inVFXAnim = true;
		_delayedUpdateCharacterTask = new Task (DelayedUpdateCharacter ());
	}

	private IEnumerator DelayedUpdateCharacter()
	{
		yield return new WaitForSeconds(_vfxTime);
		// The flag is cleared before UpdateCharacter, which would otherwise return without doing
		// anything.
		_inVFXAnim = false;
		_equipWaitingResponseComponent.EnableWaiting(false);
		_setWaitingResponseComponent.EnableWaiting(false);
		UpdateCharacter ();
		RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
	}

	public void EnableWeapons(bool enable, List<int> gearExceptionIndex)
	{
		for (int i = 0; i < _setWeaponCards.Count; i++)
		{
			// Indexes in gearExceptionIndex get the opposite setting. For example, enable false
			// with [1] disables every card except card 1.
			_setWeaponCards[i].EnableInput(gearExceptionIndex.Contains(i) ? !enable : enable);
		}
	}

	public void EnableSetButton(bool enable)
	{
		_setButton.isEnabled = enable;
	}

	public void EnableEquipButton(bool enable)
	{
		_equipButton.isEnabled = enable;
	}

	public void EnableFindButton(bool enable)
	{
		_findButton.isEnabled = enable;
	}

	public bool IsNotifierActive()
	{
		// Returns false for no character, a character not in the crew, a maxed character, or a
		// locked forge. Otherwise it returns true if the set can be upgraded, or if any unfilled
		// slot has enough stock or can be forged. Slots beyond the progression's Count are
		// ignored.
		if (_character == null || !_character.InCrew)
		{
			return false;
		}

		GearSet nextGearSet = _character.NextGearSet;
        if (nextGearSet == null || !DataManager.Instance.CurrentPlayer.Progression.ForgeUnlocked )
        {
            return false;
        }

		var weaponRequirements = nextGearSet.GearSetRequirements;
		bool canUpgradeNextGear = false;
		bool canForgeItem = false;
        for (int i = 0; i < weaponRequirements.Count; i++)
        {
        	if (_character.CurrentGearSetProgression.Count > i && !_character.CurrentGearSetProgression[i] && CanUpgradeGear(weaponRequirements[i]))
        	{
        		canUpgradeNextGear = true;
        	}
        	Gear gear = DataManager.Instance.CurrentPlayer.Inventory.GetGear(weaponRequirements[i].WeaponType, weaponRequirements[i].RarityLevel);
        	if (_character.CurrentGearSetProgression.Count > i && !_character.CurrentGearSetProgression[i] && DataManager.Instance.CurrentPlayer.Inventory.CanForge(gear.WeaponType, gear.RarityLevel))
        	{
        		canForgeItem = true;
			}
        }
		return CanUpgradeSet() || canUpgradeNextGear || canForgeItem;
	}
}
