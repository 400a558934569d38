/*
 * Thin wrapper over one crew slot and one camera. Characters are shown, levelled up or removed
 * through the slot, and the camera is reparented to either the character-screen anchor or the
 * unlock anchor.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UITavern : MonoBehaviour
{
	[SerializeField]
	private UICrewSlot _slot;

	[SerializeField]
	private Transform _camera;

	[SerializeField]
	private Transform _characterScreenCamAnchor;

	[SerializeField]
	private Transform _characterUnlockCamAnchor;

	/// <summary>
	/// Reads the slot's current character, which callers use to restore it later.
	/// </summary>
	public Character Character
	{
		get
		{
			return _slot.Character;
		}
	}

	public void ShowCharacter(Character character)
	{
		_slot.AddCharacterInSlot(character);
	}

	public void CharacterLevelUp(bool cut = true)
	{
		_slot.CharacterLevelUp(cut);
	}

	public void UpdateEquippedWeapons()
	{
		_slot.UpdateEquippedWeapons();
	}

	public void HideCharacter()
	{
		_slot.EmptySlot();
		_slot.OnClose();
	}

	public void SwitchCamForCharacterScreen()
	{
		_camera.transform.ReParent(_characterScreenCamAnchor);
	}

	public void SwitchCamForCharacterUnlock()
	{
		_camera.transform.ReParent(_characterUnlockCamAnchor);
	}
}
