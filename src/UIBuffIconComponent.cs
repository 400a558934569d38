/*
 * Shows a buff icon: it sets the sprite from the BuffInfo and turns on one of two backgrounds, the
 * positive one only for a Positive connotation and the negative one for any other.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIBuffIconComponent : MonoBehaviour 
{
    [SerializeField] private GameObject _positiveBG;
    [SerializeField] private GameObject _negativeBG;
    [SerializeField] private UISprite _icon;
    public UIBuffIconComponent()
    {
    }

    public void Show(BuffInfo info)
    {
        bool positiveBuff = info.BuffConnotation == BuffConnotation.Positive;

        _positiveBG.SetActive(positiveBuff);
        _negativeBG.SetActive(!positiveBuff);

        _icon.spriteName = info.HudSpriteName;
    }
}
