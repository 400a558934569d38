/*
 * Switches a main menu button between its active and default looks by swapping the background and
 * icon sprites and the glow. Separately, it greys out the label and default icon when the button
 * is disabled. Start sets the inactive look, and ToggleState reports the last toggle.
 */
using UnityEngine;

public class UIMainMenuButtonComponent : MonoBehaviour 
{
	[SerializeField]
	private UISprite _bgActive;
	
	[SerializeField]
	private UISprite _bgDefault;

	[SerializeField]
	private UISprite _iconActive;
	
	[SerializeField]
	private UISprite _iconDefault;

	[SerializeField]
	private UISprite _glow;
	
	[SerializeField]
	private UILabel _text;

	[SerializeField]
	private UIButton _button;
	
	[SerializeField]
	private Color _enabledColor;

	[SerializeField]
	private Color _disabledColor;
	
	private bool _active;

	public bool ToggleState
	{
		get{ return _active; }
	}

	private void Start () 
	{
		ToggleButton( false );
	}
			
	public void SetEnabled( bool enabled )
	{
		_button.isEnabled = enabled;
		
		// Only the default icon is tinted, so the active icon keeps its colour.
		_text.color = 	enabled ? _enabledColor : _disabledColor;
		_iconDefault.color = enabled ? _enabledColor : _disabledColor;
	}

	public void ToggleButton( bool active )
	{
		_active = active;
		
		_bgActive.gameObject.SetActive( active );
		_bgDefault.gameObject.SetActive( !active );
		
		_iconActive.gameObject.SetActive( active );
		_iconDefault.gameObject.SetActive( !active );
		
		_glow.gameObject.SetActive( active );
	}
}
