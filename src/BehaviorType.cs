/// <summary>
/// The behaviour profiles an AI fighter can play with, as the ids that an encounter's enemies and
/// reinforcements carry in the game data; multiplayer opponents play the Default profile.
/// </summary>
public enum BehaviorType
{
    Default = 0
}
