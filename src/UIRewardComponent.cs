/*
 * Shows one reward as a card in one of eight layouts (character shards, random character, gear,
 * random gear, xp pack, random xp pack, currency, ascend) and drives the shared reward tooltip
 * when the card is pressed. The public Init overloads unwrap reward and item records and forward
 * to a few core overloads. Each core overload records the kind in _rewardType, sets or clears the
 * gear, character and xp pack references, switches on its own root and fills that root's labels
 * and sprites. No Init turns off the roots of other kinds, so OnSpawned hides all of them first.
 * The stored references then decide which tooltip OnTooltipGesture shows, whether IsUniqueReward
 * holds, and which quantity label Label returns.
 */
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;

using Lorrorio.AssetBundles;

using Lorrorio.SabersEdge.Data;

//Linked prefabs :
//RewardComponent
public class UIRewardComponent : MonoBehaviour, ITooltipable
{
    [Header("Cameo")]
    [SerializeField]
    private GameObject _cameoRoot = null;

    [SerializeField]
    private UITexture _cameoSprite = null;

    [SerializeField]
    private UISprite _cameoCardBGSprite = null;

    [SerializeField]
    private UISprite _cameoCardFrameSprite = null;

    [SerializeField]
    private GameObject _shardsRoot = null;

    [SerializeField]
    private UILabel _shardsQuantityLabel = null;

    [SerializeField]
    private UILabel _shardsQuantityLabelNew = null;

    [SerializeField]
    private UILabel _shardsQuantityLabelTotal = null;

    /// <summary>
    /// When set, character cards show the player's owned and required shard counts in the New and
    /// Total labels instead of the rewarded shard quantity.
    /// </summary>
    [SerializeField]
    private bool _useTotalShardQuantity = false;

    [Header("Cameo Random")]
    [SerializeField]
    private GameObject _cameoRandomRoot = null;

    [SerializeField]
    private UILabel _cameoRandomQuantityLabel = null;

    [Header("Gear")]
    [SerializeField]
    private GameObject _gearRoot = null;

    [SerializeField]
    private UISprite _gearSprite = null;

    [SerializeField]
    private UISprite _gearCardSprite = null;

    [SerializeField]
    private UILabel _gearQuantityLabel = null;

    [Header("Gear Random")]
    [SerializeField]
    private GameObject _gearRandomRoot = null;

    [SerializeField]
    private UISprite _gearRandomCardSprite = null;

    [SerializeField]
    private UILabel _gearRandomQuantityLabel = null;

    [SerializeField]
    [Header("XpPack")]
    private GameObject _xpPackRoot = null;

    [SerializeField]
    private UISprite _xpPackSprite = null;

    [SerializeField]
    private UISprite _xpPackCardSprite = null;

    [SerializeField]
    private UILabel _xpPackQuantityLabel = null;

    [SerializeField]
    private UILabel _xpPackValueLabel = null;

    [Header("XpPack Random")]
    [SerializeField]
    private GameObject _xpPackRandomRoot = null;

    [SerializeField]
    private UISprite _xpPackRandomCardSprite = null;

    [SerializeField]
    private UILabel _xpPackRandomQuantityLabel = null;

    [SerializeField]
    [Header("Currency")]
    private GameObject _currencyRoot = null;

    [SerializeField]
    private UILabel _currencyQuantityLabel = null;

    [SerializeField]
    private UISprite _currencyIconSprite = null;

    /// <summary>
    /// Picks the visual's LargeIconName over its SmallIconName for the currency icon sprite.
    /// </summary>
    [SerializeField]
    private bool _useLargeCurrencyIcon = false;

    [Header("Ascend")]
    [SerializeField]
    private GameObject _ascendRoot = null;

    [SerializeField]
    private UILabel _ascendQuantityLabel = null;

    /// <summary>
    /// Set by each tooltip gesture lookup; OnTooltipUpdate scales it only when the last lookup
    /// found a tooltip.
    /// </summary>
    private UIRewardTooltipComponent _tooltip = null;

