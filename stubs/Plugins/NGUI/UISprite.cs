// Stand-in for NGUI's (Tasharen) UISprite: a widget holding its atlas and sprite name.
public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}
