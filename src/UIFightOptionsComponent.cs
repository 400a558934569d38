/*
 * Fight variant of the options menu that turns off the grid's InGameInputs while open and turns it
 * back on when an open menu closes.
 */
using UnityEngine;

public class UIFightOptionsComponent : UIBaseOptionsComponent 
{
    private InGameInputs _gameInputs;
    private float _previousTimeScale;
    private bool _init;

    protected override void Start()
    {
        // The settings are loaded before the close, which saves them; since it is not yet open, input is not
        // re-enabled here.
        base.Start();
        OnClose();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // The input component is looked up on first open. _init stays false if it is not found, so
        // the next open retries.
        if(!_init)
        {
            InitGameInput();
        }
        if (_gameInputs != null)
        {
            _gameInputs.enabled = false;
        }
    }

    public override void OnClose()
    {
        Debug.Log("Closing options, was open? " + _isOpened);

        // Input is re-enabled only when closing a menu that was open, matching the disable in
        // OnOpen.
        if (_isOpened && _gameInputs != null)
        {
            _gameInputs.enabled = true;
        }

        if(_popup != null)
        {
            _popup.Hide();
        }

        base.OnClose();
    }

    private void InitGameInput()
    {
        GridComponent gc = RegisterComponent.GetComponent<GridComponent>("Grid");
        _gameInputs = gc.GetComponent<InGameInputs>();

        if(_gameInputs != null)
        {		
            _init = true;
        }
    }
}
