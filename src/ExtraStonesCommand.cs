/// <summary>
/// Shows the stones won with an exotic tile; the amount itself is counted by the grid's
/// BonusCounter and paid with the fight's rewards.
/// </summary>
public class ExtraStonesCommand : BaseExoticCommand
{
    private readonly int _amount;

    public ExtraStonesCommand(CharacterComponent character, int amount) : base(character)
    {
        _amount = amount;
        // The reward is paid even when the last enemy fell with the combo.
        _executeIfAllEnemyDefeated = true;
    }

    protected override void OnCommandStart()
    {
        SpawnFX("Prefab_FX_Exotic_ExtraStones", "UI_InGame_Exotic_ExtraStones", _amount);
    }
}
