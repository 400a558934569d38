/*
 * One weapon slot of a character's gear set. Awake creates the weapon card under its anchor and
 * relays clicks while input is enabled. Init decides whether the slot counts as equipped, finds
 * the matching gear in the current player's inventory and, when not equipped, shows
 * "owned/required", dims the card and lights the notifier if the gear can be equipped or forged.
 * CanEquip and CanForge read _gear, so they need Init first.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class UICharacterScreenWeaponSetItemComponent : MonoBehaviour
{
    [SerializeField]
    private float                   _cardAlphaIfNotReady;

    [SerializeField]
    private Transform				_weaponCardAnchor;

    [SerializeField]
    private GameObject				_selectedGO;

	[SerializeField]
	private GameObject				_notifierGO;

	[SerializeField]
	private UILabel					_counterLabel;
    
    [SerializeField]
    private UIWeaponCardComponent	_weaponCardPrefab;

	private UIWeaponCardComponent	_weaponCard;

	private GearSetRequirement		_gearSetRequirement;
	private Gear					_gear;
	private int						_gearSetIndex;

    private bool					_equipped;
    private bool	                _inputEnabled = true;
	
	private UICharacterScreenListWeaponSetItemClickedEvent _clickedEvent = new UICharacterScreenListWeaponSetItemClickedEvent();

	public UICharacterScreenListWeaponSetItemClickedEvent ClickedEvent	{ get { return _clickedEvent; } }
	public GearSetRequirement	GearSetRequirement	{ get { return _gearSetRequirement; } }
	public int					GearSetIndex		{ get { return _gearSetIndex; } }

	private void Awake()
	{
		_weaponCard = Instantiate( _weaponCardPrefab ) as UIWeaponCardComponent;
		_weaponCard.transform.ReParent( _weaponCardAnchor );
		_weaponCard.ClickedEvent.AddListener( OnClicked );
	}

	private void OnDestroy()
	{
		_weaponCard.ClickedEvent.RemoveListener( OnClicked );
	}

	public void Init( Character character, GearSetRequirement gearSetRequirement, int gearSetIndex, bool forceShowEquipped = false )
	{
		_gearSetRequirement		= gearSetRequirement;
		_gearSetIndex			= gearSetIndex;
		// Input is re-enabled on every Init.
		_inputEnabled			= true;
		
		_weaponCard.Init( gearSetRequirement.WeaponType, gearSetRequirement.RarityLevel );

		// The count check stops indexing past the list: with two entries, index 3 gives false
		// instead of throwing. forceShowEquipped makes the slot count as equipped either way.
		_equipped = (character.CurrentGearSetProgression != null && character.CurrentGearSetProgression.Count > gearSetIndex && character.CurrentGearSetProgression[ gearSetIndex ]) || forceShowEquipped;
        
		_gear = DataManager.Instance.CurrentPlayer.Inventory.GetGear( gearSetRequirement.WeaponType, gearSetRequirement.RarityLevel );

		if ( _equipped )
		{
			_notifierGO.SetActive( false );
			// Equipped slots show no counter and keep the card at full alpha.
			_counterLabel.text = string.Empty;
		}
		else
		{
			// For example "2/5" means two owned against five required.
			_counterLabel.text = string.Format( "{0}/{1}", _gear.Quantity, gearSetRequirement.Quantity );
			_notifierGO.SetActive( CanEquip() || CanForge() );

			_weaponCard.SetAlpha( _cardAlphaIfNotReady );
		}
	}

	private void OnClicked( UIWeaponCardComponent card )
	{
        if (_inputEnabled)
        {
            _clickedEvent.Invoke(this);
        }
	}
    
	public void SetSelected( bool selected )
	{
		_selectedGO.SetActive( selected );
	}

	public bool CanEquip()
	{
		// For example, 5 owned against 5 required gives true, but only while the slot is not
		// equipped.
		return _gear.Quantity >= _gearSetRequirement.Quantity && !_equipped;
	}

	public bool CanForge()
	{
		return DataManager.Instance.CurrentPlayer.Inventory.CanForge( _gear.WeaponType, _gear.RarityLevel );
	}

	public bool Equipped		{ get { return _equipped; } }
	public Gear Gear			{ get { return _gear; } }
    public void EnableInput(bool enable)
    {
        _inputEnabled = enable;
    }
}
