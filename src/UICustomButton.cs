/*
 * Wraps a UIButton so that setting isEnabled also tints every listed widget with the enabled or
 * disabled color; reading it returns the wrapped button's own state.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICustomButton : MonoBehaviour
{
    [SerializeField]
    UIButton _button;
    [SerializeField]
    List<UIWidget> _buttonParts;
    [SerializeField]
    Color _enabledColor = Color.white;
    [SerializeField]
    Color _disabledColor = Color.gray;

	public bool isEnabled
	{
        get
        {
            return _button.isEnabled;
        }
        set 
        { 
            foreach (var part in _buttonParts)
            {
                // Empty list slots are skipped.
                if (part == null)
                    continue;
                else if (value)
                    part.color = _enabledColor;
                else
                    part.color = _disabledColor;
            }
            _button.isEnabled = value;
        }
	}
}
