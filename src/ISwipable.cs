/// <summary>
/// A UI element that reacts to a horizontal swipe started on it (SwipeGestureRecognizerComponent).
/// </summary>
public interface ISwipable
{
    /// <summary>
    /// toLeft is true for a swipe towards the left.
    /// </summary>
    void OnSwipe(bool toLeft);
}
