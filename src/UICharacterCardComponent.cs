/*
 * Displays one character as a card with portrait, rarity frame and background, faction flag, and
 * level and power labels. Init fills all of these and passes the character on to an optional
 * tooltipable child. Clicks are reported through ClickedEvent with the card as argument. A click
 * is dropped while that tooltipable reports an open tooltip. Owners can turn tooltips off, hide
 * the stats, or push the collider depth so that stacked cards do not fight over input.
 */
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.AssetBundles;

public class UICharacterCardComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel	_levelLabel;
	[SerializeField]
	private UILabel	_powerLabel;

	[SerializeField]
	private UITexture		_portraitTexture;
	[SerializeField]
	private UISprite		_frameSprite;
	[SerializeField]
	private UISprite		_backgroundSprite;
    [SerializeField]
    protected UISprite _factionFlagSprite;

	[SerializeField]
	protected CharacterTooltipable _characterTooltipable;

	private Lorrorio.SabersEdge.Data.Character _character;
	/// <summary>
	/// Created with the card, so owners can add listeners before Init.
	/// </summary>
	private UICharacterCardClickedEvent	_clickedEvent = new UICharacterCardClickedEvent();
	public Lorrorio.SabersEdge.Data.Character Character { get { return _character; } }
	public UICharacterCardClickedEvent ClickedEvent { get { return _clickedEvent; } }
	
	/// <summary>
	/// Init character card with a character
	/// </summary>
	public void Init(Lorrorio.SabersEdge.Data.Character character, bool showLockTraitsInTooltip = false)
	{
		_character = character;

		if (_characterTooltipable != null)
		{
			// The tooltipable is optional; the lock-traits flag only reaches the tooltip through
			// it.
			_characterTooltipable.Init(_character, showLockTraitsInTooltip);
		}

		// Labels read as the localized abbreviation, a space, then the number, for example the
		// level abbreviation followed by 12.
		_levelLabel.text = Localization.GetString ("UI_Level_Abbr_loc") + " " + _character.Level.ToString();
		_powerLabel.text = Localization.GetString ("UI_Power_Abbr_loc") + " " + _character.TotalPOW.ToString();

		_portraitTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset (BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof(Texture)) as Texture;
		_frameSprite.spriteName = SpriteInfos.GetCardFrameForRarity (_character.Rarity);
		_backgroundSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity (_character.Rarity);
        _factionFlagSprite.spriteName = _character.Profile.Faction.MediumIconName;

        // Init always shows the stats again, undoing an earlier ShowStats(false).
        ShowStats(true);
	}

	/// <summary>
	/// Disable or enable tooltipable
	/// </summary>
	public void SetTooltipable(bool isTooltipable)
	{
		if (_characterTooltipable != null)
		{
			_characterTooltipable.enabled = isTooltipable;
		}
	}

	/// <summary>
	/// Set collider depth, to fix multiple cards colliders overlaping
	/// </summary>
	public void SetColliderDepth(float depth)
	{
		// The collider is taken from the tooltipable's GameObject, so this method expects
		// _characterTooltipable to be assigned, unlike the other methods here.
		BoxCollider boxCollider = _characterTooltipable.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			// Only the z of the center changes; x and y are kept, so the click area stays in place
			// on screen.
			boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y, depth);
		}
	}

	/// <summary>
	/// NGUI click callback
	/// </summary>
	private void OnClick()
	{
		// A click that ends while the tooltip is still open is not reported, so inspecting a card
		// does not also select it.
		if (_characterTooltipable == null || !_characterTooltipable.IsTooltipOpen())
		{
			_clickedEvent.Invoke (this);
		}
	}

    public void ShowStats(bool show)
    {
        _levelLabel.gameObject.SetActive(show);
        _powerLabel.gameObject.SetActive(show);
    }
}
