/// <summary>
/// Where the prefight screen was opened from; its name is what analytics records.
/// </summary>
public enum PrefightLocation
{
    WorldMap,
    Menu,
    QuestNavigation,
    ItemFinder,
    Simulation,
}
