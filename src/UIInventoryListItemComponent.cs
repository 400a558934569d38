/*
 * Shows one gear entry in an upgrade or forge selection list. It keeps its own count of the item,
 * which can be lowered apart from the gear's stored quantity, and tints, darkens or fades the
 * card's cached sprites and labels. It also raises InventoryItemSelected when a click passes its
 * guards. Init caches the card's child widgets once, resets the card and applies the maxed banner.
 * UpdateSelection then sorts the gear against a target rarity: below, at or above. That sets the
 * card's tint, whether it can be selected, the requirement text and the item finder button. The
 * _maxed and _isFull flags decide whether the insufficient-quantity banner and the forge-now
 * marker may be changed.
 */
using System.Collections.Generic;
using System.Text;
using Lorrorio.Localization;
using UnityEngine;

public class UIInventoryListItemComponent : UIWeaponTypeListItemComponent
{
    [SerializeField]
    private Color _darkColor;

    [SerializeField]
    private GameObject _forgeNowGO;

    [SerializeField]
    private UILabel _requirementLabel;

    [SerializeField]
    private GameObject _finderButtonRoot;

    /// <summary>
    /// Local count shown on the card; DecrementQuantity lowers it without touching _gear.Quantity,
    /// and ResetItem copies the gear's value back.
    /// </summary>
    private int _quantity;

    private bool _maxed;

    private bool _isFull;

    private string _ForgeMaxed = Localization.GetString("UI_Forge_Maxed");

    private string _ForgeFull = Localization.GetString("UI_Forge_Full");

    private string _ForgeReady = Localization.GetString("UI_Forge_Full_Slot");

    private string _ForgeNow = Localization.GetString("UI_Forge_ForgeNow");

    private string _ForgeRequired = Localization.GetString("UI_Forge_Required");

    private string _InsufficientQuantity = Localization.GetString("UI_Forge_InsufficientQuantity");

    private Lorrorio.SabersEdge.WorldMap.InventoryItemSelectedEvent _inventoryItemSelected = new Lorrorio.SabersEdge.WorldMap.InventoryItemSelectedEvent();

    public float GhostedAlpha = 0.5f;

    /// <summary>
    /// Card widgets cached by Init on first use; tinting and fading act only on these, with the
    /// banner sprite and banner label left out.
    /// </summary>
    private List<UISprite> _sprites = new List<UISprite>();
    private List<UILabel> _labels = new List<UILabel>();

    private bool _canSelect = true;

    private bool _finderEnabled = true;
    
    public Lorrorio.SabersEdge.WorldMap.InventoryItemSelectedEvent InventoryItemSelected
    {
        get
        {
            return _inventoryItemSelected;
        }
    }

    public int Quantity
    {
        get
        {
            return _quantity;
        }
    }

    /// <summary>
    /// The banner is cleared first. The method returns early for null gear, a zero quantity, or
    /// gear above the target rarity, so those cards keep their current tint. Otherwise the card is
    /// darkened when full and set back to white when not.
    /// </summary>
    public void SetFull(bool full, Lorrorio.SabersEdge.Data.RarityLevel targetRarity)
    {
        _isFull = full;
        SetBanner(false, string.Empty);

        if (_gear == null || _gear.Quantity == 0 ||
            (int)_gear.RarityLevel > (int)targetRarity)
        {
            return;
        }
        
        SetDark(_isFull);
    }

    private void SetHasEnoughItems(bool hasEnoughItems)
    {
        // Neither the banner nor the forge-now marker changes while the card is maxed or full, so
        // those states keep their own banner text.
        if (!_maxed && !_isFull)
        {
            SetBanner(!hasEnoughItems, _InsufficientQuantity);
            if (_forgeNowGO != null)
            {
                _forgeNowGO.SetActive(hasEnoughItems);
            }
        }
    }

    private void SetIsTargetRarity(int requiredCount)
    {
        UpdateQuantityLabel();
        if (_requirementLabel != null)
        {
            // Shows held count over required count, e.g. 3 held and 5 required reads "3/5".
            _requirementLabel.text = string.Format("{0}/{1}", _quantity, requiredCount);
            _requirementLabel.gameObject.SetActive(true);
        }
    }

    private void SetMaxed(bool maxed)
    {       
        SetBanner(maxed, _ForgeMaxed);
    }

    /// <summary>
    /// Reuses the inherited in-use object as a banner; nothing changes unless both that object and
    /// the gear are set.
    /// </summary>
    private void SetBanner(bool active, string text)
    {
        if (_inUseGO != null && _gear != null)
        {
            if (_unusableLabel != null)
            {
                _unusableLabel.text = text;
            }
            _inUseGO.SetActive(active);
        }
    }

    public bool CanSelect
    {
        get
        {
            return _canSelect;
        }
        set
        {
            _canSelect = value;
        }
    }
    