    [Header("Tint Colors")]
    [SerializeField]
    private Color _defaultTint = Color.white;

    [SerializeField]
    private Color _lockedTint = Color.grey;

    private enum RewardType
    {
        Character,
        CharacterRandom,
        Gear,
        GearRandom,
        XpPack,
        XpPackRandom,
        Currency,
		Ascend
    }

    /// <summary>
    /// Kind chosen by the last Init; it selects the label returned by Label and enables the
    /// currency branch of the tooltip.
    /// </summary>
    private RewardType _rewardType = RewardType.Character;
    /// <summary>
    /// After any Init at most one of these three references is non-null, and the tooltip checks
    /// them in the order gear, character, xp pack.
    /// </summary>
    private Gear _gear = null;
    private Character _character = null;
    private XpPack _xpPack = null;
    /// <summary>
    /// Read only when _rewardType is Currency, which only the CurrencyVisual overload sets,
    /// together with both of these values.
    /// </summary>
    private CurrencyVisual _currencyVisual = null;
    private int _currencyQuantity = 0;

    #region ITooltipable implementation

    bool ITooltipable.IsSticky { get { return false; } }

    /// <summary>
    /// Looks up the registered tooltip on every gesture, then shows it on press and hides it on
    /// release for the first stored reward found. Ascend and random cards hold no reference and are
    /// not the Currency kind, so they never open a tooltip.
    /// </summary>
    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        _tooltip = RegisterComponent.GetComponent<UIRewardTooltipComponent>("RewardTooltip");
        // Without a registered tooltip the gesture is ignored and _tooltip stays null, which also
        // turns OnTooltipUpdate into a no-op.
        if (_tooltip == null)
        {
            return;
		}

