using Lorrorio.SabersEdge.Skills;

/// <summary>
/// Exotic healing potion: brings the character of the face where it was matched back to full
/// health.
/// </summary>
public class HealingPotionCommand : BaseExoticCommand
{
    public HealingPotionCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        if (!_character.IsDefeated())
        {
            _character.ApplyHeal(new ActionInfos { Amount = _character.Character.MaxHealth - _character.Character.Health });
        }
        SpawnFX("Prefab_FX_Exotic_HealingPotion", "UI_InGame_Exotic_HealingPotion");
    }
}
