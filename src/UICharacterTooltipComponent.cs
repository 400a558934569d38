/*
 * Shows a character tooltip with name, faction and class labels, a cloned character card, a grid
 * of attribute views, and health and shield bars. Both Open overloads record the character and
 * whether a live CharacterComponent backs it (InGame), then go through Init. Init rebuilds the
 * attribute views, fills the card and bars, lays out the grid and places the panel. The spawned
 * attribute views are kept in a list so RefreshCharacter and Close can hand them back to
 * AttributeSpawner before new ones are made. Start clones the card once and then closes the
 * tooltip.
 */
using System.Collections.Generic;
using Lorrorio.Localization;
using UnityEngine;

public class UICharacterTooltipComponent : MonoBehaviour
{
    /// <summary>
    /// Both bars are optional; every use is null-checked.
    /// </summary>
    public UIStatBarComponent HealthProgress;
    public UIStatBarComponent ShieldProgress;

    [SerializeField]
    private UICharacterCardComponent _characterCardPrefab;
    [SerializeField]
    private Transform _characterCardAnchor;
    [SerializeField]
    private UIPanel _tooltipGroup;
    [SerializeField]
    private UIGrid _skillsGrid;
    [SerializeField]
    private UICharacterAttributeComponent _attributePrefab;
    [SerializeField]
    private UISprite _tooltipBackground;
    [SerializeField]
    private UILocalize _characterNameLabel;
    [SerializeField]
    private UILabel _factionLabel;
    [SerializeField]
    private UILabel _classLabel;
    [SerializeField]
    private UIStretch _uiStrech;

    private UICharacterCardComponent _characterCard;
    private Lorrorio.SabersEdge.Data.Character _displayCharacter;
    private CharacterComponent _characterComponent;
    private bool _showLockedTraits;
    private List<UICharacterAttributeComponent> _attributeViews = new List<UICharacterAttributeComponent>();

    public Transform Root { get { return _tooltipGroup.transform; } }
    private bool InGame { get { return _characterComponent != null; } }

    void Awake()
    {
        // Placeholder maxima until ShowCharacterStats sets the real ones from a character.
        if (HealthProgress != null)
        {
            HealthProgress.MaxValue = 100;
        }
        if (ShieldProgress != null)
        {
            ShieldProgress.MaxValue = 0;
        }
    }

    void Start()
    {
        _characterCard = Instantiate(_characterCardPrefab) as UICharacterCardComponent;
        _characterCard.transform.ReParent(_characterCardAnchor);

        Close();
    }

    void OnEnable()
    {
        // Bars drop to zero each time the object is enabled; Init re-enables the object before
        // calling ShowCharacterStats, so the real values are written after this reset.
        if (HealthProgress != null)
        {
            HealthProgress.SetStat(0);
        }
        if (ShieldProgress != null)
        {
            ShieldProgress.SetStat(0);
        }
    }

    public void Open(CharacterComponent characterComponent)
    {
        // In-game mode: InGame becomes true, so the bars show current health and defence and the
        // spawner reads the live component.
        _characterComponent = characterComponent;
        _displayCharacter = characterComponent.Character;
        _showLockedTraits = false;

        Init();
    }

    public void Open(Lorrorio.SabersEdge.Data.Character displayCharacter, Vector2 clickPosition, bool showLockedTraits = false)
    {
        // Clearing the component makes InGame false, so the bars show full health and an empty
        // shield.
        _characterComponent = null;
        _displayCharacter = displayCharacter;
        _showLockedTraits = showLockedTraits;

        Init();
    }

    private void Init()
    {
        RefreshCharacter();

        // If Open runs before Start has cloned the card, the card step is skipped.
        if (_characterCard != null)
        {
            _characterCard.Init(_displayCharacter);
            _characterCard.SetTooltipable(false);
            _characterCard.ShowStats(true);
            _characterCard.gameObject.SetActive(true);
        }

        // Must come before ShowCharacterStats, since enabling the object runs OnEnable, which
        // zeroes the bars.
        gameObject.SetActive(true);

        ShowCharacterStats(_displayCharacter);

        // The grid is laid out after RefreshCharacter has parented the new attribute views under
        // it.
        _skillsGrid.Reposition();
        _skillsGrid.gameObject.SetActive(false);
        _skillsGrid.gameObject.SetActive(true);
        _uiStrech.Stretch();

        UpdatePosition();
    }

    private void ShowCharacterStats(Lorrorio.SabersEdge.Data.Character character)
    {
        if (ShieldProgress != null)
        {
            ShieldProgress.MaxValue = character.MaxDefence;
            // Out of game the shield reads 0 of MaxDefence; in game, for example, Defence 3 of
            // MaxDefence 10 reads 3 of 10.
            int healthValue = InGame ? character.Defence : 0;
            ShieldProgress.SetStat(healthValue);
        }

        if (HealthProgress != null)
        {
            int health = character.GetCombatStats().Health;
            // Out of game current equals maximum, so a character with 120 combat health shows 120
            // of 120.
            int currentHealth = InGame ? character.Health : health;
            HealthProgress.MaxValue = health;
            HealthProgress.SetStat(currentHealth);
        }
    }

    public void Close()
    {
        CleanAttributes();
        gameObject.SetActive(false);
    }

    void UpdatePosition()
    {
        // A fixed position, independent of the click position passed to Open.
        _tooltipGroup.transform.localPosition = new Vector3(0, 354, 0);
    }

    void RefreshCharacter()
    {
        CleanAttributes();

        // The name is set as a key and localized through UILocalize, while faction and class get
        // their strings resolved once through GetString.
        _characterNameLabel.key = _displayCharacter.Localization.Name;
        _characterNameLabel.Localize();
        _factionLabel.text = Lorrorio.Localization.Localization.GetString(_displayCharacter.Profile.Faction.Localization.Name);
        _classLabel.text = Lorrorio.Localization.Localization.GetString(_displayCharacter.Profile.Class.LocalizationKey);

        List<UICharacterAttributeComponent> attributeList;

        // In game the spawner works from the live component; otherwise it works from the data
        // object together with the locked-traits flag.
        if (InGame)
        {
            attributeList = AttributeSpawner.SpawnAttributeViews(_characterComponent, _attributePrefab);
        }
        else
        {
            attributeList = AttributeSpawner.SpawnAttributeViews(_displayCharacter, _attributePrefab, _showLockedTraits);
        }

        foreach (var attribute in attributeList)
        {
            attribute.transform.ReParent(_skillsGrid.transform);
            attribute.gameObject.SetActive(true);

            _attributeViews.Add(attribute);
        }
    }

    void CleanAttributes()
    {
        // Views are despawned before the list is cleared so the next clean does not touch them
        // again.
        AttributeSpawner.DespawnAttributeViews(_attributeViews);
        _attributeViews.Clear();
    }
}