		if (_gear != null) 
		{
			if (tooltipInfo.Pressed) 
			{
				_tooltip.Show(_gear, tooltipInfo.Position);
			} 
			else 
			{
				_tooltip.Hide();
			}
		} 
		else if (_character != null) 
		{
			if (tooltipInfo.Pressed) 
			{
				_tooltip.Show(_character, tooltipInfo.Position);
			} else 
			{
				_tooltip.Hide();
			}
		} 
		else if (_xpPack != null) 
		{
			if (tooltipInfo.Pressed) 
			{
				_tooltip.Show(_xpPack, tooltipInfo.Position);
			} 
			else 
			{
				_tooltip.Hide();
			}
		} 
		else if (_rewardType == RewardType.Currency) 
		{
			if (tooltipInfo.Pressed) 
			{
				_tooltip.Show(_currencyVisual, _currencyQuantity, tooltipInfo.Position);
			} 
			else 
			{
				_tooltip.Hide();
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

    #endregion

    /// <summary>
    /// Returns the quantity label of the current kind. For Character this is the plain shard label
    /// even when the total-shard layout has hidden it; null is reached only for a value outside the
    /// enum.
    /// </summary>
    public UILabel Label
    {
        get
        {
            switch (_rewardType)
            {
                case RewardType.Character:
                    return _shardsQuantityLabel;

                case RewardType.CharacterRandom:
                    return _cameoRandomQuantityLabel;

                case RewardType.Gear:
                    return _gearQuantityLabel;

                case RewardType.GearRandom:
                    return _gearRandomQuantityLabel;

                case RewardType.XpPack:
                    return _xpPackQuantityLabel;

                case RewardType.XpPackRandom:
                    return _xpPackRandomQuantityLabel;

                case RewardType.Currency:
                    return _currencyQuantityLabel;

				case RewardType.Ascend:
					return _ascendQuantityLabel;
            }
            return null;
        }
    }

    // Tell if the reward displayed has a uniqueness
    // whether it represent a character unlock or a gear unlock
    public bool IsUniqueReward
    {
        // False for random, xp pack, currency and ascend cards, since those Inits leave both
        // references null.
        get { return (_character != null || _gear != null); }
    }

    /// <summary>
    /// Must run before an Init when the same instance is initialised again; otherwise the previous
    /// kind's root stays visible next to the new one.
    /// </summary>
    void OnSpawned()
    {
        SetNullableActive(_cameoRoot, false);
        SetNullableActive(_cameoRandomRoot, false);
        SetNullableActive(_gearRoot, false);
        SetNullableActive(_gearRandomRoot, false);
        SetNullableActive(_xpPackRoot, false);
        SetNullableActive(_xpPackRandomRoot, false);
        SetNullableActive(_currencyRoot, false);
        SetNullableActive(_ascendRoot, false);
    }

    /// <summary>
    /// Tints only the cameo texture, card background, frame and plain shard label, so it affects
    /// the character layout alone. All four fields are used without checks and must be assigned.
    /// </summary>
    public void SetLocked(bool locked)
    {
        _cameoSprite.color = locked ? _lockedTint : _defaultTint;
        _cameoCardBGSprite.color = locked ? _lockedTint : _defaultTint;
        _cameoCardFrameSprite.color = locked ? _lockedTint : _defaultTint;
        _shardsQuantityLabel.color = locked ? _lockedTint : _defaultTint;
    }

    /// <summary>
    /// Core currency overload. It keeps the visual and quantity for the tooltip, and the label
    /// shows the bare number, e.g. quantity 250 shows "250".
    /// </summary>
    public void Init(CurrencyVisual currencyVisual, int quantity)
    {
		// Assigns the Tooltipable layer index directly, whatever the current layer is.
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");

        _rewardType = RewardType.Currency;
        _gear = null;
        _character = null;
        _xpPack = null;

        _currencyVisual = currencyVisual;
        _currencyQuantity = quantity;

        SetNullableActive(_currencyRoot, true);
        if (_currencyQuantityLabel != null)
        {
            _currencyQuantityLabel.text = quantity.ToString();
            _currencyQuantityLabel.gameObject.SetActive(true);
        }

        if (_currencyIconSprite != null)
        {
            _currencyIconSprite.gameObject.SetActive(true);
            // currencyVisual is read here, so it must be non-null whenever the icon sprite is
            // assigned.
            if (_useLargeCurrencyIcon)
            {
                _currencyIconSprite.spriteName = currencyVisual.LargeIconName;
            }
            else
            {
                _currencyIconSprite.spriteName = currencyVisual.SmallIconName;
            }
        }

    }

    public void Init(CurrencyType currencyType, int quantity)
    {
        // Maps the three built-in currencies to their visuals in the game configuration; any other
        // value leaves the component unchanged.
        switch (currencyType)
        {
            case CurrencyType.Doubloons:
                Init(DataManager.Instance.GameConfiguration.DoubloonCurrencyVisual, quantity);
                break;

            case CurrencyType.Stones:
                Init(DataManager.Instance.GameConfiguration.StoneCurrencyVisual, quantity);
                break;

            case CurrencyType.Energy:
                Init(DataManager.Instance.GameConfiguration.EnergyCurrencyVisual, quantity);
                break;
        }
    }

    /// <summary>
    /// A custom currency carries its own visual, so it takes the same path as the built-in ones.
    /// </summary>
    public void Init(KeyValuePair<CustomCurrency, int> customCurrency)
    {
        Init(customCurrency.Key.CurrencyVisual, customCurrency.Value);
    }

    public void Init(RewardCharacter characterReward)
    {
        Init(characterReward.Character, characterReward.ShardsQuantity);
    }

	/// <summary>
	/// The ascend card clears all three references and is not the Currency kind, so it opens no
	/// tooltip.
	/// </summary>
	public void InitAscend(RewardCharacter rewardCharacter)
	{
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");

		
		_gear = null;
		_character = null;
		_xpPack = null;

		_rewardType = RewardType.Ascend;

		SetNullableActive (_ascendRoot, true);
		if (_ascendRoot != null) 
		{
			_ascendRoot.SetActive (true);
			// Shows one less than the gear set level, e.g. GearSetLevel 4 shows "3". The label
			// must be assigned whenever the root is.
			_ascendQuantityLabel.text = (rewardCharacter.GearSetLevel - 1).ToString();
		}
	}

    public void Init(CharacterShardItem shardsItem)
    {
        Init(shardsItem.Character, shardsItem.Shards);
    }

    /// <summary>
    /// Core character overload, reached from both rewards and shard items. The portrait texture
    /// comes from the texture bundle, and the frame and background follow the character's rarity.
    /// </summary>
    private void Init(Character character, int shardQuantity)
    {
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");

		_gear = null;
        _character = character;
        _xpPack = null;

        _rewardType = RewardType.Character;

        SetNullableActive(_cameoRoot, true);

        // The cameo sprites have no checks of their own, so they must be assigned together with
        // the cameo root.
        if (_cameoRoot != null)
        {
			_cameoSprite.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof(Texture)) as Texture;
			       
            _cameoCardFrameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
            _cameoCardBGSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);

            // In total mode shardQuantity is not used; the labels show the player's progress
            // instead of the amount rewarded.
            if (_useTotalShardQuantity)
            {
                if (_shardsQuantityLabel != null)
                {
                    _shardsQuantityLabel.gameObject.SetActive(false);
                }
                if (_shardsQuantityLabelNew != null)
                {
                    _shardsQuantityLabelNew.gameObject.SetActive(true);
                }
                if (_shardsQuantityLabelTotal != null)
                {
                    _shardsQuantityLabelTotal.gameObject.SetActive(true);
                }

                if (_shardsQuantityLabelNew != null && _shardsQuantityLabelTotal != null)
                {
                    // Worked cases: a character not in the crew gives "0" and "/" plus its unlock
                    // requirement. An owned Unique character with 40 shards gives "40" and "/--".
                    // Otherwise, 12 owned with 30 needed for the next upgrade gives "12" and
                    // "/30".
                    Character characterInArmy = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(character.Id, true);
                    int nbShardsInArmy = (characterInArmy == null ? 0 : characterInArmy.Shards);
                    string nbShardsNeeded;
                    if (characterInArmy == null) {
                        nbShardsNeeded = character.CharacterUpgradeRequirements.Unlock.ToString();
                    } else if (characterInArmy.Rarity == RarityLevel.Unique) {
                        nbShardsNeeded = "--";
					} else {
						nbShardsNeeded = characterInArmy.ShardsForNextUpgrade().ToString();
					}

					_shardsQuantityLabelNew.text = nbShardsInArmy.ToString();
					_shardsQuantityLabelTotal.text = "/" + nbShardsNeeded.ToString();
				}
			} 
			else 
			{
				if (_shardsQuantityLabelNew != null)
				{
					_shardsQuantityLabelNew.gameObject.SetActive(false);
				}
				if (_shardsQuantityLabelTotal != null)
				{
					_shardsQuantityLabelTotal.gameObject.SetActive(false);
				}
				if (_shardsQuantityLabel != null)
				{
					_shardsQuantityLabel.gameObject.SetActive(true);
					_shardsQuantityLabel.text = shardQuantity.ToString();
				}
			}

            if (_shardsRoot != null)
            {
                _shardsRoot.SetActive(true);
            }
        }
    }

