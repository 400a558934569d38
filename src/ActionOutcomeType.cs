/// <summary>
/// Lists five action outcomes: attack or heal dealt or received, and defense.
/// </summary>
public enum ActionOutcomeType
{
    AttackDealt,
    HealDealt,
    Defense,
    AttackReceived,
    HealReceived

}
