/*
 * Tooltip that shows a faction's title and flag, plus the factions it is strongest and weakest
 * against. Both come from the faction's strength modifiers, matched by id against the data
 * service's faction list. The two-argument Show also places the tooltip from a position in
 * normalized coordinates, keeping the frame inside the root panel.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

public class UIFactionTooltipComponent : MonoBehaviour
{
	[SerializeField]
	private UIPanel _rootPanel;

	[SerializeField]
	private UISprite _frameSprite;

	[SerializeField]
	private UILabel _title;

	[SerializeField]
	private UISprite _flag;

	[SerializeField]
	private UISprite _strongAgainstFlag;

	[SerializeField]
	private UILabel _strongAgainstLabel;

	[SerializeField]
	private UISprite _weakAgainstFlag;

	[SerializeField]
	private UILabel _weakAgainstLabel;

	[SerializeField]
	private UISprite _background;

	private bool _isShowing;

	public Transform Root
	{
		get
		{
			return ((Component)_rootPanel).transform;
		}
	}

	private void Start()
	{
		// Hides only if Show has not already run before Start, so an early Show is not undone.
		if (!_isShowing)
		{
			Hide();
		}
	}

	public void Show(Faction faction)
	{
		if (faction == null)
		{
			return;
		}
		Init(faction);
		((Component)this).gameObject.SetActive(true);
		_isShowing = true;
	}

	public void Show(Faction faction, Vector2 position)
	{
		if (faction == null)
		{
			return;
		}
		Init(faction);
		UpdatePosition(position);
		((Component)this).gameObject.SetActive(true);
		_isShowing = true;
	}

	private void Init(Faction faction)
	{
		_title.text = string.Format(Localization.GetString("UI_Faction_Tooltip_Title"), Localization.GetString(faction.Localization.Name));
		_flag.spriteName = faction.LargeIconName;
		// Aggregate keeps the pair with the highest modifier; on a tie it keeps the later pair.
		// With {A:1.2, B:0.8, C:1.2}, C is strong against and B is weak against.
		Faction strongAgainst = ServiceLocator.Get<IDataService>().Factions.FirstOrDefault((Faction f) => f.Id == faction.FactionStrengthModifiers.Aggregate((KeyValuePair<string, double> l, KeyValuePair<string, double> r) => (l.Value > r.Value) ? l : r).Key);
		Faction weakAgainst = ServiceLocator.Get<IDataService>().Factions.FirstOrDefault((Faction f) => f.Id == faction.FactionStrengthModifiers.Aggregate((KeyValuePair<string, double> l, KeyValuePair<string, double> r) => (l.Value < r.Value) ? l : r).Key);
		_strongAgainstFlag.spriteName = strongAgainst.LargeIconName;
		_strongAgainstLabel.text = string.Format(Localization.GetString("UI_Faction_Tooltip_Strong"), Localization.GetString(strongAgainst.Localization.Name));
		_weakAgainstFlag.spriteName = weakAgainst.LargeIconName;
		_weakAgainstLabel.text = string.Format(Localization.GetString("UI_Faction_Tooltip_Weak"), Localization.GetString(weakAgainst.Localization.Name));
	}

	public void Hide()
	{
		((Component)this).gameObject.SetActive(false);
		_isShowing = false;
	}

	private void UpdatePosition(Vector2 position)
	{
		float height = 0f;
		float halfPanelWidth = (float)_rootPanel.width * 0.5f;
		float halfPanelHeight = (float)_rootPanel.height * 0.5f;
		float halfFrameWidth = (float)_frameSprite.width * 0.5f;
		float halfHeight = height * 0.5f;
		float halfFrameHeight = (float)_frameSprite.height * 0.5f;
		// Maps 0..1 coordinates to panel-local coordinates centred on the panel. With width 800
		// and x 0.75, the result is 600-400 = 200.
		Vector3 localPosition = new Vector3((float)_rootPanel.width * position.x - halfPanelWidth, (float)_rootPanel.height * position.y - halfPanelHeight, 0f);
		// Keeps the frame's horizontal extent inside the panel. A frame width of 200 in an 800
		// panel limits x to -300..300.
		localPosition.x = Mathf.Clamp(localPosition.x, -halfPanelWidth + halfFrameWidth, halfPanelWidth - halfFrameWidth);
		// Because height is fixed at 0, only the frame height decides this. With panel height 600,
		// y 250 and frame 100, top is 350 > 300, so y drops by 50 to 200.
		float top = localPosition.y + halfHeight + (float)_frameSprite.height;
		bool overflowsTop = top > (float)_rootPanel.height * 0.5f;
		if (overflowsTop)
		{
			localPosition.y -= height * 0.5f + halfFrameHeight;
		}
		else
		{
			localPosition.y += height * 0.5f + halfFrameHeight;
		}
		((Component)_rootPanel).transform.localPosition = localPosition;
	}
}