    public void Init(RewardGear gearReward)
    {
        Init(gearReward.WeaponType, gearReward.Rarity);
    }

    public void Init(GearItem gearItem)
    {
        Init(gearItem.WeaponType, gearItem.Rarity);
    }

    /// <summary>
    /// Builds a Gear from the weapon type and rarity so the tooltip has an object to show. A gear
    /// card always displays quantity "1".
    /// </summary>
    private void Init(WeaponType weaponType, RarityLevel rarity)
    {
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");

		_gear = new Gear(weaponType, rarity, 1);
        _character = null;
        _xpPack = null;

        _rewardType = RewardType.Gear;

        SetNullableActive(_gearRoot, true);

        if (_gearQuantityLabel != null)
        {
            _gearQuantityLabel.text = "1";
        }

        // The weapon type's icon atlas is loaded from the UI bundle before the sprite name is set,
        // because that name refers to a sprite in that atlas.
        if (_gearRoot != null)
        {
            _gearSprite.atlas = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, weaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas;
			_gearSprite.spriteName = _gear.IconNameModel2D;
            _gearCardSprite.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity(rarity);
        }
    }

    public void Init(RewardXpPack xpPackReward)
    {
        Init(xpPackReward.XpPack, xpPackReward.Quantity);
    }

    public void Init(XpPackItem xpPackItem)
    {
        Init(xpPackItem.XpPack, xpPackItem.Quantity);
    }

