// Stand-in for NGUI's (Tasharen) UIAtlas: the sprite sheet asset a UISprite names sprites in.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
