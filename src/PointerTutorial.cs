/// <summary>
/// Progress indices (ScenarioType.ProgressIndex) of the pointer tutorials, those that point an
/// arrow at one button. Each value must match the ProgressIndex in the game data.
/// </summary>
public static class PointerTutorial
{
    /// <summary>
    /// Points at the world overview button of the main menu.
    /// </summary>
    public const int WorldOverviewMainButton = 10;
}