    /// <summary>
    /// The quantity label shows the pack count and the value label shows the pack's Value; the icon
    /// and background follow the pack's rarity.
    /// </summary>
    public void Init(XpPack xpPack, int quantity)
    {
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");

		_rewardType = RewardType.XpPack;

		_gear = null;
        _character = null;
        _xpPack = xpPack;
            
        SetNullableActive(_xpPackRoot, true);

        if (_xpPackQuantityLabel != null)
        {
            _xpPackQuantityLabel.text = quantity.ToString();
        }

        if (_xpPackValueLabel != null)
        {
            _xpPackValueLabel.text = xpPack.Value.ToString();
        }

        // Sprites are set only when the root exists, and then they must be assigned.
        if (_xpPackRoot != null)
        {
            _xpPackSprite.spriteName = SpriteInfos.GetXpPackIconForRarity(xpPack.Rarity);
            _xpPackCardSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity(xpPack.Rarity);
        }
    }

    /// <summary>
    /// Shows only the most probable loot kind and rarity; nothing besides CharacterShards or Gear
    /// counts as an xp pack. The gear, character and xp pack references are cleared, so no value
    /// left by an earlier Init drives the tooltip or IsUniqueReward.
    /// </summary>
    public void Init(LootTable lootTable, int quantity)
    {
        // The table's most probable loot kind picks the layout, and the quantity gets an "x"
        // prefix, e.g. 3 shows "x3".
        LootType lootType = lootTable.GetMostProbableLootType();

        _gear = null;
        _character = null;
        _xpPack = null;

        switch (lootType)
        {
            case LootType.CharacterShards:
                _rewardType = RewardType.CharacterRandom;
                SetNullableActive(_cameoRandomRoot, true);

                if (_cameoRandomRoot != null)
                    _cameoRandomQuantityLabel.text = "x" + quantity.ToString();
                break;

            case LootType.Gear:
                _rewardType = RewardType.GearRandom;
                SetNullableActive(_gearRandomRoot, true);

                // Gear and xp pack cards colour their background by the table's most probable
                // rarity; random character cards show no rarity.
                RarityLevel rarity = lootTable.GetMostProbableRarity();

                if (_gearRandomRoot != null)
                {
                    _gearRandomQuantityLabel.text = "x" + quantity.ToString();
                    _gearRandomCardSprite.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity(rarity);
                }
                break;

            default:
                _rewardType = RewardType.XpPackRandom;
                SetNullableActive(_xpPackRandomRoot, true);

                RarityLevel xpPackRarity = lootTable.GetMostProbableRarity();

                if (_xpPackRandomRoot != null)
                {
                    _xpPackRandomQuantityLabel.text = "x" + quantity.ToString();
                    _xpPackRandomCardSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity(xpPackRarity);
                }
                break;
        }
    }

    /// <summary>
    /// Lets prefab variants leave any root unassigned; a missing root is skipped.
    /// </summary>
    private void SetNullableActive(GameObject obj, bool active)
    {
        if (obj != null)
        {
            obj.SetActive(active);
        }
    }
}
