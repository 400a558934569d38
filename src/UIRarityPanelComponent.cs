/*
 * Shows a character's rarity as a row of six gem sprites with a localized rarity label, and opens
 * a shards tooltip while the panel is pressed. The tooltip and PlayFx both read the character
 * stored by SetCharacter, so SetCharacter has to run before either of them can act on a character.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using System;
using UnityEngine;
using Color = UnityEngine.Color;

public class UIRarityPanelComponent : MonoBehaviour, ITooltipable
{
	[SerializeField]
	private UISprite[] _rarityGems;

	[SerializeField]
	private UILabel _rarityField;

	private Character _character;

	private UICharacterShardsTooltipComponent _tooltip;

	private string[] _rarityGemOriginalName;

	[SerializeField]
	private GameObject _upgradeMeterFXPrefab;

	private GameObject _upgradeMeterFX;

	private Component[] _ps;

	bool ITooltipable.IsSticky
	{
		get
		{
			return false;
		}
	}

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (_character != null)
		{
			if (tooltipInfo.Pressed)
			{
				_tooltip = RegisterComponent.GetComponent<UICharacterShardsTooltipComponent>("CharacterShardsTooltip");
				_tooltip.Open(_character, tooltipInfo.Position);
				_tooltip.gameObject.SetActive(true);
			}
			else if (_tooltip != null)
			{
				_tooltip.Close();
			}
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_tooltip != null)
		{
			TooltipHelper.SetScale(_tooltip.Root, tooltipInfo);
		}
	}

	/// <summary>
	/// The original sprite names are saved once so SetRarity can restore them after swapping in the
	/// greyscale sprite. _rarityGems needs at least six entries.
	/// </summary>
	private void Awake()
	{
		base.gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		_character = null;
		_rarityGemOriginalName = new string[6];
		for (int i = 0; i < 6; i++)
		{
			_rarityGemOriginalName[i] = _rarityGems[i].spriteName;
		}
	}

	/// <summary>
	/// A null character is ignored and the previously set character stays.
	/// </summary>
	public void SetCharacter(Character c, bool animated = false)
	{
		if (c == null)
		{
			return;
		}
		SetRarity(c.Rarity, c.GetLocalizedRarity(), animated);
		_character = c;
	}

	/// <summary>
	/// Example for rarity value 2: gems 0 and 1 keep their sprite at 60% white, and gem 2 is full
	/// white. If animated is set, gem 2 pulses to 1.5 scale over 0.25 s, ping-pong, repeated twice.
	/// Gems 3 to 5 show the greyscale sprite at 60%.
	/// </summary>
	private void SetRarity(RarityLevel r, string rString, bool animated = false)
	{
		int rarityIndex = (int)r;
		_rarityField.text = rString;
		for (int i = 0; i < 6; i++)
		{
			if (i < rarityIndex)
			{
				_rarityGems[i].spriteName = _rarityGemOriginalName[i];
				_rarityGems[i].color = Color.white * 0.6f;
			}
			else if (i == rarityIndex)
			{
				_rarityGems[i].spriteName = _rarityGemOriginalName[i];
				_rarityGems[i].color = Color.white;
				if (animated)
				{
					LTDescr tween = LeanTween.scale(_rarityGems[i].gameObject, Vector3.one * 1.5f, 0.25f);
					tween.setEase(LeanTweenType.easeOutQuad);
					tween.setLoopPingPong();
					tween.setRepeat(2);
				}
			}
			else
			{
				_rarityGems[i].spriteName = "Tex_RarityGem_Greyscale";
				_rarityGems[i].color = Color.white * 0.6f;
			}
		}
	}

	public Transform GetGemTransform(RarityLevel rarity)
	{
		return _rarityGems[(int)rarity].transform;
	}

	/// <summary>
	/// The effect object is created on the first call under "CharacterRarity" and reused
	/// afterwards. It is moved onto the gem for the stored character's rarity, and its particle
	/// systems are restarted.
	/// </summary>
	public void PlayFx(RarityLevel rarity)
	{
		if (_upgradeMeterFX == null)
		{
			_upgradeMeterFX = UnityEngine.Object.Instantiate(_upgradeMeterFXPrefab) as GameObject;
			Transform component = RegisterComponent.GetComponent<Transform>("CharacterRarity");
			_upgradeMeterFX.transform.ReParent(component);
		}
		_upgradeMeterFX.transform.position = _rarityGems[(int)_character.Rarity].transform.position;
		_ps = _upgradeMeterFX.GetComponentsInChildren<ParticleSystem>();
		Component[] ps = _ps;
		foreach (ParticleSystem particleSystem in ps)
		{
			particleSystem.Play();
		}
	}
}
