/// <summary>
/// Waiting: the promotion is known but not shown yet; Display: it is shown and its timer runs.
/// </summary>
public enum PromotionState
{
    Waiting,
    Display
}
