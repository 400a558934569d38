/// <summary>
/// Exotic extra action: fills the character's speed bar, so it is among the next to act.
/// </summary>
public class ExtraActionCommand : BaseExoticCommand
{
    public ExtraActionCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        if (!_character.IsDefeated())
        {
            _character.Character.CurrentSpeed = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterSpeedMax;
            _character.HealthComponent.CharacterHUD.UpdateSpeed(true);
        }
        SpawnFX("Prefab_FX_Exotic_ExtraAction", "UI_InGame_Exotic_ExtraAction");
    }
}
