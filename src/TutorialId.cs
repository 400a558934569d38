/// <summary>
/// Progress indices (ScenarioType.ProgressIndex) of the tutorials the code checks by name. Each
/// value must match the ProgressIndex of that tutorial's ScenarioType in the game data.
/// </summary>
public enum TutorialId
{
    /// <summary>
    /// The daily reward tutorial; until it is completed, no daily reward is requested at start.
    /// </summary>
    Daily = 12
}
