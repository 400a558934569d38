/*
 * Fills a character portrait card from a CharacterComponent and passes tooltip gestures on to the
 * shared character tooltip.
 */
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.AssetBundles;

/// <summary>
/// Character portrait card. Its sticky tooltip opens on press and closes on release; a tap (NGUI's OnClick) raises
/// EHUDEvents.CameoClicked, which shows its character's grid face.
/// </summary>
public class CameoComponent : MonoBehaviour, ITooltipable
{
	[SerializeField]
	private UITexture _portraitTexture;
	[SerializeField]
	private UISprite _frameSprite;
	[SerializeField]
	private UISprite _backgroundSprite;
	[SerializeField]
	private GameObject _inComboGO;
	[SerializeField]
	private UISprite _factionSprite;
	
	[SerializeField]
	private GameObject _statsGO;
	[SerializeField]
	private UILabel _levelLabel;
	[SerializeField]
	private UILabel _powerLabel;

	private CharacterComponent _charComp;
	public CharacterComponent CharComp { get { return _charComp; } }

	/// <summary>
	/// Looked up by name in Start and may be null, so both tooltip callbacks check it first.
	/// </summary>
	private UICharacterTooltipComponent _characterTooltip;
	
	bool ITooltipable.IsSticky
	{
		get { return true; }
	}
	
	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (_characterTooltip == null)
			return;
		
		if (tooltipInfo.Pressed)
		{
			_characterTooltip.Open(_charComp);
		}
		else
		{
			_characterTooltip.Close();
		}
	}
	
	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_characterTooltip != null)
		{
			TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
		}
	}

	// Use this for initialization
	void Start () 
	{
		// This assigns the layer index, replacing whatever layer the object started on.
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		
		// The combo marker starts hidden until SetInCombo shows it.
		_inComboGO.SetActive(false);
		_characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
	}

	void OnClick()
	{
		EHUDEvents.CameoClicked(this);
	}

	private void UpdateSprites()
	{
		_frameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(_charComp.Character.Rarity);
		_backgroundSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(_charComp.Character.Rarity);
	}

	/// <summary>
	/// Must be called before the card is tapped or opens its tooltip, since both pass _charComp on.
	/// The frame and background follow the character's rarity through SpriteInfos.
	/// </summary>
	public void SetCharacter(CharacterComponent charComp, bool showStats)
	{
		_charComp = charComp;
		_portraitTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _charComp.Character.Skin.CameoPortrait, typeof(Texture)) as Texture;
		UpdateSprites();

		_statsGO.SetActive(showStats);

		_factionSprite.spriteName = charComp.Character.Profile.Faction.MediumIconName;

		// When showStats is false the labels keep their earlier text, but their parent object is
		// hidden. For a level-12 character the level label reads the localized abbreviation, a
		// space, then 12.
		if (showStats)
		{
			_levelLabel.text = Localization.GetString("UI_Level_Abbr_loc") + " " + charComp.Character.Level;
			_powerLabel.text = Localization.GetString("UI_Power_Abbr_loc") + " " + charComp.Character.TotalPOW;
		}
	}
	
	public void SetInCombo(bool inCombo)
	{
		_inComboGO.SetActive(inCombo);
	}
}
