/// <summary>
/// Holds the three attack position values: Any, Front and Back.
/// </summary>
public enum AttackPosition
{
    Any,
    Front,
    Back
}
