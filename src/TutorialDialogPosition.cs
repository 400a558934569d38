/// <summary>
/// Where the tutorial dialog box stands on the screen.
/// </summary>
public enum TutorialDialogPosition
{
    TOP,
    MID,
    BOTTOM
}
