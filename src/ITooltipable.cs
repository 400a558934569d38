/// <summary>
/// An object with a collider on the tooltip layer that shows a tooltip on a long press.
/// TooltipGestureRecognizerComponent calls OnTooltipGesture when the press starts (Pressed true)
/// and ends (Pressed false), and OnTooltipUpdate while it lasts.
/// </summary>
public interface ITooltipable
{
    /// <summary>
    /// A sticky tooltip stays open after the finger is lifted, until the next touch elsewhere.
    /// </summary>
    bool IsSticky { get; }

    void OnTooltipGesture(TooltipInfo tooltipInfo);

    void OnTooltipUpdate(TooltipInfo tooltipInfo);
}
