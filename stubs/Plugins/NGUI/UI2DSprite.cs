// Stand-in for NGUI's (Tasharen) UI2DSprite: a widget holding a Unity Sprite.
using UnityEngine;

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}
