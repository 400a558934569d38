/*
 * Displays one tooltip panel for a character, gear, xp pack or currency reward near the pressed
 * point. Each Show overload first calls SetupTooltip to choose the visible rows and fills the
 * name, rarity and value texts through localization. It then places the panel with UpdatePosition
 * when a position is given and activates the panel. Start records the value label's default
 * position before hiding; SetupTooltip restores that position later.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;

//Linked prefabs :
//RewardTooltip
//RewardTooltipAscend
public class UIRewardTooltipComponent : MonoBehaviour
{
    /// <summary>
    /// Format string filled with a single argument by the character, xp pack and currency tooltips.
    /// </summary>
    private const string UI_LOCALIZATION_QUANTITY = "UI_Tooltip_Quantity";

    [SerializeField]
	private UIPanel _rootPanel = null;

    [SerializeField]
    private UISprite _tooltipBackground = null;

    [SerializeField]
    private UILabel _nameLabel = null;

    [SerializeField]
    private UISprite _rarityIcon = null;

    [SerializeField]
    private UILabel _rarityLabel = null;

    [SerializeField]
    private UILabel _valueLabel = null;

	[SerializeField]
	private GameObject _valueTopAnchor = null;
	
	private Vector3 _valueDefaultPosition;

    public Transform Root { get { return _rootPanel.transform; } }

    private void Start()
    {
		_valueDefaultPosition = _valueLabel.transform.localPosition;
        Hide();
    }

    /// <summary>
    /// The value reads owned over needed shards, e.g. "12/30". It reads "0/" plus the unlock
    /// requirement when the character is not in the crew, and uses "--" as the need for an owned
    /// Unique character.
    /// </summary>
    public void Show(Character character, Vector2 clickPosition)
    {
        SetupTooltip(true, true);
        _nameLabel.text = Localization.GetString(character.Localization.Name);
        _rarityIcon.spriteName = SpriteInfos.GetRarityGemForRarity(character.Rarity);
        _rarityLabel.text = character.GetLocalizedRarity();

        Character characterInArmy = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(character.Id, true);
        int nbShardsInArmy = (characterInArmy == null ? 0 : characterInArmy.Shards);
        string nbShardsNeeded;
        if (characterInArmy == null) {
            nbShardsNeeded = character.CharacterUpgradeRequirements.Unlock.ToString();
        }
        else if (characterInArmy.Rarity == RarityLevel.Unique) {
            nbShardsNeeded = "--";
        }
        else {
            nbShardsNeeded = characterInArmy.ShardsForNextUpgrade().ToString();
        }
        _valueLabel.text = string.Format(Localization.GetString(UI_LOCALIZATION_QUANTITY), nbShardsInArmy.ToString() + "/" + nbShardsNeeded);

        // A zero position keeps the tooltip where it was last placed.
        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Gear has no value row, so only the name and rarity show.
    /// </summary>
    public void Show(Gear gear, Vector2 clickPosition)
    {
        SetupTooltip(true, false);
        _nameLabel.text = Localization.GetString(gear.GearNameLoc);
        _rarityIcon.spriteName = SpriteInfos.GetRarityGemForRarity(gear.RarityLevel);
        _rarityLabel.text = gear.GetLocalizedRarity();

        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

    public void Show(XpPack xpPack, Vector2 clickPosition)
    {
        SetupTooltip(true, true);
        _nameLabel.text = Localization.GetString("UI_Tooltip_Experience");
        _rarityIcon.spriteName = SpriteInfos.GetRarityGemForRarity(xpPack.Rarity);
        _rarityLabel.text = xpPack.GetLocalizedRarity();
        _valueLabel.text = xpPack.Value.ToString();

        _valueLabel.text = string.Format(Localization.GetString(UI_LOCALIZATION_QUANTITY), xpPack.Value);

        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Currency has no rarity, so SetupTooltip lifts the value label to the top anchor into the
    /// freed space.
    /// </summary>
    public void Show(CurrencyVisual currencyVisual, int quantity, Vector2 clickPosition)
    {
		SetupTooltip(false, true);
        _nameLabel.text = Localization.GetString(currencyVisual.NameLoc);
        _valueLabel.text = string.Format(Localization.GetString(UI_LOCALIZATION_QUANTITY), quantity);

        if (clickPosition != Vector2.zero)
        {
            UpdatePosition(clickPosition);
        }

        _rootPanel.gameObject.SetActive(true);
    }

	/// <summary>
	/// The value label moves to the top anchor only when rarity is hidden and the value is shown;
	/// every other mix restores the position cached in Start.
	/// </summary>
	private void SetupTooltip(bool isRarityDisplayed, bool isValueDisplayed)
	{
		_rarityIcon.gameObject.SetActive(isRarityDisplayed);
		_rarityLabel.gameObject.SetActive(isRarityDisplayed);
		_valueLabel.gameObject.SetActive(isValueDisplayed);

		if (!isRarityDisplayed && isValueDisplayed)
		{
			_valueLabel.gameObject.transform.localPosition = _valueTopAnchor.gameObject.transform.localPosition;
		}
		else
		{
			_valueLabel.gameObject.transform.localPosition = _valueDefaultPosition;
		}
	}

    public void Hide()
    {
        _rootPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Treats position as a fraction of the panel size and centres it on the panel origin. It
    /// clamps x so the background stays inside horizontally, while y is flipped rather than
    /// clamped. Example: panel 800x600, background 200x100, position (0.5, 0.9) gives x = 0 and y =
    /// 540 - 300 = 240. Since 240 + 100 = 340 exceeds 300, y is shifted down by 50 to 190.
    /// </summary>
    private void UpdatePosition(Vector2 position)
    {
        // Compute the clamps
        float halfPanelWidth = _rootPanel.width / 2.0f;
        float halfPanelHeight = _rootPanel.height / 2.0f;

        float halfTooltipBGWidth = _tooltipBackground.width / 2.0f;
        float halfTooltipBGHeight = _tooltipBackground.height / 2.0f;


        // Set the position
        Vector3 tooltipPosition = new Vector3(
            _rootPanel.width * position.x - halfPanelWidth,
            _rootPanel.height * position.y - halfPanelHeight,
            0);

        // X position is clamped
        tooltipPosition.x = Mathf.Clamp(tooltipPosition.x,
            -halfPanelWidth + halfTooltipBGWidth,
            halfPanelWidth - halfTooltipBGWidth);

        // Y position directrice up or down the click
        float projectedPositionUp = tooltipPosition.y + _tooltipBackground.height;
        // When a full background height above the point would pass the panel's top half, the
        // tooltip is centred half a height below the point; otherwise it is centred half a height
        // above.
        bool directriceUp = projectedPositionUp > halfPanelHeight;

        if (directriceUp)
        {
            tooltipPosition.y -= halfTooltipBGHeight;
        }
        else
        {
            tooltipPosition.y += halfTooltipBGHeight;
        }

        _rootPanel.transform.localPosition = tooltipPosition;
    }
}
