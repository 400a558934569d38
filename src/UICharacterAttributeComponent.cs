/*
 * Configures one attribute cell of a character screen, which can show a skill tile, a trait, a
 * stat, a skin cameo or a buff. Each public initializer sets the active state of all five content
 * roots and the locked marker, so one cell can be re-initialized for a different kind of attribute
 * without another kind's section staying visible. It then fills the visible section's icons,
 * builds an AttributeTooltipInfo and passes it to the tooltip component.
 */
using System.Linq;
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;

public class UICharacterAttributeComponent : MonoBehaviour
{
	[SerializeField]
	private AttributeTooltipable _attributeTooltipable;

	[SerializeField]
	private UIDragScrollView _dragScrollView;

    [SerializeField]
    private GameObject _lockedGO;

	[Header("Skill")]
	[SerializeField]
	private GameObject _skillRoot;

	[SerializeField]
	private UI2DSprite _iconSkill;

    [SerializeField]
    private UI2DSprite _iconSkillBg;

    [SerializeField]
    private Color _lockedColor;

	[Header("Buff")]
	[SerializeField]
	private GameObject _buffRoot;

	[SerializeField]
	private UI2DSprite _buffIcon;

	[SerializeField]
	private UISprite _buffFocusBG;

    [SerializeField]
    private UISprite _buffFocusLockedBG;

	[Header("Stats")]
	[SerializeField]
	private GameObject _statRoot;

	[SerializeField]
	private UISprite _iconStat;

	[Header("Skin")]
	[SerializeField]
	private GameObject _cameoRoot;

	[SerializeField]
	private UITexture _cameoTexture;

	[Header("Trait")]
	[SerializeField]
	private GameObject _traitRoot;

	[SerializeField]
	private UISprite _iconTrait;

	/// <summary>
	/// Shows a skill tile. The icon is the tile prefab's idle sprite, the background follows the
	/// tile's ability type, and the description is formatted for skillLevel.
	/// </summary>
	public void Init(TileType tileType, Character character, int skillLevel)
	{
		// The buff section appears only when at least one skill effect applies a buff; a skill
		// with no effects leaves it hidden.
		bool showBuffInfo = tileType.Skill.SkillEffects.Any((SkillEffect s) => s.SkillEffectType is SkillEffectTypeApplyBuff);

		_skillRoot.SetActive(true);
		_buffRoot.SetActive(showBuffInfo);
		_statRoot.SetActive(false);
		_cameoRoot.SetActive(false);
		_traitRoot.SetActive(false);
        _lockedGO.SetActive(false);

		BaseTileComponent tilePrefab = tileType.GetPrefab().GetComponent<BaseTileComponent>();

		_iconSkill.sprite2D = tilePrefab.SpriteIconIdle;
        _iconSkillBg.sprite2D = SkillTileIconsInfo.GetBackgroundSpriteByAbilityType(tileType.AbilityType);

		if (showBuffInfo)
		{           
			_buffIcon.sprite2D = SkillTileIconsInfo.GetSkillSprite(tileType.Skill.SkillIcon);
            _buffFocusLockedBG.gameObject.SetActive(false);
			_buffFocusBG.spriteName = SpriteInfos.GetSkillBuffBGSprite(tileType.AbilityType);
		}

		AttributeTooltipInfo tooltipInfo = new AttributeTooltipInfo{
			Title = tileType.Skill.GetName(),
			Description = SkillHelper.GetDescriptionFormated(tileType.Skill, skillLevel, true)
		};

		_attributeTooltipable.Init(tooltipInfo);
	}

    /// <summary>
    /// Shows a bare skill with no tile prefab, so only the icon is set; the background sprite keeps
    /// whatever an earlier call assigned.
    /// </summary>
    public void Init(Skill skill, int level)
    {
        _skillRoot.SetActive(true);
        _buffRoot.SetActive(false);
        _statRoot.SetActive(false);
        _cameoRoot.SetActive(false);
        _traitRoot.SetActive(false);
        _lockedGO.SetActive(false);

        _iconSkill.sprite2D = SkillTileIconsInfo.GetSkillSprite(skill.SkillIcon);
       
        AttributeTooltipInfo tooltipInfo = new AttributeTooltipInfo
        {
            Title = skill.GetName(),
            Description = SkillHelper.GetDescriptionFormated(skill, level, true)
        };

        _attributeTooltipable.Init(tooltipInfo);
    }

    /// <summary>
    /// Shows a trait icon, tinted with _lockedColor when not unlocked. With showIfLocked, it finds
    /// the gear set tier that grants the trait and, if the character is below it, appends a
    /// requirement line to the tooltip and shows the locked marker.
    /// </summary>
    public void InitTrait(Character character, Skill skill, int level, bool unlocked, bool showIfLocked)
    {
        _skillRoot.SetActive(false);
        _buffRoot.SetActive(false);
        _statRoot.SetActive(false);
        _cameoRoot.SetActive(false);
        _traitRoot.SetActive(true);
        _lockedGO.SetActive(false);

        Color trashColor = unlocked ? Color.white : _lockedColor;

        _iconTrait.spriteName = skill.SkillIcon;
        _iconTrait.color = trashColor;

        string descStr = SkillHelper.GetDescriptionFormated(skill, level, true);

        if (showIfLocked)
        {
            int traitIndex = character.TraitSkills.FindIndex(t => t.Id == skill.Id);
            // The required tier is the 1-based position of the first gear set listing this trait's
            // index. Example: trait index 2 listed by the set at index 1 gives 2, so gear set
            // level 1 is locked. If no set lists it, FindIndex gives -1 and the requirement
            // becomes 0.
            int requiredSetLevel = character.GearSets.FindIndex(g => g.TraitsIndexes.Contains(traitIndex)) + 1;

            bool isSetLocked = character.GearSetLevel < requiredSetLevel;
            
            if (isSetLocked)
            {
                descStr += "\n\n";
                descStr += string.Format(Localization.GetString("UI_Crew_Unlock_GearSetRequirement"), GearSetController.GetSetTierName(requiredSetLevel));

                _lockedGO.SetActive(true);
            }
        }

        AttributeTooltipInfo tooltipInfo = new AttributeTooltipInfo
        {
            Title = skill.GetName(),
            Description = descStr
        };
            
        _attributeTooltipable.Init(tooltipInfo);
    }

