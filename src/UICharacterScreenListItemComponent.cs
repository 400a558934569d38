/*
 * A single character entry in the list. Awake creates the card from a prefab under the anchor and
 * relays card clicks as ClickedEvent carrying this item, but only while input is enabled. Init
 * fills the card, dims non-crew characters and shows their shard progress toward unlock, and shows
 * the notifier when the character is ready to upgrade.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UICharacterScreenListItemComponent : MonoBehaviour
{
    [SerializeField]
    private UICharacterCardComponent    _characterCardPrefab;

    [SerializeField]
    private Transform                   _characterCardAnchor;

    [SerializeField]
    private GameObject                  _notifierGO;

    [SerializeField]
    private GameObject                  _unavailableGO;

    [SerializeField]
    private UILabel                     _shardsLabel;

    [SerializeField]
    private UIPanel                     _panel;

    [SerializeField]
    private float                       _lockedAlpha = 0.6f;

    private Character                   _character;
    private UICharacterCardComponent    _characterCard;

    /// <summary>
    /// Created when the field is initialized, so listeners can subscribe before Awake or Init run.
    /// </summary>
    private UICharacterScreenListCharacterClickedEvent _clickedEvent = new UICharacterScreenListCharacterClickedEvent();

    public UICharacterScreenListCharacterClickedEvent ClickedEvent { get { return _clickedEvent; } }

    private void Awake()
    {
        _characterCard = Instantiate(_characterCardPrefab) as UICharacterCardComponent;
        _characterCard.transform.ReParent(_characterCardAnchor);
        _characterCard.ClickedEvent.AddListener(OnClicked);
    }

    private void OnDestroy()
    {
        _characterCard.ClickedEvent.RemoveListener(OnClicked);
    }

    public void Init(Character character)
    {
        _character = character;
        _characterCard.Init(character, true);

        // Each Init turns input back on, undoing any earlier EnableInput(false).
        inputEnabled = true;

        if (_character.InCrew)
        {
            _unavailableGO.SetActive(false);
            _panel.alpha = 1f;
        }
        else
        {
            _characterCard.ShowStats(false);

            _unavailableGO.SetActive(true);
            // Shows owned shards against the unlock requirement, for example "3/10".
            _shardsLabel.text = string.Format("{0}/{1}", _character.Shards, _character.CharacterUpgradeRequirements.Unlock);
            _panel.alpha = _lockedAlpha;
        }
        // The notifier depends on IsReadyToUpgrade whether or not the character is in the crew.
        _notifierGO.SetActive(_character.IsReadyToUpgrade());
    }

    private void OnClicked(UICharacterCardComponent card)
    {
        if (inputEnabled)
        {
            _clickedEvent.Invoke(this);
        }
    }

    public Character Character { get { return _character; } }
    /// <summary>
    /// Starts true, so clicks pass through until EnableInput(false) is called.
    /// </summary>
    bool inputEnabled = true;
    public void EnableInput(bool enable)
    {
        inputEnabled = enable;
    }
}
