using UnityEngine;

/// <summary>
/// The slot component holds multiple UI child components
/// and is responsible for toggling those components on/off
/// depending on the status of the data.
/// 
/// This component utilizes UICharacterCardComponent
/// to display pertinant user info.
/// </summary>  
public class UIPrefightCharacterCardSlotComponent : MonoBehaviour
{
    /// <summary>
    /// The card is created once in Awake, so Init can be called any number of times to swap the
    /// slot's character.
    /// </summary>
    [SerializeField]
    private UICharacterCardComponent _characterCardPrefab;
    [SerializeField]
    private Transform _characterCardAnchor;
    [SerializeField]
    private GameObject _blockedGO;
    [SerializeField]
    private UISprite _emptyCardSprite;
    [SerializeField]
    private float _cardColliderDepth;

    private UICharacterCardComponent _characterCard;
    /// <summary>
    /// Starts false, so the slot ignores clicks until SetInputEnabled(true) is called.
    /// </summary>
    private bool _inputEnabled;

    private Lorrorio.SabersEdge.Data.Character _character;

    private Lorrorio.SabersEdge.WorldMap.PrefightCharacterCardClickedEvent _onClicked = new Lorrorio.SabersEdge.WorldMap.PrefightCharacterCardClickedEvent();

    public Lorrorio.SabersEdge.WorldMap.PrefightCharacterCardClickedEvent ClickedEvent{ get{return _onClicked;} }

    public Lorrorio.SabersEdge.Data.Character Character { get { return _character; } }

    void Awake()
    {
        _characterCard = Instantiate(_characterCardPrefab) as UICharacterCardComponent;
        _characterCard.transform.ReParent(_characterCardAnchor);
        _characterCard.ClickedEvent.AddListener(OnCharacterCardClicked);
        _characterCard.SetColliderDepth(_cardColliderDepth);
    }


    void OnDestroy()
    {
        _characterCard.ClickedEvent.RemoveListener(OnCharacterCardClicked);
    }

    /// <summary>
    /// Initializes the character card with the given character data
    /// </summary>
    /// <param name="character">Character.</param>
    /// <param name="blocked">Whether the slot is blocked.</param>
    public void Init(Lorrorio.SabersEdge.Data.Character character, bool blocked = false)
    {
        _character = character;
				
        if (_blockedGO != null)
        {
            _blockedGO.SetActive(blocked);
        }

        // A blocked slot hides the empty placeholder; the card still shows if a character was
        // passed.
        _emptyCardSprite.gameObject.SetActive(_character == null && !blocked);

        _characterCard.gameObject.SetActive(_character != null);

        if (_character != null)
        {
            _characterCard.Init(_character);  
        }
    }

    public void SetInputEnabled(bool enabled)
    {
        _inputEnabled = enabled;
    }

    private void OnCharacterCardClicked(UICharacterCardComponent characterCard)
    {
        // Clicks are dropped when input is off or the slot is empty; otherwise the sound plays
        // before listeners get the character.
        if (_inputEnabled &&_character != null)
        {
            Lorrorio.SabersEdge.Events.SFXEvent sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, FusionAudio.SFX_FX_Clear_Smoke);
            sfxEvent.SendSFXEvent();
            _onClicked.Invoke(_character);
        }
    }
}
