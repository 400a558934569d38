/*
 * Shows a team's name, its characters in a fixed list of card slots, and their summed power.
 * InitWithTeam fills the slots in order, and empty slots at or beyond maxCharacters get true as
 * their second Init argument. AddToTeam fills the first empty slot. RemoveFromTeam shifts the
 * later slots left so that filled slots stay packed at the front. Slot clicks are subscribed in
 * Awake, unsubscribed in OnDestroy, and re-raised through CharacterCardClickedEvent only while
 * input is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.WorldMap;

public class UIPrefightTeamComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel									_teamNameLabel;
	[SerializeField]
	private UILabel									_powerLabel;
	[SerializeField]
	private List<UIPrefightCharacterCardSlotComponent>	_characterCardSlots;

	private bool												_inputEnabled;
	private PrefightCharacterCardClickedEvent					_characterCardClickedEvent	= new PrefightCharacterCardClickedEvent();
	private int													_maxCharacters;

	public PrefightCharacterCardClickedEvent	CharacterCardClickedEvent
	{
		get { return _characterCardClickedEvent; }
	}
	public int									Count
	{
		// Counts filled slots, not slot capacity.
		get { return _characterCardSlots.Where((UIPrefightCharacterCardSlotComponent c) =>  c.Character != null).Count(); }
	}
	
	private void	Awake()
	{
		foreach (UIPrefightCharacterCardSlotComponent slot in _characterCardSlots)
		{
			slot.ClickedEvent.AddListener(OnCharacterCardClicked);
		}
	}

	private void	OnDestroy()
	{
		foreach (UIPrefightCharacterCardSlotComponent slot in _characterCardSlots)
		{
			slot.ClickedEvent.RemoveListener(OnCharacterCardClicked);
		}
	}

	public void	InitWithTeam(string name, List<Character> characters, int maxCharacters)
	{
		_teamNameLabel.text = name;
		_maxCharacters = maxCharacters;
		// Characters beyond the slot count are ignored. With 5 slots, 3 characters and max 4,
		// slots 0-2 get characters, slot 3 is empty with false, and slot 4 is empty with true.
		for (int i = 0; i < _characterCardSlots.Count; i++)
		{
			if (i < characters.Count)
			{
				_characterCardSlots[i].Init(characters[i], false);
			}
			else
			{
				_characterCardSlots[i].Init(null, i >= _maxCharacters);
			}
		}
		UpdatePower();
	}

	public void		AddToTeam(Character character)
	{
		if (character == null)
		{
			return;
		}
		// When no slot is empty the character is dropped silently, but power is still recomputed.
		UIPrefightCharacterCardSlotComponent firstSlot = _characterCardSlots.FirstOrDefault((UIPrefightCharacterCardSlotComponent slot) => slot.Character == null);
		if (firstSlot != null)
		{
			firstSlot.Init(character, false);
		}
		UpdatePower();
	}

	public void		RemoveFromTeam(Character character)
	{
		if (character == null)
		{
			return;
		}
		for (int i = 0; i < _characterCardSlots.Count; i++)
		{
			UIPrefightCharacterCardSlotComponent itemSlot = _characterCardSlots[i];
			// Matches by Id rather than by reference, and only the first match is removed.
			if (itemSlot.Character != null && itemSlot.Character.Id == character.Id)
			{
				ShiftLeftFromStartingIndex(i);
				break;
			}
		}
		UpdatePower();
	}

	private void		UpdatePower()
	{
		// Sums TotalPOW over the filled slots only, so an empty team shows 0.
		_powerLabel.text = string.Format("{0} {1}", Localization.GetString("UI_Power_Abbr_loc"), _characterCardSlots.Where((UIPrefightCharacterCardSlotComponent c) =>  c.Character != null).Select((UIPrefightCharacterCardSlotComponent c) => c.Character.TotalPOW).Sum());
	}

	private void		ShiftLeftFromStartingIndex(int index)
	{
		// Each slot takes its right neighbour's character, and the last slot is cleared. Removing
		// A from [A,B,C] gives [B,C,empty], and each slot's flag is recomputed from its index.
		for (; index < _characterCardSlots.Count - 1; index++)
		{
			_characterCardSlots[index].Init(_characterCardSlots[index + 1].Character, index >= _maxCharacters);
		}
		_characterCardSlots[index].Init(null, index >= _maxCharacters);
	}

	public void		SetInputEnabled(bool enabled)
	{
		_inputEnabled = enabled;
		foreach (UIPrefightCharacterCardSlotComponent slot in _characterCardSlots)
		{
			slot.SetInputEnabled(enabled);
		}
	}

	private void	OnCharacterCardClicked(Character character)
	{
		// Clicks arriving while input is disabled are dropped.
		if (_inputEnabled)
		{
			_characterCardClickedEvent.Invoke(character);
		}
	}
}
