/*
 * A toggle button for game speed. Each click flips _speedUp, and UpdateSpeed swaps the sprites and
 * sets Time.timeScale to the configured multiplier or to 1. Each switch to the faster speed is
 * reported to DataTracker. Awake applies the starting off state, which sets the time scale to 1.
 */
using UnityEngine;
using Lorrorio.Core;

public class UISpeedUpComponent : MonoBehaviour
{
	[SerializeField]private UIButton _button;
	[SerializeField]private UISprite _spriteOn;
	[SerializeField]private UISprite _spriteOff;
	
	private bool _speedUp;

    private void Awake()
    { 
        UpdateSpeed();
    }

    public void OnClicked()
	{
		_speedUp = !_speedUp;
		
		UpdateSpeed();
	}
    private void UpdateSpeed()
    {
        _spriteOn.gameObject.SetActive(_speedUp);
        _spriteOff.gameObject.SetActive(!_speedUp);
		if(_speedUp)
		{
            
            // Time.timeScale is global, so every scaled timer and animation speeds up.
            Time.timeScale = (float)DataManager.Instance.GameConfiguration.GameplayConfiguration.SpeedUpMultiplier;
			DataTracker.Instance.OnSpeedUp();
		}
		else
		{
            Time.timeScale = 1;
		}
    }
	
	public void EnableButton(bool enable)
	{
		// Only shows or hides the button; the current speed is left as it is.
		gameObject.SetActive(enable);
	}
}
