/*
 * Shows one offensive skill slot of a character, chosen by ability type, with tile icon, level
 * text, buff focus icon, tooltip and upgrade button, and raises ClickedEvent when the upgrade is
 * pressed. Init must run before Show, because Show looks up the tile for the ability type Init
 * stores. In Crew mode Show also decides whether the skill is unlocked, upgradeable and
 * affordable; in Unlock mode it leaves the level label, button and notifier as they were.
 */
using System.Linq;
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;

/// <summary>
/// UnityEvent carrying the clicked slot, so one listener can serve several slots.
/// </summary>
public class UICharacterSkillClickedEvent : UnityEngine.Events.UnityEvent<UICharacterInspectionSkillComponent>
{
}

public class UICharacterInspectionSkillComponent : MonoBehaviour
{
    public enum InspectionType
    {
        Crew,
        Unlock
    }

	[SerializeField]
	private UI2DSprite _icon;

    [SerializeField]
    private UI2DSprite _iconBG;

	[SerializeField]
	private UI2DSprite _iconFocus;

	[SerializeField]
	private UISprite _iconFocusBG;

    [SerializeField]
    private UISprite _iconFocusLockedBG;

	[SerializeField]
	private GameObject _focusGO;

    [SerializeField]
    private GameObject _focusLockedBG;

	[SerializeField]
	private UILabel _levelLabel;

	[SerializeField]
	private UILabel _skillNameLabel;

	[SerializeField]
	private AttributeTooltipable _attributeTooltipable;
	
	[SerializeField]
	private UIButton _skillUpgradeButton;

    [SerializeField]
    private GameObject _skillUpgradeNotifier;

    [SerializeField]
    private string _skillLevelLocKey;

    [SerializeField]
    private string _skillLockedKey;

    [SerializeField]
    private GameObject _skillUpgradeButtonIcon;

    [SerializeField]
    private GameObject _skillUpgradeButtonLockedIcon;

    [SerializeField]
    private GameObject _selectedGO;

    [SerializeField]
    private GameObject _unselectedGO;

    private Character _character;

	private TileType _tileType;
	private AbilityType _abilityType;

    private bool _isNotifierActive;

    private UICharacterSkillClickedEvent _clickedEvent = new UICharacterSkillClickedEvent();

    public bool IsNotifierActive
    {
        get { return _isNotifierActive; }
    }

    public UICharacterSkillClickedEvent ClickedEvent
    {
        get { return _clickedEvent; }
    }

    public TileType TileType
    {
        get { return _tileType; }
    }

	public void Init(AbilityType abilityType)
	{
		_abilityType = abilityType;
        _iconBG.sprite2D = SkillTileIconsInfo.GetBackgroundSpriteByAbilityType(_abilityType);
        _iconFocusBG.spriteName = SpriteInfos.GetSkillBuffBGSprite(_abilityType);
        _iconFocusLockedBG.spriteName = SpriteInfos.GetSkillBuffBGSprite(_abilityType);
	}

