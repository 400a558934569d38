/*
 * Shows a gear's icon, rarity background and quantity, opens a gear tooltip while a gesture is
 * held, and passes taps to the overridable OnCardClicked. Clicks are armed on press and disarmed
 * when a tooltip opens. SetGear can put the icon on a different atlas. The first swap saves the
 * icon's own atlas so that OnCardDespawned can put it back when the card is reused.
 */
using UnityEngine;

public class UIBaseGearCardComponent : MonoBehaviour, ITooltipable
{
    public UISprite Background;
    public UISprite GearIcon;

    [SerializeField]
    protected UILabel _quantityLabel;

    protected Gear _gear;

    protected bool _isClickEnabled;

    private UIGearCardTooltipComponent _gearTooltip;

    private UIAtlas _defaultAtlas;

    private bool _hasDefaultAtlas;

    bool ITooltipable.IsSticky
    {
        get { return false; }
    }

    public Gear Gear
    {
        get { return _gear; }
    }

    protected void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("Tooltipable");

        _gearTooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
    }

    public virtual void SetGear(Gear gear, UIAtlas atlas = null)
    {
        _gear = gear;

        if (atlas != null)
        {
            // The original is saved only once, before the first swap. A later swap to another
            // atlas therefore never replaces the saved original with a borrowed atlas.
            if (!_hasDefaultAtlas)
            {
                _defaultAtlas = GearIcon.atlas;
                _hasDefaultAtlas = true;
            }
            GearIcon.atlas = atlas;
        }

        // The gear is read right away, so it must not be null. Without an atlas argument, the icon
        // keeps whatever atlas it currently has.
        GearIcon.spriteName = gear.IconNameModel2D;
        string spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity(gear.RarityLevel);
        Background.spriteName = spriteName;
        _quantityLabel.text = gear.Quantity.ToString();
    }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        // A hidden icon gets no tooltip, even while the card itself receives gestures.
        if (!GearIcon.isVisible || _gearTooltip == null)
        {
            return;
        }

        if (tooltipInfo.Pressed)
        {
            // Disarming here stops the release of this press from also firing OnCardClicked.
            DisableCurrentClick();
            _gearTooltip.Open(_gear.WeaponType, _gear.RarityLevel, tooltipInfo.Position);
        }
        else
        {
            _gearTooltip.Close();
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if (_gearTooltip != null)
        {
            TooltipHelper.SetScale(_gearTooltip.transform, tooltipInfo);
        }
    }

    public void OnClick()
    {
        if (_isClickEnabled)
        {
            OnCardClicked();
        }
    }

    /// <summary>
    /// Restores the default atlas in place of any set by SetGear, so a reused card does not keep it.
    /// </summary>
    public virtual void OnCardDespawned()
    {
        // If no atlas was ever passed to SetGear, there is nothing to restore. The flag stays set
        // afterwards, so later swaps keep the first saved atlas as the default.
        if (_hasDefaultAtlas)
        {
            GearIcon.atlas = _defaultAtlas;
        }
    }

    private void DisableCurrentClick()
    {
        _isClickEnabled = false;
    }

    public virtual void OnPress(bool pressed)
    {
        if (pressed)
        {
            _isClickEnabled = true;
        }
    }

    public virtual void OnCardClicked() { }

    public void ShowQuantity(bool show)
    {
        // Only the label's visibility changes; SetGear still writes the quantity text while it is
        // hidden.
        _quantityLabel.gameObject.SetActive(show);
    }
}