    public override void Init(Gear gear, UIAtlas atlas)
    {
        _gear = gear;

        // With no gear only the base setup runs: no widget caching, tutorial check or maxed
        // banner.
        if (_gear == null)
        {
            base.Init(gear, atlas);
            return;
        }

        _finderEnabled = DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(11);
        // Legendary gear counts as maxed: it gets the maxed banner and ignores clicks.
        _maxed = _gear.RarityLevel == Lorrorio.SabersEdge.Data.RarityLevel.Legendary;


        // The Count check makes caching happen once, so a card set up again does not add the same
        // widgets twice.
        if (_gearCard != null && _sprites.Count == 0)
        {
            _sprites.AddRange(_gearCard.GetComponentsInChildren<UISprite>(true));
            if (_inUseGO != null)
            {
                UISprite inRangeSprite = _inUseGO.GetComponent<UISprite>();
                if (inRangeSprite != null)
                {
                    // The banner sprite is left out so darkening and fading never recolour the
                    // banner.
                    _sprites.Remove(inRangeSprite);
                }
            }
        }

        if (_gearCard != null && _labels.Count == 0)
        {
            _labels.AddRange(_gearCard.GetComponentsInChildren<UILabel>(true));
            if (_unusableLabel != null)
            {
                _labels.Remove(_unusableLabel);
            }
        }

        if (_requirementLabel != null)
        {
            _requirementLabel.gameObject.SetActive(false);
        }

        if (_forgeNowGO != null) 
        {
            _forgeNowGO.SetActive(false);
        }

        // ResetItem runs before base.Init, and SetMaxed runs last, so the maxed banner is the
        // final state Init leaves.
        ResetItem();
        base.Init(gear, atlas);
        SetMaxed(_maxed);
    }

    public override void OnCardDespawned()
    {
        // Listeners are dropped so a card reused from a pool does not report clicks to subscribers
        // from its earlier use.
        _inventoryItemSelected.RemoveAllListeners();
        base.OnCardDespawned();
    }

    protected void OnDestroy()
    {
        _inventoryItemSelected.RemoveAllListeners();

        if (_sprites != null)
        {
            _sprites.Clear();
        }

        if (_labels != null)
        {
            _labels.Clear();
        }
    }

    /// <summary>
    /// A click is reported only when the card is not maxed, not empty and selectable.
    /// </summary>
    public override void OnCardClicked()
    {
        if (_maxed)
        {
            return;
        }

        if (Empty)
        {
            return;
        }

        if (!CanSelect)
        {
            return;
        }

        _inventoryItemSelected.Invoke(this);
    }

    public void ResetItem()
    {
        if (_gear != null)
        {
            _quantity = _gear.Quantity;
            UpdateQuantityLabel();
            foreach (UISprite sprite in _sprites)
            {
                sprite.color = Color.white;
            }
            CanSelect = true;
        }
    }

    /// <summary>
    /// No lower bound; the label can show a negative count if this runs more often than the item
    /// was held.
    /// </summary>
    public void DecrementQuantity()
    {
        _quantity--;
        UpdateQuantityLabel();
    }

    private void UpdateQuantityLabel()
    {
        _quantityLabel.text = _quantity.ToString();
    }

    /// <summary>
    /// Sets both the gear's stored quantity and the local count but does not refresh the label.
    /// </summary>
    public void UpdateQuantity(int quantity)
    {
        _gear.Quantity = quantity;
        _quantity = quantity;
    }

    public void SetGhosted(bool ghosted)
    {
        foreach (var item in _sprites)
        {
            item.alpha = ghosted ? GhostedAlpha : 1f;
        }
        foreach (var item in _labels)
        {
            item.alpha = ghosted ? GhostedAlpha : 1f;
        }
    }

    private void SetDark(bool dark)
    {
        foreach (UISprite sprite in _sprites)
        {
            sprite.color = dark ? _darkColor : Color.white;
        }
    }

    /// <summary>
    /// UpdateQuantitySelection runs first, so the enough-items banner is set before tint and
    /// selectability. A below-target card with a nonzero gear quantity matches neither branch below
    /// and keeps its current CanSelect value.
    /// </summary>
    public void UpdateSelection(Lorrorio.SabersEdge.Data.RarityLevel targetRarity, int requiredCount)
    {
        UpdateQuantitySelection(targetRarity);
        if (_gear != null)
        {
            if ((int)(_gear.RarityLevel) < (int)targetRarity)
            {
                //below target
                int requiredItems = GearUpgradeParameters.GetUpgradePointsRequired(_gear);
                UpdateQuantityLabel();
                _finderButtonRoot.SetActive(_finderEnabled);
            }
        
            // Uses _gear.Quantity, not the local count. For example, with target Rare, Legendary
            // gear is darkened, and Common gear with quantity 0 is darkened and locked.
            if ((int)(_gear.RarityLevel) > (int)targetRarity || (((int)(_gear.RarityLevel) < (int)targetRarity && _gear.Quantity == 0)))
            {
                //above target or below target with quantity 0 (can't be selected)
                SetDark(true);
                CanSelect = false;
                _finderButtonRoot.SetActive(_finderEnabled);
            }
            else if (_gear.RarityLevel == targetRarity)
            {
                SetDark(_isFull);
                CanSelect = false;
                SetIsTargetRarity(requiredCount);
                _finderButtonRoot.SetActive(false);
            }
        }
    }

    private void UpdateQuantitySelection(Lorrorio.SabersEdge.Data.RarityLevel targetRarity)
    { 
        // Acts only on gear below the target rarity. For example, 3 held against 4 required points
        // shows the insufficient-quantity banner and hides forge-now.
        if (_gear == null || _gear.RarityLevel >= targetRarity)
        {
            return;
        }
        
        int requiredItems = GearUpgradeParameters.GetUpgradePointsRequired(_gear);
        SetHasEnoughItems(_quantity >= requiredItems);
    }

    public void OnItemFinderClicked()
    {
        if (_gear != null)
        {
            // Looks up the screen registered under "ItemFinderScreen" and opens it for this weapon
            // type and rarity.
            var screen = RegisterComponent.GetComponent<Lorrorio.SabersEdge.UIItemFinderScreenComponent>("ItemFinderScreen");
            screen.Open(_gear.WeaponType, _gear.RarityLevel, GearUpgradeParameters.GetUpgradePointsRequired(_gear));
        }
    }
}
