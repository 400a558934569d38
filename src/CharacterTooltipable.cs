/*
 * Opens and closes a sticky character tooltip in response to tooltip gestures. Start looks up the
 * shared tooltip by its registered name, and the Init overload chosen sets the mode. With a
 * CharacterComponent, it opens for that in-scene character; with plain character data, it opens at
 * the press position. Both overloads put the object on the Tooltipable layer, and
 * SetEnabled(false) makes gestures and updates do nothing.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class CharacterTooltipable : MonoBehaviour, ITooltipable
{
	private Lorrorio.SabersEdge.Data.Character _character;

	private CharacterComponent _characterComponent;

	private UICharacterTooltipComponent _tooltip;

	private bool _isTooltipOpen;

	private bool _showLockedTraits;

	private bool _isEnabled = true;

	bool ITooltipable.IsSticky
	{
		get
		{
			return true;
		}
	}

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (!_isEnabled)
		{
			return;
		}
		// A press opens the tooltip and any other gesture closes it; both are skipped when the
		// tooltip was not found.
		if (tooltipInfo.Pressed)
		{
			if (_tooltip != null)
			{
				if (InGame)
				{
					_tooltip.Open(_characterComponent);
				}
				else
				{
					_tooltip.Open(_character, tooltipInfo.Position, _showLockedTraits);
				}
				_isTooltipOpen = true;
			}
		}
		else if (_tooltip != null)
		{
			_tooltip.Close();
			_isTooltipOpen = false;
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (!_isEnabled)
		{
			return;
		}
		if (_tooltip != null)
		{
			TooltipHelper.SetScale(_tooltip.Root, tooltipInfo);
		}
	}

	private bool InGame
	{
		get
		{
			return _characterComponent != null;
		}
	}

	private void Start()
	{
		_tooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
	}

	public void Init(CharacterComponent characterComponent)
	{
		_character = characterComponent.Character;
		_characterComponent = characterComponent;
		// The layer index is assigned, replacing the existing layer.
		base.gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		_showLockedTraits = false;
	}

	public void Init(Lorrorio.SabersEdge.Data.Character character, bool showLockedTraits = false)
	{
		_character = character;
		_characterComponent = null;
		base.gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		_showLockedTraits = showLockedTraits;
	}

	public bool IsTooltipOpen()
	{
		return _isTooltipOpen;
	}

	public void SetEnabled(bool enabled)
	{
		_isEnabled = enabled;
	}
}
