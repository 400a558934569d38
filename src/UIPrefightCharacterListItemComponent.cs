/*
 * One entry in the prefight character list: it shows either a character card or an empty-card
 * sprite, overlays selected, unavailable and unusable marks, and re-raises card clicks with its
 * character while input is enabled. The card is created once in Awake, while Init can run again
 * each time a pooled instance is respawned.
 */
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIPrefightCharacterListItemComponent : MonoBehaviour
{
    [SerializeField]
    private UISprite _selectedSprite;
    [SerializeField]
    private GameObject _unavailableSprite;
    [SerializeField]
    private GameObject _unusableSprite;
    [SerializeField]
    private UISprite _emptyCardSprite;
    [SerializeField]
    private UICharacterCardComponent _characterCardPrefab;
    [SerializeField]
    private Transform _characterCardAnchor;


    private UICharacterCardComponent _characterCard;
    private Character _character;
    private bool _inputEnabled = true;

    private PrefightCharacterCardClickedEvent _onClicked = new PrefightCharacterCardClickedEvent();

    public PrefightCharacterCardClickedEvent ClickedEvent { get { return _onClicked; } }

    public Character Character { get { return _character; } }

    void Awake()
    {
        _characterCard = Instantiate(_characterCardPrefab) as UICharacterCardComponent;
        _characterCard.transform.ReParent(_characterCardAnchor);
        _characterCard.ClickedEvent.AddListener(OnCharacterCardClicked);
    }

    public void Init(Character character)
    {
        _character = character;
        _emptyCardSprite.gameObject.SetActive(_character == null);
        _characterCard.gameObject.SetActive(_character != null);

        if (_character != null)
        {
            _characterCard.Init(_character);  
        }

        // Marks are reset here so a reused instance does not keep the state of its previous
        // character.
        SetSelected(false);
        SetAvailable(true);
        SetUsable(true);
    }

    public void SetSelected(bool selected)
    {
        _selectedSprite.gameObject.SetActive(selected);
    }

    public void SetAvailable(bool available)
    {
        _unavailableSprite.gameObject.SetActive(!available);
    }

    public void SetUsable(bool usable)
    {
        // Unusable takes precedence: the unavailable mark is hidden so only the unusable mark
        // shows, though a later SetAvailable call can show it again.
        if(!usable)
        {
            _unavailableSprite.gameObject.SetActive(false);
        }

        _unusableSprite.gameObject.SetActive(!usable);
    }

    public void SetEnabled(bool enabled)
    {
        _inputEnabled = enabled;
    }

    private void OnCharacterCardClicked(UICharacterCardComponent characterCard)
    {
        // Empty items never raise clicks, even with input enabled.
        if (_inputEnabled && _character != null)
        {
            _onClicked.Invoke(_character);
        }
    }
}
