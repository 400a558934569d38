/*
 * Shows a non-sticky faction tooltip at the press position and hides it on release. Start resolves
 * the shared tooltip by registered name and the faction by the serialized _factionId; gestures
 * before Start do nothing.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class FactionTooltipable : MonoBehaviour, ITooltipable
{
	[SerializeField]
	private string _factionId;

	private Lorrorio.SabersEdge.Data.Faction _faction;

	private UIFactionTooltipComponent _tooltip;

	bool ITooltipable.IsSticky
	{
		get
		{
			return false;
		}
	}

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (tooltipInfo.Pressed)
		{
			if (_tooltip != null)
			{
				_tooltip.Show(_faction, tooltipInfo.Position);
			}
		}
		else if (_tooltip != null)
		{
			_tooltip.Hide();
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
		_tooltip = RegisterComponent.GetComponent<UIFactionTooltipComponent>("FactionTooltip");
		_faction = SingletonBehaviour<Lorrorio.SabersEdge.Data.ComponentManager>.Instance.GetComponent<Lorrorio.SabersEdge.Data.Faction>(_factionId);
	}
}
