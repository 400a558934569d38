/*
 * Switches a reputation tab between selected and unselected looks by swapping background color,
 * label gradient and draw depth.
 */
using UnityEngine;

public class UIReputationTab : MonoBehaviour
{
    [SerializeField]
    private UISprite _bg;
    [SerializeField]
    private UILabel _label;

    [SerializeField]
    private int _selectedDepth;
    [SerializeField]
    private int _unselectedDepth;

    private static readonly Color kSelectedColor = ColorConverter.HexToRGB("FFFFFF");
    private static readonly Color kUnselectedColor = ColorConverter.HexToRGB("999999");

    public void ToggleSelection(bool selected)
    {
        _bg.color = selected ? kSelectedColor : kUnselectedColor;
        _label.gradientTop = ColorConverter.HexToRGB(selected ? "FCFAD7" : "AFAFAF");
        _label.gradientBottom = ColorConverter.HexToRGB(selected ? "F7E09A" : "6C6C6C");

        _bg.depth = selected ? _selectedDepth : _unselectedDepth;
        // The label always sits one depth above its background, so the text draws on top in both
        // states.
        _label.depth = selected ? _selectedDepth + 1 : _unselectedDepth + 1;
    }
}
