/*
 * Shows a title-and-description tooltip for an attribute bonus while a tooltip gesture is held.
 * Init supplies the text and moves the object onto the Tooltipable layer. The tooltip is either
 * handed in through SetAttributeTooltipComponent or looked up in Start. A press opens it at the
 * gesture position, a release closes it, updates rescale it, and the open state is kept for
 * IsTooltipOpen.
 */
using UnityEngine;

/// <summary>
/// Tooltipable for attributes (bonus)
/// </summary>
public class AttributeTooltipable : MonoBehaviour, ITooltipable
{
    bool ITooltipable.IsSticky
    {
        get { return false;  }
    }

    private AttributeTooltipInfo	_attributeInfo;
    private UIAttributeTooltipComponent	_tooltip;
    private bool	_isTooltipOpen;

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (tooltipInfo.Pressed)
		{
            if (_tooltip != null)
            {
				// Without a tooltip component, a press does nothing and the open flag stays false.
				_tooltip.Open (_attributeInfo, tooltipInfo.Position);
                _isTooltipOpen = true;
            }
		}
		else
		{
            if (_tooltip != null)
            {
				_tooltip.Close ();
                _isTooltipOpen = false;
            }
		}
	}
	
    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_tooltip != null)
		{
			TooltipHelper.SetScale(_tooltip.Root, tooltipInfo);
		}
	}
	
	private void Start()
	{
        // Only looks up the component registered as "AttributeTooltip" when
        // SetAttributeTooltipComponent has not already supplied one before Start.
        if( _tooltip == null)
        {
            _tooltip = RegisterComponent.GetComponent<UIAttributeTooltipComponent>("AttributeTooltip");
        }

		// The object is placed on the Tooltipable layer.
		gameObject.layer = LayerMask.NameToLayer ("Tooltipable");
	}

    // Init with attribute tooltip info
    public void Init(AttributeTooltipInfo attributeInfo)
    {
        _attributeInfo = attributeInfo;
		gameObject.layer = LayerMask.NameToLayer ("Tooltipable");
    }

	public bool IsTooltipOpen()
	{
		return _isTooltipOpen;
	}

    public void SetAttributeTooltipComponent(UIAttributeTooltipComponent tooltip)
    {
        _tooltip = tooltip;
    }
}
