/*
 * Tooltip target for a tile. The owner sets Character, TileType and Level through write-only
 * properties. On a tooltip press it shows the tile type's skill in the shared SkillTooltip, and on
 * release it hides it. Start moves the object onto the Tooltipable layer and looks up the tooltip;
 * until both it and the tile type are set, gestures are ignored.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class TileTypeTooltipColliderComponent : MonoBehaviour, ITooltipable
{
    private Character _character;
    private UISkillTooltipComponent _tooltip;
    
    private TileType _tileType;
    private int _level;

    /// <summary>
    /// Non-sticky, so the recognizer closes this tooltip as soon as the press ends.
    /// </summary>
    bool ITooltipable.IsSticky { get { return false; } }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        if (_tileType == null || _tooltip == null)
            return;

        if (tooltipInfo.Pressed)
        {
            // Besides the level and viewport position, it passes whether the character is in the
            // current player's crew.
            _tooltip.Show(_character, _tileType.Skill, true, _level, DataManager.Instance.CurrentPlayer.Crew.HasCharacter (_character), tooltipInfo.Position);
        }
        else
        {
            _tooltip.Hide();
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo) 
    {
        if (_tooltip != null)
        {
            // Called every held frame after the tooltip opens, letting TooltipHelper rescale it
            // from the latest press info.
            TooltipHelper.SetScale(_tooltip.transform, tooltipInfo);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Place the collider on the Tooltipable layer so tooltip raycasts can hit it.
        gameObject.layer = LayerMask.NameToLayer("Tooltipable");

        _tooltip = RegisterComponent.GetComponent<UISkillTooltipComponent>("SkillTooltip");
    }

    // Properties
    public Character Character
    {
        set
        {
            _character = value;
        }
    }

    public TileType TileType
    {
        set
        {
            _tileType = value;
        }
    }

    public int Level
    {
        set
        {
            _level = value;
        }
    }
}
