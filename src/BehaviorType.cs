/// <summary>
/// The behaviour profile an AI fighter plays with, as given by an encounter's enemy or
/// reinforcement; multiplayer opponents play the Default profile.
/// </summary>
public enum BehaviorType
{
    Default,
}
