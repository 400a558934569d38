/*
 * Builds and drives the overlay for one character on the board. Initialize stores the owner, adds
 * a floating-text component to it, instantiates the HUD prefab under the registered "UI" transform
 * and passes it an anchor placed above the character. ShowActive and SetComboInclusive each set
 * one flag, and the two flags together decide whether the active sprite is shown. Tooltip gestures
 * open or close the registered character tooltip for the owner. Before Initialize runs, the owner,
 * HUD and floating text are all null.
 */
using UnityEngine;
using Lorrorio.AssetBundles;

public class CharacterHealthComponent : MonoBehaviour, ITooltipable
{
	private bool _showActive 	= false;
	private bool _comboInclusive 	= false;

	public FloatingTextComponent FloatingTextComponent
	{
		get { return _floatingTextComponent; }
	}
	public CharacterComponent Character { get { return _charComp; } }

	private CharacterComponent  _charComp;
	private GameObject _textPrefab;
	private GameObject _characterHUDPrefab;

	private FloatingTextComponent _floatingTextComponent;

	[SerializeField] private SpriteRenderer _activeDefaultSprite = null;

	private UICharacterHUDComponent			_characteHUD;

	private GameObject 			_healthBarAnchor;
	private UICharacterTooltipComponent _characterTooltip;

	bool ITooltipable.IsSticky { get { return true; } }

	[SerializeField]
	private GameObject _targetGO;

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		// If no tooltip was registered under "CharacterTooltip" when Initialize ran, gestures are
		// ignored.
		if (_characterTooltip == null)
			return;
		if (tooltipInfo.Pressed)
		{
			var uiCamera = RegisterComponent.GetComponent<Camera>("UICamera");
			Camera characterCamera = GameObject.FindGameObjectWithTag("Stage_Camera").camera;

			Vector3 viewportPosition = characterCamera.WorldToScreenPoint(transform.position);
			viewportPosition = uiCamera.ScreenToViewportPoint(viewportPosition);
			viewportPosition.z = 0;

			_characterTooltip.Open(_charComp);
		}
		else
		{
			_characterTooltip.Close();
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_characterTooltip != null)
		{
			TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
		}
	}

	public void Initialize(CharacterComponent character)
	{
		_charComp = character;

		_characterHUDPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Gameplay/Prefabs/Prefab_Character_HUD", (System.Type)null) as GameObject;
		
		// Add text Gameobject to the character to show text when updating health and defense	
		_floatingTextComponent = _charComp.gameObject.AddComponent<FloatingTextComponent>();

		// The anchor is a child of the character, raised by the character's HealthBarHeight on
		// local y, and is passed to the HUD's Init.
		_healthBarAnchor = new GameObject( "HudAnchor" );
		_healthBarAnchor.transform.ReParent( character.transform );		
		_healthBarAnchor.transform.localPosition =  new Vector3( 0 , character.Character.HealthBarHeight, 0 );

		GameObject charObject = Instantiate( _characterHUDPrefab, Vector3.zero, Quaternion.identity )as GameObject;
		_characteHUD = charObject.GetComponent<UICharacterHUDComponent>();
		_characteHUD.Init( _charComp, _healthBarAnchor.transform );

		Transform parentTransform = RegisterComponent.GetComponent<Transform>( "UI");
		_characteHUD.transform.ReParent(parentTransform.gameObject);

		this.transform.localEulerAngles = new Vector3(90f,-90f,0);

		// This hides the active sprite because _comboInclusive starts false; _activeDefaultSprite
		// must be assigned on the prefab or this throws.
		ShowActive(false);
		// The layer index from NameToLayer is assigned as the object's layer.
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		_characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
	}

	public void SetComboInclusive(bool visible)
	{
		_comboInclusive = visible;

		// The sprite shows while either flag is true, so SetComboInclusive(false) after
		// ShowActive(true) leaves it visible.
		_activeDefaultSprite.gameObject.SetActive( _showActive || _comboInclusive );
	}

	public void ShowActive(bool visible)
	{
		_showActive = visible;
		
		_activeDefaultSprite.gameObject.SetActive(_showActive || _comboInclusive);
	}

	public UICharacterHUDComponent CharacterHUD
	{
		get {return _characteHUD;}
	}

	public void Targeted(bool targeted)
	{
		_targetGO.SetActive(targeted);
	}
}
