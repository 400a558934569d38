// Stand-in for NGUI's (Tasharen) UITexture: a widget holding its texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
