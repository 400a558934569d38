/// <summary>
/// Shows the doubloons won with an exotic tile; the amount itself is counted by the grid's
/// BonusCounter and paid with the fight's rewards.
/// </summary>
public class ExtraDoubloonsCommand : BaseExoticCommand
{
    private readonly int _amount;

    public ExtraDoubloonsCommand(CharacterComponent character, int amount) : base(character)
    {
        _amount = amount;
        // The reward is paid even when the last enemy fell with the combo.
        _executeIfAllEnemyDefeated = true;
    }

    protected override void OnCommandStart()
    {
        SpawnFX("Prefab_FX_Exotic_ExtraDoubloons", "UI_InGame_Exotic_ExtraDoubloons", _amount);
    }
}
