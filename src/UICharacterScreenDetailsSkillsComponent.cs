/*
 * Runs the skill upgrade panel of the character screen. Awake creates one inspection view per
 * offensive ability type, and clicking a view selects it and shows its upgrade title, next-level
 * effect text, level requirement and doubloon cost. Holding the purchase button makes Update apply
 * upgrades locally in timed steps, deducting the cost and raising the level each time while
 * counting them in _upgradeQuantity. Releasing the button, or running out of affordable upgrades,
 * sends one purchase request for that count to the currency purchase service. An input blocker and
 * a waiting indicator stay up until the response arrives. A skill must be selected before the
 * button is pressed, and StoreEventDispatcher must be assigned before an insufficient-funds popup
 * can open.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using UnityEngine;
using System;
using GalaSoft.MvvmLight.Messaging;

public class UICharacterScreenDetailsSkillsComponent : MonoBehaviour
{
    [SerializeField] private UILabel _skillNameLabel;
    [SerializeField] private UILabel _messageLabel;
    [SerializeField] private UILabel _levelRequirementLabel;
    [SerializeField] private UILabel _costLabel;
    [SerializeField] private UIButton _purchaseButton;
	[SerializeField] private UISprite _buttonGlow;

    [SerializeField] private GameObject _skillUpgradeInfoGO;
    [SerializeField] private GameObject _noSkillGO;

    [SerializeField] private UICharacterInspectionSkillComponent _skillUpgradePrefab;

    [SerializeField] private Transform _meleeSkillAnchor;
    [SerializeField] private Transform _rangedSkillAnchor;
    [SerializeField] private Transform _specialSkillAnchor;
    [SerializeField] private Transform _factionSkillAnchor;

    private UICharacterInspectionSkillComponent _meleeSkillComponent;
    private UICharacterInspectionSkillComponent _rangedSkillComponent;
    private UICharacterInspectionSkillComponent _specialSkillComponent;
    private UICharacterInspectionSkillComponent _factionSkillComponent;

    [SerializeField] private UIWaitingResponseComponent _waitingResponse;

    [SerializeField] public ParticleSystem[] rewardVFXparticles;
    [SerializeField] public GameObject[] rewardVFXGO;

    /// <summary>
    /// The selected skill view, which every cost, level and availability check reads from. It stays
    /// null until the first click.
    /// </summary>
    private UICharacterInspectionSkillComponent _currentSkillComponent;
	
	private Character _character;
    /// <summary>
    /// Cost of the next level of the selected skill. It is refreshed only by ShowSkillUpgradeInfos
    /// when the skill is not maxed, and it is what the insufficient-funds popup receives.
    /// </summary>
    private Currency _cost;
	private UICharacterScreenDetailsComponent _uICharacterScreenDetailsComponent;
    /// <summary>
    /// Hold-to-upgrade state. The flag is set by StartPressAction and cleared by
    /// TriggerUpgradesBuy, the count is the number of local upgrades in the current hold, and the
    /// time is when the last step ran.
    /// </summary>
    private bool _isButtonBeingPressed;
    private int _upgradeQuantity;
    private float _lastTimeBatchTriggered;

	// Store Event Dispatcher
	private IStoreEventDispatcher _storeEventDispatcher;

	public IStoreEventDispatcher StoreEventDispatcher
	{
		get { return _storeEventDispatcher; }
		set{ _storeEventDispatcher = value; }
	}

    private void Awake()
    {
		// The parent details component is refreshed after every local upgrade so its sheet shows
		// the new level at once.
		_uICharacterScreenDetailsComponent = GetComponentInParent<UICharacterScreenDetailsComponent>();
	
        InstanciateSkillUpgrade(ref _meleeSkillComponent, _meleeSkillAnchor, AbilityType.AttackMelee);
        InstanciateSkillUpgrade(ref _rangedSkillComponent, _rangedSkillAnchor, AbilityType.AttackRanged);
        InstanciateSkillUpgrade(ref _specialSkillComponent, _specialSkillAnchor, AbilityType.Special);
        InstanciateSkillUpgrade(ref _factionSkillComponent, _factionSkillAnchor, AbilityType.Faction);
    }

    /// <summary>
    /// Creates a view under its anchor, fixes its ability type, and routes its clicks to
    /// OnSkillClicked. The listeners are removed again in OnDestroy.
    /// </summary>
    private void InstanciateSkillUpgrade(ref UICharacterInspectionSkillComponent skillComponent, Transform anchor, AbilityType abilityType)
    {
        skillComponent = Instantiate(_skillUpgradePrefab) as UICharacterInspectionSkillComponent;
        skillComponent.transform.ReParent(anchor);
        skillComponent.Init(abilityType);
        skillComponent.ClickedEvent.AddListener(OnSkillClicked);
    }

    private void OnDestroy()
    {
        _meleeSkillComponent.ClickedEvent.RemoveListener(OnSkillClicked);
        _rangedSkillComponent.ClickedEvent.RemoveListener(OnSkillClicked);
        _specialSkillComponent.ClickedEvent.RemoveListener(OnSkillClicked);
        _factionSkillComponent.ClickedEvent.RemoveListener(OnSkillClicked);
    }

    /// <summary>
    /// Resets the panel to its "no skill selected" state for a new character. The previous
    /// selection is unhighlighted, but the field still refers to it.
    /// </summary>
    public void Init(Character character)
    {
        _character = character;
        UpdateCharacter();

        _skillUpgradeInfoGO.SetActive(false);
        _noSkillGO.SetActive(true);

        if (_currentSkillComponent != null)
        {
            _currentSkillComponent.SetSelected(false);
        }
    }

    public void UpdateCharacter()
    {
        _meleeSkillComponent.Show(_character, UICharacterInspectionSkillComponent.InspectionType.Crew);
        _rangedSkillComponent.Show(_character, UICharacterInspectionSkillComponent.InspectionType.Crew);
        _specialSkillComponent.Show(_character, UICharacterInspectionSkillComponent.InspectionType.Crew);
        _factionSkillComponent.Show(_character, UICharacterInspectionSkillComponent.InspectionType.Crew);

        ShowSkillUpgradeInfos();
    }

    /// <summary>
    /// The first step of a hold waits DelayBeforeBatchUpgrades, and later steps wait
    /// DelayBetweenBatchUpgrades. Real time is used, so the timing does not depend on
    /// Time.timeScale.
    /// </summary>
    private void Update()
    {
        float waitTime = _upgradeQuantity == 0 ? DataManager.Instance.GameConfiguration.UpgradeConfiguration.DelayBeforeBatchUpgrades : DataManager.Instance.GameConfiguration.UpgradeConfiguration.DelayBetweenBatchUpgrades;

        if (_isButtonBeingPressed && Time.realtimeSinceStartup - _lastTimeBatchTriggered >= waitTime)
        {
            // When no further upgrade is possible, the hold ends and the accumulated count is
            // sent. If the skill is below its maximum level, the reason was a lack of doubloons,
            // so the funds popup is shown as well.
            if (!IsUpgradeAvailable())
            {
                TriggerUpgradesBuy();

                if (_character.GetSkillLevel(_currentSkillComponent.TileType.AbilityType) < _currentSkillComponent.TileType.Skill.SkillLevelsInfo.MaxLevel
                    && DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons < GetCurrentSkillCost())
                {
                    ShowInsufficientFundsPopup();
                }
            }
            else
            {
                // Otherwise one more level is applied locally and the timer restarts.
                TriggerMockUpgrade();
            }
        }
    }

    public void OnUpgradePressed()
    {
        if (!_isButtonBeingPressed)
        {
            StartPressAction();
        }
    }

    public void OnUpgradeReleased()
    {
        if (_isButtonBeingPressed)
        {
            TriggerUpgradesBuy();
        }
    }

    /// <summary>
    /// An upgrade needs three things: a level below MaxLevel, a character level at least equal to
    /// the requirement stored at the current skill level's index, and enough doubloons. For
    /// example, skill level 2 with MaxLevel 5 and CharacterLevelRequirements[2] = 10 gives false
    /// for a character at level 8.
    /// </summary>
    private bool IsUpgradeAvailable()
    {
        Skill skill = _currentSkillComponent.TileType.Skill;
        int level = _character.GetSkillLevel(_currentSkillComponent.TileType.AbilityType);

        if (level >= skill.SkillLevelsInfo.MaxLevel)
        {
            return false;
        }

        int characterLevelRequirement = skill.SkillLevelsInfo.CharacterLevelRequirements[level];

        if (_character.Level < characterLevelRequirement)
        {
            return false;
        }

        if (DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons < GetCurrentSkillCost())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The cost at the current level's index is the price of reaching the next level. For example,
    /// a skill at level 0 costs Costs[0].Doubloons.
    /// </summary>
    private int GetCurrentSkillCost()
    {
        Skill skill = _currentSkillComponent.TileType.Skill;
        int level = _character.GetSkillLevel(_currentSkillComponent.TileType.AbilityType);

        return skill.SkillLevelsInfo.Costs[level].Doubloons;
    }

    /// <summary>
    /// A press that cannot upgrade never starts a hold. A funds popup is shown only when the block
    /// is caused by doubloons.
    /// </summary>
    private void StartPressAction()
    {
        if (!IsUpgradeAvailable())
        {
            if (DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons < GetCurrentSkillCost())
            {
                ShowInsufficientFundsPopup();
            }

            return;
        }
        
        _isButtonBeingPressed = true;
        _upgradeQuantity = 0;

        // The timer starts at the press, so the first local step comes DelayBeforeBatchUpgrades
        // later.
        _lastTimeBatchTriggered = Time.realtimeSinceStartup;
    }

    private void TriggerUpgradesBuy()
    {
        _isButtonBeingPressed = false;
        // A quick press and release that made no local step still buys one level. After a hold,
        // the count equals the number of local steps.
        _upgradeQuantity = Math.Max(1, _upgradeQuantity);
        
        ConsumeUpgrades();
    }

    private void TriggerMockUpgrade()
    {
        //Show long press
        ShowLongpressSprite(true);

        _lastTimeBatchTriggered = Time.realtimeSinceStartup;
        // The doubloon cost and the level increase are applied locally right away, while the
        // server purchase for the whole batch is sent when the hold ends.
        DataManager.Instance.CurrentPlayer.Inventory.AddCurrency(new Currency(-1 * GetCurrentSkillCost(), 0, 0));
        _character.IncreaseSkillLevel(_currentSkillComponent.TileType.AbilityType);
        UpdateCharacter();
		_uICharacterScreenDetailsComponent.UpdateCharacterSheet();
        ++_upgradeQuantity;

    }

    public void ShowLongpressSprite(bool isVisible)
    {
		_buttonGlow.gameObject.SetActive(isVisible);
    }

    /// <summary>
    /// Sends a single request for _upgradeQuantity levels of the selected skill. The tile type is
    /// captured before the call, so the callback uses the skill that was selected when the request
    /// was made.
    /// </summary>
    public void ConsumeUpgrades()
    {
        ShowLongpressSprite(false);
        _waitingResponse.EnableWaiting(true);
        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(true);
        
        TileType tileType = _currentSkillComponent.TileType;
        
        ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseSkillUpgrade(_character, tileType.Skill.Id, tileType.AbilityType, _upgradeQuantity, (result) =>
            {
                if (result.Succeeded)
                {
                    // The tracked level is read after the purchase has succeeded.
                    DataTracker.Instance.OnSkillUpgrade(_character, tileType.AbilityType, _character.GetSkillLevel(tileType.AbilityType));
                    SFXEvent SoundEvent = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_Skill_Increase);
                    SoundEvent.SendSFXEvent();
                    
                    PlayRewardVFX();
                    PurchaseComplete();
                    Messenger.Default.Send(new CharacterSkillUpgradedEvent());
                }
                else if (result.ErrorCode == GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds)
                {
                    ShowInsufficientFundsPopup();
                }
                else
                {
                    // The retry runs ConsumeUpgrades again with the same quantity and the same
                    // selected skill.
                    ConnectionPopupHandler.ShowGameServicesError(() => { ConsumeUpgrades(); }, ConnectionPopupHandler.BatchUpgradesErrorCode);
                }
            });
    }
    
    /// <summary>
    /// The input blocker stays up until the popup's callback calls PurchaseComplete.
    /// </summary>
    private void ShowInsufficientFundsPopup()
    {
        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(true);
        _storeEventDispatcher.OnInsufficientFunds.Invoke(_cost, (fundsResult) =>
        {
            PurchaseComplete();
        });
    }

    /// <summary>
    /// Plays every listed particle system and activates every listed object, and nothing here turns
    /// them off again.
    /// </summary>
    public void PlayRewardVFX()
    {
        for (int i = 0; i < rewardVFXparticles.Length; i++)
        {
            rewardVFXparticles[i].Play();
        }

        for (int i = 0; i < rewardVFXGO.Length; i++)
        {
            rewardVFXGO[i].SetActive(true);
        }
    }
    
    private void PurchaseComplete()
    {
        _waitingResponse.EnableWaiting(false);
        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
    }

    private void OnSkillClicked(UICharacterInspectionSkillComponent skillComponent)
    {
        if (_currentSkillComponent != null)
        {
            _currentSkillComponent.SetSelected(false);
        }
        
        _currentSkillComponent = skillComponent;
        skillComponent.SetSelected(true);

        _skillUpgradeInfoGO.SetActive(true);
        _noSkillGO.SetActive(false);

        ShowSkillUpgradeInfos();

        Messenger.Default.Send(new CharacterScreenSkillClickedEvent());
    }

    private void ShowSkillUpgradeInfos()
    {
        if (_currentSkillComponent == null)
        {
            return;
        }
        
        Skill skill = _currentSkillComponent.TileType.Skill;
        AbilityType abilityType = _currentSkillComponent.TileType.AbilityType;

        int level = _character.GetSkillLevel(abilityType);
        // Maxed is checked against the raw level, before it is raised to at least 1 for display
        // and lookups.
        bool isMaxed = level == skill.SkillLevelsInfo.MaxLevel;

        // A skill at level 0 is shown as level 1. Its requirement and cost are then read from
        // index 1, and its effect text describes going from level 1 to level 2.
        if (level <= 0)
        {
            level = 1;
        }

        List<SkillEffect> effects = skill.SkillLevelEffects;
        string effectName = string.Empty;
        string effectDescription = string.Empty;

        if (!isMaxed)
        {
            // The prefix is added only when next-level differences follow. A maxed skill gets an
            // empty message.
            effectDescription += Localization.GetString("UI_Skill_Upgrade_After");
        }

        for (int i = 0; i < effects.Count; i++)
        {
            SkillEffect effect = effects[i];
            ISkillEffectType skillEffectType = effect.SkillEffectType;

            // Needed to get effect name out of skill effects
            SkillEffect effectApplyBuff = skill.SkillEffects.FirstOrDefault(s => s.SkillEffectType is SkillEffectTypeApplyBuff);
            if (effectApplyBuff != null)
            {
                effectName = (effectApplyBuff.SkillEffectType as SkillEffectTypeApplyBuff).BuffData.BuffInfo.GetName();
            }

            if (!isMaxed)
            {
                // Buff effects list one line per buff effect that differs between the two levels.
                // Other effects produce a single line that includes the localized targeting type.
                if (skillEffectType is SkillEffectTypeApplyBuff)
                {
                    BuffData buffEffect = (skillEffectType as SkillEffectTypeApplyBuff).BuffData;
                    effectDescription += GetBuffEffectText(buffEffect, level);
                }
                else
                {
                    effectDescription += GetSkillEffectText(skillEffectType, level, effect.TargetingType);
                }
            }
        }

        _skillNameLabel.text = skill.GetUpgradeTitle(effectName,level);
        _messageLabel.text = effectDescription;

        // The button is hidden for a maxed skill. Otherwise it is enabled only when the character
        // level meets the requirement, and the funds check is left to StartPressAction.
        _purchaseButton.gameObject.SetActive(!isMaxed);

        if (!isMaxed)
        {
            int characterLevelRequirement = skill.SkillLevelsInfo.CharacterLevelRequirements[level];
            _cost = skill.SkillLevelsInfo.Costs[level];
            _costLabel.text = _cost.Doubloons.ToString();

            if (_character.Level >= characterLevelRequirement)
            {
                _levelRequirementLabel.text = string.Format(Localization.GetString("UI_Skill_Upgrade_Requirement_Available"), characterLevelRequirement);
                _purchaseButton.isEnabled = true;
            }
            else
            {
                _levelRequirementLabel.text = string.Format(Localization.GetString("UI_Skill_Upgrade_Requirement_Unavailable"), characterLevelRequirement);
                _purchaseButton.isEnabled = false;
            }
        }
        else
        {
            _levelRequirementLabel.text = Localization.GetString("UI_Skill_Maxed");
        }
    }

    /// <summary>
    /// Builds one line per buff effect with a non-empty difference between level and level + 1.
    /// Each line is preceded by a newline, so the text starts right after the prefix.
    /// </summary>
    private string GetBuffEffectText(BuffData buffData, int level)
    {
        string effectString = string.Empty;

        foreach (BuffEffectBase buffEffect in buffData.BuffEffectDatas)
        {
            string description = buffEffect.GetLevelDiffDescription(level, level + 1);

            if (!string.IsNullOrEmpty(description))
            {
                effectString += "\n";
                effectString += description;
            }
        }

        return effectString;
    }

    /// <summary>
    /// Gives a newline followed by the level and level + 1 difference, or an empty string when the
    /// effect describes no change.
    /// </summary>
    private string GetSkillEffectText(ISkillEffectType skillEffectType, int level, TargetingType targetingType)
    {
        string effectString = string.Empty;

        string description = skillEffectType.GetLevelDiffDescription(SkillHelper.GetLocalizedTargetingType(targetingType), level, level + 1);

        if (!string.IsNullOrEmpty(description))
        {
            effectString += "\n";
            effectString += description;
        }

        return effectString;
    }

    /// <summary>
    /// Ability types in the exception list get the opposite of enable. For example, enable false
    /// with the list holding only Faction turns off input on the melee, ranged and special views
    /// and turns it on for faction.
    /// </summary>
    public void EnableSkills(bool enable, List<AbilityType> abilityExceptions)
    {
        _meleeSkillComponent.EnableInput(abilityExceptions.Contains(AbilityType.AttackMelee) ? !enable : enable);
        _rangedSkillComponent.EnableInput(abilityExceptions.Contains(AbilityType.AttackRanged) ? !enable : enable);
        _specialSkillComponent.EnableInput(abilityExceptions.Contains(AbilityType.Special) ? !enable : enable);
        _factionSkillComponent.EnableInput(abilityExceptions.Contains(AbilityType.Faction) ? !enable : enable);
    }

    public void EnableUpgradeButton(bool enable)
    {
        _purchaseButton.isEnabled = enable;
    }

    /// <summary>
    /// Notifiers count only for a character in the crew. Then any of the four views with an active
    /// notifier makes this true.
    /// </summary>
    public bool IsNotifierActive()
    {
        return _character.InCrew && (_meleeSkillComponent.IsNotifierActive || _rangedSkillComponent.IsNotifierActive || _specialSkillComponent.IsNotifierActive || _factionSkillComponent.IsNotifierActive);
    }
}
