/// <summary>
/// The player's currencies that rewards are shown in.
/// </summary>
public enum CurrencyType
{
    Doubloons,
    Stones,
    Energy
}
