// Stand-in for NGUI's (Tasharen) UILabel: a widget holding its text and text colors.
using UnityEngine;

public class UILabel : UIWidget
{
    private string _text = "";

    public string text
    {
        get { return _text; }
        set { _text = value ?? ""; }
    }

    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public Color effectColor = Color.black;
}
