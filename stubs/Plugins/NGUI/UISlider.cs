// Stand-in for NGUI's (Tasharen) UISlider: a progress bar the player can drag.
public class UISlider : UIProgressBar
{
}