    public void Show(Character character, InspectionType iType = InspectionType.Crew)
    {
        if (character == null)
        {
            return;
        }

        _character = character;
		// Picks the first tile with this slot's ability type; with none, Show returns before
		// changing any widget.
		_tileType = character.OffensiveSkills.TileDistribution.Select(td => td.Type).FirstOrDefault(t => t.AbilityType == _abilityType);
        
        bool isCharacterUnlocked = character.InCrew;

		if (_tileType == null) 
		{
			return;
		}
		
        // The button and notifier start disabled and are enabled below only when an upgrade is
        // possible.
        if (iType == InspectionType.Crew)
        {
            _skillUpgradeButton.isEnabled = false;
            UpdateNotifier(false);
        }

        int skillLevel = character.GetSkillLevel( _abilityType );

        // A level below 1 is shown and described as level 1.
        if (skillLevel < 1)
        {
            skillLevel = 1;
        }

        int levelRequirementLength = _tileType.Skill.SkillLevelsInfo.CharacterLevelRequirements.Count;

        if (iType == InspectionType.Crew)
        {
            // The skill counts as unlocked when the character is in the crew and has reached the
            // first level requirement; an empty requirement list keeps it locked.
            if (isCharacterUnlocked && levelRequirementLength > 0 && character.Level >= _tileType.Skill.SkillLevelsInfo.CharacterLevelRequirements[0])
            {
                _levelLabel.text = string.Format( Localization.GetString( _skillLevelLocKey ), skillLevel );
                
                _skillUpgradeButtonIcon.SetActive(true);
                _skillUpgradeButtonLockedIcon.SetActive(false);

                if (skillLevel < _tileType.Skill.SkillLevelsInfo.MaxLevel)
                {
                    _skillUpgradeButton.isEnabled = true;

                    // Requirements and costs are indexed by the current level, which is the next
                    // level's entry: index 0 is level 1's requirement, so at skill level 2 index 2
                    // holds what level 3 needs. The notifier lights only if the player holds that
                    // cost.
                    if(character.Level >= _tileType.Skill.SkillLevelsInfo.CharacterLevelRequirements[skillLevel])
                    {
                        UpdateNotifier(DataManager.Instance.CurrentPlayer.Inventory.HasCurrency(_tileType.Skill.SkillLevelsInfo.Costs[skillLevel]));
                        _skillUpgradeButton.defaultColor = Color.white;
                    }
                    else
                    {
                        UpdateNotifier(false);
                        // A skill whose next level needs a higher character level keeps the button
                        // enabled but grey, without the notifier.
                        _skillUpgradeButton.defaultColor = Color.gray;
                    }
                }
            }
            else
            {
                _levelLabel.text = Localization.GetString(_skillLockedKey);

                _skillUpgradeButtonIcon.SetActive(false);
                _skillUpgradeButtonLockedIcon.SetActive(true);
            }
        }

        AttributeTooltipInfo tooltipInfo = new AttributeTooltipInfo
        {
			Title = _tileType.Skill.GetName(),
            Description = SkillHelper.GetDescriptionFormated( _tileType.Skill, skillLevel, true)
        };

        _attributeTooltipable.Init( tooltipInfo );

		_icon.sprite2D = _tileType.GetPrefab().GetComponent<BaseTileComponent>().SpriteIconIdle;

        if (_skillNameLabel != null)
        {
            _skillNameLabel.text = _tileType.Skill.GetName();
        }

		if (_tileType.Skill.SkillEffects.Any((SkillEffect s) => s.SkillEffectType is SkillEffectTypeApplyBuff))
		{
			_iconFocus.sprite2D = SkillTileIconsInfo.GetSkillSprite(_tileType.Skill.SkillIcon);
            // The locked focus background follows the same unlock rule as the level label,
            // evaluated even in Unlock mode.
            _focusLockedBG.SetActive(!isCharacterUnlocked || _tileType.Skill.SkillLevelsInfo.CharacterLevelRequirements.Count == 0 || _character.Level < _tileType.Skill.SkillLevelsInfo.CharacterLevelRequirements[0]);
            _focusGO.SetActive(true);
		} else {
			_focusGO.SetActive(false);
		}
    }

    private void UpdateNotifier(bool enable)
    {
        _skillUpgradeNotifier.SetActive(enable);
        // IsNotifierActive reports the last state set here.
        _isNotifierActive = enable;
    }

    public void SetSelected(bool selected)
    {
        if (_selectedGO != null && _unselectedGO != null)
        {
            _selectedGO.SetActive(selected);
            _unselectedGO.SetActive(!selected);
        }
    }

    public void OnUpgradeClicked()
    {
        // Clicks are ignored while this slot's tooltip is open.
        if (!_attributeTooltipable.IsTooltipOpen())
        {
            _clickedEvent.Invoke(this);
        }
    }

	/// <summary>
	/// Overrides the enabled state Show chose for the upgrade button.
	/// </summary>
	public void EnableInput(bool enable)
	{
		_skillUpgradeButton.isEnabled = enable;
	}
}
