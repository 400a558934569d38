/*
 * Shows the shared gear tooltip for one weapon type and rarity while a tooltip gesture is held:
 * press opens it at the gesture position, release closes it, and updates rescale it. The tooltip
 * is looked up by the name "GearTooltip" in Start, while Init supplies the weapon data.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class WeaponTooltipable : MonoBehaviour, ITooltipable 
{
	private WeaponType			_weaponType;
	private RarityLevel 		_rarityLevel;
	private UIGearCardTooltipComponent _tooltip;
	private bool 							_isTooltipOpen;

	bool ITooltipable.IsSticky { get { return false;} }
	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo) 
	{
		if (tooltipInfo.Pressed)
		{
			// With no tooltip found, gestures do nothing and the open flag stays as it was.
			if (_tooltip != null)
			{
				_tooltip.Open(_weaponType, _rarityLevel, tooltipInfo.Position);
				_isTooltipOpen = true;
			}
		}
		else
		{
			if (_tooltip != null)
			{
				_tooltip.Close();
				_isTooltipOpen = false;
			}
		}
	}
   
	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_tooltip != null)
		{
			TooltipHelper.SetScale (_tooltip.transform, tooltipInfo);
		}
	}

	private void Start()
	{
		_tooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
	}
   
	public void Init(WeaponType weaponType, RarityLevel rarityLevel)
	{
		_weaponType = weaponType;
		_rarityLevel = rarityLevel;

		// Init sets the object's layer to the named layer; if "Tooltipable" is
		// not defined, NameToLayer returns -1 and the result becomes -1.
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");
	}

	public bool IsTooltipOpen ()
	{
		return _isTooltipOpen;
	}
}
