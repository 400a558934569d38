/*
 * Shows one card-back object and sets the glow particle colour to match a loot item's rarity. Gear
 * uses the weapon card backs, while character shards and currency share the character card backs.
 * The _currentBack field remembers which back is showing, so each call hides the previous one
 * before it activates the new one. GetCurrentRenderer hands that same back's renderer to callers,
 * and returns null until the first update has picked one.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

public class CharacterWeaponCardBackgroundComponent : MonoBehaviour
{
	[SerializeField]
	private GameObject _characterCardCommon;

	[SerializeField]
	private GameObject _characterCardUncommon;

	[SerializeField]
	private GameObject _characterCardRare;

	[SerializeField]
	private GameObject _characterCardEpic;

	[SerializeField]
	private GameObject _characterCardLegendary;

	[SerializeField]
	private GameObject _characterCardUnique;

	[SerializeField]
	private GameObject _weaponCardCommon;

	[SerializeField]
	private GameObject _weaponCardUncommon;

	[SerializeField]
	private GameObject _weaponCardRare;

	[SerializeField]
	private GameObject _weaponCardEpic;

	[SerializeField]
	private GameObject _weaponCardLegendary;

	[SerializeField]
	private GameObject _weaponCardUnique;

	[SerializeField]
	private Color _glowColorCommon;

	[SerializeField]
	private Color _glowColorUncommon;

	[SerializeField]
	private Color _glowColorRare;

	[SerializeField]
	private Color _glowColorEpic;

	[SerializeField]
	private Color _glowColorLegendary;

	[SerializeField]
	private Color _glowColorUnique;

	[SerializeField]
	private ParticleSystem _glowParticleSystem;

	/// <summary>
	/// Holds the back shown by the last UpdateCardBackground call. It is null until that first
	/// call.
	/// </summary>
	private GameObject _currentBack;

	public void UpdateCardBackground(LootInfo loot)
	{
		if (_currentBack != null)
		{
			_currentBack.gameObject.SetActive(false);
		}
		if (loot.LootInfoType == LootInfoType.Gear)
		{
			// The cast relies on LootInfoType matching the runtime class: Gear is expected to be a
			// GearLootInfo.
			Gear gear = ((GearLootInfo)loot).Gear;
			switch (gear.RarityLevel)
			{
			case RarityLevel.Common:
				_currentBack = _weaponCardCommon;
				break;
			case RarityLevel.Uncommon:
				_currentBack = _weaponCardUncommon;
				break;
			case RarityLevel.Rare:
				_currentBack = _weaponCardRare;
				break;
			case RarityLevel.Epic:
				_currentBack = _weaponCardEpic;
				break;
			case RarityLevel.Legendary:
				_currentBack = _weaponCardLegendary;
				break;
			case RarityLevel.Unique:
				_currentBack = _weaponCardUnique;
				break;
			}
			SetGlowColor(gear.RarityLevel);
		}
		else if (loot.LootInfoType == LootInfoType.CharacterShards)
		{
			// Character shards share the character back set with currency, which is handled below.
			Character character = ((CharacterShards)loot).Character;
			SetCharacterRarityBack(character.Rarity);
			SetGlowColor(character.Rarity);
		}
		else if (loot.LootInfoType == LootInfoType.Currency)
		{
			// Currency takes its rarity from its visual data, not from the loot item itself.
			RarityLevel rarity = ((CurrencyLootInfo)loot).CurrencyVisual.Rarity;
			SetCharacterRarityBack(rarity);
			SetGlowColor(rarity);
		}
		_currentBack.gameObject.SetActive(true);
	}

	/// <summary>
	/// Only assigns _currentBack; the caller activates it. A rarity outside the six cases leaves
	/// the previous value in place.
	/// </summary>
	private void SetCharacterRarityBack(RarityLevel rarity)
	{
		switch (rarity)
		{
		case RarityLevel.Common:
			_currentBack = _characterCardCommon;
			break;
		case RarityLevel.Uncommon:
			_currentBack = _characterCardUncommon;
			break;
		case RarityLevel.Rare:
			_currentBack = _characterCardRare;
			break;
		case RarityLevel.Epic:
			_currentBack = _characterCardEpic;
			break;
		case RarityLevel.Legendary:
			_currentBack = _characterCardLegendary;
			break;
		case RarityLevel.Unique:
			_currentBack = _characterCardUnique;
			break;
		}
	}

	private void SetGlowColor(RarityLevel rarity)
	{
		// Skips the colour change when no glow particle system is assigned, so that reference is
		// optional.
		if (!(_glowParticleSystem == null))
		{
			switch (rarity)
			{
			case RarityLevel.Common:
				_glowParticleSystem.startColor = _glowColorCommon;
				break;
			case RarityLevel.Uncommon:
				_glowParticleSystem.startColor = _glowColorUncommon;
				break;
			case RarityLevel.Rare:
				_glowParticleSystem.startColor = _glowColorRare;
				break;
			case RarityLevel.Epic:
				_glowParticleSystem.startColor = _glowColorEpic;
				break;
			case RarityLevel.Legendary:
				_glowParticleSystem.startColor = _glowColorLegendary;
				break;
			case RarityLevel.Unique:
				_glowParticleSystem.startColor = _glowColorUnique;
				break;
			}
		}
	}

	/// <summary>
	/// Lets callers reach the renderer of the active back, for example to change its material.
	/// </summary>
	public Renderer GetCurrentRenderer()
	{
		if (_currentBack != null)
		{
			return _currentBack.renderer;
		}
		return null;
	}
}
