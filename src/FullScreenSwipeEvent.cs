/*
 * UnityEvent carrying the direction of a detected full-screen swipe.
 */
using UnityEngine.Events;

public class FullScreenSwipeEvent : UnityEvent<FullScreenSwipeRecognizerComponent.SwipeDirection>
{
}
