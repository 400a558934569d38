// Stand-in for LeanTween's (Dented Pixel) LeanTweenType: the easing curves the game names.
public enum LeanTweenType
{
    linear,
    easeOutQuad,
    easeInOutQuad,
    easeInCubic,
    easeOutCubic,
    easeInOutCubic,
    easeInExpo,
    easeOutExpo,
    easeOutCirc,
    easeOutBounce,
    easeInBack,
    easeOutBack,
}
