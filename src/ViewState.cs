/// <summary>
/// Whether a view is open or closed.
/// </summary>
public enum ViewState
{
    Closed,
    Open
}
