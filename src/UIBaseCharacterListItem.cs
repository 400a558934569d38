/*
 * Card in a character list that shows either a character or an empty slot. Init first resets the
 * card through OnDespawned, then finds the UI camera and the shared character tooltip, and fills
 * in the portrait and faction or shows the empty card. UpdateCharacter applies the rarity sprites.
 * Crew-updated messages rerun this through the overridable OnUpdateCharacter. Tooltip gestures
 * open and close the shared tooltip and suppress the click that would otherwise follow a long
 * press; subclasses react to selection by overriding OnCardClicked.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.AssetBundles;
using Lorrorio.Core;

/// <summary>
/// UI element that represents a character in a character list
/// </summary>
public class UIBaseCharacterListItem : MonoBehaviour, ITooltipable
{
	[SerializeField]
	protected UITexture PortraitIcon;

	[SerializeField]
	protected GameObject CharacterCardGO;
	
	[SerializeField]
	protected GameObject EmptyCardGO;
	
	[SerializeField]
    protected GameObject    _levelIconGO;

    [SerializeField]
    protected UISprite _frameSprite;
    [SerializeField]
    protected UISprite _backgroundSprite;
	[SerializeField]
    protected UISprite _levelBackgroundSprite;
	[SerializeField]
	protected UISprite _factionIcon;

	/// <summary>
	/// Null means the slot is empty; Init sets _isEmpty from this.
	/// </summary>
	protected Lorrorio.SabersEdge.Data.Character	_character;
	private UICharacterTooltipComponent	_characterTooltip;
	protected Camera	_uiCamera;

	protected bool	_dead;
	protected bool	_isActive;
    
	protected bool _isSelected;
	public bool IsSelected { get { return _isSelected; } }

	protected bool _isEmpty;
	
	/// <summary>
	/// Cleared when a tooltip press starts, so releasing after a long press does not count as a
	/// card click; the next press sets it again.
	/// </summary>
	protected bool _isClickEnabled = true;
    protected bool _canSelect = true;

    bool ITooltipable.IsSticky
    {
        get { return false; }
    }

    public bool CanSelect
    {
        get { return _canSelect; }
        set { _canSelect = value; }
    }

    public Lorrorio.SabersEdge.Data.Character Character
    {
        get { return _character; }
        set { _character = value; }
    }

    /// <summary>
    /// Init or reinit character in list element
    /// </summary>
    public virtual void Init(Lorrorio.SabersEdge.Data.Character character)
    {
        // Resets texture, layer and the message subscription first, so calling Init again on a
        // reused card never registers the crew handler twice.
        OnDespawned();

        _character = character;
		// The layer is assigned here; OnDespawned sets it back to 2DUI.
		gameObject.layer = LayerMask.NameToLayer ("Tooltipable");

        _uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
		// The tooltip is shared and found by its registered name; when nothing is found, gestures
		// do nothing.
		_characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");

		_isEmpty = _character == null;
        
        // An empty slot hides the character card, level icon and faction icon. UpdateCharacter
        // below then changes nothing because it checks for null.
        if(_character == null)
        {
            CharacterCardGO.SetActive(false);
            EmptyCardGO.SetActive(true);
            _levelIconGO.SetActive(false);
			_factionIcon.gameObject.SetActive(false);
        }
        else
        {
            PortraitIcon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof(Texture)) as Texture;
			_factionIcon.gameObject.SetActive(true);
			_factionIcon.spriteName = character.Profile.Faction.MediumIconName;
        }

        UpdateCharacter();

        // Registered after the unregister inside OnDespawned, so each live card holds at most one
        // subscription; OnDespawned and OnDestroy remove it.
        Messenger.Default.Register<OnPlayerCrewUpdatedEvent>(this, OnCrewUpdated);
    }

    private void OnCrewUpdated(OnPlayerCrewUpdatedEvent evt)
    {
        // Routed through the virtual method so subclasses can refresh extra data when the crew
        // changes.
        OnUpdateCharacter();
    }

	private void UpdateCharacter()
	{
		if (_character != null)
		{
            CharacterCardGO.SetActive(true);
            // Optional references use Unity's object truth test, so unassigned empty-card and
            // level-icon objects are skipped; CharacterCardGO and the sprites are required.
            if (EmptyCardGO)
			{
				EmptyCardGO.SetActive(false);
			}

            if(_levelIconGO)
            {
                _levelIconGO.SetActive(true);
            }

            // Frame, background and level background all come from the character's rarity.
            _frameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
            _backgroundSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);
            if(_levelBackgroundSprite)
            {
                _levelBackgroundSprite.spriteName = SpriteInfos.GetLevelIconBackgroundForRarity(_character.Rarity);
            }
		}
	}

    protected virtual void OnUpdateCharacter()
    {
        UpdateCharacter();
    }

	/// <summary>
	/// NGUI click callback
	/// </summary>
	public void OnClick()
	{
        // Both conditions must hold: selection allowed by the owner, and the current press not
        // turned into a tooltip gesture.
        if(_canSelect && _isClickEnabled)
        {
            OnCardClicked();
        }
	}

	protected void DisableCurrentClick()
	{
		_isClickEnabled = false;
	}
	
	public virtual void OnPress(bool pressed)
	{
		if (pressed)
		{
			// Only the start of a press re-enables clicking; a release leaves the flag as the
			// tooltip gesture set it.
			_isClickEnabled = true;
		}
	}
	
	/// <summary>
	/// NGUI card clicked callback
	/// </summary>
	public virtual void OnCardClicked()
	{
	}

	/// <summary>
	/// Tooltipable event forwarded by NGUIHelper
	/// </summary>
	public virtual void OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (tooltipInfo.Pressed)
		{
            // Clearing the click flag here keeps OnClick from firing OnCardClicked when the long
            // press ends.
            DisableCurrentClick();

            if (_characterTooltip != null)
            {
                // An empty slot still opens the tooltip, passing a null character.
                _characterTooltip.Open(_character, tooltipInfo.Position, false);
            }
		}
		else
		{
            if (_characterTooltip != null)
            {
                _characterTooltip.Close ();
            }
		}
	}
	
	/// <summary>
	/// Tooltipable event forwarded by NGUIHelper
	/// </summary>
	public virtual void OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_characterTooltip != null)
		{
			TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
		}
	}
	
	/// <summary>
	/// Character removed from crew callback
	/// </summary>
	public virtual void OnDespawned()
	{
		// Clears the portrait and puts the whole hierarchy back on the 2DUI layer, so a despawned
		// card stops taking tooltip gestures until Init runs again.
		PortraitIcon.mainTexture = null;
		gameObject.SetLayerRecursively(LayerMask.NameToLayer("2DUI"));

        Messenger.Default.Unregister<OnPlayerCrewUpdatedEvent>(this, OnCrewUpdated);
	}

    /// <summary>
    /// Monobehaviour.OnDestroy
    /// </summary>
    public void OnDestroy()
    {
        // Also unregisters here, because a card can be destroyed without ever being despawned.
        Messenger.Default.Unregister<OnPlayerCrewUpdatedEvent>(this, OnCrewUpdated);
    }
}
