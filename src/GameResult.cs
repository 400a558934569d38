/// <summary>
/// How a fight ended for the local player; its name is what analytics records.
/// </summary>
public enum GameResult
{
    Victory,
    Defeat,
    Retreat,
}
