/*
 * One 3D crew slot in the tavern scene. Awake finds the light beam child by name and moves the
 * slot and the beam onto the Tavern3D layer. AddCharacterInSlot destroys the previous model and
 * flag and loads the character's menu model and faction flag synchronously from asset bundles, and
 * the load handlers instantiate them under the slot and the flag anchor. The model handler falls
 * back to a skin-provided model, sets up CharacterMenuComponent, equips weapons and hides the
 * beam. EmptySlot clears the slot's state, and OnClose puts the beam and slot back on the Default
 * layer.
 */
using UnityEngine;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class UICrewSlot : MonoBehaviour 
{
    private GameObject _camera;
    private string _slotName;

    [SerializeField]
	private GameObject              _slot3D;
    
    private static readonly string  _lightBeamName           = "Prefab_FX_CharacterSelectionLight_01";
	/// <summary>
	/// Appended to the skin prefab path to select the menu variant of the character model.
	/// </summary>
	private static readonly string _kMenuCharacterModelSuffix = "_menu";
	private static readonly string _tavernCam = "TavernRenderCam";
    
	private Transform               _lightBeam;
	
    [SerializeField]
    private Transform               _flagAnchor;
    
    public Character                Character   { get { return _characterInSlot; } }
    private Character               _characterInSlot;
	private GameObject				_characterModel;
	private GameObject				_flagModel;
	private CharacterMenuComponent	_characterMenuComponent;

	private Task					_clearTask;

    private string _layerName                   = "Tavern3D";

    private void Awake()
    {
        _lightBeam = _slot3D.transform.Find(_lightBeamName);
        // The slot and its children render on Tavern3D, which is the layer the model and beam
        // checks later rely on.
        _slot3D.SetLayerRecursively(LayerMask.NameToLayer(_layerName));
        if (_lightBeam != null)
        {
            _lightBeam.gameObject.SetLayerRecursively(LayerMask.NameToLayer(_layerName));
            _lightBeam.gameObject.SetActive(true);
        }
    }

    public void AddCharacterInSlot(Character character)
    {
		if (_characterModel != null)
			Destroy(_characterModel);

		if (_flagModel != null)
			Destroy(_flagModel);

        _characterInSlot = character;

		// Loads synchronously and passes the result straight to the handler; a null result is
		// dealt with inside OnCharacterLoaded.
		Object characterModel = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Characters, character.Skin.PrefabPath + _kMenuCharacterModelSuffix, typeof(GameObject));
		OnCharacterLoaded( characterModel );

		Object flagModel = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, character.Profile.Faction.FlagPrefab, typeof(GameObject));
		OnFlagLoaded( flagModel );
    }

	public void OnFlagLoaded( Object flag )
	{
		// If no flag is found, no flag is instantiated.
		if (flag == null)
			return;

		_flagModel = Instantiate( flag ) as GameObject;
		_flagModel.ReParent( _flagAnchor );
	}

    public void OnCharacterLoaded(Object character)
    {
		if ( character == null )
		{
			// When the bundle returns nothing, the skin supplies the menu model instead.
			character = _characterInSlot.Skin.LoadCharacterModelMenu();
		}

		_characterModel = Instantiate( character ) as GameObject;
		_characterModel.ReParent( _slot3D );

		// Characters whose name contains this substring are shrunk to 0.8 scale.
		if( _characterInSlot.Name.Contains("Empire_Boss") )
		{
			_characterModel.transform.localScale = new Vector3( 0.8f , 0.8f , 0.8f );
		}

		_characterMenuComponent = _characterModel.GetComponent<CharacterMenuComponent>();
		_characterMenuComponent.Init( _characterInSlot );
        UpdateEquippedWeapons();

        // UpdateEquippedWeapons has just put the model on Tavern3D, the same layer Awake gave the
        // beam, so the beam is hidden while a character occupies the slot.
        if (_lightBeam != null && _lightBeam.gameObject.layer == _characterModel.gameObject.layer)
            _lightBeam.gameObject.SetActive(false);
    }

	public void UpdateEquippedWeapons()
	{
        // Returns without doing anything when the slot holds no model.
        if (_characterModel == null)
            return;

		_characterMenuComponent.EquipCurrentWeapon();

		// The layer is set again after equipping, so any weapon objects added under the model also
		// render on Tavern3D; LayerChanged then tells the menu component.
		_characterModel.SetLayerRecursively( LayerMask.NameToLayer( _layerName ) );
		_characterMenuComponent.LayerChanged();
    }

	public void CharacterLevelUp( bool cut = true )
	{
		// Looks up the component on the model, so the slot must be occupied when this is called.
		_characterModel.GetComponent<CharacterMenuComponent>().LevelUp( cut );
	}

    public void EmptySlot()
    {
		if (_characterModel != null) 
		{
			Destroy(_characterModel);
			_characterModel = null;
			
		}

		if ( _flagModel != null )
		{
			Destroy( _flagModel );
			_flagModel = null;
		}

		_characterMenuComponent = null;

		_characterInSlot = null;
    }

    public void OnClose()
    {
        if (_lightBeam != null)
        {
            // Restores the Default layer and shows the beam again, undoing what Awake and
            // OnCharacterLoaded changed.
            _lightBeam.gameObject.SetLayerRecursively(LayerMask.NameToLayer("Default"));
            _lightBeam.gameObject.SetActive(true);
        }
        _slot3D.SetLayerRecursively(LayerMask.NameToLayer("Default"));
    }
}
