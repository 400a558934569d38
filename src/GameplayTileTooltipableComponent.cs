/*
 * Shows a skill tooltip for a tile while it is pressed. Init stores the tile's type, focus and
 * level and puts the object on the Tooltipable layer, and Awake gives it a thin collider. On a
 * press, the tooltip opens only for skill tiles, only when the current player is not AI and only
 * when the game is not over. Any other gesture closes it and announces the close.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

public class GameplayTileTooltipableComponent : MonoBehaviour, ITooltipable
{
	private UIAttributeTooltipComponent _tooltip;
	private TileType _tileType;
	private bool _isFocus;
	private int _level;

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		_tooltip = RegisterComponent.GetComponent<UIAttributeTooltipComponent>("AttributeTooltip");
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		if (tooltipInfo.Pressed && !gameplayManager.StageManager.PlayerManager.IsCurrentPlayerAI && !gameplayManager.StageManager.IsGameOver) 
        {
            // A press on a tile without a skill does nothing, and does not even close an open
            // tooltip.
            if (_tileType != null && _tileType.Skill != null) 
            {
				AttributeTooltipInfo tooltipInfo2 = new AttributeTooltipInfo {
					Title = _tileType.Skill.GetName(),
					Description = SkillHelper.GetDescriptionFormated(_tileType.Skill, _level, _isFocus, -1)
				};
				
				// The tile's world position is turned into main-camera screen pixels and then into
				// UI-camera viewport coordinates, which Open receives.
				Camera cameraUI = RegisterComponent.GetComponent<Camera> ("UICamera");
				Camera cameraMain = GameObject.FindGameObjectWithTag ("MainCamera").camera;
				Vector3 position = cameraMain.WorldToScreenPoint (this.transform.position);
				position = cameraUI.ScreenToViewportPoint (position);
				_tooltip.Open(tooltipInfo2, position);
				Messenger.Default.Send (new SkillTooltipOpenedEvent());
			}
		} 
        else 
        {
            _tooltip.Close();
			Messenger.Default.Send (new SkillTooltipClosedEvent());            
        }
	}


	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		// Skips scaling until a gesture has looked up the tooltip.
		if (_tooltip != null) {
			TooltipHelper.SetScale (_tooltip.Root, tooltipInfo);
		}
	}
	
	bool ITooltipable.IsSticky
	{
		get
		{
			return false;
		}
	}
	
	void Awake()
	{
		BoxCollider collider = gameObject.AddComponent<BoxCollider>();
		collider.size = new Vector3(1, 1, 0.01f);
	}

	public void Init(TileType tileType, bool isFocus, int level)
	{
		_isFocus = isFocus;
		_tileType = tileType;
		_level = level;
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");
	}
}