	/// <summary>
	/// Melee, ranged, faction and special stats are drawn as the character's matching skill tile;
	/// any other stat uses its configured sprite. The tooltip comes from the stat configuration,
	/// with value as the description's first format argument.
	/// </summary>
	public void Init(Character character, StatsType statType, int value)
	{
		StatsTypeInfo statsType = DataManager.Instance.GameConfiguration.UIConfiguration.GetStatsTypeInfo(statType);

		if (statType == StatsType.AttackMelee ||
			statType == StatsType.AttackRanged ||
			statType == StatsType.Faction ||
			statType == StatsType.Special)
		{
			_skillRoot.SetActive(true);
			_buffRoot.SetActive(false);
			_statRoot.SetActive(false);
			_cameoRoot.SetActive(false);
			_traitRoot.SetActive(false);
            _lockedGO.SetActive(false);

			AbilityType abilityType;

			switch (statType)
			{
				case StatsType.AttackMelee:
					abilityType = AbilityType.AttackMelee;
					break;
				case StatsType.AttackRanged:
					abilityType = AbilityType.AttackRanged;
					break;
				case StatsType.Special:
					abilityType = AbilityType.Special;
					break;
				// Only Faction reaches this branch, since the enclosing condition admits just the
				// four listed stat types.
				default:
					abilityType = AbilityType.Faction;
					break;
			}

			TileType tileType = character.OffensiveSkills.TileDistribution.FirstOrDefault(t => t.Type.AbilityType == abilityType).Type;

			BaseTileComponent tilePrefab = tileType.GetPrefab().GetComponent<BaseTileComponent>();

			_iconSkill.sprite2D = tilePrefab.SpriteIconIdle;
            _iconSkillBg.sprite2D = SkillTileIconsInfo.GetBackgroundSpriteByAbilityType(tileType.AbilityType);
		}
		else
		{
			_skillRoot.SetActive(false);
			_buffRoot.SetActive(false);
			_statRoot.SetActive(true);
			_cameoRoot.SetActive(false);
			_traitRoot.SetActive(false);
            _lockedGO.SetActive(false);

            // A stat type missing from the UI configuration leaves the stat icon and both tooltip
            // strings empty.
            if (statsType != null)
            {
                _iconStat.spriteName = statsType.SpriteName;
            }
            else
            {
                _iconStat.spriteName = string.Empty;
            }
			
		}

		AttributeTooltipInfo tooltipInfo = new AttributeTooltipInfo();

        if (statsType != null)
        {
            tooltipInfo.Title = Localization.GetString(statsType.UpgradeTitleLocKey);
            tooltipInfo.Description = string.Format(Localization.GetString(statsType.UpgradeDescLocKey), value);
        }
        else
        {
            tooltipInfo.Title = string.Empty;
            tooltipInfo.Description = string.Empty;
        }
		
		_attributeTooltipable.Init(tooltipInfo);
	}

	public void Init(Character character, CharacterSkin characterSkin, bool showIfLocked)
	{
		_skillRoot.SetActive(false);
		_buffRoot.SetActive(false);
		_statRoot.SetActive(false);
		_cameoRoot.SetActive(true);
		_traitRoot.SetActive(false);
		_lockedGO.SetActive(false);

		// The 'as' cast leaves mainTexture null if the loaded asset is not a Texture.
		_cameoTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, characterSkin.GachaPortrait, typeof(Texture)) as Texture;

		// Description tooltip
		AttributeTooltipInfo tooltipInfo = new AttributeTooltipInfo
		{
			Title = Localization.GetString(characterSkin.TitleLocKey),
			Description = TooltipHelper.GetCharacterSkinDescription(character, characterSkin, showIfLocked)
		};

		_attributeTooltipable.Init(tooltipInfo);
	}

    public void Init(Buff buff)
    {
        _skillRoot.SetActive(true);
        _buffRoot.SetActive(false);
        _statRoot.SetActive(false);
        _cameoRoot.SetActive(false);
        _traitRoot.SetActive(false);
        _lockedGO.SetActive(false);

        string buffName = string.Empty;

        if (buff.BuffInfo != null)
        {
            // The skill icon name comes from the buff's HUD sprite name, e.g. "Tex_Buff_Stun"
            // becomes "Tex_Skill_Stun". Without BuffInfo the icons keep their previous sprites and
            // the title stays empty, while the description still comes from BuffData and Level.
            _iconSkill.sprite2D = SkillTileIconsInfo.GetSkillSprite(buff.BuffInfo.HudSpriteName.Replace("Tex_Buff", "Tex_Skill"));
            _iconSkillBg.sprite2D = SkillTileIconsInfo.GetBuffBackground();

            buffName = buff.BuffInfo.GetName();
        }
			
        AttributeTooltipInfo tooltipInfo = new AttributeTooltipInfo
        {
            Title = buffName,
            Description = SkillHelper.GetBuffFormatted(buff.BuffData, buff.Level)
        };
            
        _attributeTooltipable.Init(tooltipInfo);
    }

	/// <summary>
	/// Unlinks the drag handler from its scroll view when the cell is despawned.
	/// </summary>
	private void OnDespawned()
	{
		_dragScrollView.scrollView = null;
	}
}
